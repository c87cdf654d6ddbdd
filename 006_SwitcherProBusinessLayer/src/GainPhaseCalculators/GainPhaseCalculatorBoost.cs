/*
 * Boost variant of GainPhaseCalculator whose only override, the power-stage crossover frequency
 * calculation, throws System.Exception whenever it is called.
 */
using System;

using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Common;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorBoost : GainPhaseCalculator
    {
        #region Protected Methods

        protected override double CalcFreqPowerStageCrossover()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }
        #endregion
	}
}
