/*
 * Computes one channel's switching frequency from its input and output voltages and two fixed
 * constants, then stores it through the inherited update step.
 */
using SwitcherPro.BusinessLayer.Design;
using System;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.AdjustableSwitchingFrequency
{
	public class SwitchingFrequencyAdjustmentTPS6122x : SwitchingFrequencyAdjustmentBase, ISwitchingFrequencyAdjustment
	{
		public void AdjustSwitchingFrequency(DesignInput designSpecToUse, int channelNum, DesignInput designSpecDefaults) 
		{

			DesignInputChannel inputSpecs = designSpecToUse.GetChannel(channelNum);
			double fswitch = designSpecToUse.FrequencySwitching;
			double tprop = 0.200; //us         Typical
			double cpropg = 4.7e-6; // F, Typical

			// Example: VinMin 3 and Vout 5 give 3*2/(5*4.7e-6*0.2) ≈ 1,276,596 Hz, which replaces
			// the value read from FrequencySwitching above.
			fswitch = (inputSpecs.VinMin * (inputSpecs.Vout - inputSpecs.VinMin)) / (inputSpecs.Vout * cpropg * tprop); //Hz

			//update the frequency
			UpdateSwitchingFrequency(Convert.ToInt32(fswitch), designSpecToUse, designSpecDefaults);

		}
	}
}
