/*
 * A loop-response term that leaves the loop unchanged by returning the complex value 1 + 0j at
 * every frequency.
 */
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.LoopResponse.He
{
    public class HeNotPresent : LoopResponseBase
    {
        public HeNotPresent(ValidationUtilities.ValueBehavior valueBehavior, ValidationUtilities.ViolationBehavior violationBehavior)
        {
            ValueBehavior = valueBehavior;
            ViolationBehavior = violationBehavior;
        }

        public HeNotPresent(){}

        public override Complex CalculateResponse(Complex s)
        {
            // A constant 1 + 0j has 0 dB magnitude and zero phase for any s.
            return new Complex(1, 0);
        }
    }
}
