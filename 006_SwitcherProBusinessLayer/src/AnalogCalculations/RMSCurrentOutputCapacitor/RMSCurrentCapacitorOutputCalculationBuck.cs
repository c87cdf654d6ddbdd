using System;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentOutputCapacitor
{
	/// <summary>
	/// For a buck converter the output capacitor carries only the inductor's triangular ripple,
	/// whose RMS is peak-to-peak / sqrt(12); e.g. 1.2 A p-p gives about 0.346 A.
	/// </summary>
	public class RMSCurrentCapacitorOutputCalculationBuck:IRMSCurrentCapacitorOutputCalculation
	{
		public double CalculateRMSCurrentCapacitorOutputVinMin(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
		{
			double tempReturnValue;
			Double peakToPeakValueInductorCurrent = elChannels.getSocket(channelNum, ElementRoles.Inductor).ActualCalulatedWithVinMin.PeakToPeakCurrent;
			tempReturnValue = peakToPeakValueInductorCurrent / Math.Sqrt(12);
			return tempReturnValue;
		}
		public double CalculateRMSCurrentCapacitorOutputVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
		{
			double tempReturnValue;
			Double peakToPeakValueInductorCurrent = elChannels.getSocket(channelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent;
			tempReturnValue = peakToPeakValueInductorCurrent / Math.Sqrt(12);
			return tempReturnValue;
		}
	}
}
