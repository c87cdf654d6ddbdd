using System;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Class for TPS54426 part
    /// </summary>
    public class DesignTPS54426:DesignTPS54425
    {
        #region  Constructor
        public DesignTPS54426()
            : base()
        {
            SchematicName = "TPS54426";

            // Selects the eco-mode message set for this part.
            CustomMessagesBehavior = new CustomMessagesEcoModeBase();
        }
        #endregion //Constructor

        /// <summary>
        /// This method is used to calculate the Iout Min for the bode plots.  
        /// By default it does not touch the iMin.  For parts with eco-mode when the controller is put into eco-mode
        /// the transfer function changes.  Therefore instead of iMin we pass (1/2)*Ipp, where Ipp is maximum.  This
        /// is to be able to change the curve to show that the behavior for all loads that we pass Iout_min
        /// in PPO converter is not valid.  
        /// </summary>
        /// <param name="iMin">The i min.</param>
        /// <param name="iMax">The i max.</param>
        /// <returns>The Iout minimum the curve should sweep.</returns>
        public override double AdjustMinCurrentRangeForCurve(double iMin, double iMax)
        {
            // Half the inductor ripple at maximum Vin, read from channel 0 only, becomes the lower
            // bound of the sweep; it is capped at iMax so the range never inverts.
            double eff = Channels.getSocket(0, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent / 2;
            return Math.Min(eff, iMax);
        }
    }
}
