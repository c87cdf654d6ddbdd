/*
 * Adds nothing to the base calculator; its constructor only runs the base constructor.
 */
namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class EmptyGainPhaseCalculator : GainPhaseCalculator
    {
        public EmptyGainPhaseCalculator()
            : base()
        {
            // Do nothing for now.
        }
    }
}
