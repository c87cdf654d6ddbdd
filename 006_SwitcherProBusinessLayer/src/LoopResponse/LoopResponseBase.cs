/*
 * LoopResponseBase is the common base for loop-response terms. It holds the validation rules that
 * subclasses apply in their setters and requires a complex-frequency response from each subclass.
 */
using SwitcherPro.BusinessLayer.Mathematics;
using static SwitcherPro.BusinessLayer.LoopResponse.ValidationUtilities;

namespace SwitcherPro.BusinessLayer.LoopResponse
{
    public abstract class LoopResponseBase
    {
        private ViolationBehavior _violationBehavior;
        /// <summary>
        /// This default allows zero; subclasses that need strictly positive values reset it in
        /// their constructors before assigning values.
        /// </summary>
        private ValueBehavior _valueBehavior = ValueBehavior.MustBeGreaterThanOrEqualToZero;

        public ValueBehavior ValueBehavior
        {
            get { return _valueBehavior; }
            protected set { _valueBehavior = value; }
        }

        public ViolationBehavior ViolationBehavior
        {
            get { return _violationBehavior; }
            protected set { _violationBehavior = value; }
        }

        public abstract Complex CalculateResponse(Complex s);

        /// <summary>
        /// Returns 1 + 0j, so a term without its own closed-loop model contributes unity gain with
        /// zero phase.
        /// </summary>
        public virtual Complex CalculateResponseClosedLoop(Complex s)
        {
            return new Complex(1,0);
        }
    }
}
