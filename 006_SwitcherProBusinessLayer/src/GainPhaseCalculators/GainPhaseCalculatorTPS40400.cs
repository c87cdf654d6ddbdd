using System.Linq;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// CalculateGainMargin is only overridden becasue... unlike its cohorts TPS40210 and TPS40100... the TPS40200 sign flips
    /// around from - to + inside of a .01 to 0 in the power stage response. This causes the iteration process to stop.  Therefore the point
    /// to start with has been expanded. 
    /// </summary>
    class GainPhaseCalculatorTPS40400 : GainPhaseCalculatorCMTBase
    {

        /// <summary>
        /// Make this high enough to miss the 0 degree flip over point inside of .01 frequency GE response.
        /// </summary>
        public override double CalculateGainMargin(out double phaseXoverPoint)
        {
            // Starting at 1 kHz skips the sign flip in the power stage response near zero
            // frequency, which would otherwise stop the iteration.
            double fmin   = 1000.0;                     // Start low in the range of interest.
            // Half the switching frequency is the upper limit for the crossover search.
            double fmax   = freqSwitching / 2.0;        // Can't be higher than one half the switching frequency. 
            return CalculateGainMargin(fmin, fmax, out phaseXoverPoint);
        }
    }
}
