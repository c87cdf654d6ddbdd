/*
 * Reuses the TPS5538x calculator and only fixes k1 at 0.36 through its SetK1 override.
 */
namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorTPS55383 : GainPhaseCalculatorTPS5538x
    {
        public override void SetK1()
        {
            this.k1 = 0.36;
        }

        #region Constructors
        public GainPhaseCalculatorTPS55383()
            : base()
        {
            // Do nothing for now.
        }
        #endregion Constructors
    }
}
