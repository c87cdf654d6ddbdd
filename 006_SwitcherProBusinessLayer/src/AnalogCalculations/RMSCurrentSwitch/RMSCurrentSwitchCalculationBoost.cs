using System;
using SwitcherPro.BusinessLayer.AnalogCalculations.GenericRMSCurrentHelper;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentSwitch
{
    public class RMSCurrentSwitchCalculationBoost : IRMSCurrentSwitchCalculation
    {

        #region IRMSCurrentSwitchCalculation Members

        /// <summary>
        /// Calculate Current at Vinmin generically using Boost equation.
        /// </summary>
        /// <param name="inputs"></param>
        /// <param name="designCalcs"></param>
        /// <param name="elChannels"></param>
        /// <param name="channelNum"></param>
        /// <returns></returns>
        public Double CalculateRMSCurrentSwitchVinMin(SwitcherPro.BusinessLayer.Design.DesignInput inputs, SwitcherPro.BusinessLayer.Design.DesignCalculations designCalcs, SwitcherPro.BusinessLayer.Design.ElementChannels elChannels, Int32 channelNum)
        {
            //Get Calcs
            SwitcherPro.BusinessLayer.Design.DesignChannelCalculation chan = elChannels.getCalculation(channelNum);
            SwitcherPro.BusinessLayer.Design.DesignInputChannel inChan = inputs.GetChannel(channelNum);
            Double InductorCurrent = elChannels.getSocket(channelNum, BusinessLayer.Design.ElementRoles.Inductor).ActualCalulatedWithVinMin.PeakToPeakCurrent;
            // The worst case at VinMin pairs the maximum duty cycle with the ripple calculated for
            // that same input voltage.
            Double Ioffset = RMSCurrentHelper.IoffsetBoost(inChan.Vout, inChan.IoutMax, chan.DutyCycleMax, InductorCurrent);
            return CalculateRMSCurrentSwitch(InductorCurrent, chan.DutyCycleMax, Ioffset);
        }

        /// <summary>
        /// Calculate Current at Vinmax generically using Boost Equation.
        /// </summary>
        /// <param name="inputs"></param>
        /// <param name="designCalcs"></param>
        /// <param name="elChannels"></param>
        /// <param name="channelNum"></param>
        /// <returns></returns>
        public Double CalculateRMSCurrentSwitchVinMax(SwitcherPro.BusinessLayer.Design.DesignInput inputs, SwitcherPro.BusinessLayer.Design.DesignCalculations designCalcs, SwitcherPro.BusinessLayer.Design.ElementChannels elChannels, Int32 channelNum)
        {
            //Get Calcs
            SwitcherPro.BusinessLayer.Design.DesignChannelCalculation chan = elChannels.getCalculation(channelNum);
            SwitcherPro.BusinessLayer.Design.DesignInputChannel inChan = inputs.GetChannel(channelNum);
            Double InductorCurrent = elChannels.getSocket(channelNum, BusinessLayer.Design.ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent;
            // The VinMax case uses the minimum duty cycle, because a boost converter needs its
            // smallest duty when the input voltage is highest.
            Double Ioffset = RMSCurrentHelper.IoffsetBoost(inChan.Vout, inChan.IoutMax, chan.DutyCycleMin, InductorCurrent);
            return CalculateRMSCurrentSwitch(InductorCurrent, chan.DutyCycleMin, Ioffset);
        }

        #endregion

        #region boost calculations

        /// <summary>
        /// Calculate Current through switch for given parameters.
        /// </summary>
        /// <param name="InductorPeak_PeakCurrent">Inductor Ripple Current</param>
        /// <param name="Duty_Cycle"></param>
        /// <param name="Ioffset"></param>
        /// <returns>AC RMS Current Through Switch for Given Parameters.</returns>
        public static Double CalculateRMSCurrentSwitch(Double InductorPeak_PeakCurrent, Double Duty_Cycle, Double Ioffset)
        {
            // This is the RMS of a trapezoid that starts at Ioffset and rises by the full ripple:
            // Ioffset² + Ioffset·Ipp + Ipp²/3.
            Double meanSquareSum = Math.Pow(Ioffset, 2) + Ioffset * InductorPeak_PeakCurrent + Math.Pow(InductorPeak_PeakCurrent, 2) / 3;
            // Example: Ioffset=1, Ipp=0.6, D=0.5 gives 1 + 0.6 + 0.12 = 1.72, so the result is
            // sqrt(0.86) ≈ 0.927 A.
            return Math.Sqrt(Duty_Cycle * meanSquareSum);
        }

        #endregion
    }
}
