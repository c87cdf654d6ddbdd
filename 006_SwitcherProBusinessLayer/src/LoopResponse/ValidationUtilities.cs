/*
 * Checks a single double or int against a sign or finiteness rule. When the value breaks the rule,
 * it either substitutes a boundary value or throws a ValidationException. ValidateDouble and
 * ValidateInteger test the rule chosen by ValueBehavior and pass only violating values to
 * doubleAction or integerAction, which apply the chosen ViolationBehavior. The throwing path
 * builds its message through buildErrorMsg from a method-name constant, the value's text and the
 * rule name. The class holds no state, so its methods can be called in any order.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using SwitcherPro.CustomExceptions;

namespace SwitcherPro.BusinessLayer.LoopResponse
{
    /// <summary>
    /// A collection of methods to make sure that a value satisfies certain conditions.
    /// </summary>
    public class ValidationUtilities
    {
        /// <summary>
        /// Rules a value is tested against; NotRestricted skips every check and returns the value
        /// as given.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public enum ValueBehavior
        {
            MustBeGreaterThanZero,
            MustBeGreaterThanOrEqualToZero,
            MustBeLessThanZero,
            MustBeLessThanOrEqualToZero,
            NotInfinity,
            NotRestricted
        }

        /// <summary>
        /// What happens to a value that breaks its rule: ReplaceWithSmallestOrLargestValue returns
        /// the boundary picked for that rule, while ThrowException raises a ValidationException.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public enum ViolationBehavior
        {
            ReplaceWithSmallestOrLargestValue,
            ThrowException
        }
        
        #region Validation Methods
        /// <summary>
        /// Method names inserted into ValidationException messages by buildErrorMsg.
        /// </summary>
        private const string ValidateDoubleStr = "validateDouble";
        private const string ValidateIntegerStr = "validateInteger";

        /// <summary>
        /// Returns the value untouched when it satisfies valueBehavior. Otherwise the matching case
        /// picks a replacement at or just inside the allowed range, and doubleAction decides
        /// whether to use it or throw. NaN fails every comparison and is not infinite, so it passes
        /// every rule unchanged. Example: -2.5 with MustBeGreaterThanOrEqualToZero and
        /// ReplaceWithSmallestOrLargestValue returns 0.0; with ThrowException it throws instead.
        /// </summary>
        public static double ValidateDouble(double value, ValueBehavior valueBehavior, ViolationBehavior violationBehavior)
        {
            double result = value;
            switch(valueBehavior)
            {
                case ValueBehavior.MustBeGreaterThanOrEqualToZero:
                    if (value < 0.0)
                    {
                        result = doubleAction(value, ValidateDoubleStr, valueBehavior, 0.0, violationBehavior);
                    }
                    break;
                case ValueBehavior.MustBeGreaterThanZero:
                    // Both 0.0 and -0.0 count as violations here, since each compares <= 0.0.
                    if (value <= 0.0)
                    {
                        // This will be smaller than any value that we're planning to use in a calculation and still count as 0.
                        result = doubleAction(value, ValidateDoubleStr, valueBehavior, 1e-17, violationBehavior);
                    }
                    break;
                case ValueBehavior.MustBeLessThanOrEqualToZero:
                    if (value > 0.0)
                    {
                        result = doubleAction(value, ValidateDoubleStr, valueBehavior, 0.0, violationBehavior);
                    }
                    break;
                case ValueBehavior.MustBeLessThanZero:
                    // Mirrors the strictly positive case: 0.0 is rejected, and the replacement
                    // -1e-17 lies just below zero.
                    if(value >= 0.0)
                    {
                        result = doubleAction(value, ValidateDoubleStr, valueBehavior, -1e-17, violationBehavior);
                    }
                    break;
                case ValueBehavior.NotInfinity:
                    // Positive and negative infinity are both replaced by +1e+19, so a negative
                    // infinity changes sign under the replace behavior.
                    if (double.IsInfinity(value))
                    {
                        result = doubleAction(value, ValidateDoubleStr, valueBehavior, 1e+19, violationBehavior);
                    }
                    break;
                case ValueBehavior.NotRestricted:
                    break;
                // Reached only when an integer that names no member has been cast to
                // ValueBehavior.
                default:
                    StringBuilder sb = new StringBuilder("ValidationUtilities.validateDouble: unknown valueBehavior = ");
                    sb.Append(valueBehavior.ToString());
                    throw new SwitcherPro.CustomExceptions.UnknownEnumException(sb.ToString());
            }

            return result;
        }

        /// <summary>
        /// Called only after a violation has been found. Every branch either returns
        /// violationReplacementValue or throws, so the violating value itself is never returned.
        /// </summary>
        private static double doubleAction(double value, string methodName, ValueBehavior valueBehavior, double violationReplacementValue, ViolationBehavior violationBehavior)
        {
            double result = value;
            switch (violationBehavior)
            {
                case ViolationBehavior.ReplaceWithSmallestOrLargestValue:
                    result = violationReplacementValue;
                    break;
                case ViolationBehavior.ThrowException:
                    // The value is formatted with double.ToString, which follows the current
                    // culture.
                    throw new ValidationException(buildErrorMsg(methodName, value.ToString(), valueBehavior));
                default:
                    StringBuilder sb = new StringBuilder("ValidationUtilities.validateDouble: unknown violationBehavior = ");
                    sb.Append(violationBehavior.ToString());
                    throw new SwitcherPro.CustomExceptions.UnknownEnumException(sb.ToString());
            }

            return result;
        }

        /// <summary>
        /// Integer counterpart of ValidateDouble, where the nearest allowed integers 0, 1 and -1
        /// take the place of 0.0 and ±1e-17. Example: 0 with MustBeGreaterThanZero and
        /// ReplaceWithSmallestOrLargestValue returns 1.
        /// </summary>
        public static int ValidateInteger(int value, ValueBehavior valueBehavior, ViolationBehavior violationBehavior)
        {
            int result = value;
            switch (valueBehavior)
            {
                case ValueBehavior.MustBeGreaterThanOrEqualToZero:
                    if (value < 0)
                    {
                        result = integerAction(value, ValidateIntegerStr, valueBehavior, 0, violationBehavior);
                    }
                    break;
                case ValueBehavior.MustBeGreaterThanZero:
                    if (value <= 0)
                    {
                        result = integerAction(value, ValidateIntegerStr, valueBehavior, 1, violationBehavior);
                    }
                    break;
                case ValueBehavior.MustBeLessThanOrEqualToZero:
                    if (value > 0)
                    {
                        result = integerAction(value, ValidateIntegerStr, valueBehavior, 0, violationBehavior);
                    }
                    break;
                case ValueBehavior.MustBeLessThanZero:
                    if (value >= 0)
                    {
                        result = integerAction(value, ValidateIntegerStr, valueBehavior, -1, violationBehavior);
                    }
                    break;
                case ValueBehavior.NotInfinity:
                    if (double.IsInfinity(value))
                    {
                        result = integerAction(value, ValidateIntegerStr, valueBehavior, int.MaxValue, violationBehavior);
                    }
                    break;
                case ValueBehavior.NotRestricted:
                    break;
                default:
                    StringBuilder sb = new StringBuilder("ValidationUtilities.validateInteger: unknown valueBehavior = ");
                    sb.Append(valueBehavior.ToString());
                    throw new SwitcherPro.CustomExceptions.UnknownEnumException(sb.ToString());
            }

            return result;
        }

        /// <summary>
        /// Same contract as doubleAction for int values: it returns the replacement or throws,
        /// never the violating value.
        /// </summary>
        private static int integerAction(int value, string methodName, ValueBehavior valueBehavior, int violationReplacementValue, ViolationBehavior violationBehavior)
        {
            int result = value;
            switch (violationBehavior)
            {
                case ViolationBehavior.ReplaceWithSmallestOrLargestValue:
                    result = violationReplacementValue;
                    break;
                case ViolationBehavior.ThrowException:
                    throw new ValidationException(buildErrorMsg(methodName, value.ToString(), valueBehavior));
                default:
                    StringBuilder sb = new StringBuilder("ValidationUtilities.validateDouble: unknown violationBehavior = ");
                    sb.Append(violationBehavior.ToString());
                    throw new SwitcherPro.CustomExceptions.UnknownEnumException(sb.ToString());
            }

            return result;
        }

        /// <summary>
        /// Completes the error msg to be used with the validation exception.
        /// </summary>
        private static string buildErrorMsg(string methodName, string value, ValueBehavior valueBehavior)
        {
            // Joins the class prefix, methodName, the value text and the violated rule's enum name
            // into a single string.
            StringBuilder sb = new StringBuilder("ValidationUtilities.");
            sb.Append(methodName);
            sb.Append("value=");
            sb.Append(value);
            sb.Append(" violates rule ");
            sb.Append(valueBehavior.ToString());

            return sb.ToString();
        }
        #endregion
    }
}
