/*
 * Computes buck high-side switch RMS current for one channel from IoutMax, the inductor's
 * peak-to-peak ripple and the duty cycle. The VinMin case pairs VinMin ripple with DutyCycleMax,
 * and the VinMax case pairs VinMax ripple with DutyCycleMin.
 */
using System;
using SwitcherPro.BusinessLayer.Design;



namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentSwitch
{

    public class RMSCurrentSwitchCalculationBuck: IRMSCurrentSwitchCalculation
    {
		
		

        public double CalculateRMSCurrentSwitchVinMin(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
        {

			return CalculateRMSCurrentSwitch(inputs.GetChannel(channelNum).IoutMax, elChannels.getSocket(channelNum, ElementRoles.Inductor).ActualCalulatedWithVinMin.PeakToPeakCurrent, elChannels.getCalculation(channelNum).DutyCycleMax);
		
        }

        public double CalculateRMSCurrentSwitchVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
        {
			
			return CalculateRMSCurrentSwitch(inputs.GetChannel(channelNum).IoutMax, elChannels.getSocket(channelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent, elChannels.getCalculation(channelNum).DutyCycleMin);
			
		}


        /// <summary>
        /// Static so the rectifier calculation can reuse it with 1 - D. A DC level with triangular
        /// ripple Ipp has mean square Iout² + Ipp²/12, conducted for fraction D: Iout 2, Ipp 0.4, D
        /// 0.3 gives sqrt(4.0133 × 0.3), about 1.097.
        /// </summary>
        public static double CalculateRMSCurrentSwitch(double IoutMax, double InductorPeak_PeakCurrent, double Duty_Cycle)
        {
			//Current Waveform of a Switch in Parallel with Inductor
            //      | |-------|         
            //      | |       |
            //  ____|_|_______|_________
			//      | |       |
            //   ___|_/_______|_____I(min)___________
			//      |/        |
            //      /         |
            //      | | D*Ts  ||
            //      |---Ts--- |
            
            return Math.Sqrt((Math.Pow(IoutMax, 2) + Math.Pow(InductorPeak_PeakCurrent, 2) / 12) * (Duty_Cycle)); //k is Duty_Cycle. Ts is switching period
        }


    }










}
