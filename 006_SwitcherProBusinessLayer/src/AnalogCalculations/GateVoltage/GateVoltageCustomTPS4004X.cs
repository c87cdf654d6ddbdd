/*
 * Maps an input voltage to a gate voltage: -1 when the helper flags the input as not positive, the
 * input itself from 3 upward, and otherwise the input less 0.3.
 */
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
{
    public class GateVoltageCustomTPS4004x : IGateVoltageCalculation
    {
        #region IGateVoltageCalculation Members

        public double CaclulateGateVoltage(double InputVoltage)
        {
            if (GateVoltageHelper.IsInputVoltageLessThanOrEqualZero(InputVoltage))
            {
                return -1;
            }

            if (InputVoltage >= 3)
            {

                return InputVoltage;
            }
            // Below 3 the input drops by 0.3, so 2.5 gives 2.2.
            return (InputVoltage - 0.3);
        }

        #endregion
    }
}
