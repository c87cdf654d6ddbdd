namespace SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
{
    //This interface returns the gate voltage.
    public interface IGateVoltageCalculation
    {
        /// <summary>
        /// Gate drive voltage derived only from the input voltage.
        /// </summary>
        double CaclulateGateVoltage(double InputVoltage);
    }
}
