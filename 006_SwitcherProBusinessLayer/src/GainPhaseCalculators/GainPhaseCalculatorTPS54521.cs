
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    class GainPhaseCalculatorTPS54521 : GainPhaseCalculatorCmtCurrentMode
    {

        //Override to set the per-device compensation calculations.

        public override double CalculateGainMargin(out double phaseXoverPoint)
        {
            //These are TPS54521-specific calibrated limits.
            double epsilon = 1000;
            // Search limits for gain margin: a 1000 Hz tolerance and half the switching frequency
            // as the upper bound.
            double _z = freqSwitching / 2;


            return CalculateGainMargin(epsilon, _z, out phaseXoverPoint);

        }

    }

}
