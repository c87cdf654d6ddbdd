/*
 * Declares inductor current calculations. Two give per-channel RMS values at minimum and maximum
 * input voltage from the design objects. Four helpers work on plain doubles to combine two
 * currents into an RMS value and to derive the RMS rating, the saturation rating and their
 * buffers.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInductor
{
    public interface IRMSCurrentInductorCalculation
    {
        double CalculateRMSCurrentForInductorVinMin(DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum);
        double CalculateRMSCurrentForInductorVinMax(DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum);
        /// <summary>
        /// Works only from two current values, with no design objects, so it can be called
        /// independently of a channel.
        /// </summary>
        double CalculateInductorRMS(double current1, double current2);
        double CalculateInductorRMSRatingBuffer(double calculatedRMSCurrent, double IoutMax);
        double CalculateInductorSATRatingBuffer(double calculatePeakCurrent);      
        double CalculateInductorSATRating(double IoutMax, double peakToPeakInductorCurrent);
    }
}
