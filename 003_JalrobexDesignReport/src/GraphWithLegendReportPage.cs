/*
 * Renders a report page with a graph image in the upper half of the work area and a legend in the
 * lower half. The constructor stores the view name, bitmap, legend title and series list.
 * GetVisuals shrinks the bitmap to fit and centers it, strips markup from the title, then draws
 * the title and one colored line plus name per series into a single DrawingVisual. That visual is
 * added to NewPageView, and Dispose releases the stored bitmap.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows;
using System.Windows.Media.Imaging;
using Jalrobex.DesignReport.Properties;
using System.Drawing.Imaging;
using System.Drawing;
using Point = System.Windows.Point;
using Color = System.Windows.Media.Color;
using FontFamily = System.Windows.Media.FontFamily;
using Pen = System.Windows.Media.Pen;

namespace Jalrobex.DesignReport
{
    public class GraphWithLegendReportPage : DesignReportPage
    {
        Bitmap _graph;
        string legendTitle = string.Empty;
        SeriesInformation[] seriesInfo;

        /// <summary>
        /// Pairs a System.Drawing color with a display name; the legend uses only its R, G and B
        /// channels.
        /// </summary>
        public class SeriesInformation
        {
            System.Drawing.Color _color;
            public System.Drawing.Color Color
            {
                get { return _color; }
                set { _color = value; }
            }
            string _name;
            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }
            public SeriesInformation(System.Drawing.Color color, string name)
            {
                _color = color;
                _name = name;
            }
        }

        /// <summary>
        /// seriesInfo must be non-null because GetVisuals iterates it, and legendTitle must be
        /// non-null because it is passed to Regex.Replace.
        /// </summary>
        public GraphWithLegendReportPage(string viewName, Bitmap graph, string legendTitle, SeriesInformation[] seriesInfo)
        {
            ViewName = viewName;
            _graph = graph;
            this.seriesInfo = seriesInfo;
            this.legendTitle = legendTitle;
        }

        internal override Visual[] GetVisuals()
        {
            GetVisual();

            DrawingVisual visual = new DrawingVisual();

            DrawingContext dc = visual.RenderOpen();


            Bitmap bmp = _graph;

            if (bmp != null)
            {
                #region Перекройка картинки по размерам рабочей области - влезание на страницу
                // The target height is half the work area minus 10, leaving the lower half for the
                // legend; for example, a 700-high work area gives 340, so a 680-high bitmap is
                // scaled by 0.5.
                double neededHeight = (WorkAreaBottomRight.Y - WorkAreaTopLeft.Y) / 2 - 10;
                if (bmp.Height > neededHeight)
                {
                    double ratio = neededHeight / (double)bmp.Height;
                    // This builds a resized copy, so _graph itself keeps its original size.
                    bmp = new Bitmap(bmp, new System.Drawing.Size((int)(bmp.Width * ratio), (int)(bmp.Height* ratio)));
                }

                // The width check runs after the height scaling, so the result fits both limits;
                // each step keeps the aspect ratio.
                double neededWidth = WorkAreaBottomRight.X - WorkAreaTopLeft.X;
                if (bmp.Width > neededWidth)
                {
                    double ratio = neededWidth / (double)bmp.Width;
                    bmp = new Bitmap(bmp, new System.Drawing.Size((int)(bmp.Width * ratio), (int)(bmp.Height* ratio)));
                } 
                #endregion

                BitmapSource bs = DesignReport.GetBitmapSource(bmp);
                
                // Centers the image horizontally and vertically within the upper half: with height
                // 700 and image height 300, the top sits (350 - 300) / 2 = 25 below the work area
                // top.
                Point curPoint = new Point(WorkAreaTopLeft.X + WorkAreaWidth/2 - bmp.Width/2, WorkAreaTopLeft.Y + ((WorkAreaHeight/2 - bmp.Height)/2));
                
                Point BottomRight = new Point(curPoint.X + bs.Width, curPoint.Y + bs.Height);

                dc.DrawImage(bs, new Rect(curPoint, BottomRight));
            }

            // The legend starts 5 units in from the left edge and 5 below the vertical midline.
            Point legendPoint = new Point(WorkAreaTopLeft.X + 5, WorkAreaTopLeft.Y + WorkAreaHeight / 2 + 5);
            Point headerPoint = new Point(legendPoint.X, legendPoint.Y);

            // Drops whitespace around tags, so "<p> Load </p>" becomes "<p>Load</p>" before the
            // tags are removed.
            legendTitle = System.Text.RegularExpressions.Regex.Replace(legendTitle, @"\s*(<[^>]+>)\s*", @"$1", System.Text.RegularExpressions.RegexOptions.Singleline);
            legendTitle = legendTitle.Replace("</p>", "\n");
            legendTitle = System.Text.RegularExpressions.Regex.Replace(legendTitle, @"<[^>]*>", string.Empty);
            System.Text.RegularExpressions.Regex spaces = new System.Text.RegularExpressions.Regex("\\s+");
            legendTitle = spaces.Replace(legendTitle, " ");


            FormattedText formattedText = null;

            // If cleanup leaves nothing, no title is drawn and the series entries start at
            // legendPoint.
            if (!String.IsNullOrEmpty(legendTitle))
            {
                formattedText = new FormattedText(
                    legendTitle,
                    System.Globalization.CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight,
                    new Typeface(new FontFamily(Resources.DESIGN_REPORT_FONT_FAMILY), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
                    11d,
                    new SolidColorBrush(Color.FromArgb(255, 0, 0, 0))
                );
                // The title wraps to the work area width, so its Height covers every wrapped line
                // and pushes the entries down past it.
                formattedText.MaxTextWidth = WorkAreaWidth;

                dc.DrawText(formattedText, new Point(headerPoint.X, headerPoint.Y));

                headerPoint = new Point(headerPoint.X, headerPoint.Y + formattedText.Height + 5);
            }

            for (int i = 0; i < seriesInfo.Length; i++)
            {
                // Alpha is forced to 255, so a transparent series color still draws opaque.
                SolidColorBrush clBrush = new SolidColorBrush(Color.FromArgb(255, seriesInfo[i].Color.R, seriesInfo[i].Color.G, seriesInfo[i].Color.B));

                formattedText = new FormattedText(
                    seriesInfo[i].Name,
                    System.Globalization.CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight,
                    new Typeface(new FontFamily(Resources.DESIGN_REPORT_FONT_FAMILY), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
                    12d,
                    clBrush
                );

                int lineWidth = 15;

                // Draws a 15-unit, 2-thick swatch at the vertical middle of the text, with the
                // name starting 5 units after it.
                dc.DrawLine(new Pen(clBrush, 2), new Point(headerPoint.X, headerPoint.Y + formattedText.Height / 2), new Point(headerPoint.X + lineWidth, headerPoint.Y + formattedText.Height / 2));

                dc.DrawText(formattedText, new Point(headerPoint.X + lineWidth + 5, headerPoint.Y));

                // Entries stack by text height with no extra gap.
                headerPoint = new Point(headerPoint.X, headerPoint.Y + formattedText.Height);
            }
            
            dc.Close();

            NewPageView.Children.Add(visual);

            List<ContainerVisual> visuals = new List<ContainerVisual>();
            visuals.Add(NewPageView);
            return visuals.ToArray();
        }

        /// <summary>
        /// Only the bitmap passed to the constructor is disposed, and GetVisuals reads _graph, so
        /// the page should not be rendered after this.
        /// </summary>
        internal override void Dispose()
        {
            if (_graph != null)
                _graph.Dispose();
        }
    }
}
