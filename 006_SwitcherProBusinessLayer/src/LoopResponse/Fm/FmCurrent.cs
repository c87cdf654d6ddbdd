/*
 * Holds the inputs shared by current-mode Fm loop-response calculators and leaves
 * CalculateResponse to subclasses. Each numeric input passes through
 * ValidationUtilities.ValidateDouble under the ValueBehavior and ViolationBehavior in effect every
 * time it is set, the constructors included. Se supplies the slope-compensation term for derived
 * calculations, and ConstructorArgumentsString formats the stored inputs for messages. The
 * denominator flag and its message are plain settable state.
 */
using System.Linq;
using System.Text;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;


namespace SwitcherPro.BusinessLayer.LoopResponse.Fm
{
    /// <summary>
    /// Calculates the Fm for current mode switching regulator.   see "const", "switchOn", "VTools", "FSCCapDesign"
    /// </summary>
    ///
    public abstract class FmCurrent : LoopResponseBase
    {

		#region Fields (private and protected)

        /// <summary>
        /// "FreqSwCtrl"
        /// </summary>
        private double _freqSwitching;
        /// <summary>
        /// "CurrSenseRes"
        /// </summary>
        private double _currentSenseResistor;
        /// <summary>
        /// "Inductor"
        /// </summary>
        private double _inductor;
        /// <summary>
        /// "Vin"
        /// </summary>
        private double _vin;

        /// <summary>
        /// "Voutconst"  
        /// </summary>
        private double _vout;
 
        /// <summary>
        /// "Dtoconst"
        /// </summary>
        private double _dutyCycle;
        /// <summary>
        /// "DslopeCompStart"
        /// </summary>
        private double _dutySlopeCompStart;

        /// <summary>
        /// "SlopeCompFactor"
        /// </summary>
        private double _slopeCompFactor;
        /// <summary>
        /// "IsDnominatorZero"
        /// </summary>
        private bool _isDenominatorZero;
        /// <summary>
        /// "DenominatorErrorMsg"
        /// </summary>
        private string _denominatorErrorMsg = "";

		#endregion Fields (private and protected)

		#region Properties

		/// <summary>
		/// "FreqSwCtrl"
		/// </summary>
		public double FreqSwitching
		{
			get { return _freqSwitching; }
			// Stores whatever ValidateDouble returns under the current behaviors. Changing the
			// behaviors later does not revalidate values already set.
			set { _freqSwitching = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior); }
		}

