namespace SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
{
    /// <summary>
    /// The GateVoltageNotAvailable class always returns a gate voltage of -1
    /// </summary>
    /// <remarks></remarks>
    public class GateVoltageNotAvailable : IGateVoltageCalculation
    {
        /// <summary>
        /// This method returns a gate voltage of -1.
        /// </summary>
        /// <param name="InputVoltage">Not Used</param>
        /// <returns>-1</returns>
        /// <remarks></remarks>
        public double CaclulateGateVoltage(double InputVoltage)
        {
            // -1 marks that no gate voltage is available. Callers should check for it rather than
            // use it as a voltage.
            return -1;
        }
    }
}
