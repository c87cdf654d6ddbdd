/*
 * Lays out a DataTable as a grid of fixed 100-unit-wide cells, split across as many page views as
 * the rows need. GetVisuals clones the page for each output page and passes the clone, with a
 * shared row index, to the static MakeVisual. MakeVisual draws the header, then rows until the
 * next one would overflow the page. Landscape pages draw the same grid rotated by -90 degrees, so
 * fit checks compare row positions against the work area's width. Each row's height comes from its
 * tallest wrapped cell, measured in a separate pass before the row is drawn.
 */
using System;

using System.Collections.Generic;

using System.Linq;


using System.Data;

using System.Windows.Media;

using System.Windows;



namespace Jalrobex.DesignReport

{
    public class TabularReportPage : DesignReportPage

    {

        /// <summary>
        /// Shared by reference with every clone, so all pages read the same rows.
        /// </summary>
        private DataTable _contentTable = null;

        public DataTable ContentTable

        {

            get { return _contentTable; }

            set { _contentTable = value; }

        }

        public TabularReportPage(String viewName) : base()
        {

            ViewName = viewName;

        }

        /// <summary>

        /// Represents the orientation of data in the table.

        /// </summary>

        public enum TableOrientation

        {

            Portrait, Landscape

        }

        /// <summary>

        /// Gets or sets the orientation of data in the table. 

        /// Either Landscape or Portrait...

        /// default value is Portrait

        /// </summary>

        public TableOrientation Orientation

        {

            get { return orientation; }

            set { orientation = value; }

        }

        private TableOrientation orientation = TableOrientation.Portrait;



        /// <summary>
        /// Passed to a ScaleTransform on each page. In landscape they are swapped, because after
        /// the -90 degree rotation the table's x axis runs along the page's vertical, so
        /// ScaleFactorY still scales the page's vertical direction.
        /// </summary>
        private double scaleFactorX = 1;

        public double ScaleFactorX

        {

            get { return scaleFactorX; }

            set { scaleFactorX = value; }

        }

        private double scaleFactorY = 1;

        public double ScaleFactorY

        {

            get { return scaleFactorY; }

            set { scaleFactorY = value; }

        }



        /// <summary>
        /// Translation applied together with the rotation in MakeVisual; the fit checks do not
        /// include it.
        /// </summary>
        private double pushX=0;

        public double PushX

        {

            get { return pushX; }

            set { pushX = value; }

        }



        private double pushY = 0;

        public double PushY

        {

            get { return pushY; }

            set { pushY = value; }

        }



        /// <summary>
        /// Each pass draws into a fresh clone numbered upward from this page's number, with
        /// contentTableRowIndex carrying the position forward. The loop runs at least once, so an
        /// empty or null table still yields a page.
        /// </summary>
        internal override Visual[] GetVisuals()

        {

            List<ContainerVisual> views = new List<ContainerVisual>();



            TabularReportPage trp;



            bool haveMore = false;



            int contentTableRowIndex = 0;

            int pageNumber = this.PageNumber;



            do

            {

                

                trp = this.Clone();

                trp.PageNumber = pageNumber;



                haveMore = MakeVisual(ref trp, ref contentTableRowIndex);



                views.Add(trp.NewPageView);



                pageNumber++;

            } while (haveMore);



            return views.ToArray();

        }



        // cosine of an angle

        private static double cos(double thetha)
        {

            // Converts degrees to radians first; MakeVisual passes -90 or 0.
            return Math.Cos(thetha * Math.PI / 180);

        }



        // sine of an angle

        private static double sin(double thetha)
        {

            return Math.Sin(thetha * Math.PI / 180);

        }

        

