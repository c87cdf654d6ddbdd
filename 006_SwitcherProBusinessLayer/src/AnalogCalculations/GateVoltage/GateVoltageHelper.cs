/*
 * Returns true when the input voltage is zero or negative, and false otherwise.
 */
namespace SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
{
    public class GateVoltageHelper
    {
        public static bool IsInputVoltageLessThanOrEqualZero(double InputVoltage)
        {
            if(InputVoltage <= 0)
                return true;

            return false;
        }
     }
}
