/*
 * Computes buck rectifier current for one channel. In a synchronous design it reuses the switch
 * RMS formula with the off-time fraction 1 - D; otherwise it returns IoutMax × (1 - D) with no
 * ripple term. The VinMax case pairs ripple at VinMax with DutyCycleMin, and the VinMin case
 * ripple at VinMin with DutyCycleMax.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentSwitch;


namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentRectifier
{
    public class RMSCurrentRectifierCalculationBuck : IRMSCurrentRectifierCalculation
    {
        public double CalculateRMSCurrentRectifierVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
        {
			if (designCalcs.IsSynchronous)
			{
				return CalculateRMSCurrentRectifier(inputs.GetChannel(channelNum).IoutMax, elChannels.getSocket(channelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent, 1 - elChannels.getCalculation(channelNum).DutyCycleMin);
			}
			// Example: IoutMax 2 with DutyCycleMin 0.3 gives 1.4.
			return inputs.GetChannel(channelNum).IoutMax * (1 - elChannels.getCalculation(channelNum).DutyCycleMin);
		}

        public double CalculateRMSCurrentRectifierVinMin(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
        {
			if (designCalcs.IsSynchronous)
			{
				return CalculateRMSCurrentRectifier(inputs.GetChannel(channelNum).IoutMax, elChannels.getSocket(channelNum, ElementRoles.Inductor).ActualCalulatedWithVinMin.PeakToPeakCurrent, 1 - elChannels.getCalculation(channelNum).DutyCycleMax);
			}
			// This non-synchronous path uses DutyCycleMax, the same as
			// the synchronous branch above.
			return inputs.GetChannel(channelNum).IoutMax * (1 - elChannels.getCalculation(channelNum).DutyCycleMax);
		}


        /// <summary>
        /// Passing 1 - D as the duty cycle makes the switch formula describe the interval when the
        /// low side conducts; Iout 2, ripple 0.4, 1 - D of 0.7 gives about 1.676.
        /// </summary>
        public double CalculateRMSCurrentRectifier(double IoutMax, double InductorPeak_PeakCurrent, double Duty_Cycle)
        {
			
			return RMSCurrentSwitchCalculationBuck.CalculateRMSCurrentSwitch(IoutMax, InductorPeak_PeakCurrent, Duty_Cycle);
			
		}
    }










}