        /// <summary>
        /// Draws the header row and then as many rows as fit, starting at contentTableRowIndex.
        /// Returns true while rows remain. The row loop checks the count before reading the row at
        /// the index, so a table with no rows draws only the header.
        /// </summary>
        static bool MakeVisual(ref TabularReportPage trp, ref int contentTableRowIndex)
        {
            // Being static, the method reads all its state from trp.
            trp.NewPageView.Children.Clear();

            trp.GetVisual();



            DrawingVisual drawingVisual = new DrawingVisual();

            DrawingContext drawingContext = drawingVisual.RenderOpen();



            double tempAng;



            Transform tempTransform = null;



            if (trp.Orientation == TableOrientation.Landscape)

            {

                tempAng = -90;

            }

            else

            {

                tempAng = 0;

            }  



                // For -90 degrees the matrix is (0, -1, 1, 0, PushX, PushY), mapping a point (x,
                // y) to (y + PushX, -x + PushY), so the table's x axis runs up the page. For 0 it
                // is the identity plus the push offset.
                tempTransform = new MatrixTransform(cos(tempAng), sin(tempAng), -sin(tempAng), cos(tempAng), trp.PushX, trp.PushY);



            drawingContext.PushTransform(tempTransform);



            Transform scTrasn = null;



            if (trp.Orientation == TableOrientation.Portrait)

            {

                // Portrait scales about the work area's top-left corner; landscape scales about
                // the origin.
                scTrasn = new ScaleTransform(trp.ScaleFactorX, trp.ScaleFactorY, trp.WorkAreaTopLeft.X, trp.WorkAreaTopLeft.Y);

            }

            else

            {

                scTrasn = new ScaleTransform(trp.ScaleFactorY, trp.ScaleFactorX);

            }



            // A transform pushed later applies to drawing coordinates first, so each point is
            // scaled, then rotated and offset. Neither transform is popped, so both stay in effect
            // until Close.
            drawingContext.PushTransform(scTrasn);



            FormattedText col = null;



            if(trp.ContentTable !=null)

            { 

            //Column Headers......



            col = new FormattedText(

            "", System.Globalization.CultureInfo.InvariantCulture,

            FlowDirection.LeftToRight,

            new Typeface(

            new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY),

            FontStyles.Normal, FontWeights.Bold, FontStretches.Normal),

            14,

            new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)));



            double curX = trp.WorkAreaTopLeft.X;

            double curY = trp.WorkAreaTopLeft.Y;



            double height = 0;

            // Cells are 100 units wide with no gap between them, so the grid's width depends only
            // on the column count.
            double maxWidth = 100;

            double spaceBtHeadings = 0;



            // This first pass only finds the header height: the tallest header name, with a
            // trailing space, wrapped at 100 units.
            foreach (DataColumn dc in trp.ContentTable.Columns)

            {

                col = new FormattedText(

                dc.ColumnName + " ",

                System.Globalization.CultureInfo.InvariantCulture,

                FlowDirection.LeftToRight,

                new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY),

                            FontStyles.Normal, FontWeights.Bold, FontStretches.Normal),

                14,

