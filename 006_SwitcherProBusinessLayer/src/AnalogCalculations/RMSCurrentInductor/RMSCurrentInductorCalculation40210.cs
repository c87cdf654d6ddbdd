/*
 * Sizes the inductor of a boost-style channel. For each input-voltage corner it combines the
 * average inductor current Iout/(1−D) with a triangular ripple term. Separate helpers add the
 * saturation peak and scale the RMS and saturation figures by 1.5. The RMS methods read channel
 * data from DesignInput and ElementChannels, so the channel's duty cycles and its Inductor
 * component must already be set.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInductor
{
    public class RMSCurrentInductorCalculation40210 : IRMSCurrentInductorCalculation
    {
        #region IRMSCurrentInductorCalculation Members

        /// <summary>
        /// Returns sqrt((IoutMax/(1−Dmax))² + ΔI²/12) with ΔI = VinMin·Dmax/(fsw·L), the RMS of a
        /// triangle riding on a DC level. For example, IoutMax 1 A, Dmax 0.5, VinMin 5 V, fsw 1 MHz
        /// and L 10 µH give DC 2 A, ΔI 0.25 A and about 2.0013 A.
        /// </summary>
        public double CalculateRMSCurrentForInductorVinMin(DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum)
        {
            DesignInputChannel inputChannel = inputs.GetChannel(ChannelNum);
            DesignChannelCalculation channelCalc = elChannels.getCalculation(ChannelNum);
            Socket diodeSocket = elChannels.getSocket(ChannelNum,ElementRoles.DiodeRectifier);
            double RMSCurrentForDiodeWithVinMin = 0;
            if (diodeSocket != null)
            {
                RMSCurrentForDiodeWithVinMin = diodeSocket.ActualCalulatedWithVinMax.RMSCurrent;
            }
            // The direct cast throws if the inductor-role socket holds another component type, and
            // a null component fails when its Value is read below.
            Inductor inductor = (Inductor)elChannels.getSocketComponent(ChannelNum,ElementRoles.Inductor);
            return System.Math.Sqrt(System.Math.Pow(inputChannel.IoutMax / (1 - channelCalc.DutyCycleMax), 2) + System.Math.Pow(inputChannel.VinMin * channelCalc.DutyCycleMax / (inputs.FrequencySwitching * inductor.Value), 2) / 12);
        }

        public double CalculateRMSCurrentForInductorVinMax(DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum)
        {   
            DesignInputChannel inputChannel = inputs.GetChannel(ChannelNum);
            DesignChannelCalculation channelCalc = elChannels.getCalculation(ChannelNum);
            Socket diodeSocket = elChannels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
            double RMSCurrentForDiodeWithVinMax = 0;
            if (diodeSocket != null)
            {
                RMSCurrentForDiodeWithVinMax = diodeSocket.ActualCalulatedWithVinMax.RMSCurrent;
            }
            Inductor inductor = (Inductor)elChannels.getSocketComponent(ChannelNum, ElementRoles.Inductor);

            
            // Uses the same formula as the VinMin case, but pairs VinMax with the minimum duty
            // cycle instead.
            return System.Math.Sqrt(System.Math.Pow(inputChannel.IoutMax / (1 - channelCalc.DutyCycleMin), 2) + System.Math.Pow(inputChannel.VinMax * channelCalc.DutyCycleMin / (inputs.FrequencySwitching * inductor.Value), 2) / 12);
        }

        public double CalculateInductorRMS(double SwitchRMSCurrent, double RectifierRMSCurrent)
        {
            return 0;
        }

        public double CalculateInductorRMSRatingBuffer(double calculatedRMSCurrent, double IoutMax)
        {
            //Multiply all RMS current Calcs by 1.5
            return calculatedRMSCurrent * 1.50;
        }

        #endregion

        #region IRMSCurrentInductorCalculation Members


        /// <summary>
        /// The peak current for the saturation check is the DC value plus half the peak-to-peak
        /// ripple. For example, 2 A with 0.6 A ripple gives 2.3 A, which becomes 3.45 A after
        /// CalculateInductorSATRatingBuffer.
        /// </summary>
        public double CalculateInductorSATRating(double IoutMax, double peakToPeakInductorCurrent)
        {
            //SAT Current = Imax (program) + triangle current/2
            
            return IoutMax + 0.5 * peakToPeakInductorCurrent;
        }

        public double CalculateInductorSATRatingBuffer(double calculatePeakCurrent)
        {
            //Multiply all SAT current Calcs by 1.5
            return calculatePeakCurrent * 1.50;
        }

        #endregion
    }
}
