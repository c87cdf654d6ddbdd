/*
 * Gate voltage calculation that returns the input voltage unchanged, with no scaling or offset.
 */
namespace SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
{
    public class GateVoltageEqualToVin : IGateVoltageCalculation
    {
        public double CaclulateGateVoltage(double inputVoltage)
        {
            return inputVoltage;
        }
    }
}
