using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;

namespace Jalrobex.DesignReport
{
    /// <summary>
    /// One report made of pages. It gives every page the report's titles and header content,
    /// numbers the pages from 1 across the whole report, and writes all their visuals into one XPS
    /// document. The pages are disposed once written. Converting the XPS file to PDF needs an
    /// outside converter that is not part of this build, so the report is written as XPS only.
    /// </summary>
    public class DesignReport
    {
        private List<DesignReportPage> _pages = new List<DesignReportPage>();
        private string _reportTitle;
        private string _footerTitle;
        private string _headerContent;

        /// <summary>
        /// headerContent is shown in the header box of every page and may hold &lt;b&gt; and
        /// &lt;i&gt; tags.
        /// </summary>
        public DesignReport(string reportTitle, string footerTitle, string headerContent)
        {
            _reportTitle = reportTitle;
            _footerTitle = footerTitle;
            _headerContent = headerContent;
        }

        /// <summary>
        /// The pages in report order. A page may yield several printed pages.
        /// </summary>
        public List<DesignReportPage> Pages
        {
            get { return _pages; }
        }

        /// <summary>
        /// Writes the report to fileName, replacing any file there, and disposes the pages.
        /// </summary>
        public void SaveAsXps(string fileName)
        {
            var package = Package.Open(fileName, FileMode.Create);
            var xpsDocument = new XpsDocument(package);
            try
            {
                var collator = XpsDocument.CreateXpsDocumentWriter(xpsDocument).CreateVisualsCollator();
                collator.BeginBatchWrite();
                int pageNumber = 1;
                foreach (var page in _pages)
                {
                    page.ReportTitle = _reportTitle;
                    page.FooterTitle = _footerTitle;
                    page.HeaderContent = _headerContent;
                    // Multi-page types number their pages on from this one.
                    page.PageNumber = pageNumber;
                    foreach (var visual in page.GetVisuals())
                    {
                        collator.Write(visual);
                        pageNumber++;
                    }
                }
                collator.EndBatchWrite();
            }
            finally
            {
                xpsDocument.Close();
                package.Close();
                foreach (var page in _pages)
                {
                    page.Dispose();
                }
            }
        }

        /// <summary>
        /// Converts a Bitmap to a System.Windows.Media.Imaging.BitmapSource.
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public static BitmapSource GetBitmapSource(Bitmap image)
        {
            Bitmap theBitmap = image;

            // Convert the drawing.bitmap to a System.Windows.Media.Imaging.BitmapSource.

            return System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(theBitmap.GetHbitmap(),
                IntPtr.Zero,
                Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
