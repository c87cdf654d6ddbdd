namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Holds the results of one design element. Every setter drops out-of-range values without
    /// raising an error, so the previous value remains.
    /// </summary>
    [System.Serializable]
    public class ElementCalculation : System.ICloneable
    {
        
        /// <summary>
        ///  basic value to calculate
        /// </summary>
        private double _value;

        /// <summary>
        /// calculated voltage requirement of the element (in volts)
        /// </summary>
        private double _Voltage;

        /// <summary>
        /// calculated Gate voltage requirement of the element (in volts)
        /// </summary>
        private double _gateVoltage;

        /// <summary>
        /// calculated RMS current requirement of the element (amps)
        /// </summary>
        private double _RMSCurrent;

        /// <summary>
        /// calculated peak-to-peak current requirement of the element (amps)
        /// </summary>
        private double _PeakToPeakCurrent;

        /// <summary>
        /// calculated resistance of the element (ohms)
        /// </summary>
        private double _Resistance;

        /// <summary>
        /// calculated junction temperature of the element (celcius)
        /// </summary>
        private double _JunctionTemperature;

        /// <summary>
        /// calculated loss of the element (watts)
        /// </summary>
        private double _Loss;

        /// <summary>
        /// calculated Vin of the element (in Volts)
        /// </summary>
        private double _Vin;

        /// <summary>
        /// calculated duty cycle of the element (in percent)
        /// </summary>
        private double _DutyCycle;

        
        /// <summary>
        /// Value represents the calculation made during the design step
        /// </summary>
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Negative values are ignored and the old value is kept.
                if (value >= 0)
                {
                    _value = value;
                }
            }
        }

        /// <summary>
        /// Value represents the voltage calculation made during the design step
        /// </summary>
        public double Voltage
        {
            get
            {
                return _Voltage;
            }
            set
            {
                if (value >= 0)
                {
                    _Voltage = value;
                }
            }
        }

        /// <summary>
        /// Value represents the gate voltage calculation made during the design step
        /// </summary>
        public double GateVoltage
        {
            get
            {
                return _gateVoltage;
            }
            // The only setter with no range check, so negative gate voltages are stored.
            set
            {
                _gateVoltage = value;
            }
        }

        /// <summary>
        /// Value represents the RMS calculation made during the design step
        /// </summary>
        public double RMSCurrent
        {
            get
            {
                return _RMSCurrent;
            }
            set
            {
                if (value >= 0)
                {
                    _RMSCurrent = value;
                }
            }
        }

        /// <summary>
        /// Value represents the peak-to-peak calculation made during the design step
        /// </summary>
        public double PeakToPeakCurrent
        {
            get
            {
                return _PeakToPeakCurrent;
            }
            set
            {
                if (value >= 0)
                {
                    _PeakToPeakCurrent = value;
                }
            }
        }

        /// <summary>
        /// Value represents the resistance calculation made during the design step
        /// </summary>
        public double Resistance
        {
            get
            {
                return _Resistance;
            }
            set
            {
                if (value >= 0)
                {
                    _Resistance = value;
                }
            }
        }

        /// <summary>
        /// Value represents the junction temperature calculation made during the design step
        /// </summary>
        public double JunctionTemperature
        {
            get
            {
                return _JunctionTemperature;
            }
            set
            {
                if (value >= 0)
                {
                    _JunctionTemperature = value;
                }
            }
        }

        /// <summary>
        /// Value represents the loss calculation made during the design step
        /// </summary>
        public double Loss
        {
            get
            {
                return _Loss;
            }
            set
            {
                if (value >= 0)
                {
                    _Loss = value;
                }
            }

        }

        /// <summary>
        /// Value represents the vin calculation made during the design step
        /// </summary>
        public double Vin
        {
            get
            {
                return _Vin;
            }
            set
            {
                // Zero is rejected as well as negative values, unlike the other numeric setters.
                if (value > 0)
                {
                    _Vin = value;
                }
            }
        }

        /// <summary>
        /// DutyCycle represents the dutyCycle calculation made during the design step
        /// </summary>
        public double DutyCycle
        {
            get
            {
                return _DutyCycle;
            }
            set
            {
                // Stored as a fraction from 0 to 1, despite the field comment about percent.
                // Example: 0.45 means 45%.
                if (value>=0 && value <=1)
                {
                    _DutyCycle = value;
                }
            }
        }

        /// <summary>
        /// Perform a shallow copy of the calculations object
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone copies every field; all fields are doubles, so the copy shares no
            // state with the original.
            ElementCalculation copy = this.MemberwiseClone() as ElementCalculation;

            return copy;
        }

    }
}