		/// <summary>
		/// "CurrSenseRes"
		/// </summary>
		public double CurrentSenseResistor
		{
			get { return _currentSenseResistor; }
			set { _currentSenseResistor = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior); }
		}

        /// <summary>
        ///  "Inductor"
        /// </summary>
        public double Inductor
		{
			get { return _inductor; }
			set { _inductor = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior); }
		}

		/// <summary>
		/// "Vin"
		/// </summary>
		public double Vin
		{
			get { return _vin; }
			set { _vin = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior); }
		}


        /// <summary>
        /// "Voutconst"  
        /// </summary>
        public double Vout
        {
            get { return _vout; }
            set { _vout = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior); }
        }

		/// <summary>
		/// "Dtoconst"
		/// </summary>
		public double DutyCycle
		{
			get { return _dutyCycle; }
			set { _dutyCycle = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior); }
		}

        /// <summary>
        ///  "DslopeCompStart"
        /// </summary>
        public double DutySlopeCompStart
		{
			get { return _dutySlopeCompStart; }
			set { _dutySlopeCompStart = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior); }
		}

		/// <summary>
		/// "SlopeCompFactor"
		/// </summary>
		public double SlopeCompFactor
		{
			get { return _slopeCompFactor; }
			set { _slopeCompFactor = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior); }
		}

        /// <summary>
        /// "IsDnominatorZero"
        /// </summary>
        public bool IsDenominatorZero
        {
            get { return _isDenominatorZero; }
            // Unlike the numeric inputs, the flag and its message are stored without validation.
            set { _isDenominatorZero = value; }
        }

        /// <summary>
        /// "DenominatorErrorMsg"
        /// </summary>
        public string DenominatorErrorMsg
        {
            get { return _denominatorErrorMsg; }
            set { _denominatorErrorMsg = value; }
        }

		#endregion Properties







        /// <summary>
        /// "const"
        /// </summary>
        protected  FmCurrent(double freqSwitching, double vin, double vout, double currentSenseResistor, double inductor, double dutyCycle, double dutySlopeCompStart, double slopeCompFactor)
        {
            // Validation here uses whatever ValueBehavior and ViolationBehavior are already in
            // effect.
            FreqSwitching = freqSwitching;
            Vin = vin;
            Vout = vout;
            CurrentSenseResistor = currentSenseResistor;
            Inductor = inductor;
            DutyCycle = dutyCycle;
            DutySlopeCompStart = dutySlopeCompStart;
            SlopeCompFactor = slopeCompFactor;
        }

		protected FmCurrent(double freqSwitching, double vin, double vout, double currentSenseResistor, double inductor, double dutyCycle, double dutySlopeCompStart, double slopeCompFactor, ValidationUtilities.ValueBehavior valueBehavior, ValidationUtilities.ViolationBehavior violationBehavior)
		{
			// The behaviors are set before any input, so every assignment below is validated under
			// the caller's rules. Moving these two lines down would validate earlier inputs under
			// the previous behaviors.
			ValueBehavior = valueBehavior;
			ViolationBehavior = violationBehavior;

			FreqSwitching = freqSwitching;
			Vin = vin;
			Vout = vout;
			CurrentSenseResistor = currentSenseResistor;
			Inductor = inductor;
			DutyCycle = dutyCycle;
			DutySlopeCompStart = dutySlopeCompStart;
			SlopeCompFactor = slopeCompFactor;
		}



		#region Methods

		#region Methods (abstracts)

		/// <summary>
		/// All double parameters must be entered in exponential notation!
		/// Just to make clear: V =Voltage, A = Ampere, H = Henr, F=Farad, R_ = Resistor,
		/// C_ = Capacitor L_ = Inductor
		/// </summary>
		public abstract override Complex CalculateResponse(Complex s);


		#endregion Methods (abstracts)

		#region Methods (not-public)

		/// <summary>
		/// "Se" del getComponentValues
		/// </summary>
		protected	 double Se(double dutyCycle, double freqSwitch, double dutySlopeCompStart, double slopeCompFactor, double senseResistor)
		{
			var se = 0.0;
			// Slope compensation applies only when the duty cycle strictly exceeds the start
			// point, and at or below it Se stays 0.
			if (dutyCycle > dutySlopeCompStart)

				{
					var tempRsense = senseResistor;
					// Se = factor·Rsense·fsw; for example 2·0.05·1,000,000 = 100,000.
					se = slopeCompFactor * tempRsense * freqSwitch;
				}
			return se;
		}

        #endregion Methods (not-public)


        protected  string ConstructorArgumentsString()
        {
			var builder = new StringBuilder();
			// Values appear in constructor-parameter order and are read from the fields, so they
			// show the validated values rather than the raw arguments.
			builder.Append(" The constructor values (switchingFreq,Vin,Vout,currentSenseResistor,inductor,dutyCycle,dutySlopeCompStart,slopeCompFactor)=(");
			// Append(double) formats with the current culture, so the decimal separator can differ
			// between machines.
			builder.Append(_freqSwitching);
			builder.Append(",");
			builder.Append(_vin);
			builder.Append(",");
			builder.Append(_vout);
			builder.Append(",");
			builder.Append(_currentSenseResistor);
			builder.Append(",");
			builder.Append(_inductor);
			builder.Append(",");
			builder.Append(_dutyCycle);
			builder.Append(",");
			builder.Append(_dutySlopeCompStart);
			builder.Append(",");
			builder.Append(_slopeCompFactor);
			// AppendLine closes the list and ends the text with a newline.
			builder.AppendLine(")");
			return builder.ToString();
        }

		#endregion Methods
    }
}
