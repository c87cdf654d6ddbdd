/*
 * Gate-drive estimate from input voltage: non-positive input gives -1; results of 2·Vin - 1 below
 * 4.5 are returned, otherwise Vin if above 4.5, else 4.5. Vin 2 gives 3, Vin 3 gives 4.5, Vin 12
 * gives 12.
 */
namespace SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
{
    public class GateVoltageCustomTPS40021 : IGateVoltageCalculation
    {
        public double CaclulateGateVoltage(double InputVoltage)
        {
            if (GateVoltageHelper.IsInputVoltageLessThanOrEqualZero(InputVoltage))
                return -1;

            // Gate voltage can be calculated approximately as 2xVin - 1.
            double gateVoltage = 2 * InputVoltage - 1;
            if (gateVoltage < 4.5)
                return gateVoltage;
            else if (InputVoltage > 4.5)
                return InputVoltage;
            else
                return 4.5;
            
        }
    }
}
