namespace SwitcherPro.BusinessLayer.LoopResponse.LoopModelingDataObjects
{
    using Design;

    /// <summary>
    /// A structure that contains the fields to define the properties of a power stage controller.
    /// </summary>
    public class PowerStageControllerProperties
    {
        #region Properties
        /// <summary>
        /// The peak to peak value of the ramp signal applied to the <see cref="PulseWidthModulator"/>.
        /// </summary>
        public double Vramp
        {
            get { return _vramp; }
            set { _vramp = value; }
        }
        private double _vramp;

        /// <summary>
        /// The value of the feedback resistance at the top of the converter output resistor divider.
        /// </summary>
        public Resistor ResistorRs1
        {
            get { return _resistorRs1; }
            set { _resistorRs1 = value; }
        }
        private Resistor _resistorRs1;

        /// <summary>
        /// The value of the feedback resistance at the bottom of the converter output resistor divider.
        /// </summary>
        public Resistor ResistorRs2
        {
            get { return _resistorRs2; }
            set { _resistorRs2 = value; }
        }
        private Resistor _resistorRs2;

        /// <summary>
        /// The value of the feedback capacitance connected to the top of the converter output resistor divider.
        /// </summary>
        public Capacitor CapacitorCis
        {
            get { return _capacitorCis; }
            set { _capacitorCis = value; }
        }
        private Capacitor _capacitorCis;

        /// <summary>
        /// The value of the peak to peak ramp used when the <see cref="GmPowerStageControllerBase"/> is set to Voltage Mode.
        /// </summary>
        public double VoltageFixed
        {
            get { return _voltageFixed; }
            set { _voltageFixed = value; }
        }
        private double _voltageFixed;

        /// <summary>
        /// The value of the duty cycles where duty cycle compensation slope will start.
        /// </summary>
        public double DutySlopeCompStart
        {
            get { return _dutySlopeCompStart; }
            set { _dutySlopeCompStart = value; }
        }
        private double _dutySlopeCompStart;

        /// <summary>
        /// The sloap compensation factor. It will be used by the program when the power stage controller is in current mode.
        /// </summary>
        public double SlopeCompFactor
        {
            get { return _slopeCompFactor; }
            set { _slopeCompFactor = value; }
        }
        private double _slopeCompFactor;

        /// <summary>
        /// True if the converter is to have a (regulated) active output load, like what is seen in flying capacitor converters.
        /// The assumption is that the regulation is provided by a current source, and that the current source is essentially
        /// always higher than the currrent of the output load.
        /// </summary>
        public bool ActiveLoad
        {
            get { return _activeLoad; }
            set { _activeLoad = value; }
        }
        private bool _activeLoad;

        /// <summary>
        /// The frequency of an artificial pole introduced by the presence of a charge pump capacitor
        /// on the output of the Error Amplifier.
        /// </summary>
        public double GeArtificialPoleHz
        {
            get { return _geArtificialPoleHz; }
            set { _geArtificialPoleHz = value; }
        }
        private double _geArtificialPoleHz;

        /// <summary>
        /// Used to create the current sensing ramp.
        /// </summary>
        public Resistor ResistorCurrentSense
        {
            get { return _resistorCurrentSense; }
            set { _resistorCurrentSense = value; }
        }
        private Resistor _resistorCurrentSense;

        public Resistor ResistorRo
        {
            get { return _resistorRo; }
            set { _resistorRo = value; }
        }
        private Resistor _resistorRo;

        public Capacitor CapacitorCo
        {
            get { return _capacitorCo; }
            set { _capacitorCo = value; }
        }
        private Capacitor _capacitorCo;

        public double KaggressiveFactor
        {
            get { return _kaggressiveFactor; }
            set { _kaggressiveFactor = value; }
        }
        private double _kaggressiveFactor;

        public double FmFixedGain
        {
            get { return _fmFixedGain; }
            set { _fmFixedGain = value; }
        }
        private double _fmFixedGain;

        #endregion Properties

