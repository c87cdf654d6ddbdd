/*
 * Specializes the TPS5429x gain-phase calculator by fixing gm at 0.00025 and k1 at 0.36 through
 * two overrides.
 */
namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorTPS54290 : GainPhaseCalculatorTPS5429x
    {
        public override void Setgm()
        {
            gm = 0.00025;
        }
        public override void SetK1()
        {
            k1 = 0.36;
        }
    }

}
