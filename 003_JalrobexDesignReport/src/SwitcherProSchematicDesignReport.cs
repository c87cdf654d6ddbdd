/*
 * Builds report pages from ready-made drawing visuals, one visual per page, each on top of a fresh
 * copy of the shared frame. Pages are numbered on from this page's PageNumber. The file also
 * defines a message severity enum and a small holder pairing a message with its severity.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Jalrobex.DesignReport
{
    public class SwitcherProSchematicDesignReport : DesignReportPage
    {
        /// <summary>
        /// This property is write-only and must be set before GetVisuals, because a null list
        /// throws in the loop.
        /// </summary>
        public List<DrawingVisual> DrawingVisuals
        {
            set { _drawingVisuals = value; }
        }


        private List<DrawingVisual> _drawingVisuals;

        public enum MessageType
        {
            Warning,
            Error,
            Info,
            None,
        }

        /// <summary>
        /// Pairs a message text with its severity; both can be changed after construction.
        /// </summary>
        public class DesignMessage
        {
            public DesignMessage(MessageType messageType, string message)
            {
                _message = message;
                _messageType = messageType;
            }

            public string Message
            {
                get { return _message; }
                set { _message = value; }
            }

            public MessageType MessageType
            {
                get { return _messageType; }
                set { _messageType = value; }
            }

            private string _message;
            private MessageType _messageType;
        }

        public SwitcherProSchematicDesignReport(string viewName)
        {
            ViewName = viewName;
        }

        private SwitcherProSchematicDesignReport Clone(int pageNumber)
        {
            return new SwitcherProSchematicDesignReport(ViewName) { PageNumber = pageNumber, HeaderContent = HeaderContent, ReportTitle = ReportTitle, FooterTitle = FooterTitle };
        }

        internal override Visual[] GetVisuals()
        {
            var pageVisuals = new List<ContainerVisual>();
            int pageNumber = PageNumber;
            foreach (var drawingVisual in _drawingVisuals)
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

                var v = drawingVisual;

                // The supplied visual is added as it is, without copying or scaling, so it must
                // already be drawn in page coordinates. A WPF visual can have only one parent, so
                // calling GetVisuals again with the same list throws when the visuals are
                // re-added.
                page.NewPageView.Children.Add(v);
                pageVisuals.Add(page.NewPageView);
            }

            return pageVisuals.ToArray();
        }

        /// <summary>
        /// This page holds no bitmaps, so nothing is released.
        /// </summary>
        internal override void Dispose()
        {
        }
    }
}