        #region Public Methods
        /// <summary>
        /// Shared by the two full constructors so that both assign every field in the same way.
        /// FmFixedGain is not set here; each caller sets it, or leaves it at its default.
        /// </summary>
        private void populatePowerStageControllerProperties(double vramp, Resistor resistorRs1,Resistor resistorRs2, Capacitor capacitorCis, double voltageFixed, double dutySlopeCompStart, double slopeCompFactor, bool activeLoad, double artificialPoleHz,
                                                                        Resistor resistorCurrentSense, Resistor resistorRo, Capacitor capacitorCo, double kaggressiveFactor)
        {
            _vramp = vramp;
            _resistorRs1 = resistorRs1;
            _resistorRs2 = resistorRs2;
            _capacitorCis = capacitorCis;
            _voltageFixed = voltageFixed;
            _dutySlopeCompStart = dutySlopeCompStart;
            _slopeCompFactor = slopeCompFactor;
            this.ActiveLoad = activeLoad;
            this.GeArtificialPoleHz = artificialPoleHz;
            this.ResistorCurrentSense = resistorCurrentSense;
            this.ResistorRo = resistorRo;
            this.CapacitorCo = capacitorCo;
            this.KaggressiveFactor = kaggressiveFactor;
        }

        /// <summary>
        /// Forwards with fmFixedGain = 0. Callers that need a fixed modulator gain use the overload
        /// that takes one.
        /// </summary>
        public PowerStageControllerProperties(double vramp, Resistor resistorRs1, Resistor resistorRs2, Capacitor capacitorCis, double voltageFixed, double dutySlopeCompStart, double slopeCompFactor, bool activeLoad, double artificialPoleHz,
            Resistor resistorCurrentSense, Resistor resistorRo, Capacitor capacitorCo, double kaggressiveFactor)
            : this(vramp, resistorRs1, resistorRs2, capacitorCis, voltageFixed, dutySlopeCompStart, slopeCompFactor, activeLoad, artificialPoleHz,
              resistorCurrentSense, resistorRo, capacitorCo, kaggressiveFactor, 0)
        {
        }

        /// <summary>
        /// FmFixedGain is assigned before the shared populate call. That call never touches
        /// FmFixedGain, so the order of the two steps does not matter.
        /// </summary>
        public PowerStageControllerProperties(double vramp, Resistor resistorRs1, Resistor resistorRs2, Capacitor capacitorCis, double voltageFixed, double dutySlopeCompStart, double slopeCompFactor, bool activeLoad, double artificialPoleHz,
                                                Resistor resistorCurrentSense, Resistor resistorRo, Capacitor capacitorCo, double kaggressiveFactor, double fmFixedGain)
        {
            this.FmFixedGain = fmFixedGain;
            populatePowerStageControllerProperties(vramp, resistorRs1, resistorRs2, capacitorCis, voltageFixed, dutySlopeCompStart, slopeCompFactor, activeLoad, artificialPoleHz,
                                                    resistorCurrentSense, resistorRo, capacitorCo, kaggressiveFactor);
        }

        /// <summary>
        /// Builds a placeholder stage from a fixed voltage gain. Every resistor slot shares one
        /// huge resistance and every capacitor slot shares one tiny capacitance, so these parts
        /// drop out of the response. ActiveLoad is forced true, and Vramp, the slope terms and the
        /// artificial pole are set to zero.
        /// </summary>
        public PowerStageControllerProperties(double gvVfixed, double fmFixedGain, double kaggressiveFactor)
        {
            this.FmFixedGain = fmFixedGain;

            // 10e18 ohms acts as an open circuit in any series or parallel network it joins.
            double esr = 10e18;
            // 0.00001 pF equals 1e-17 F, which makes the capacitor's impedance effectively
            // infinite at loop frequencies.
            double c = 0.00001 * 1e-12;
            // The same Resistor instance fills all three resistor slots, so a change made through
            // one property shows through the others.
            var resistor = new Resistor(esr, SwitcherPro.BusinessLayer.Enumerations.ToleranceSpecifications.TwentyPercent, 0, 1);
            var capacitor = new Capacitor(c, 1);

            populatePowerStageControllerProperties(0,
                            resistor, resistor, capacitor,
                            gvVfixed,
                            0, 0, true, 0,
                            resistor, resistor, capacitor, kaggressiveFactor);
        }


        #endregion Public Methods
    }

}
