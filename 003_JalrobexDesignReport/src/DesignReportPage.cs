/*
 * Draws the fixed frame that every report page shares and leaves the middle of the page to derived
 * classes. The constructor works out a work area from fixed page, margin, header and footer sizes.
 * GetVisual then clears the shared ContainerVisual and fills it with a border, a header and a
 * footer. Subclasses add their own content to that same container through NewPageView and return
 * it from GetVisuals. The titles, view name, header content and page number are plain properties
 * read at drawing time, so they must be set before GetVisual runs.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Jalrobex.DesignReport
{
    public abstract class DesignReportPage
    {
        /// <summary>
        /// Printed in the footer between dashes. If it is left at -1, the footer reads "--1-", so
        /// callers set it before drawing.
        /// </summary>
        private int _pageNumber = -1;

        #region Local Members

        /// <summary>
        /// These margins are measured from the page edge. Only the left, right and bottom margins
        /// feed the work area; its top comes from headerHeight alone.
        /// </summary>
        private double leftMargin = 25;
        private double rightMargin = 25;
        private double bottomMargin = 25;

        /// <summary>
        /// One container is reused by every GetVisual call. Its children are the border, header and
        /// footer, followed by whatever a subclass appends.
        /// </summary>
        ContainerVisual newPageView = new ContainerVisual();
        // padding between border and top of page
        int headerHeight = 145;
        // padding between border and bottom of page
        int footerHeight = 50;

        static Size pageSize = new Size(801, 1056);
        /// <summary>
        /// The border corners sit 25 units in from every edge, so the border spans (25,25) to
        /// (776,1031).
        /// </summary>
        Point topLeft = new Point(25, 25);
        Point bottomRight = new Point(pageSize.Width - 25, pageSize.Height - 25);

        private string _reportTitle = "Protool Design Report";
        private string _headerContent = "Header Content";
        private string _footerTitle = "FooterTitle";
        private string _viewName = "";

        /// <summary>
        /// The work area is where subclasses place their content, between the header band and the
        /// footer rule.
        /// </summary>
        public Point WorkAreaTopLeft { get { return workAreaTopLeft; } }
        public Point WorkAreaBottomRight { get { return workAreaBottomRight; } }

        Point workAreaTopLeft;
        Point workAreaBottomRight;
        /// <summary>
        /// The integer height and width of the work area, 836 and 749. Derived classes centre with
        /// integer halves of these, which round down (749/2 is 374).
        /// </summary>
        protected int WorkAreaHeight { get { return workAreaHeight; } }
        protected int WorkAreaWidth { get { return workAreaWidth; } }
        int workAreaHeight;
        int workAreaWidth;

        System.Drawing.Bitmap footerBitmap;
        BitmapSource footerBitmapSource;

        protected ContainerVisual NewPageView { get { return newPageView; } set { newPageView = value; } }

        /// <summary>
        /// The grey pen draws the outer border. lineBrush and linePen use the same colour for the
        /// rounded header box, while the dark pen draws the black rules and the black border that
        /// the header redraws.
        /// </summary>
        SolidColorBrush brush;
        protected SolidColorBrush Brush { get { return brush; } }

        Pen pen;
        protected Pen Pen { get { return pen; } }

        SolidColorBrush lineBrush;
        Pen linePen;

        SolidColorBrush darkBrush;
        Pen darkLinePen;

        # endregion Local Members

        #region Public Member Functions

        protected DesignReportPage()
        {

            brush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 141, 140, 141));
            pen = new Pen(brush, 1);

            // Every instance gets the same layout because all inputs are fixed at field
            // initialisation. Top-left is (25+1, 145) and bottom-right is (801-25-1, 1056-25-50) =
            // (775, 981), giving 749 by 836.
            workAreaTopLeft = new Point(leftMargin + 1, headerHeight);
            workAreaBottomRight = new Point(pageSize.Width - rightMargin - 1, pageSize.Height - bottomMargin - footerHeight);

            workAreaHeight = Convert.ToInt32(workAreaBottomRight.Y - workAreaTopLeft.Y);
            workAreaWidth = Convert.ToInt32(workAreaBottomRight.X - workAreaTopLeft.X);

            lineBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 141, 140, 141));
            linePen = new Pen(lineBrush, 1);

            darkBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0));
            darkLinePen = new Pen(darkBrush, 1);

            // This converts one resource bitmap for WPF. GetFooter replaces footerBitmapSource
            // with a different resource image before it draws, so this conversion is not what
            // appears on the page.
            footerBitmap = Properties.Resources.ti_stk_1c_rev_rgb;
            footerBitmapSource = DesignReport.GetBitmapSource(footerBitmap);

        }



        /// <summary>
        /// Clearing first keeps repeated calls from stacking old frames. Later children paint over
        /// earlier ones, so the header's black border covers the grey one from GetPageBorder. The
        /// same container object is returned each time, and subclasses then extend it.
        /// </summary>
        protected Visual GetVisual()
        {
            newPageView.Children.Clear();
            newPageView.Children.Add(GetPageBorder());
            newPageView.Children.Add(GetHeader());
            newPageView.Children.Add(GetFooter());


            return newPageView;
        }

        private Visual GetPageBorder()
        {
            DrawingVisual visual = new DrawingVisual();
            DrawingContext ctx = visual.RenderOpen();

            ctx.DrawRectangle( null, pen, new Rect(topLeft, bottomRight));

            ctx.Close();

            return visual;
        }

        /// <summary>
        /// Lays out a footer band centred 25 units above the bottom margin. The page number is
        /// centred across the page, the print date and time sit at the left, a black rule runs just
        /// under the work area, and a logo image sits at the right.
        /// </summary>
        private Visual GetFooter()
        {
            DrawingVisual visual = new DrawingVisual();
            DrawingContext ctx = visual.RenderOpen();


            // The number is formatted invariantly and wrapped in dashes, so page 3 reads "-3-".
            FormattedText pageNumberText = new FormattedText("-" + PageNumber.ToString(CultureInfo.InvariantCulture) + "-",
                                                CultureInfo.CurrentCulture,
                                                FlowDirection.LeftToRight,
                                                new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY), FontStyles.Normal, FontWeights.Black, FontStretches.Normal),
                                                14,
                                                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0)));


            // The date and time use the current culture's long formats, so their wording depends
            // on the machine's settings.
            DateTime now = DateTime.Now;
            FormattedText printTimeText = new FormattedText(now.ToLongDateString() + "   " + DateTime.Now.ToLongTimeString(),
                                                CultureInfo.CurrentCulture,
                                                FlowDirection.LeftToRight,
                                                 new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY), FontStyles.Normal, FontWeights.Black, FontStretches.Normal),
                                                11,
                                                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0)));

            FormattedText footerTitleText = new FormattedText(FooterTitle,
                                                CultureInfo.CurrentCulture,
                                                FlowDirection.LeftToRight,
                                                 new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY), FontStyles.Normal, FontWeights.Black, FontStretches.Normal),
                                                14,
                                                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0)));

            // vertical position of footer components
            double vert = pageSize.Height - bottomMargin - footerHeight / 2;

            // The vertical centre of the footer band is 1056 - 25 - 50/2 = 1006, with integer
            // division on footerHeight. The horizontal centre is 400.5.
            double horiz = pageSize.Width / 2;

            // Each text is offset by half its measured size, so that its centre, not its corner,
            // sits on the computed point.
            ctx.DrawText(pageNumberText, new Point(horiz - (pageNumberText.Width / 2), vert - (pageNumberText.Height / 2)));
            ctx.DrawText(printTimeText, new Point(leftMargin + 20, vert - printTimeText.Height / 2));
            // The rule is drawn at y 982, one unit below the work area, from the border's left
            // edge to the work area's right edge.
            ctx.DrawLine(darkLinePen, new Point(topLeft.X, workAreaBottomRight.Y + 1), new Point(workAreaBottomRight.X, workAreaBottomRight.Y + 1));
            // The logo is converted from its resource on each call. It is drawn at half its source
            // size, with its left edge 225 units from the page's right edge, and centred on the
            // footer line.
            footerBitmapSource = DesignReport.GetBitmapSource(Properties.Resources.TI_logo_alternative);
            double footerImageScale = .5;
            Point footerTopLeft = new Point(pageSize.Width - 225, vert - footerBitmapSource.Height * footerImageScale / 2);
            Point footerBottomRight = new Point(footerTopLeft.X + footerBitmapSource.Width * footerImageScale, footerTopLeft.Y + footerBitmapSource.Height * footerImageScale);
            ctx.DrawImage(footerBitmapSource, new Rect(footerTopLeft, footerBottomRight));

            footerTitleText = new FormattedText("Example Corp",
                                                CultureInfo.CurrentCulture,
                                                FlowDirection.LeftToRight,
                                                 new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY), FontStyles.Normal, FontWeights.Black, FontStretches.Normal),
                                                14,
                                                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0,0, 0)));
            Point footerTitlePoint = new Point(
                          workAreaBottomRight.X - (pageSize.Width / 4) + (footerTitleText.Width / 2) - 28,
                          workAreaBottomRight.Y + 5);

            ctx.Close();

            return visual;
        }

        /// <summary>
        /// Draws the black border over the grey one and a rounded box holding the formatted header
        /// content just above the work area. It also draws a black rule on the work area's top
        /// edge, plus the report title with the view name below it, both centred over the work
        /// area.
        /// </summary>
        private Visual GetHeader()
        {
            DrawingVisual visual = new DrawingVisual();
            DrawingContext ctx = visual.RenderOpen();
            ctx.DrawRectangle( null, darkLinePen, new Rect(topLeft, bottomRight));


            double headerBoxHeight = 60;
            // The box spans (36, 75) to (766, 140). It starts 10 in from the work area's left and
            // ends 10 in from the border's right, and its bottom stops 5 above the work area top
            // at 145.
            Point headerBoxTopLeft = new Point(WorkAreaTopLeft.X + 10, WorkAreaTopLeft.Y - headerBoxHeight - 10);
            Point headerBoxBottomRight = new Point(bottomRight.X - 10, WorkAreaTopLeft.Y - 5);
            ctx.DrawRoundedRectangle(null, linePen, new Rect(headerBoxTopLeft, headerBoxBottomRight), 15, 15);

            // The header content is placed 10 right and 3 down from the box corner. Text longer
            // than the box is neither wrapped nor clipped here.
            ctx.DrawText(GetFormatterHeaderContent(), new Point(headerBoxTopLeft.X + 10, headerBoxTopLeft.Y + 3));

            // draw horizontal line above the banner 
            ctx.DrawLine(darkLinePen, new Point(WorkAreaTopLeft.X, WorkAreaTopLeft.Y - 1), new Point(WorkAreaBottomRight.X, WorkAreaTopLeft.Y - 1));

            FormattedText reportTitleText;

            reportTitleText = new FormattedText(ReportTitle,
                                                CultureInfo.InvariantCulture,
                                                FlowDirection.LeftToRight,
                                                new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY), FontStyles.Normal, FontWeights.Bold, FontStretches.Normal),
                                                18,
                                                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0)));

            // The title is centred on x = 26 + 374 = 400, minus half its width, and placed 5 units
            // below the border top.
            Point reportTitlePoint = new Point(
                            WorkAreaTopLeft.X + (WorkAreaWidth / 2) - (reportTitleText.Width / 2),
                            topLeft.Y + 5);

            ctx.DrawText(reportTitleText, reportTitlePoint);

            FormattedText viewTitleText;

            viewTitleText = new FormattedText(ViewName,
                                                CultureInfo.InvariantCulture,
                                                FlowDirection.LeftToRight,
                                                new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY), FontStyles.Normal, FontWeights.Bold, FontStretches.Normal),
                                                16,
                                                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0)));

            // The view name starts directly beneath the report title's measured height, so a
            // taller title pushes it down.
            Point viewTitlePoint= new Point(
                            WorkAreaTopLeft.X + (WorkAreaWidth / 2) - (viewTitleText.Width / 2),
		                topLeft.Y + 5 + (reportTitleText.Height) + 0);

            ctx.DrawText(viewTitleText, viewTitlePoint);

            ctx.Close();

            return visual;

        }

        // <b> bold </b> <i> italics </i>
        private FormattedText GetFormatterHeaderContent()
        {
            // Strips tags of the form <x>...</x>, where x is one character, and collects the plain
            // text in headerString. Each tagged run is recorded as "start:end:x;" in styles. One
            // FormattedText is then built, with bold applied for b and italic for i; other letters
            // are removed but left unstyled. For example, "Vin <b>12V</b> ok" becomes "Vin 12V ok"
            // with styles "4:7:b;", so characters 4 to 6 turn bold.
            string headerString = "";
            string headerHString = HeaderContent;

            string styles = "";
            int style_start_index = 0;
            int style_end_index = 0;
            while (headerHString.IndexOf("<", StringComparison.CurrentCulture) >= 0)
            {
                int startStyleIndex = headerHString.IndexOf("<", StringComparison.CurrentCulture);
                // Text before the next tag is moved to the output first, so afterwards the tag
                // always starts at index 0 of the remaining input.
                if (startStyleIndex > 0)
                {
                    headerString = headerString + headerHString.Substring(0, startStyleIndex);
                    headerHString = headerHString.Substring(startStyleIndex);
                    startStyleIndex = headerHString.IndexOf("<", StringComparison.CurrentCulture);
                }

                char styleChar = headerHString[startStyleIndex + 1];

                string styleOn = "<" + styleChar + ">";

                string styleOff = "</" + styleChar + ">";

                // Each opening tag needs a matching closing tag later in the input; if there is
                // none, IndexOf returns -1 and the Substring calls throw. A '<' as the last
                // character also throws, when the tag letter is read. Tags do not nest: a tag
                // inside a run is copied as literal text.
                int endStyleIndex = headerHString.IndexOf(styleOff, StringComparison.Ordinal);

                style_start_index = headerString.Length;
                // Because the tag sits at index 0, endStyleIndex - styleOn.Length is exactly the
                // length of the tagged text. The same value gives the run's end offset in the
                // output.
                headerString = headerString + (headerHString.Substring(startStyleIndex + styleOn.Length, endStyleIndex - styleOn.Length));
                headerHString = headerHString.Substring(endStyleIndex + styleOff.Length);

                style_end_index = style_start_index + endStyleIndex - styleOn.Length;

                styles = styles + style_start_index.ToString(CultureInfo.InvariantCulture) + ":" + style_end_index.ToString(CultureInfo.InvariantCulture) + ":" + styleChar + ";";

            }

            // Whatever follows the last closing tag is appended unchanged, or the whole input if
            // it has no '<'.
            headerString = headerString + headerHString;

            FormattedText formatedText = new FormattedText(headerString,
                                                CultureInfo.InvariantCulture,
                                                FlowDirection.LeftToRight,
                                                new Typeface(new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY), FontStyles.Normal, FontWeights.Regular, FontStretches.Normal),
                                                13,
                                                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0)));

            string[] stylesToApply;

            // Splitting on ';' leaves a trailing empty entry, or just one empty entry when there
            // were no tags. The null-or-empty check skips these.
            stylesToApply = styles.Split(';');
            foreach (string styleToApply in stylesToApply)

                if (!(string.IsNullOrEmpty(styleToApply)))
                {
                    int startIndex;
                    int endIndex;

                        string[] styleAndIndexes = styleToApply.Split(':');
                        startIndex = int.Parse(styleAndIndexes[0], CultureInfo.InvariantCulture);
                        endIndex = int.Parse(styleAndIndexes[1], CultureInfo.InvariantCulture);

                    switch (styleAndIndexes[2])
                    {
                        // If bold 
                        case "b":
                           formatedText.SetFontWeight(FontWeights. Bold, startIndex,endIndex-startIndex);
                            break;
                              // If italics 
                        case "i":
                             formatedText.SetFontStyle(FontStyles.Italic , startIndex, endIndex-startIndex);
                            break;
                       
                    }
                }

            return formatedText;

        }

        /// <summary>
        /// These text values are read each time the header or footer is drawn, so a change made
        /// after GetVisual shows only after another GetVisual call.
        /// </summary>
        internal string FooterTitle { get { return _footerTitle; } set { _footerTitle = value; } }

        internal string HeaderContent { get { return _headerContent; } set { _headerContent = value; } }

        internal string ReportTitle { get { return _reportTitle; } set { _reportTitle = value; } }

        internal string ViewName { get { return _viewName; } set { _viewName = value; } }

        internal int PageNumber { get { return _pageNumber; } set { _pageNumber = value; } }

        /// <summary>
        /// Derived pages release the images they hold here. This is not the IDisposable pattern, so
        /// callers invoke it explicitly.
        /// </summary>
        internal abstract void Dispose();

        /// <summary>
        /// Returns one container per output page. A derived page may spread its content over
        /// several pages, numbered on from its own PageNumber.
        /// </summary>
        internal abstract Visual[] GetVisuals();

        #endregion Public Member Functions






    }
}
