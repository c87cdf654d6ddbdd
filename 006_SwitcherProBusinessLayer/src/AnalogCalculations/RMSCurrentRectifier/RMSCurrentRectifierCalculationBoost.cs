/*
 * Estimates the RMS current in a boost channel's rectifier at maximum and at minimum input
 * voltage. Both entry methods take a drop voltage from the low-side FET socket, or else from the
 * rectifier socket. They get the slope, fall time and offset current from the shared helper. Only
 * synchronous designs use the ramp formula; otherwise the methods return a simple current figure
 * based on IoutMax.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.AnalogCalculations.GenericRMSCurrentHelper;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentRectifier
{
    public class RMSCurrentRectifierCalculationBoost : IRMSCurrentRectifierCalculation
    {

        public double CalculateRMSCurrentRectifierVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
        {

            Socket inductorSocket = elChannels.getSocket(channelNum, ElementRoles.Inductor);

			Inductor inductor = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);

			Socket rectifierSocket = elChannels.getSocket(channelNum, ElementRoles.DiodeRectifier);

			DesignInputChannel inputSpecs = inputs.GetChannel(channelNum);

			DesignChannelCalculation channelCalculations = elChannels.getCalculation(channelNum);

			Socket lowsideSocket = elChannels.getSocket(channelNum, ElementRoles.MosFETLowSide);

			double dcr, _lVal;
			dcr = inductor.DCR;
			_lVal = inductor.Value; 

			//For calculation of Vdiode
			//Depending on the situation either the low side FET is calculated voltage or rectifier

			double vdiode = 0;

			// The low-side FET is used when both sockets exist; with neither, vdiode stays 0 and
			// the fallback below catches it.
			if (lowsideSocket != null)
			{
				vdiode = lowsideSocket.ActualCalulatedWithVinMax.Voltage;
			}
			else if (rectifierSocket != null)
			{
				vdiode = rectifierSocket.ActualCalulatedWithVinMax.Voltage;
			}

			// Zero or negative drops, including the case with no socket, become 0.2 V before the
			// helper sees them.
			if (vdiode <= 0)
			{
				vdiode = 0.2; //safety , less probability
			}

					
			// Maximum input pairs with DutyCycleMin and the inductor's VinMax ripple current.
			double yDiodeNoEff = RMSCurrentHelper.CalculateSlopeCurrentOffTimeBoost(inputSpecs.VinMax, inputSpecs.Vout, inputSpecs.IoutMax, channelCalculations.DutyCycleMin, dcr, _lVal, vdiode);
			double ioffset = RMSCurrentHelper.IoffsetBoost(inputSpecs.Vout, inputSpecs.IoutMax, channelCalculations.DutyCycleMin, inductorSocket.ActualCalulatedWithVinMax.PeakToPeakCurrent);
			double regmax;
			if (designCalcs.IsSynchronous)
			{
				regmax = CalculateRMSCurrentRectifier(yDiodeNoEff, RMSCurrentHelper.CalculateCurrentFallTime(inductorSocket.ActualCalulatedWithVinMax.PeakToPeakCurrent, yDiodeNoEff), ioffset, designCalcs.FrequencySwitchingNom);

			}
			else
			{
				// Non-synchronous designs ignore the slope, fall time and offset computed above
				// and return IoutMax unchanged.
				regmax = inputSpecs.IoutMax;
			}

			return regmax;

        }

        /// <summary>
        /// Same steps as the VinMax method, but with minimum input, DutyCycleMax and the VinMin
        /// ripple current; the drop voltage is still read from the sockets' VinMax results.
        /// </summary>
        public double CalculateRMSCurrentRectifierVinMin(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum)
        {

			Socket inductorSocket = elChannels.getSocket(channelNum, ElementRoles.Inductor);
			Inductor inductor = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
			DesignChannelCalculation channelCalculations = elChannels.getCalculation(channelNum);
			DesignInputChannel inputSpecs = inputs.GetChannel(channelNum);
			Socket rectifierSocket = elChannels.getSocket(channelNum, ElementRoles.DiodeRectifier);
			Socket lowsideSocket = elChannels.getSocket(channelNum, ElementRoles.MosFETLowSide);

			// For calculation of Vdiode
			// Depending on the situation either the low side FET is calculated 
			double vdiode = 0;

			if (lowsideSocket != null)
			{
				vdiode = lowsideSocket.ActualCalulatedWithVinMax.Voltage;
			}
			else if (rectifierSocket != null)
			{
				vdiode = rectifierSocket.ActualCalulatedWithVinMax.Voltage;
			}
		   
			if (vdiode <= 0)
			{
				vdiode = 0.2; //safety , less probability
			}


			double yDiodeNoEff= 0;
			yDiodeNoEff = RMSCurrentHelper.CalculateSlopeCurrentOffTimeBoost(inputSpecs.VinMin, inputSpecs.Vout, inputSpecs.IoutMax, channelCalculations.DutyCycleMax, inductor.DCR, inductor.Value, vdiode);
			double ioffset = RMSCurrentHelper.IoffsetBoost(inputSpecs.Vout, inputSpecs.IoutMax, channelCalculations.DutyCycleMax, inductorSocket.ActualCalulatedWithVinMin.PeakToPeakCurrent);

			double regmax;
			if (designCalcs.IsSynchronous)
			{
				regmax = CalculateRMSCurrentRectifier(yDiodeNoEff, RMSCurrentHelper.CalculateCurrentFallTime(inductorSocket.ActualCalulatedWithVinMin.PeakToPeakCurrent, yDiodeNoEff), ioffset, designCalcs.FrequencySwitchingNom);
			}
			else
			{
				// Output current divided by the off-time fraction: IoutMax 1 A with DutyCycleMax
				// 0.6 gives 2.5 A, and a duty cycle of 1 divides by zero and gives infinity.
				regmax = inputSpecs.IoutMax / (1 - channelCalculations.DutyCycleMax);
			}

			return regmax;

        }

        /// <summary>
        /// Unlike the output capacitor formula, this one does not reduce the offset by Iout, and
        /// squaring slope times fall time makes the sign of the slope irrelevant.
        /// </summary>
        public static double CalculateRMSCurrentRectifier(double SlopeOfCurrentOffTime, double CurrentFallTime, double Ioffset, double FreqSw)
        {
            // Example: Ioffset 1.5, a ramp of 1.0 A and fall time*FreqSw of 0.5 give sqterm
            // 2.25+1.5+0.333=4.083, then sqrt(0.5*4.083) ≈ 1.43 A.
            double sqterm = Math.Pow(Ioffset, 2) + (Ioffset * CurrentFallTime * Math.Abs(SlopeOfCurrentOffTime)) + (Math.Pow((SlopeOfCurrentOffTime * CurrentFallTime), 2) / 3);
			return Math.Sqrt(CurrentFallTime * FreqSw * sqterm);
        }
    }
}
