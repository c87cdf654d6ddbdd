namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// Current-mode crossover search that finds the frequency where power-stage phase meets the
    /// margin target.
    /// </summary>
    public class GainPhaseCalculatorCmtCurrentMode : GainPhaseCalculator
    {
        protected override void calcFreqCrossover()
        {
            double rawPhase;

            //Start with a high estimate for freqCrossover
            double freqHigh = _kAgressive * freqSwitching;
            double freqLow = 1000;
            double freqCenter = freqHigh;
            // Power-stage phase is compared against the target offset by 175 degrees, so the phase
            // sign convention relies on this offset.
            double ModifiedPhaseMarginTarget = _phaseMarginTarget - 175;
            int loopCounter = 0;
            CalcPhasePowerStage(freqCenter, out rawPhase);
            // NaN phase leaves _freqCrossOverTarget unchanged.
            if (double.IsNaN(rawPhase))
            {
                return;
            }

            //As an optimization, first check the high estimation single time. 
            if (rawPhase > ModifiedPhaseMarginTarget)
            {
                _freqCrossOverTarget = freqCenter;
                return;
            }

            //If our high estimate didn't get us into the correct range, start our ramp down search.
            do
            {
                loopCounter++;
                //Candidate crossover
                freqCenter = (freqLow + freqHigh) / 2.0;

                CalcPhasePowerStage(freqCenter, out rawPhase);

                //Check for match
                if (rawPhase > (ModifiedPhaseMarginTarget + 0.5))
                {
                    freqLow = freqCenter;
                }
                else if (rawPhase + 0.5 < ModifiedPhaseMarginTarget)
                {
                    freqHigh = freqCenter;
                }
                else
                {
                    _freqCrossOverTarget = freqCenter;
                    break;
                }
            } //end loop;
            while (loopCounter < 20);
            // After 20 halvings without a match, the last midpoint is used anyway.
            _freqCrossOverTarget = freqCenter;
        }

        protected override double CalcLowLimitForCrossOver()
        {
            // Called for its side effect of updating the LC corner; the lower limit is fixed at 1
            // kHz regardless.
            CalcFreqLCCorner();
            return 1000;
        }

        protected override void CalcValueForR3Type2CompBasedOnCrossOverFreq()
        {
            _R3 = CalcValueForR3Type2CompBasedOnCrossOverFreq_CurrentModeCMT();
        }
    }
}
