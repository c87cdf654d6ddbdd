using System;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
{
    /// <summary>
    /// Gate Voltage calculations are hadvle towards building and Caluclation Report
    /// </summary>
    public class GateVoltagetps40303 : IGateVoltageCalculation
    {
        public double CaclulateGateVoltage(double InputVoltage)
        {
            // The sign is dropped, and the gate drive follows the input up to a 6 V ceiling.
            double _givenVoltage = System.Math.Abs(InputVoltage);
            if (_givenVoltage <= 6)
            {
                return _givenVoltage;
            }
            else
            {
                return 6;
            }

        }
    }//GateVoltagetps40303
} //SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