                new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)));

                col.MaxTextWidth = 100;



                if (height < col.Height)

                    height = col.Height;

            }

             

            foreach (DataColumn dc in trp.ContentTable.Columns)

            {

                col = new FormattedText(

                dc.ColumnName,

                System.Globalization.CultureInfo.InvariantCulture,

                FlowDirection.LeftToRight,

                new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY),

                            FontStyles.Normal, FontWeights.Bold, FontStretches.Normal),

                14,

                new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)));

                col.MaxTextWidth = maxWidth;



                // Header cells are filled with trp.Brush, and the names are drawn left-aligned at
                // the cell's top, unlike the centered body text.
                drawingContext.DrawRectangle(trp.Brush, null, new Rect(curX, curY, maxWidth, height));



                drawingContext.DrawText(col, new Point(curX, curY));



                curX = curX + maxWidth + spaceBtHeadings;



            }



            //update current row......



            curY = trp.WorkAreaTopLeft.Y + height;

            curX = trp.WorkAreaTopLeft.X;

            bool haveMore = true;

            // The first column uses 11 points and every other column 13 points, in both the
            // measuring pass and the drawing pass.
            double fontSize = 11;

            //update content.........

            while (haveMore && contentTableRowIndex < trp.ContentTable.Rows.Count)

            {

              

               // Each row's cells are measured in one pass and drawn in a second, because every
               // cell shares the tallest cell's height plus 2.
               height = 0;



                for (int i = 0; i < trp.ContentTable.Columns.Count; i++)

                {



                    if (i == 0)

                    {

                        fontSize = 11;

                    }

                    else

                    {

                        fontSize = 13;

                    }

                    // Cell text is used as is; empty cells get no placeholder.
                    string text=trp.ContentTable.Rows[contentTableRowIndex][i].ToString();

                    col = new FormattedText(text,

                    System.Globalization.CultureInfo.InvariantCulture,

                    FlowDirection.LeftToRight,

                    new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY),

                                FontStyles.Normal, FontWeights.Regular, FontStretches.Normal),

                    fontSize,

                    new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)));



                    col.MaxTextWidth = 100;



                    if (height < col.Height)

                        height = col.Height;

                }

                //padding

                height = height + 2;







                for (int i = 0; i < trp.ContentTable.Columns.Count; i++)

                {



                    if (i == 0)

                    {

                        fontSize = 11;

                    }

                    else

                    {

                        fontSize = 13;

                    }





                    string text = trp.ContentTable.Rows[contentTableRowIndex][i].ToString();

                    col = new FormattedText(text,

                    System.Globalization.CultureInfo.InvariantCulture,

                    FlowDirection.LeftToRight,

                    new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY),

                                FontStyles.Normal, FontWeights.Regular, FontStretches.Normal),

                    fontSize,

                    new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)));

                    col.MaxTextWidth = 100;

                    col.TextAlignment = TextAlignment.Center;



                    drawingContext.DrawRectangle(null, trp.Pen, new Rect(curX, curY, maxWidth, height));



                    // With height 32 and text 15 high, the text starts at curY + 8.5, centered in
                    // its outlined, unfilled cell.
                    drawingContext.DrawText(

                    col,

                    new Point(curX, curY + (height / 2) - (col.Height / 2)));



                    curX = curX + maxWidth + spaceBtHeadings;



                }



                //update current row......

                curY = curY + height;

                curX = trp.WorkAreaTopLeft.X;



                // Incremented before the fit check, so the index already names the next row to
                // draw, on this page or the next.
                contentTableRowIndex++;



                if (trp.Orientation == TableOrientation.Portrait)

                {

                    // The row just drawn stands in for the next one's height: drawing continues
                    // while another row of that height would end above the work area's bottom.
                    // Example: bottom at 800, curY 770 and height 32 end the page, since 770 is
                    // not below 768.
                    if (curY < trp.WorkAreaBottomRight.Y - height)
                    {

                        haveMore = true;
                    }
                    else
                    {

                        haveMore = false;
                    }
                }

                else

                {

                    // In landscape the table's y direction maps to the page's x, so the limit is
                    // the work area's right edge. Both checks use untransformed coordinates,
                    // without PushX, PushY or the scale factors.
                    if (curY < trp.WorkAreaBottomRight.X - height)
                    {

                        haveMore = true;

                    }

                    else
                    {

                        haveMore = false;

                    }
                }

            }

            }

            drawingContext.Close();

            trp.NewPageView.Children.Add(drawingVisual);



            // False for a null table or once every row is drawn, which ends the loop in
            // GetVisuals.
            if (trp.ContentTable == null || contentTableRowIndex >= trp.ContentTable.Rows.Count)

            {

                return false;

            }

            else

            {

                return true;

            }



        }

        



        /// <summary>
        /// Copies the settings this class reads when drawing; the DataTable is shared by reference.
        /// GetVisuals sets PageNumber after cloning.
        /// </summary>
        private TabularReportPage Clone()

        {

            TabularReportPage trp = new TabularReportPage(this.ViewName);



            trp.HeaderContent = this.HeaderContent;

            trp.ReportTitle = this.ReportTitle;

            trp.FooterTitle = this.FooterTitle;

            trp.ContentTable = this.ContentTable;

            trp.Orientation = this.Orientation;

            trp.ScaleFactorX = this.ScaleFactorX;

            trp.ScaleFactorY = this.ScaleFactorY;

            trp.PushX = this.PushX;

            trp.PushY = this.PushY;





            return trp;

        }





        internal override void Dispose()
        {

        }



    }

}
