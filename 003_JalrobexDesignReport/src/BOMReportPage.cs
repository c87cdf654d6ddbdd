/*
 * Lays out a DataTable as a grid of header and body cells spread over as many page views as its
 * rows need. GetVisuals clones the page once per output page and passes each clone to MakeVisual
 * with a row index shared by reference, so each page resumes at the first row not yet drawn.
 * MakeVisual first has GetMaxColumnWidthsAndRowHeight measure every header and cell into fields of
 * this instance. It then draws from those sizes and scales the drawing down when the table is
 * wider than the room available. Reading ContentTable turns an empty table into a single message
 * row.
 */
using System;

using System.Collections.Generic;

using System.Linq;


using System.Data;

using System.Windows.Media;

using System.Windows;




namespace Jalrobex.DesignReport

{
    public class BOMReportPage : DesignReportPage
    {

        private DataTable _contentTable = null;

        public DataTable ContentTable
        {

            get
            {

                // Runs on every read, so the first read of an empty table rewrites the shared
                // table itself; afterwards the table has one row and the check no longer applies.
                CheckEmptyRows();

                return _contentTable;

            }

            set
            {
                _contentTable = value;

            }

        }

        /// <summary>
        /// Gives a non-null table with no rows one Message column and one row holding a notice, so
        /// the page shows that notice and MakeVisual's row loop has a row to read. A null table is
        /// left as is.
        /// </summary>
        private void CheckEmptyRows()
        {

            if (_contentTable != null && _contentTable.Rows.Count <= 0)
            {

                // Old columns are dropped so that only the Message header is drawn, rather than
                // the notice sitting under the first old header with '-' in the other cells.
                _contentTable.Columns.Clear();

                _contentTable.Columns.Add("Message",typeof(string));

                DataRow dr= _contentTable.NewRow();

                dr[0] = "No records to display.";

                _contentTable.Rows.Add(dr);



            }


        }

        public BOMReportPage(String viewName) : base()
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
        /// Offset from the work-area origin for the table; MakeVisual also takes it out of the room
        /// used to compute the fit scale.
        /// </summary>
        private double pushX = 0;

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



        private double _spaceBetweenCells;



        public double SpaceBetweenCells
        {

            get { return _spaceBetweenCells; }

            set { _spaceBetweenCells = value; }

        }



        private double _headerFontSize;



        public double HeaderFontSize
        {

            get { return _headerFontSize; }

            set { _headerFontSize = value; }

        }



        private double _contentFontSize;



        public double ContentFontSize
        {

            get { return _contentFontSize; }

            set { _contentFontSize = value; }

        }



        /// <summary>
        /// Column widths indexed by DataColumn.Ordinal and row heights indexed by row position,
        /// both including _cellPadding; rebuilt from all rows on every page.
        /// </summary>
        double[] maxColumnWidths;

        double[] maxRowHeights;

        double _maxHeightofHeaderRow = 0;

        /// <summary>
        /// Added once to each column width, each row height and the header height; text is centered
        /// in its box, so the extra space falls on both sides.
        /// </summary>
        double _cellPadding;



        public double CellPadding
        {

            get { return _cellPadding; }

            set { _cellPadding = value; }

        }

        


        /// <summary>
        /// Padded column widths plus one spacing per column: widths 104 and 54 with spacing 2 give
        /// 162. MakeVisual divides the available room by this to get the fit scale.
        /// </summary>
        double _totalWidth;

        /// <summary>
        /// Cap on a column's text width before padding; wider text wraps at this width, so its row
        /// grows taller instead of the column growing wider.
        /// </summary>
        double _maxAllowableWidth;

        public double MaxColumnWidth
        {

            get { return _maxAllowableWidth; }

            set { _maxAllowableWidth = value; }

        }



        /// <summary>
        /// Each pass draws into a fresh clone, while contentTableRowIndex carries the position from
        /// one pass to the next. Page numbers count up from this page's own number, and the loop
        /// runs at least once, so a null table still yields one page.
        /// </summary>
        internal override Visual[] GetVisuals()
        {

            List<ContainerVisual> views = new List<ContainerVisual>();



            BOMReportPage trp;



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

            return Math.Cos(thetha * Math.PI / 180);

        }



