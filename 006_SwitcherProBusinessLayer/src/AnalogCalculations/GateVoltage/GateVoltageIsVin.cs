namespace SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
{
    /// <summary>
    /// This class calculates the Gate Voltage which is to be provided to a load switch
    /// </summary>
    /// <remarks></remarks>
    public class GateVoltageIsVin : IGateVoltageCalculation
    {
        private double _offsetVoltage = 0.0;

        /// <summary>
        /// Constructor for the class
        /// </summary>
        /// <param name="VoltagOffset">The offset to be added to the VIN for the gate voltage</param>
        /// <remarks></remarks>
        public GateVoltageIsVin(double VoltagOffset)
        {
            _offsetVoltage = VoltagOffset;
        }

        /// <summary>
        /// THis method calculates the gate voltage
        /// </summary>
        /// <param name="InputVoltage">The input voltage over which the gate voltage shall be calculated</param>
        /// <returns>Calculated Gate Voltage</returns>
        /// <remarks></remarks>
        public double CaclulateGateVoltage(double InputVoltage)
        {
            // The offset may be negative. Any result of zero or below is reported as -1, the same
            // code used for an unavailable gate voltage.
            double result = InputVoltage + _offsetVoltage;
            if (GateVoltageHelper.IsInputVoltageLessThanOrEqualZero(result))
            {
                return -1;
            }
            return result;
        }
    }
}
