/*
 * Keeps the base loop model and adds one part-specific check. When the computed phase margin is
 * below 60 degrees, it appends a warning and an informational hint to the loop details' design
 * messages.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorTPS54350 : GainPhaseCalculator
    {
        #region Constructors
        public GainPhaseCalculatorTPS54350()
        {
        }
        #endregion Constructors

        #region Methods
        protected override OperationResult CheckPartSpecificRequirements(ref LoopDetails _Details)
        {
            if (_Details.PhaseMargin < 60)
            {
                _Details._DesignMessages.Add("This design has less than 60 degrees of Phase Margin. It's advised that you have at least 60 degrees of Phase Margin for a design with this device.",
                        DesignMessage.DesignMessageTypes.Warning,
                            DesignMessage.DesignMesssageCategory.PhaseMargin);

                _Details._DesignMessages.Add("To achieve higher Phase Margin for this type of internally compensated device, it may be possible by raising your inductor or output capacitor value, which will lower the LC corner frequency.",
                        DesignMessage.DesignMessageTypes.Info,
                            DesignMessage.DesignMesssageCategory.PhaseMarginIntComp);
            }

            // Success is reported in every case, so a low margin only produces messages and never
            // fails the design.
            return new OperationResult(true, "Success.");
        }
        #endregion Methods
    }
}
