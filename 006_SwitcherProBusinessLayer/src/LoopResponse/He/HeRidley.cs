/*
 * HeRidley evaluates a second-order polynomial in s whose coefficients are scaled by the switching
 * frequency. The frequency is validated through the base class's ValueBehavior and
 * ViolationBehavior, and it can only be set from inside the class hierarchy.
 */
using SwitcherPro.BusinessLayer.Mathematics;
using static SwitcherPro.BusinessLayer.LoopResponse.ValidationUtilities;

namespace SwitcherPro.BusinessLayer.LoopResponse.He
{
    public class HeRidley : LoopResponseBase 
    {
        private double _FreqSwitching;

        /// <summary>
        /// Only the constructors here or subclasses can change this, so the response coefficients
        /// stay fixed after construction.
        /// </summary>
        public double FreqSwitching
        {
            get { return _FreqSwitching; }
            protected set { _FreqSwitching = ValidationUtilities.ValidateDouble(
                                      value, 
                                      ValueBehavior,
                                      ViolationBehavior);}
        }

        public HeRidley(double freqSwitching)
        {
            // Set before FreqSwitching is assigned so that a zero frequency is treated as a
            // violation instead of reaching the divisions in CalculateResponse.
            ValueBehavior = ValueBehavior.MustBeGreaterThanZero;
            FreqSwitching = freqSwitching;
        }

        public HeRidley(double freqSwitching, ValueBehavior valueBehavior, ViolationBehavior violationBehavior)
        {
            ValueBehavior = valueBehavior;
            ViolationBehavior = violationBehavior;
            FreqSwitching = freqSwitching;
        }

        /// <summary>
        /// The result is 1 + s·(−1/(2·fs)) + s²·k/fs²; at s = 0 it returns exactly 1, and both
        /// terms shrink as FreqSwitching grows.
        /// </summary>
        public override Complex CalculateResponse(Complex s)
        {
            return 1 + (s / (-2*FreqSwitching)) + (s*s / (9.869604401089358*FreqSwitching*FreqSwitching));
        }
    }
}
