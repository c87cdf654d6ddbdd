using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// GainCal derived class specific for TPS54319 part
    /// </summary>
    public class GainPhaseCalculatorTPS54319 : GainPhaseCalculator
    {
        /// <summary>
        /// Designate F_Crossover to be a high enough value to ensure gain margin of zero or greater
        /// 
        /// Due to the complex formula used for phase for power stage, CalcFreqCrossover must do an 
        /// iterative approach to finding F_cx-tgt, rather than using a simple formula.
        /// 
        /// Starting at k-agr * fs, a binary search with a limited number of iterations finds the
        /// frequency where the power stage phase reaches the desired value, to a specified tolerance
        /// </summary>
        protected override void calcFreqCrossover()
        {
            
            double phasePowerStage;
            // The search lower bound is k-agr times the switching frequency. The upper bound is
            // fixed at 1000.
            double kAggrFreq = _kAgressive * freqSwitching;
            double LowLimit = kAggrFreq; //calc low to limit, reuse binary search
            double freq = LowLimit;
            double HighLimit = 1000;

            // The target phase is -175 plus the margin target. For example, a 45 degree target
            // gives -130 degrees.
            double desiredPowerStagePhase = -175+_phaseMarginTarget;

            //attempt binary search with accuracy or binary search with iteration limiter
            int iterationsSoFar = 0;

            CalcPhasePowerStage((freq), out phasePowerStage);

            //probably a bad model, just return so calc will fail later.
            if (double.IsNaN(phasePowerStage)) { return; }

            // If the lower bound already meets the target, it is used directly as the crossover.
            if (phasePowerStage > desiredPowerStagePhase) //we are already above 45 degs, desired target
            {
                _freqCrossOverTarget = freq;
                return;
            }

            //binary search
            while (iterationsSoFar < 20) //20 iterations max gives way more accuracy than 1khz
            {
                //binary search
                freq = (HighLimit + LowLimit) / 2;

                //TEST CALCING PHASE
                CalcPhasePowerStage(freq, out phasePowerStage);

                // What we want is the highest frequency above 45 degs
                if (phasePowerStage > desiredPowerStagePhase + .5) //high half
                {
                    HighLimit = freq;
                }

                else if (phasePowerStage + .5 < desiredPowerStagePhase) //low half
                {
                    LowLimit = freq;
                }

                 else
                 {
                     _freqCrossOverTarget = freq;
                     break;
                 }

                iterationsSoFar++;
            }

            // After 20 halvings without landing inside the band, the last midpoint is used.
            _freqCrossOverTarget = freq;
     

        }

        /// <summary>
        /// lowest limit cannot be freq switching, filter will be attenuating the signal here
        /// instead, lowest limit should be the corner of the inductor and the cap
        /// fL = 1/(2*pi*sqrt(L*C)) where C is the sum of all caps
        /// </summary>
        /// <returns></returns>
        protected override double CalcLowLimitForCrossOver()
        {
            // This is called only for its side effect of setting the LC corner. The returned limit
            // is always 1000.
            CalcFreqLCCorner(); //populates _freqInductorCapCorner, cap bank at what ESR
            return 1000;
        }

        override protected void CalcValueForR3Type2CompBasedOnCrossOverFreq()
        {
            _R3 = CalcValueForR3Type2CompBasedOnCrossOverFreq_CurrentModeCMT();
        }
    }
}
