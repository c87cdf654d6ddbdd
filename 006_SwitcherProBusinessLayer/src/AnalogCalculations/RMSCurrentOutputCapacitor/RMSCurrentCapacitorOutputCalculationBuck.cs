/*
 * Gives the buck output capacitor's RMS current as the inductor's peak-to-peak ripple divided by
 * sqrt(12), which is the RMS of a zero-mean triangle wave. The ripple comes from the inductor
 * socket's values calculated at minimum or maximum input voltage. The design input and calculation
 * parameters are not read.
 */
using System;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentOutputCapacitor
{
	public class RMSCurrentCapacitorOutputCalculationBuck:IRMSCurrentCapacitorOutputCalculation
	{
		public double CalculateRMSCurrentCapacitorOutputVinMin(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
		{
			Double peakToPeakValueInductorCurrent = elChannels.getSocket(channelNum, ElementRoles.Inductor).ActualCalulatedWithVinMin.PeakToPeakCurrent;
			// E.g. 3 A of ripple gives 3 / 3.464 ≈ 0.87 A.
			return peakToPeakValueInductorCurrent / Math.Sqrt(12);
		}
		public double CalculateRMSCurrentCapacitorOutputVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
		{
			Double peakToPeakValueInductorCurrent = elChannels.getSocket(channelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent;
			return peakToPeakValueInductorCurrent / Math.Sqrt(12);
		}
	}
}
