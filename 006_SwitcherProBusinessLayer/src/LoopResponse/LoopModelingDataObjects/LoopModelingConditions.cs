using System.Linq;

namespace SwitcherPro.BusinessLayer.LoopResponse.LoopModelingDataObjects
{
    /// <summary>
    /// Plain holder of the operating point for loop analysis; nothing here checks units or ranges.
    /// </summary>
    public class LoopModelingConditions
    {
        private double _vin;
        /// <summary>
        /// Vin in volts
        /// </summary>
        public double Vin
        {
            get { return _vin; }
            set { _vin = value; }
        }

        private double _vout;
        /// <summary>
        /// Vout in volts
        /// </summary>
        public double Vout
        {
            get { return _vout; }
            set { _vout = value; }
        }

        private double _dutyCycle;
        /// <summary>
        /// dutycycle in percent (ie 8.0 = 8%)
        /// </summary>
        public double DutyCycle
        {
            get { return _dutyCycle; }
            set { _dutyCycle = value; }
        }

        private double _iout;
        /// <summary>
        /// Iout in amps
        /// </summary>
        public double Iout
        {
            get { return _iout; }
            set { _iout = value; }
        }

        private double _switchingFrequencyHz;
        /// <summary>
        /// switching frequency in Hz
        /// </summary>
        public double SwitchingFrequencyHz
        {
            get { return _switchingFrequencyHz; }
            set { _switchingFrequencyHz = value; }
        }

        private double _minPhaseMargin;
        /// <summary>
        /// In degrees.
        /// </summary>
        public double MinPhaseMargin
        {
            get { return _minPhaseMargin; }
            set { _minPhaseMargin = value; }
        }

        private double _kpwm;
        /// <summary>
        /// Last row of Kpwm_Table from the chip's datasheet customized by the SW freq & oscillator resistor values.
        /// Calculated in the Schematic.
        /// </summary>
        public double KpwmGain
        {
            get { return _kpwm; }
            set { _kpwm = value; }
        }

        #region Constructors
        public LoopModelingConditions(double vin, double vout, double iout, double dutyCycle, double switchingFrequency, double minPhaseMargin, double kpwm)
        {
            Vin = vin;
            Vout = vout;
            Iout = iout;
            DutyCycle = dutyCycle;
            SwitchingFrequencyHz = switchingFrequency;
            MinPhaseMargin = minPhaseMargin;
            KpwmGain = kpwm;
        }

        /// <summary>
        /// Leaves every value at 0, so callers must fill the fields before use.
        /// </summary>
        public LoopModelingConditions()
        { }
        #endregion
    }
}
