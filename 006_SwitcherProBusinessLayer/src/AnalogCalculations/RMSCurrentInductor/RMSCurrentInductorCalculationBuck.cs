/*
 * Computes the buck inductor's current ratings from the channel's IoutMax and the inductor ripple
 * stored on its inductor socket. The VinMin and VinMax methods read the peak-to-peak current
 * calculated at each input-voltage extreme and pass it with IoutMax to the RMS formula. Separate
 * helpers turn that RMS value, or the peak current, into ratings with a 10% margin.
 */
using System;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInductor
{
	public class RMSCurrentInductorCalculationBuck:IRMSCurrentInductorCalculation
	{

		public double CalculateRMSCurrentForInductorVinMin(DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum)
		{
			Socket InductorSocket = elChannels.getSocket(ChannelNum, ElementRoles.Inductor);


			return CalculateInductorRMS(inputs.GetChannel(ChannelNum).IoutMax, InductorSocket.ActualCalulatedWithVinMin.PeakToPeakCurrent);
		}

		public double CalculateRMSCurrentForInductorVinMax(DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum)
		{
			Socket InductorSocket = elChannels.getSocket(ChannelNum, ElementRoles.Inductor);			

			return CalculateInductorRMS(inputs.GetChannel(ChannelNum).IoutMax, InductorSocket.ActualCalulatedWithVinMax.PeakToPeakCurrent);
		}

		public double CalculateInductorRMS(double IoutMax, double InductorPeak_PeakCurrent)
		{
			// The ripple is treated as a triangle riding on IoutMax, so RMS = sqrt(Iout² +
			// Ipp²/12); e.g. Iout 10 A with 3 A ripple gives sqrt(100 + 0.75) ≈ 10.04 A.
			return Math.Sqrt(Math.Pow(IoutMax, 2) + (Math.Pow(InductorPeak_PeakCurrent, 2) / 12));
		}

		public double CalculateInductorRMSRatingBuffer(double calculatedRMSCurrent, double IoutMax)
		{
			double tempReturnValue;
			tempReturnValue = calculatedRMSCurrent * 1.1;//Adds a 10% buffer to the nearest Standard Inductor
			// The buffered rating is capped at three times IoutMax; e.g. 10.04 A becomes about
			// 11.04 A, well under the 30 A cap.
			if (tempReturnValue > (IoutMax * 3))
			{ tempReturnValue = (IoutMax * 3); }
			return tempReturnValue;
		}

		public double CalculateInductorSATRating(Double IoutMax, double peakToPeakInductorCurrent)
		{
			// Peak current is IoutMax plus half the ripple, e.g. 10 + 3 × 0.5 = 11.5 A.
			return IoutMax + (peakToPeakInductorCurrent * 0.5);

		}

		public double CalculateInductorSATRatingBuffer(double calculatePeakCurrent)
		{
			return calculatePeakCurrent *1.1;//Adds a 10% buffer to the nearest Standard Inductor
		}


	}
}
