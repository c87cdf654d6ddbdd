/*
 * Computes gain margin by passing fixed limits of 1 kHz and 500 kHz to the range-taking
 * CalculateGainMargin overload, which also returns the phase crossover frequency.
 */
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorTPS56x21 : GainPhaseCalculatorCMTBase
    {
        public override double CalculateGainMargin(out double phaseXoverPoint)
        {
            double startFrequency = 1000;
            double endFrequency = 500000;
            
            return CalculateGainMargin(startFrequency, endFrequency, out phaseXoverPoint);
        }
    }
}
