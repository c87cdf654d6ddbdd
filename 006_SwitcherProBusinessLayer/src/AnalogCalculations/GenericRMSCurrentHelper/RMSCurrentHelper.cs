/*
 * Static boost-converter helpers for inductor current: the valley current below the average, the
 * current slopes during on-time and off-time with resistive losses, and the time needed to fall
 * through the ripple.
 */
using System;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.GenericRMSCurrentHelper
{
    public static class RMSCurrentHelper
    {

        public static double IoffsetBoost(double Vin, double Iout, double DutyCycle, double Ilpp)
        {
            double IoffsetCalculation;
            // D of exactly 1 would divide by zero, so Iout itself is the average; otherwise the
            // average inductor current is Iout/(1-D). Example: Iout 1, D 0.5, Ilpp 0.4 gives 2 -
            // 0.2 = 1.8; a negative valley is floored at 0.
            if (DutyCycle == 1)
            {
                IoffsetCalculation = Iout - (Ilpp / 2);
            }
            else
            {
                IoffsetCalculation = (Iout / (1 - DutyCycle) - (Ilpp / 2));
            }
            if (IoffsetCalculation < 0)
            {
                IoffsetCalculation = 0;
            }

            return IoffsetCalculation;
        }




        public static double CalculateSlopeCurrentOnTimeBoost(double Vin, double Vout, double Iout, double DutyCycle, double ResInductor, double ResUpperFet, double ResRsense, double InductorValue)
        {
            double totalResistanceDrop = ResInductor + ResUpperFet + ResRsense;

            // Vout / ((1-D)(Vout/Iout)) reduces to Iout/(1-D), the average inductor current, so
            // this is (Vin - I_avg · R_total) / L.
            return (Vin - ((Vout) / (((1 - DutyCycle) * (Vout / Iout))) * totalResistanceDrop)) / InductorValue;
        }


        public static double CalculateSlopeCurrentOffTimeBoost(double Vin, double Vout, double Iout, double DutyCycle, double ResInductor, double InductorValue, double VoltageDropDiode)
        {
            return (Vin - (Vout) - VoltageDropDiode - (Iout) * (ResInductor / (1 - DutyCycle))) / InductorValue;
        }



        public static double CalculateCurrentFallTime(double PeakToPeakInductorCurrent, double SlopeCurrentOffTime)
        {
            // The absolute value turns the usually negative off-time slope into a positive time:
            // ripple 0.4 with slope -2e5 gives 2e-6.
            return PeakToPeakInductorCurrent / Math.Abs(SlopeCurrentOffTime);
        }







    }
}