        // sine of an angle

        private static double sin(double thetha)
        {

            return Math.Sin(thetha * Math.PI / 180);

        }


        /// <summary>
        /// Draws one page into trp.NewPageView from contentTableRowIndex on, repeating the header
        /// on every page, and returns whether rows remain. trp is not reassigned here; the ref only
        /// passes the clone through.
        /// </summary>
        bool MakeVisual(ref BOMReportPage trp, ref int contentTableRowIndex)
        {

            // Zero means no scaling: the value changes only when the table is too wide, and the
            // fit check below treats 0 as a factor of 1.
            double scaleFactor = 0.0;

            trp.NewPageView.Children.Clear();



            trp.GetVisual();



            DrawingVisual drawingVisual = new DrawingVisual();

            DrawingContext drawingContext = drawingVisual.RenderOpen();

            if (trp.ContentTable != null)
            {
                double curX = trp.WorkAreaTopLeft.X + pushX;

                double curY = trp.WorkAreaTopLeft.Y + pushY;


                // Fills the sizing fields of this instance, not of trp, and reads this page's
                // CellPadding and MaxColumnWidth, which Clone does not copy.
                GetMaxColumnWidthsAndRowHeight(trp);

                double fitScale = 0;

                if (trp.Orientation == TableOrientation.Portrait)
                {

                    // Room over table width: a 700-wide work area, pushX 10 and _totalWidth 862
                    // give 690 / 872, about 0.79. In landscape the work area's height is the room
                    // the table's width must fit into.
                    fitScale = (trp.WorkAreaBottomRight.X - trp.WorkAreaTopLeft.X - pushX) / (_totalWidth + pushX);


                }
                else
                {

                    fitScale = (trp.WorkAreaBottomRight.Y - trp.WorkAreaTopLeft.Y - pushY) / (_totalWidth + pushY);

                }

                if (fitScale < 1)
                {

                    scaleFactor = fitScale;

                }




                foreach (DataColumn dc in trp.ContentTable.Columns)
                {

                    FormattedText col = new FormattedText(

                   dc.ColumnName,

                   System.Globalization.CultureInfo.InvariantCulture,

                   FlowDirection.LeftToRight,

                   new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY),

                               FontStyles.Normal, FontWeights.Bold, FontStretches.Normal),

                   this._headerFontSize,

                   new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)));



                    // Wrapping at the column width with centered alignment puts the header in the
                    // middle of its filled, unoutlined cell.
                    col.MaxTextWidth = maxColumnWidths[dc.Ordinal];

                    col.TextAlignment = TextAlignment.Center;



                    drawingContext.DrawRectangle(trp.Brush, null, new Rect(curX, curY, maxColumnWidths[dc.Ordinal], this._maxHeightofHeaderRow));



                    // A 20-high header row and 14-high text put the text 3 below the row's top.
                    double topPadding = curY + ((this._maxHeightofHeaderRow - col.Height) / 2);
                    drawingContext.DrawText(col, new Point(curX, topPadding));

