using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using System.Linq;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// Design model for the TPS61261
    /// </summary>
    // Overwriting some of the methods from 61260 design for custom project design
    public class DesignTPS61261 : DesignTPS61260
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DesignTPS61261()
        {
            // The base constructor has already built the 61260 component map. Only the name,
            // messages and defaults are replaced here.
            SchematicName = "TPS61261";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS61261EVM-673", false);
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.001, true, 25, 2500000, ControllerApplicationTypes.Simple, 0.0);

            // Same defaults as the TPS61260 except Vout, which is 3.30 V here.
            DesignInputChannel channelDefault = new DesignInputChannel(3.30, 1.9, 2.9, 0.1, 0.001, 0.71 + 1.54, 0.21, 0.12, 10.0, 4.0, 10.0, 30.0, 0.0);
            _DesignSpecDefaults.SetChannel((int)SubordinateChannels.Positive, channelDefault);
        }

        #region Methods required to be overridden from SwitcherPro.BusinessLayer.Design.DesignBoost:


        /// <summary>
        /// select the capacitor for high frequency output
        /// </summary>
        /// <param name="designInput">
        /// User input
        /// </param>
        /// <param name="channelNumber">
        /// Channel Number
        /// </param>
        /// <param name="designCalculations">
        /// Calculations for capacitor
        /// </param>
        /// <returns>
        /// Status on selecting capacitor for high frequency output
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        protected override OperationResult SelectCapacitorOutputHighFreq(DesignInput designInput, int channelNumber,
                                                                         DesignCalculations designCalculations)
        {
            int quantity = 1;
            // This is the only part that differs from the TPS61260. Every other socket choice is
            // inherited.
            return (this.SetCapacitorSocket("C2012X5R1A225K", channelNumber, ElementRoles.CapacitorOutHighFreq, quantity)); 
        }


        /// <summary>
        /// Decouples the Design
        /// </summary>
        /// <param name="channelNumber">
        /// Channel Number, designed to support 1 channel
        /// </param>
        /// <returns>
        /// whether or not the decoupling was successful
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        protected override OperationResult Decouple(int channelNumber)
        {
            OperationResult UpdateResultsForThisMethod = new OperationResult(true, "");
            OperationResult TempResult;
            // Only the current-set resistor is placed here. The LBI divider resistors from the
            // base Decouple are never sized for this part.
            double TempValue = 2000.0;

            TempResult = SelectVirtualResistorForRole(channelNumber, ElementRoles.ResistorRst, TempValue, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            UpdateResultsForThisMethod.AddToUserMessage(TempResult.UserMessage);

            return UpdateResultsForThisMethod;
        }

        #endregion
    }
}
