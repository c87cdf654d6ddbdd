/*
 * Static helpers convert between decibels and linear volts-per-volt gain, and read phase and gain
 * from a Complex value whose phase is held in degrees. Each method is a pure calculation with no
 * shared state.
 */
using System;
using System.Web;

namespace SwitcherPro.BusinessLayer.Mathematics
{
    public static class ElectricalEngineering
    {
        public static double ConvertDecibelsToVoltsPerVolt(
            double DecibelValue)
        {
            // Amplitude decibels use a factor of 20, so 20 dB gives 10^(20/20) = 10 and -6 dB
            // gives about 0.501.
            return Math.Pow(10, (DecibelValue / 20));
        }

        public static double ConvertVoltsPerVoltToDecibels(
            double VoltsPerVolt)
        {
            // Inverse of the conversion above: 10 V/V gives 20 dB, 1 V/V gives 0 dB, and an input
            // of zero gives negative infinity from Math.Log10.
            return 20 * Math.Log10(VoltsPerVolt);
        }

        public static double PhaseDeg(Complex ComplexNumber)
        {
            // Complex keeps its phase in degrees.
            return ComplexNumber.phase;
        }

        public static double PhaseRadians(Complex ComplexNumber)
        {
            // This converts the phase from degrees to radians, so 180 degrees gives pi radians.
            return (Math.PI / 180d) * ComplexNumber.phase;
        }

        /// <summary>
        /// The absolute value lets a negative magnitude still give a finite result; a magnitude of
        /// zero gives negative infinity.
        /// </summary>
        public static double GainDB(Complex ComplexNumber)
        {
            // DecibelValue
            return 20 *
                Math.Log10(
                    Math.Abs(
                        ComplexNumber.mag));
        }

        /// <summary>
        /// Unlike GainDB, the magnitude is returned as stored, without taking its absolute value.
        /// </summary>
        public static double GainVoltsPerVolt(Complex ComplexNumber)
        {
            return ComplexNumber.mag;
        }
    }
}
