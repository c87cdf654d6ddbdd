using System;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.LoopResponse.He
{
    public class HeStandard : LoopResponseBase
    {
        #region Properties

        /// <summary>
        /// Switching frequency (Hz)
        /// </summary>
        private double _FreqSwitching;
        /// <summary>
        /// Gets or sets the FreqSwitching
        /// </summary>
        public double FreqSwitching
        {
            get { return _FreqSwitching; }
            protected set { _FreqSwitching = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior); }
        }
        #endregion

        #region Construction
        /// <summary>
        /// Constructor for the zero order hold equation 
        /// </summary>
        /// <param name="freqSwitching">Converter Switching frequency</param>
        public HeStandard(double freqSwitching)
        {
            // ValueBehavior must be set before FreqSwitching because the setter validates against
            // the rule in force.
            ValueBehavior = ValidationUtilities.ValueBehavior.MustBeGreaterThanZero;
            FreqSwitching = freqSwitching;
        }

        /// <summary>
        /// Constructor for the zero order hold equation 
        /// </summary>
        /// <param name="freqSwitching">Converter Switching frequency</param>
        /// <param name="valueBehavior">The value behavior</param>
        /// <param name="violationBehavior">The violation behavior</param>
        public HeStandard(double freqSwitching, ValidationUtilities.ValueBehavior valueBehavior, ValidationUtilities.ViolationBehavior violationBehavior)
        {
            // These rules are assigned first so the FreqSwitching setter validates against them.
            ValueBehavior = valueBehavior;
            ViolationBehavior = violationBehavior;
            FreqSwitching = freqSwitching;
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Calculates the response for the zero order hold algorithm. 
        /// </summary>
        /// <param name="s">The s value</param>
        /// <returns>A complex value</returns>
        public override Complex CalculateResponse(Complex s)
        {
            // The divisor is the field rather than the property, and the property setter validates
            // it. With the default MustBeGreaterThanZero rule, T stays finite and positive.
            var t = 1 / _FreqSwitching;

            var st = s * t;

            // Sampling-gain term sT / (e^(sT) - 1). At s = 0 this evaluates as 0/0, so callers
            // should pass nonzero s. For example, fs = 100 kHz gives T = 10 µs, and s = j·2π·50
            // kHz gives sT = jπ and a response of jπ/(-2) ≈ -1.571j.
            return (st / (Complex.Pow(Math.E, st) - 1));
        }
        #endregion
    }
}
