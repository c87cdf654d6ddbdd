namespace SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
{
    /// <summary>
    /// Gate voltage strategy that drives both gates straight from the input rail, with no clamp or
    /// regulation.
    /// </summary>
    public class GateVoltageIsVinCalculation : IGateVoltageCalculation
    {
        public GateVoltageIsVinCalculation()
        {
        }

        /// <summary>
        /// Both sides get VoltageInput unchanged, so 12 V in gives 12 V on each gate.
        /// </summary>
        public double CaclulateGateVoltage(double VoltageInput)
        {
            return VoltageInput;
        }
    }
}
