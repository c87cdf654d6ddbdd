/*
 * Draws NotesContent as one block of wrapped text on a single page view: GetVisuals calls
 * GetVisual, adds a drawing of the text inset from the work area, and returns that one view.
 */
using System;

using System.Collections.Generic;

using System.Linq;


using System.Globalization;

using System.Windows.Media;

using System.Windows;



namespace Jalrobex.DesignReport

{
    public class ReportNotesPage : DesignReportPage

    {

        public String NotesContent { set; get; }



			/// <summary>

			/// This is the constructor of the ReportNotesPage data contract.

			/// </summary>

			/// <param name="viewName">Enter the desired view name here.</param>	
		    public ReportNotesPage(String viewName) : base()
		        {

		            ViewName = viewName;

		        }
				
		internal override Visual[] GetVisuals()

        {

            List<ContainerVisual> views = new List<ContainerVisual>();

            GetVisual();

            DrawingVisual drawingVisual = new DrawingVisual();

            DrawingContext drawingContext = drawingVisual.RenderOpen();



            // FormattedText needs a non-null string, so a null note becomes empty. The text is set
            // at a fixed 14 points.
            FormattedText formattedText = new FormattedText(

              string.IsNullOrEmpty(NotesContent)?string.Empty:NotesContent,

              CultureInfo.InvariantCulture,

              FlowDirection.LeftToRight,

              new Typeface(

              new FontFamily(Jalrobex.DesignReport.Properties.Resources.DESIGN_REPORT_FONT_FAMILY),

              FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),

              14,

            new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)));

            // This gives a 3-unit margin on each side: width and height shrink by 6 and the origin
            // moves by 3. Lines that do not fit in the height are cut off, since nothing here
            // carries text to another page.
            formattedText.MaxTextWidth = this.WorkAreaWidth-6;

            formattedText.MaxTextHeight = this.WorkAreaHeight-6;





            drawingContext.DrawText(

                 formattedText,

                 new Point(this.WorkAreaTopLeft.X + 3, this.WorkAreaTopLeft.Y + 3)

             );



            drawingContext.Close();



            this.NewPageView.Children.Add(drawingVisual);

            views.Add(this.NewPageView);

            return views.ToArray();

        }



        internal override void Dispose()
        {

                    

        }



    }

}
