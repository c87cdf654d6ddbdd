/*
 * Gate voltage calculation for this controller that returns a constant 5 and ignores the input
 * voltage.
 */
namespace SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
{
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro.BusinessLayer.Mathematics;

    public class GateVoltageTPS40140 : IGateVoltageCalculation
    {
        public double CaclulateGateVoltage(double InputVoltage)
        {
            return (5);
        }
    }
}
