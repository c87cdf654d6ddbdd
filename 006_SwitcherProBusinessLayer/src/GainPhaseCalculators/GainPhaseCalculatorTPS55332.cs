using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorTPS55332 : GainPhaseCalculatorTPS40210
    {
        public GainPhaseCalculatorTPS55332()
        {
            // Device requires only 2 pole compensation network
            _needsType3Compensation = false;
        }

        // Condition to handle crossover frequency set to high frequency
        protected override double CalcLowLimitForCrossOver()
        {
            // This sets the lower bound of the crossover frequency search at 500 Hz.
            return 500;
        }

        protected override Complex Wcomp(Complex s)
        {
            return base.Wcomp(s);
        }
    }
}
