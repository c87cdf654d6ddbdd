
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorTPS54x10 : GainPhaseCalculator
    {


        public GainPhaseCalculatorTPS54x10() : base() {


        }

        //Sets the crossover frequency target as a fraction of the switching frequency.
        protected override void calcFreqCrossover()
        {
            // Crossover is a fixed fraction of switching frequency, e.g. a factor of 0.1 at 500
            // kHz gives 50 kHz.
            _freqCrossOverTarget = _kAgressive * freqSwitching;
        }

    }
}
