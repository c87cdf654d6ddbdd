/*
 * Provides helpers for choosing output capacitors and reporting on the result. One helper maps the
 * user's chosen output capacitor type onto the target type. Two others build user-facing text:
 * either the calculated specification of the selected capacitor, or the search limits under which
 * no capacitor was found. The public message methods add a leading newline and a heading, then
 * pass the work to private builders. Those builders render each numeric value through
 * Formatter.ConvertToUserFriendlyValue with its electrical unit.
 */
using System.Net.Mime;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;
using System.Globalization;

namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec
{
    public class OutputCapSelectionUtilities
    {
        /// <summary>
        /// Returns the user's OutputCapacitorTypes when it is CapAluminum, CapPolymerAluminum or
        /// CapCeramic. For any other value, the passed-in targetCapType comes back unchanged, so a
        /// caller's default survives.
        /// </summary>
        public static ElementTypes SetUserSpecifiedTargetOutputCapType(ElementTypes targetCapType, DesignInput designSpecUserInput)
        {
            if (designSpecUserInput.OutputCapacitorTypes == ElementTypes.CapAluminum)
            {
                targetCapType = ElementTypes.CapAluminum;
            }
            if (designSpecUserInput.OutputCapacitorTypes == ElementTypes.CapPolymerAluminum)
            {
                targetCapType = ElementTypes.CapPolymerAluminum;
            }
            if (designSpecUserInput.OutputCapacitorTypes == ElementTypes.CapCeramic)
            {
                targetCapType = ElementTypes.CapCeramic;
            }
            return targetCapType;
        }

        public static string GetCapacitorSelectionUserMessage(double value, double voltage, double current, int qty, double resistance, ElementTypes capType)
        {
            // The leading newline lets this message be appended to existing text as a new line.
            return "\nCalculated specs for cap are:  " + GetCapMessageString(value, voltage, current, qty, resistance, capType);
        }

        public static string GetCapacitorSelectionNotFoundMessage(double value, double voltage, double current, int qty, double resistanceHigh, double resistanceLow, ElementTypes capType)
        {
            return "\nNo capacitors found with:  " + GetCapMessageStringNoCapFound(value, voltage, current, qty, resistanceHigh, resistanceLow, capType);
        }

        /// <summary>
        /// Produces two lines: value, quantity and ESR first, then after a newline the enum name of
        /// the type with the minimum voltage and current ratings.
        /// </summary>
        private static string GetCapMessageString(double value, double voltage, double current, int qty, double resistance, ElementTypes capType)
        {
            // Numbers are converted to text with invariant culture before formatting, so 0.00065
            // stays "0.00065" rather than becoming "0,00065" under a comma-decimal locale.
            return string.Format("Value = {0}", Formatter.ConvertToUserFriendlyValue(value.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Farads))
                                    + string.Format(", Qty = {0}", qty) + string.Format(", ESR = {0}", Formatter.ConvertToUserFriendlyValue(resistance.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Ohms))
                                    + string.Format("\nType = {0}", capType) + string.Format(", Voltage >= {0}", Formatter.ConvertToUserFriendlyValue(voltage.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts))
                                    + string.Format(", Current Rating >= {0}", Formatter.ConvertToUserFriendlyValue(current.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps));
        }

        /// <summary>
        /// Follows the same layout as GetCapMessageString, but shows the value as a minimum and ESR
        /// as a window: resistanceHigh as the upper bound, then resistanceLow as the lower bound.
        /// The text therefore describes the search limits rather than a chosen part.
        /// </summary>
        private static string GetCapMessageStringNoCapFound(double value, double voltage, double current, int qty, double resistanceHigh, double resistanceLow,
            ElementTypes capType)
        {
            return string.Format("Value >= {0}", Formatter.ConvertToUserFriendlyValue(value.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Farads))
                                    + string.Format(", Qty = {0}", qty) + string.Format(", ESR <= {0}", Formatter.ConvertToUserFriendlyValue(resistanceHigh.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Ohms))
                                    + string.Format(", ESR >= {0}", Formatter.ConvertToUserFriendlyValue(resistanceLow.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Ohms))
                                    + string.Format("\nType = {0}", capType) + string.Format(", Voltage >= {0}", Formatter.ConvertToUserFriendlyValue(voltage.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts))
                                    + string.Format(", Current Rating >= {0}", Formatter.ConvertToUserFriendlyValue(current.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps));
        }
    }
}
