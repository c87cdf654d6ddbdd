using System;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.Amplifier
{
    /// <summary>
    /// This hadles the calculator work for calculating various amplifier responses. This is not
    /// explicitly needed but is an option available for the PDC engine.
    /// </summary>
    public class AmplifierOpAmpResponse : IAmplifierResponse
    {
        /// <summary>
        /// Public method to calculate the Smaller Frequency pole.
        /// </summary>
        /// <param name="_bandwidth"></param>
        /// <param name="_DCGainVperVolt"></param>
        /// <returns></returns>
        public double FreqPole(double _bandwidth, double _DCGainVperVolt)
        {
            // Pole = bandwidth / DC gain. For example, 10 MHz with a gain of 10,000 gives 1 kHz.
            double result;
            if (_DCGainVperVolt > 0 && _bandwidth > 0)
            {
                result = _bandwidth / _DCGainVperVolt;
            }
            else
            {
                // Returns -1 when either input is non-positive.
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Public method to calculate the Amplifier Response.
        /// </summary>
        /// <param name="_bandwidth"></param>
        /// <param name="_DCGainVperVolt"></param>
        /// <returns></returns>
        public Complex CalculateResponse(Complex S, double _bandwidth, double _DCGainVperVolt)
        {
            Complex _result;
            if (_DCGainVperVolt > 0 && _bandwidth > 0)
            {
                // Single-pole response A0 / (1 + s / (2*pi*fp)).
                _result = 1 + (S / (2 * Math.PI * FreqPole(_bandwidth, _DCGainVperVolt)));
                _result = _DCGainVperVolt / _result;
            }
            else
            {
                // Invalid inputs return the marker value (-1 + j1) instead of throwing.
                _result = new Complex(-1, 1);
            }
            return _result;
        }
    }//AmplifierOpAmpResponse
} //SwitcherPro.BusinessLayer.AnalogCalculations.Amplifier
