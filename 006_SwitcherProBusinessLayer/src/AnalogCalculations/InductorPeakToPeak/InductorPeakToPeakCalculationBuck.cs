using System;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.InductorPeakToPeak
{
    /// <summary>
    /// Class for hadling the calculation for Ilpp (Peak to Peak inductor ripple) for a 
    /// Buck Converter.
    /// </summary>
    public class InductorPeakToPeakCalculationBuck : IInductorPeakToPeakCalculation
    {
        /// <summary>
        /// This calculation will return the value of Ilpp that is requested and in this case it is Ilpp when 
        /// Vin is at Min.
        /// </summary>
        /// <param name="designCalcs"></param>
        /// <param name="elChannels"></param>
        /// <param name="channelNum"></param>
        /// <param name="RdsOnHighSide"></param>
        /// <param name="RdsOnLowSide"></param>
        /// <returns></returns>
        public double CalculateIlppVinMin(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum, double ResistanceHighSide, double ResitanceLowSide, double RsenseValue)
        {
            DesignInputChannel _iChannel = inputs.GetChannel(channelNum);
            Inductor _elementInductor = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            DesignChannelCalculation _channel = elChannels.getCalculation(channelNum);

            double result;

            // With no inductor or calculation object, the result falls through to the floor value
            // below.
            if (_elementInductor != null && _channel != null)
            {
                // Ripple = D * (Vin - Vout - Iout * losses) / (L * f). For example, 0.5 * (12 - 5)
                // / (10 uH * 300 kHz) is about 1.17 A.
                result = (_channel.DutyCycleMax * (_iChannel.VinMin - _iChannel.Vout - (_iChannel.IoutMax * (ResistanceHighSide + _elementInductor.DCR + RsenseValue)))) 
                    / (_elementInductor.Value * designCalcs.FrequencySwitchingMin);
            }
            else
            {
                result = 0;
            }

            // A non-positive result, for example when losses exceed the headroom, is clamped to 1
            // mA to keep it positive for later calculations.
            if (result <= 0)
            {
                result = 0.001;
            }

            return result;
        }

        /// <summary>
        /// This calculation will return the value of Ilpp that is requested and in this case it is Ilpp when 
        /// Vin is at Max.
        /// </summary>
        /// <param name="designCalcs"></param>
        /// <param name="elChannels"></param>
        /// <param name="channelNum"></param>
        /// <param name="RdsOnHighSide"></param>
        /// <param name="RdsOnLowSide"></param>
        /// <returns></returns>
        public double CalculateIlppVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum, double ResistanceHighSide, double ResitanceLowSide, double RsenseValue)
        {
            DesignInputChannel _iChannel = inputs.GetChannel(channelNum);
            Inductor _elementInductor = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            DesignChannelCalculation _channel = elChannels.getCalculation(channelNum);

            double result;

            if (_elementInductor != null && _channel != null)
            {
                // This uses the minimum switching frequency for both the Vin-max and Vin-min
                // cases.
                result = (_channel.DutyCycleMin * (_iChannel.VinMax - _iChannel.Vout - (_iChannel.IoutMax * (ResistanceHighSide + _elementInductor.DCR + RsenseValue)))) / (_elementInductor.Value * designCalcs.FrequencySwitchingMin);

            }
            else
            {
                result = 0;
            }

            if (result <= 0)
            {
                result = 0.001;
            }

            return result;
        }

        /// <summary>
        /// Estimation of IlPP as used for Cin calculations when designing output section first
        /// </summary>
        /// <param name="iChannel"></param>
        /// <param name="designCalcs"></param>
        /// <returns></returns>
        public double EstimateIlpp(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int ChannelNum)
        {
            double _ioutMax = inputs.GetChannel(ChannelNum).IoutMax;
            
            // The ripple fraction rises with load, from 10% up to 30% above 15 A. For example, 3 A
            // gives 0.54 A.
            if (_ioutMax > 0.0 & _ioutMax <= 0.5)
            {
                return (0.10 * _ioutMax);
            }
            else if (_ioutMax > 0.5 & _ioutMax <= 1)
            {
                return (0.14 * _ioutMax);
            }
            else if (_ioutMax > 1 & _ioutMax <= 5)
            {
                return (0.18 * _ioutMax);
            }
            else if (_ioutMax > 5 & _ioutMax <= 10)
            {
                return (0.22 * _ioutMax);
            }
            else if (_ioutMax > 10 & _ioutMax <= 15)
            {
                return (0.26 * _ioutMax);
            }
            else if (_ioutMax > 15)
            {
                return (0.30 * _ioutMax);
            }
            else
            {
                // An output current of zero or less returns -1 to mark an invalid input.
                return -1;
            }
        }
    }//InductorPeakToPeakCalculationBuck
} //SwitcherPro.BusinessLayer.AnalogCalculations.InductorPeakToPeak
