using System;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;
using System.Linq;
using System.Xml;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing;
using JalroBex.ProTools.Elements;
using System.Windows;
using System.Reflection;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// SwitcherPro base design class. All SP designs are derived from this class. Using this class provides access to a standard method if Initialization and execution of 
    /// all aspect of a design.
    /// </summary>
    public partial class Design
    {
        #region General Design Methodologies
        /// <summary>
        /// Reports to the user that no bulk output capacitor could be selected for this design.
        /// </summary>
        /// <param name="_designOutput"></param>
        private void ReportUnsuccessfulOutputCapSelection(ref DesignOutput _designOutput)
        {
            // The first message is added with the default type; the rest are primary messages. The
            // capacitor-type hint appears only when the user chose a type.
            _designOutput.AddUserMessage("Unable to select a Bulk Output Cap for this design.");
            if (_DesignSpecUserInput.OutputCapacitorTypes.HasValue)
            {
                _designOutput.AddUserMessage("The capacitor selected is of type : " + _DesignSpecUserInput.OutputCapacitorTypes + ". Please try some other capacitor types from Advanced Input option for better results. ", DesignMessageTypes.PrimaryMessage);
            }
            _designOutput.AddUserMessage("Design Halted, because no capacitors could be found to meet the design specifications.", DesignMessageTypes.PrimaryMessage);
        }

        /// <summary>
        /// Reads the Canvas.Left and Canvas.Top attributes of a node as a rounded position.
        /// Missing or empty attributes are taken as 0.
        /// </summary>
        /// <param name="Node"></param>
        /// <returns></returns>
        private static System.Drawing.Point GetPosition(XmlNode Node)
        {
            int left = 0;
            if (Node.Attributes["Canvas.Left"] != null && Node.Attributes["Canvas.Left"].Value != string.Empty)
            {
                // Invariant culture is used so "12.5" parses the same in any locale. Values are
                // rounded to whole pixels, so 12.5 becomes 12 under banker's rounding.
                left = (int)Math.Round(double.Parse(Node.Attributes["Canvas.Left"].Value, CultureInfo.InvariantCulture));
            }
            int top = 0;
            if (Node.Attributes["Canvas.Top"] != null && Node.Attributes["Canvas.Top"].Value != string.Empty)
            {
                top = (int)Math.Round(double.Parse(Node.Attributes["Canvas.Top"].Value, CultureInfo.InvariantCulture));
            }
            return new System.Drawing.Point(left, top);
        }

        /// <summary>
        /// Retrieves the closest matching Vout measured value, to a Vout provided by the user.
        /// </summary>
        private double FindClosestVoutMeasuredData(BoardMeasurementsDataSet.BoardSpecificationsDataTable boardSpecsTable, int ChannelNum)
        {

            double inputVout = _DesignSpecToUse.GetChannel(ChannelNum).Vout;
            // The table must have at least one row, or indexing row 0 throws. On a tie, the
            // earlier row wins because the comparison is strict.
            double closestVout = boardSpecsTable[0].VoutMax;
            double minimumDistance = Math.Abs(inputVout - boardSpecsTable[0].VoutMax);

            // Row 0 seeds the search, so the loop starts at 1.
            for (int currentRow = 1; currentRow < boardSpecsTable.Count; currentRow++)
            {
                double thisDist = Math.Abs(inputVout - boardSpecsTable[currentRow].VoutMax);

                if (thisDist < minimumDistance)
                {
                    minimumDistance = thisDist;
                    closestVout = boardSpecsTable[currentRow].VoutMax;
                }
            }
            return closestVout;
        }

        /// <summary>
        /// Converts a Bitmap to a System.Windows.Media.Imaging.BitmapSource.
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        private BitmapSource GetBitmapSource(Bitmap image)
        {
            return Jalrobex.DesignReport.DesignReport.GetBitmapSource(image);
        }

        /// <summary>
        /// Retrieves the closest matching Vin measured value, to a Vin provided by the user.
        /// </summary>
        /// <returns></returns>
        private double FindClosestVinMeasuredData(BoardMeasurementsDataSet.BoardSpecificationsRow[] boardSpecRow, int ChannelNum)
        {
            // The user's VinMax is matched against the rows' VinMax. The array must not be empty.
            double inputVin = _DesignSpecToUse.GetChannel(ChannelNum).VinMax;
            double closestVin = boardSpecRow[0].VinMax;
            double minDist = Math.Abs(inputVin - boardSpecRow[0].VinMax);

            // Row 0 is checked again; this is harmless because the comparison is strict, and on
            // ties the first row is kept.
            foreach (BoardMeasurementsDataSet.BoardSpecificationsRow row in boardSpecRow)
            {
                double thisdist = Math.Abs(inputVin - row.VinMax);
                if (thisdist < minDist)
                {
                    minDist = thisdist;
                    closestVin = row.VinMax;
                }
            }
            return closestVin;
        }


        private void SetGraphDataPoints(int ChannelNum, double CurrentToUse, double VinMin, double Vout, double VinMax, EfficiencyCurve Curve)
        {
            double eff_VinMax;
            double eff_VinMin = AnalysisCalculateEfficiencyAtLoad(ChannelNum, CurrentToUse, VinMin, Vout);

            eff_VinMax = AnalysisCalculateEfficiencyAtLoad(ChannelNum, CurrentToUse, VinMax, Vout);

            // Efficiencies are fractions scaled to percent. Example: 0.91234567 becomes 91.23457.
            // Current is rounded to 5 decimals.
            Curve.AddGraphData(new EfficiencyGraphData(Math.Round(CurrentToUse, 5), Math.Round(eff_VinMax * 100, 5), Math.Round(eff_VinMin * 100, 5)));
        }

        /// <summary>
        /// Invoked when the Logic_Debug flag has been manually changed to TRUE.
        /// The logic debug flag will inspect private values of this design, prior to performing efficiency calculations.
        /// Remember to turn off the debug flag!
        /// </summary>
        /// <param name="ChannelNum">Channel to debug</param>
        [System.Diagnostics.Conditional("DEBUG")]
        private void PerformEfficiencyDebug(int ChannelNum)
        {
            // The call is removed entirely from builds without the DEBUG symbol.
            if (Logic_Debug.CheckForEfficiencyDebug())
            {
                
                // The flag is raised only around this one calculation so that normal efficiency
                // runs are not inspected.
                Logic_Debug.DebugForEfficiency = true;
                AnalysisCalculateEfficiencyAtLoad(ChannelNum, Logic_Debug.IoutDebugValue,
                    Logic_Debug.VinDebugValue, Logic_Debug.VoutDebugValue);

                
               
                Logic_Debug.DebugForEfficiency = false;
            }
        }

        /// <summary>
        /// Answers if both Type-3 compensation sockets (C8 and R5) are present in the channel.
        /// </summary>
        /// <returns></returns>
        private bool IsType3Compensation(int channelNum)
        {
            //Check for the roles in the channel

            Socket theC8Skt = Channels.getSocket(channelNum, ElementRoles.CapacitorCompC8);
            Socket theR5Skt = Channels.getSocket(channelNum, ElementRoles.ResistorCompR5);

            // Only presence of the sockets is checked, not whether they hold components.
            bool c8_valid = (theC8Skt != null);
            bool r5_valid = (theR5Skt != null);
            if (c8_valid)
                return (r5_valid);
            else
                return false;
        }
        #endregion
    }
}
