/*
 * Places two bitmaps on one report page: the upper graph centred in the top half of the work area
 * and the lower graph centred in the bottom half. GetVisuals draws the shared frame on this
 * instance and shrinks each graph that is present to fit its half. It draws both into one visual
 * added after the frame and returns the single container. Either graph may be null, which leaves
 * its half empty.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using Point = System.Windows.Point;
using Size = System.Drawing.Size;

namespace Jalrobex.DesignReport
{
    public class TwoGraphsReportPage : DesignReportPage
    {
        private Bitmap _upperGraph;
        private Bitmap _lowerGraph;


        public TwoGraphsReportPage(string viewName, Bitmap upperGraph, Bitmap lowerGraph)
        {
            ViewName = viewName;
            _upperGraph = upperGraph;
            _lowerGraph = lowerGraph;
        }

        internal override Visual[] GetVisuals()
        {
            // The frame is drawn on this page itself, so the footer shows this page's PageNumber.
            // Repeated calls rebuild the container from scratch.
            GetVisual();

            var visual = new DrawingVisual();

            //Get the drawing context for the new drawing visual
            var ctx = visual.RenderOpen();

            var upperGraph = _upperGraph;
            var lowerGraph = _lowerGraph;

            if (upperGraph != null)
            {
                // Each graph may use half the work area height less 10, that is 836/2 - 10 = 408,
                // and the full width of 749. For example, a 1000x816 graph gets a factor of 0.5
                // and becomes 500x408, which fits the width.
                double maxUpperGraphHeight = (WorkAreaBottomRight.Y - WorkAreaTopLeft.Y) / 2 - 10;

                if (upperGraph.Height > maxUpperGraphHeight)
                {
                    var bmap = upperGraph;
                    double factor = maxUpperGraphHeight / (bmap.Height);
                    // Resizing produces new bitmaps; the originals kept in the fields are left
                    // unchanged.
                    Bitmap newBmap = new Bitmap(bmap, new Size((int)(bmap.Width * factor), (int)(bmap.Height * factor)));
                    upperGraph = newBmap;
                }
                double maxUpperGraphWidth = (WorkAreaBottomRight.X - WorkAreaTopLeft.X);
                if (upperGraph.Width > maxUpperGraphWidth)
                {
                    var bmap = upperGraph;
                    double factor = maxUpperGraphWidth / (bmap.Width);
                    Bitmap newBmap = new Bitmap(bmap, new Size((int)(bmap.Width * factor), (int)(bmap.Height * factor)));
                    upperGraph = newBmap;
                }

                var imageSourceUpper = DesignReport.GetBitmapSource(upperGraph);

                // The graph is centred in the top half; WorkAreaHeight/2 is 418. For the 500x408
                // example the corner is (26 + 374 - 250, 145 + (418 - 408)/2) = (150, 150).
                var upperTopLeft = new Point(
                    WorkAreaTopLeft.X + ((WorkAreaWidth / 2) - (upperGraph.Width / 2)),
                    WorkAreaTopLeft.Y + ((WorkAreaHeight / 2 - (upperGraph.Height)) / 2));
                var upperbottomRight = new Point(upperTopLeft.X + imageSourceUpper.Width, upperTopLeft.Y + imageSourceUpper.Height);
                ctx.DrawImage(imageSourceUpper, new Rect(upperTopLeft, upperbottomRight));
            }
            if (lowerGraph != null)
            {
                double maxLowerGraphHeight = (WorkAreaBottomRight.Y - WorkAreaTopLeft.Y) / 2 - 10;
                if (lowerGraph.Height > maxLowerGraphHeight)
                {
                    var bmap = lowerGraph;
                    double factor = maxLowerGraphHeight / (bmap.Height);
                    Bitmap newBmap = new Bitmap(bmap, new Size((int)(bmap.Width * factor), (int)(bmap.Height * factor)));
                    lowerGraph = newBmap;
                }
                double maxLowerGraphWidth = (WorkAreaBottomRight.X - WorkAreaTopLeft.X);
                if (lowerGraph.Width > maxLowerGraphWidth)
                {
                    var bmap = lowerGraph;
                    double factor = maxLowerGraphWidth / (bmap.Width);
                    Bitmap newBmap = new Bitmap(bmap, new Size((int)(bmap.Width * factor), (int)(bmap.Height * factor)));
                    lowerGraph = newBmap;
                }
                var imageSourceLower = DesignReport.GetBitmapSource(lowerGraph);

                // This uses the same centring as the upper graph, shifted down by half the work
                // area, so the example lands at (150, 568).
                var lowerTopLeft = new Point(
                    WorkAreaTopLeft.X  + (WorkAreaWidth / 2 - lowerGraph.Width / 2),
                    WorkAreaTopLeft.Y + WorkAreaHeight / 2 + (WorkAreaHeight / 2 - (lowerGraph.Height)) / 2);
                var lowerbottomRight = new Point(lowerTopLeft.X + imageSourceLower.Width, lowerTopLeft.Y + imageSourceLower.Height);
                ctx.DrawImage(imageSourceLower, new Rect(lowerTopLeft, lowerbottomRight));
            }

            ctx.Close();
            NewPageView.Children.Add(visual);

            List<ContainerVisual> pageVisuals=new List<ContainerVisual>();
            pageVisuals.Add(NewPageView);
            return pageVisuals.ToArray();
        }


        /// <summary>
        /// Disposes only the bitmaps passed to the constructor.
        /// </summary>
        internal override void Dispose()
        {
            if (_upperGraph != null)
            {
                _upperGraph.Dispose();
            }
            if (_lowerGraph != null)
            {
                _lowerGraph.Dispose();
            }
        }
    }
}
