/*
 * Gate-voltage calculation that returns a constant: the constructor throws for a non-positive
 * voltage, and the calculation returns that voltage for any positive input.
 */
using System;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
{
    public class GateVoltageIsFixed : IGateVoltageCalculation
    {
        private double _fixedVoltage;

        public GateVoltageIsFixed(double FixedVoltage)
        {
            if (GateVoltageHelper.IsInputVoltageLessThanOrEqualZero(FixedVoltage))
            {
                throw new Exception("Fixed gate voltage can not less than or eqaul to zero");
            }
            _fixedVoltage = FixedVoltage;
        }

        public double CaclulateGateVoltage(double InputVoltage)
        {
            if (GateVoltageHelper.IsInputVoltageLessThanOrEqualZero(InputVoltage))
            {
                // A non-positive input is reported as −1 instead of throwing.
                return -1;
            }
            return _fixedVoltage;
        }
    }
}
