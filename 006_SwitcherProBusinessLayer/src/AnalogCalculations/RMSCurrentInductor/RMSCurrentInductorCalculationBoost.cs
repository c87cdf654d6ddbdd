/*
 * Inductor current ratings for a boost channel. The RMS current at VinMin or VinMax is the
 * root-sum-square of the main switch's RMS current and the rectifier's, where the rectifier is the
 * low-side FET when the design is synchronous and the diode otherwise. Further helpers apply a
 * capped 1.5× margin to the RMS value and build a saturation peak from output current plus half
 * the ripple.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInductor
{
    public class RMSCurrentInductorCalculationBoost : IRMSCurrentInductorCalculation
    {
        #region IRMSCurrentInductorCalculation Members

        public double CalculateRMSCurrentForInductorVinMin(DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum)
        {

            // The switch current comes from the MosFETHighSide socket's VinMin results. That
            // socket must exist, because nothing checks it for null.
            double RMSCurrentLowSideRoot = elChannels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMin.RMSCurrent;

            Socket lowSide = null;
            if (designCalc.IsSynchronous)
                lowSide = elChannels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
            else
                lowSide = elChannels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);

            double RMSCurrentHighSideRoot = 0;
            // A missing rectifier socket counts as zero, leaving the switch current as the whole
            // result.
            if (lowSide != null)
                RMSCurrentHighSideRoot = lowSide.ActualCalulatedWithVinMin.RMSCurrent;

            return CalculateInductorRMS(RMSCurrentLowSideRoot,RMSCurrentHighSideRoot);

        }


        public double CalculateRMSCurrentForInductorVinMax(DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum)
        {

            // The same lookup as the VinMin method, but every value is taken from the VinMax
            // results.
            double RMSCurrentLowSideRoot = elChannels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMax.RMSCurrent;

            Socket lowSide = null;
            if (designCalc.IsSynchronous)
                lowSide = elChannels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
            else
                lowSide = elChannels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);

            double RMSCurrentHighSideRoot = 0;
            if (lowSide != null)
                RMSCurrentHighSideRoot = lowSide.ActualCalulatedWithVinMax.RMSCurrent;

            return CalculateInductorRMS(RMSCurrentLowSideRoot, RMSCurrentHighSideRoot);
        }
    

 
        #endregion
        

        public double CalculateInductorRMS(double SwitchRMSCurrent, double RectifierRMSCurrent)
        {


            // Root-sum-square of the two currents. For example, 1.2 and 0.9 give √(1.44 + 0.81) =
            // 1.5.
            return Math.Sqrt(Math.Pow(SwitchRMSCurrent, 2.0) + Math.Pow(RectifierRMSCurrent, 2.0));    

        }

        public double CalculateInductorRMSRatingBuffer(double calculatedRMSCurrent, double IoutMax)
        {

            double ret = calculatedRMSCurrent * 1.5; //this is 50% fudge factor buffer


            // The 1.5× margin is capped at six times IoutMax. A calculated 4 with IoutMax 0.5
            // gives 6, which is cut to 3.
            if (ret > (6 * IoutMax))
                ret = 6 * IoutMax;

            return ret;
        }
        public double CalculateInductorSATRating(double IoutMax, double peakToPeakInductorCurrent)
        {
            // Peak current is the output current plus half the peak-to-peak ripple, so 2 with
            // ripple 0.6 gives 2.3.
            return IoutMax + (0.5 * peakToPeakInductorCurrent);
        }

        public  double CalculateInductorSATRatingBuffer(double calculatePeakCurrent)
        {
            return calculatePeakCurrent * 1.5; //this is 50% fudge factor buffer
        }
       
    }
}