                    curX = curX + maxColumnWidths[dc.Ordinal] + this._spaceBetweenCells;



                }



                //update current row......



                curY = trp.WorkAreaTopLeft.Y + pushY + this._maxHeightofHeaderRow + this._spaceBetweenCells;

                curX = trp.WorkAreaTopLeft.X + pushX;

                // The do-while reads a row before testing the count. This holds because the getter
                // gives an empty table a message row, and GetVisuals only calls again while rows
                // remain.
                bool haveMore = true;



                //update content.........

                do
                {



                    for (int i = 0; i < trp.ContentTable.Columns.Count; i++)
                    {

                        string text = string.Empty;




                        // Empty cells show '-', the same substitution the measuring pass uses, so
                        // the measured text and the drawn text match.
                        if (trp.ContentTable.Rows[contentTableRowIndex][i].ToString() == string.Empty)
                        {

                            text = "-";

                        }
                        else
                        {

                            text = trp.ContentTable.Rows[contentTableRowIndex][i].ToString();

                        }


                        FormattedText col = new FormattedText(text,

                         System.Globalization.CultureInfo.InvariantCulture,

                         FlowDirection.LeftToRight,

                         new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY),

                                     FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),

                     this._contentFontSize,

                     new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)));

                        col.MaxTextWidth = maxColumnWidths[i];

                        col.TextAlignment = TextAlignment.Center;

                        drawingContext.DrawRectangle(null, trp.Pen, new Rect(curX, curY, maxColumnWidths[i], maxRowHeights[contentTableRowIndex]));


                        double topPadding = curY + ((maxRowHeights[contentTableRowIndex] - col.Height) / 2);
                        drawingContext.DrawText(

                        col,
                       
                        new Point(curX, topPadding));


                        curX = curX + maxColumnWidths[i] + this._spaceBetweenCells;



                    }



                    //update current row......



                    curY = curY + maxRowHeights[contentTableRowIndex] + this._spaceBetweenCells;

                    curX = trp.WorkAreaTopLeft.X + pushX;

                    // The next row is tested against the room left only when there is one; after
                    // the last row, the index reaching the count ends the loop.
                    if (contentTableRowIndex < trp.ContentTable.Rows.Count - 1)
                    {

                        if (trp.Orientation == TableOrientation.Portrait)
                        {

                            // The height used so far plus the next row and its spacing, scaled as
                            // the final transform will scale it, must stay under the work-area
                            // height less pushY. Example: 680 used, a 24-high next row and spacing
                            // 2 make 706, which is about 558 at scale 0.79 and fits in 690.
                            if ((curY + maxRowHeights[contentTableRowIndex + 1] + this._spaceBetweenCells - (trp.WorkAreaTopLeft.Y + pushY)) * (scaleFactor == 0 ? 1 : scaleFactor) < (trp.WorkAreaBottomRight.Y - trp.WorkAreaTopLeft.Y - pushY))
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

                            // In landscape, the unscaled height used plus the next row must stay
                            // under the work-area width; pushY and the scale factor are not part
                            // of this test.
                            if ((curY - trp.WorkAreaTopLeft.Y) + maxRowHeights[contentTableRowIndex + 1] + this._spaceBetweenCells < (trp.WorkAreaBottomRight.X - trp.WorkAreaTopLeft.X))
                            {

                                haveMore = true;

                            }

                            else
                            {

                                haveMore = false;

                            }

                        }



                    }

                    // Counts every drawn row, so on return it is the first row for the next page.
                    contentTableRowIndex++;

                } while (haveMore && contentTableRowIndex < trp.ContentTable.Rows.Count);
            }

            drawingContext.Close();

            Transform trans = null;

            if (scaleFactor != 0)
            {

                // The uniform scale keeps the work area's top-left corner fixed in portrait and
                // its bottom-left corner fixed in landscape.
                if (trp.Orientation == TableOrientation.Portrait)
                {

                    trans = new ScaleTransform(scaleFactor, scaleFactor, trp.WorkAreaTopLeft.X, trp.WorkAreaTopLeft.Y);

                }
                else
                {

                    trans = new ScaleTransform(scaleFactor, scaleFactor, trp.WorkAreaTopLeft.X, trp.WorkAreaBottomRight.Y);


                }

                drawingVisual.Transform = trans;

            }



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
        /// Each column starts at its header's width and grows to its widest cell, capped at
        /// _maxAllowableWidth; text over the cap wraps, and its wrapped height feeds the row
        /// height. Example: header 40, cells 30 and 120, cap 100, padding 4: the width stays 40,
        /// becomes 100 with the long cell wrapped, then 104.
        /// </summary>
        private void GetMaxColumnWidthsAndRowHeight(BOMReportPage trp)
        {

            maxColumnWidths = new double[trp.ContentTable.Columns.Count];


            maxRowHeights = new double[trp.ContentTable.Rows.Count];


            _maxHeightofHeaderRow = double.MinValue;


            _totalWidth = 0;



            for (int i = 0; i < trp.ContentTable.Columns.Count; i++)
            {

                FormattedText col = new FormattedText(

                   trp.ContentTable.Columns[i].ColumnName,

                   System.Globalization.CultureInfo.InvariantCulture,

                   FlowDirection.LeftToRight,

                   new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY),

                               FontStyles.Normal, FontWeights.Bold, FontStretches.Normal),

                   this._headerFontSize,

                   new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)));

                if (col.Width > _maxAllowableWidth)
                {

                    maxColumnWidths[i] = _maxAllowableWidth;

                    // Setting MaxTextWidth makes the text wrap, so Height now gives the wrapped
                    // height; it is stored in MaxTextHeight and read back below.
                    col.MaxTextWidth = _maxAllowableWidth;

                    col.MaxTextHeight = col.Height;



                }

                else
                {


                    maxColumnWidths[i] = col.Width;

                    col.MaxTextHeight = col.Height;



                }

                if (_maxHeightofHeaderRow < col.MaxTextHeight)

                    _maxHeightofHeaderRow = col.MaxTextHeight;

                for (int j = 0; j < trp.ContentTable.Rows.Count; j++)
                {

                    string text = string.Empty;



                    if (trp.ContentTable.Rows[j][i].ToString() == string.Empty)
                    {

                        text = "-";

                    }
                    else
                    {

                        text = trp.ContentTable.Rows[j][i].ToString();

                    }



                    col = new FormattedText(text,

                    System.Globalization.CultureInfo.InvariantCulture,

                    FlowDirection.LeftToRight,

                    new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY),

                                FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),

                    _contentFontSize,

                    new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)));





                    // Only a cell wider than the column so far widens or caps it; a narrower cell
                    // already fits unwrapped.
                    if (maxColumnWidths[i] < col.Width)
                    {

                        if (col.Width > _maxAllowableWidth)
                        {

                            maxColumnWidths[i] = _maxAllowableWidth;

                            col.MaxTextWidth = _maxAllowableWidth;

                            col.MaxTextHeight = col.Height;



                        }

                        else
                        {


                            maxColumnWidths[i] = col.Width;

                            col.MaxTextHeight = col.Height;



                        }



                    }

                    else
                    {

                        col.MaxTextHeight = col.Height;
                    }



                    if (maxRowHeights[j] < col.MaxTextHeight)
                    {

                        maxRowHeights[j] = col.MaxTextHeight;

                    }

                    // Padding goes on a row only during the last column, after every column's cell
                    // has been compared, so each row gets it exactly once.
                    if (i == trp.ContentTable.Columns.Count - 1)
                        maxRowHeights[j] = maxRowHeights[j] + _cellPadding;





                }

                // Padding comes after the cap, so a cell can be up to _maxAllowableWidth +
                // _cellPadding wide.
                maxColumnWidths[i] = maxColumnWidths[i] + _cellPadding;

                _totalWidth = _totalWidth + maxColumnWidths[i] + this._spaceBetweenCells;

            }

            _maxHeightofHeaderRow = _maxHeightofHeaderRow + _cellPadding;





        }



        /// <summary>
        /// Copies layout settings into a new page; the DataTable is shared, not copied, and reading
        /// ContentTable here runs the empty-table check on it. The caller sets PageNumber, and
        /// MakeVisual fills the sizing fields.
        /// </summary>
        private BOMReportPage Clone()
        {

            BOMReportPage trp = new BOMReportPage(this.ViewName);



            trp.HeaderContent = this.HeaderContent;

            trp.ReportTitle = this.ReportTitle;

            trp.FooterTitle = this.FooterTitle;

            trp.ContentTable = this.ContentTable;

            trp.Orientation = this.Orientation;

            trp.ScaleFactorX = this.ScaleFactorX;

            trp.ScaleFactorY = this.ScaleFactorY;

            trp.PushX = this.PushX;

            trp.PushY = this.PushY;

            trp.SpaceBetweenCells = this.SpaceBetweenCells;

            trp.HeaderFontSize = this.HeaderFontSize;

            trp.ContentFontSize = this.ContentFontSize;





            return trp;

        }





        internal override void Dispose()
        {

        }



    }

}
