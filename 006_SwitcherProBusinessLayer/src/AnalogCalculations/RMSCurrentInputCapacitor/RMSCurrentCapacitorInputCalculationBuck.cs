/*
 * Computes buck input-capacitor RMS current for one channel by modelling switch current as a
 * trapezoid running from IoutMax - ripple/2 to IoutMax + ripple/2 for fraction D of the period,
 * minus its DC part. The VinMin case pairs the inductor ripple at VinMin with DutyCycleMax, and
 * the VinMax case pairs ripple at VinMax with DutyCycleMin. Both values are read from the inductor
 * socket and channel calculation, which must already hold them.
 */
using System;
using SwitcherPro.BusinessLayer.Design;

using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentSwitch;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInputCapacitor
{
	
	
    public class RMSCurrentCapacitorInputCalculationBuck : IRMSCurrentCapacitorInputCalculation
    {
		

		
        public double CalculateRMSCurrentCapacitorInputVinMin(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
        {
			return  CalculateRMSCurrentInputCaps(inputs.GetChannel(channelNum).IoutMax, elChannels.getSocket(channelNum, ElementRoles.Inductor).ActualCalulatedWithVinMin.PeakToPeakCurrent, elChannels.getCalculation(channelNum).DutyCycleMax);
        }

        public double CalculateRMSCurrentCapacitorInputVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
        {
            return CalculateRMSCurrentInputCaps(inputs.GetChannel(channelNum).IoutMax, elChannels.getSocket(channelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent, elChannels.getCalculation(channelNum).DutyCycleMin);
        }


        public static double CalculateRMSCurrentInputCaps(double IoutMax, double InductorPeak_PeakCurrent, double Duty_Cycle)
        {
			//TRapazoid
			double a;
			double b;
			//      ___       
			//     /   \
			//   _/_____\__________________ Ip = Iout - (Ripple/2)
			//   /_______\___________________ Iv = Iout + (Ripple/2)
			//   |\       \ 

			
			//User-Defined parameters
			double Iout_WC = IoutMax; //"Amps"
			double Ripple_WC = InductorPeak_PeakCurrent; //"Amps"
			double D_MAX = Duty_Cycle;  //"duty_cycle"
			
			//Outputs
			double I_rms_switch = 0; //"Amps"
			
			// Zero ripple reduces to Iout · sqrt(D(1 - D)); Iout 2 with D 0.5 gives 1.0.
			if (Ripple_WC == 0)
			{
				I_rms_switch = Math.Sqrt(D_MAX * (Math.Pow(Iout_WC, 2) - D_MAX * Math.Pow(Iout_WC, 2)));
				
			}
			else
			{
				a = Iout_WC - 0.5 * Ripple_WC;
				b = Iout_WC + 0.5 * Ripple_WC;
				
				
				// Because (a + b)² / 4 equals Iout², this is sqrt(D · (trapezoid mean square - D ·
				// Iout²)). Example: Iout 2, ripple 0.4, D 0.5 gives a 1.8, b 2.2 and sqrt(0.5 ×
				// (4.0133 - 2)), about 1.003.
				I_rms_switch = Math.Sqrt(D_MAX * (((a * a) + (a * b) + (b * b)) / 3 - ((D_MAX / 4) * ((a + b) * (a + b)))));
			}
			
			return I_rms_switch;
        }
    }
}
