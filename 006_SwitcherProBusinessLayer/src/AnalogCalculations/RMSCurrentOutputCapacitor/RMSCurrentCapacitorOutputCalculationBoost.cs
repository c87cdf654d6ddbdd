/*
 * Estimates the RMS ripple current in a boost channel's output capacitor at minimum and at maximum
 * input voltage. Each entry method reads the channel's inputs, inductor and duty cycle. It takes
 * the off-time voltage drop from the low-side FET when the design is synchronous and from the
 * rectifier diode otherwise. It then gets the off-time slope, fall time and offset current from
 * the shared helper and passes them to one common formula.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.AnalogCalculations.GenericRMSCurrentHelper;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentOutputCapacitor
{
    public class RMSCurrentCapacitorOutputCalculationBoost : IRMSCurrentCapacitorOutputCalculation
    {
        
        /// <summary>
        /// Pairs minimum input with DutyCycleMax and the inductor socket's VinMin peak-to-peak
        /// current; the inductor component must cast to Inductor, and the socket needed by the
        /// chosen branch must exist.
        /// </summary>
        public double CalculateRMSCurrentCapacitorOutputVinMin(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
        {
            DesignInputChannel inputSpecs = inputs.GetChannel(channelNum);
            DesignChannelCalculation channelCalculations = elChannels.getCalculation(channelNum);
            Socket inductorSocket = elChannels.getSocket(channelNum, ElementRoles.Inductor);
            Inductor inductor = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);

			double yDiodeNoEff = 0;
			double vDiode;

			if (designCalcs.IsSynchronous)
			{
				// The drop is approximated as full output current times the low-side FET
				// resistance, for example 2 A through 0.05 ohm gives 0.1 V.
				vDiode = inputSpecs.IoutMax * elChannels.getSocket(channelNum, ElementRoles.MosFETLowSide).ActualCalulatedWithVinMax.Resistance;

				// Only an exact zero is replaced; a negative product passes through unchanged.
				if (vDiode == 0)
				{
					vDiode = 0.2; //safety limit
				}

				yDiodeNoEff = RMSCurrentHelper.CalculateSlopeCurrentOffTimeBoost(inputSpecs.VinMin, inputSpecs.Vout, inputSpecs.IoutMax, channelCalculations.DutyCycleMax, inductor.DCR, inductor.Value, vDiode);
			}

			else
			{
				// Without synchronous rectification the rectifier diode's calculated voltage is
				// used directly, with no fallback for zero.
				yDiodeNoEff = RMSCurrentHelper.CalculateSlopeCurrentOffTimeBoost(inputSpecs.VinMin, inputSpecs.Vout, inputSpecs.IoutMax, channelCalculations.DutyCycleMax, inductor.DCR, inductor.Value, elChannels.getSocket(channelNum, ElementRoles.DiodeRectifier).ActualCalulatedWithVinMin.Voltage);
			}

			double ioffset = RMSCurrentHelper.IoffsetBoost(inputSpecs.Vout, inputs.GetChannel(channelNum).IoutMax, channelCalculations.DutyCycleMax, inductorSocket.ActualCalulatedWithVinMin.PeakToPeakCurrent);

			return CalculateRMSCurrentOutputCap(yDiodeNoEff, RMSCurrentHelper.CalculateCurrentFallTime(inductorSocket.ActualCalulatedWithVinMin.PeakToPeakCurrent, yDiodeNoEff), ioffset,designCalcs.FrequencySwitchingNom, inputSpecs.IoutMax, channelCalculations.DutyCycleMax);
        }

        /// <summary>
        /// Mirrors the VinMin method, using maximum input, DutyCycleMin and the socket's VinMax
        /// peak-to-peak current.
        /// </summary>
        public double CalculateRMSCurrentCapacitorOutputVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
        {
			DesignInputChannel inputSpecs = inputs.GetChannel(channelNum);
			DesignChannelCalculation channelCalculations = elChannels.getCalculation(channelNum);
			Socket inductorSocket = elChannels.getSocket(channelNum, ElementRoles.Inductor);
			Inductor inductor = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);

			// For calculation of Vdiode
			// Depending on the situation either the low side FET is calculated 
			double yDiodeNoEff =0;
			double vDiode;

			if (designCalcs.IsSynchronous)
			{
				vDiode = inputSpecs.IoutMax * elChannels.getSocket(channelNum, ElementRoles.MosFETLowSide).ActualCalulatedWithVinMin.Resistance;
                if (vDiode == 0)
                {
					vDiode = 0.2;//safety limit
                }
				yDiodeNoEff = RMSCurrentHelper.CalculateSlopeCurrentOffTimeBoost(inputSpecs.VinMax, inputSpecs.Vout, inputSpecs.IoutMax, channelCalculations.DutyCycleMin, inductor.DCR, inductor.Value, vDiode);
			}
			else
			{
				yDiodeNoEff = RMSCurrentHelper.CalculateSlopeCurrentOffTimeBoost(inputSpecs.VinMax, inputSpecs.Vout, inputSpecs.IoutMax, channelCalculations.DutyCycleMin, inductor.DCR, inductor.Value, elChannels.getSocket(channelNum, ElementRoles.DiodeRectifier).ActualCalulatedWithVinMax.Voltage);
			}
			double ioffset = RMSCurrentHelper.IoffsetBoost(inputSpecs.Vout, inputSpecs.IoutMax, channelCalculations.DutyCycleMin, inductorSocket.ActualCalulatedWithVinMax.PeakToPeakCurrent);

			return CalculateRMSCurrentOutputCap(yDiodeNoEff, RMSCurrentHelper.CalculateCurrentFallTime(inductorSocket.ActualCalulatedWithVinMax.PeakToPeakCurrent, yDiodeNoEff), ioffset,designCalcs.FrequencySwitchingNom, inputSpecs.IoutMax, channelCalculations.DutyCycleMin);
        }



		/// <summary>
		/// During the on time the capacitor supplies Iout, which gives Iout^2*D. During the off
		/// time it carries the inductor current minus Iout. The last term in sqterm2 is the
		/// squared ramp divided by three, as in the rectifier formula.
		/// </summary>
		public double CalculateRMSCurrentOutputCap(double SlopeOfCurrentOffTime, double CurrentFallTime, double Ioffset, double FreqSw, double Iout, double DutyCycle)
		{
			// Example: Iout 1, D 0.5, Ioffset 1.5, ramp |slope|*fall time of 1.0 A and fall
			// time*FreqSw of 0.5 give sqterm1 0.5 and sqterm2 0.25+0.5+0.333=1.083, so the result
			// is sqrt(0.5+0.542) ≈ 1.02 A.
			double sqterm1 = Math.Pow(Iout, 2) * DutyCycle;
			double sqterm2 = Math.Pow((Ioffset - Iout), 2) + ((((Ioffset - Iout) * CurrentFallTime) * Math.Abs(SlopeOfCurrentOffTime)) + ((Math.Pow(Math.Abs(SlopeOfCurrentOffTime) * CurrentFallTime, 2) / 3)));
			// Multiplying sqterm2 by fall time times switching frequency weights the off-time part
			// by its share of each period.
			return Math.Sqrt(sqterm1 + (CurrentFallTime * FreqSw * sqterm2));

		}
	}
}
