/*
 * Models one real pole as the complex response 1/(1 + s/(2π·fp)). Every assignment of the pole
 * frequency passes through the base class's validation rules.
 */
using System;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.LoopResponse;

namespace SwitcherPro.BusinessLayer.LoopResponse.Ge
{
    public class GeArtificialPoleStandard : GeBase
    {
        private double _PoleFreqHz;
        public double PoleFreqHz
        {
            get
            {
                return _PoleFreqHz;
            }
            set
            {
                _PoleFreqHz = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior);
            }
        }

        #region Routines

        public override Complex CalculateResponse(Complex s)
        {
            // At s = j·2π·fp the result is 1/(1+j), which has a magnitude of about 0.707 (−3 dB)
            // and a phase of −45°.
            return 1 / (1 + (s / (2 * Math.PI * _PoleFreqHz)));
        }

        public GeArtificialPoleStandard(double poleFreqHz)
        {
            // ValueBehavior is set before PoleFreqHz is assigned, so the setter validates against
            // the greater-than-zero rule.
            ValueBehavior = ValidationUtilities.ValueBehavior.MustBeGreaterThanZero;
            PoleFreqHz = poleFreqHz;
        }

        public GeArtificialPoleStandard(double poleFreqHz, ValidationUtilities.ValueBehavior valueBehavior,
            ValidationUtilities.ViolationBehavior violationBehavior)
        {
            ValueBehavior = valueBehavior;
            // Both rules are set before the frequency is assigned, so the validation uses the
            // rules the caller supplied.
            ViolationBehavior = violationBehavior;
            PoleFreqHz = poleFreqHz;
        }
        #endregion Routines
    }
}
