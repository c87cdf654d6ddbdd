namespace SwitcherPro.BusinessLayer.SwiftParts
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using SwitcherPro.BusinessLayer.CustomMessages;
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

    /// <summary>
    /// Design object for TPS54528, child of TPS54527
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
    public class DesignTPS54528 : DesignTPS54527
    {
        /// <summary>
        /// Initializes a new instance of the DesignTPS54528 class.
        /// Constructor.
        /// </summary>
        public DesignTPS54528()
        {
            // Reuses the TPS54527 design and XAML map, changing only the schematic name and
            // messages.
            this.SchematicName = "TPS54528";
            // This part uses the eco-mode message set.
            this.CustomMessagesBehavior = new CustomMessagesEcoModeBase();
        }

        /// <summary>
        /// This is used to create a local minimum to be used in the output curve calculations
        /// This optional method is used if the estimated efficiency algorithm depends on the result of the conduction loss vs maxCurrent
        /// effects there of
        /// </summary>
        /// <param name="iMin">Min load current</param>
        /// <param name="iMax">Max load current</param>
        /// <returns> Adjusted load current</returns>
        public override double AdjustMinCurrentRangeForCurve(double iMin, double iMax)
        {
            const int ChannelNum = 0;
            // Only channel 0's inductor is read, so the inductor must be selected and its
            // calculated values filled before this is called.
            var theL = this.Channels.getSocket(ChannelNum, ElementRoles.Inductor);
            // Half the ripple current marks the light-load boundary: 1 A peak-to-peak gives 0.5 A.
            double minCheck = theL.ActualCalulatedWithVinMax.PeakToPeakCurrent / 2.0;
            // Capped at iMax so the curve minimum never exceeds the maximum load.
            return Math.Min(minCheck, iMax);
        }
    }
}
