/*
 * Turns an array of bitmaps into report pages, one image per page, each on a fresh copy of the
 * shared frame. GetVisuals clones the page once per array entry, with consecutive page numbers
 * starting at this page's PageNumber. It then rotates and shrinks the bitmap to fit the work area,
 * centres it, and adds it to the clone's container.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using Point = System.Windows.Point;
using Size = System.Drawing.Size;

namespace Jalrobex.DesignReport
{
    public class SchematicReportPage : DesignReportPage
    {
        private Bitmap[] _schematicImages;

        public SchematicReportPage(string viewName)
        {
            ViewName = viewName;
        }

        public Bitmap[] SchematicImages
        {
            get { return _schematicImages; }
            set { _schematicImages = value; }
        }

        /// <summary>
        /// The copy carries over the texts and a new page number, but not SchematicImages.
        /// </summary>
        private SchematicReportPage Clone(int pageNumber)
        {
            return new SchematicReportPage(ViewName) { PageNumber = pageNumber, HeaderContent = HeaderContent, ReportTitle = ReportTitle, FooterTitle = FooterTitle };
        }

        internal override Visual[] GetVisuals()
        {
            var pageVisuals = new List<ContainerVisual>();
            int pageNumber = PageNumber;
            // SchematicImages must be set first, because a null array throws here and in Dispose.
            // A null entry still yields a page showing only the frame.
            for (int i = 0; i < _schematicImages.Length; i++)
            {
                //Crete a new page
                var page = Clone(pageNumber++);
                //get the page visual
                page.GetVisual();

                var image = new DrawingVisual();

                //Get the drawing context for the new drawing visual
                var visualCtx = image.RenderOpen();
                //add the drawing visual to the page
                page.NewPageView.Children.Add(image);
                visualCtx.Close();

                var visual = new DrawingVisual();

                //Get the drawing context for the new drawing visual
                var ctx = visual.RenderOpen();
                // draw the image into the drawing context
                var bitmap = _schematicImages[i];
                if (bitmap != null)
                {
                    // A landscape bitmap wider than the 749-unit work area is rotated in place,
                    // which also changes the caller's bitmap. For example, 3344x1000 rotates to
                    // 1000x3344; its height exceeds 836, so a factor of 0.25 gives 250x836.
                    if( (bitmap.Width > bitmap.Height)
                        && (bitmap.Width > page.WorkAreaWidth))
                        bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);

                    if (bitmap.Height > (page.WorkAreaBottomRight.Y - page.WorkAreaTopLeft.Y))
                    {
                        var bmap = bitmap;
                        double factor = (page.WorkAreaBottomRight.Y - page.WorkAreaTopLeft.Y) / (bmap.Height);
                        Bitmap newBmap = new Bitmap(bmap, new Size((int)(bmap.Width * factor), (int)(bmap.Height * factor)));
                        bitmap = newBmap;
                    }
                    // Width is checked after height, so an image too big in both directions ends
                    // up inside both limits. Each resize creates a new bitmap, with sizes
                    // truncated to whole pixels.
                    if (bitmap.Width > (page.WorkAreaBottomRight.X - page.WorkAreaTopLeft.X))
                    {
                        var bmap = bitmap;
                        double factor = (page.WorkAreaBottomRight.X - page.WorkAreaTopLeft.X) / (bmap.Width);
                        Bitmap newBmap = new Bitmap(bmap, new Size((int)(bmap.Width * factor), (int)(bmap.Height * factor)));
                        bitmap = newBmap;
                    }

                       

                    var imageSource = DesignReport.GetBitmapSource(bitmap);

                    // The position uses this page's work area, which matches every clone because
                    // the layout is fixed. In the example, the left edge is 26 + 374 - 125 = 275
                    // and the top is 145 + (836 - 836)/2 = 145.
                    var topLeft = new Point(WorkAreaTopLeft.X  + (page.WorkAreaWidth / 2) - (bitmap.Width / 2), WorkAreaTopLeft.Y + (page.WorkAreaHeight - bitmap.Height) / 2);
                    var bottomRight = new Point(topLeft.X + imageSource.Width, topLeft.Y + imageSource.Height);
                    ctx.DrawImage(imageSource, new Rect(topLeft, bottomRight));
                }

                ctx.Close();
                //add the drawing visual to the page
                page.NewPageView.Children.Add(visual);
                pageVisuals.Add(page.NewPageView);
            }

            return pageVisuals.ToArray();
        }

        /// <summary>
        /// Disposes the bitmaps held in the array, including any that were rotated in place.
        /// </summary>
        internal override void Dispose()
        {
            for (int i = 0; i < _schematicImages.Length; i++)
            {
                if (_schematicImages[i] != null)
                {
                    _schematicImages[i].Dispose();
                }
            }
        }
    }
}
