using System;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Design wide calculation results (switching frequencies, synchronous mode) and the
    /// standard value and resistor helpers used by the design classes and calculators.
    /// </summary>
    public class DesignCalculations
    {
        #region Constants - Units

        public const double KILOHERTZ = 1e3;
        public const double MICROAMPS = 1e-6;
        public const double MICROFARADS = 1e-6;
        public const double MILLIAMPS = 1e-3;
        public const double MILLIVOLTS = 1e-3;
        public const double MILLIOHMS_TO_OHMS = 1e-3;

        #endregion

        #region Private Variables

        /// <summary>
        /// _isSynchronous
        /// </summary>
        private bool _isSynchronous;

        #endregion

        #region Properties

        /// <summary>
        /// Minimum switching frequency in Hz
        /// </summary>
        public double FrequencySwitchingMin { get; set; }

        /// <summary>
        /// Maximum switching frequency in Hz
        /// </summary>
        public double FrequencySwitchingMax { get; set; }

        /// <summary>
        /// Nominal switching frequency in Hz
        /// </summary>
        public double FrequencySwitchingNom { get; set; }

        /// <summary>
        /// Maximum output current kept aside while a what-if case overrides the load
        /// </summary>
        public double _TempIoutMax { get; set; }

        /// <summary>
        /// True when the design uses a synchronous (low side MosFET) rectifier
        /// </summary>
        public bool IsSynchronous
        {
            get { return _isSynchronous; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Set whether the design switches synchronously
        /// </summary>
        public void SetSynchronousSwitch(bool isSynchronous)
        {
            _isSynchronous = isSynchronous;
        }

        /// <summary>
        /// Standard resistor value (E96, 1%)
        /// </summary>
        public static double FindStandardValueResistor(double value, StandardValueOptions option)
        {
            return StandardValueCalculator.FindStandardValueGeneric(value, StandardValuePrefferedValueSeries.E96, option);
        }

        /// <summary>
        /// Standard capacitor value (E12)
        /// </summary>
        public static double FindStandardValueCapacitor(double value, StandardValueOptions option)
        {
            return StandardValueCalculator.FindStandardValueGeneric(value, StandardValuePrefferedValueSeries.E12, option);
        }

        /// <summary>
        /// Standard inductor value (E12)
        /// </summary>
        public static double FindStandardValueInductor(double value, StandardValueOptions option)
        {
            return StandardValueCalculator.FindStandardValueGeneric(value, StandardValuePrefferedValueSeries.E12, option);
        }

        /// <summary>
        /// Standard capacitor working voltage (E6)
        /// </summary>
        public static double FindStandardValueWorkingVoltage(double value, StandardValueOptions option)
        {
            return StandardValueCalculator.FindStandardValueGeneric(value, StandardValuePrefferedValueSeries.E6, option);
        }

        public static double GetLarger(double value1, double value2)
        {
            return Math.Max(value1, value2);
        }

        public static double GetSmaller(double value1, double value2)
        {
            return Math.Min(value1, value2);
        }

        /// <summary>
        /// y at x on the straight line through (x1, y1) and (x2, y2)
        /// </summary>
        public static double GetLinearInterpolation(double x1, double y1, double x2, double y2, double x)
        {
            return y1 + (x - x1) * (y2 - y1) / (x2 - x1);
        }

        /// <summary>
        /// Resistance of resistors in parallel
        /// </summary>
        public static double CalculateParrallelResistance(double[] resistances)
        {
            double conductance = 0;
            foreach (double resistance in resistances)
                conductance += 1 / resistance;
            return 1 / conductance;
        }

        /// <summary>
        /// Top resistor of a divider from the bottom resistor: Rtop = Rbot * (Vout - Vref) / Vref
        /// </summary>
        public static double CalculateResistorDividerTopResistor(double resistorBottom, double Vout, double Vref)
        {
            return resistorBottom * (Vout - Vref) / Vref;
        }

        /// <summary>
        /// Bottom resistor of a divider from the top resistor: Rbot = Rtop * Vref / (Vout - Vref)
        /// </summary>
        public static double CalculateResistorDividerBottomResistor(double resistorTop, double Vout, double Vref)
        {
            return resistorTop * Vref / (Vout - Vref);
        }

        #endregion
    }
}
