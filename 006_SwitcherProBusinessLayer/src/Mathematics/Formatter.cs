/*
 * Turns raw electrical readings into short display strings made of a rounded number, a scale
 * prefix and a unit symbol. Two dispatchers choose a formatter, either by the kind of circuit
 * element or by the unit of measure, and the double overloads turn the number into invariant text
 * and pass it on. Each formatter returns fixed text for an empty string, parses with the invariant
 * culture, and walks thresholds from large to small. The first band that matches picks the prefix,
 * the scale factor and the number of decimals. Values below the lowest band get fixed fallback
 * text. Nothing is shared between calls, since every member is static and keeps no state.
 */
using System;
using System.Linq;
using SwitcherPro.BusinessLayer.Enumerations;
using System.Globalization;


namespace SwitcherPro.BusinessLayer.Mathematics
{
    /// <summary>
    /// This class is used to convert the input from the user, or to convert the output from the machine into a more human-friendly 
    /// look.
    /// </summary>
    public static class Formatter
    {
        /// <summary>
        /// Picks the formatter from the element kind. The five capacitor kinds share the capacitor
        /// formatter. The placeholder kinds (empty, open, MosFET, Diode) return fixed text without
        /// reading the value, so an unparsable value is never touched for them. Any kind not listed
        /// here returns "No Case Found" rather than throwing.
        /// </summary>
        public static string ConvertToUserFriendlyValue(string value, ElementTypes _elementType)
        {
            String result = "";
            switch (_elementType)
            {
                case ElementTypes.VirtualCapacitor:
                case ElementTypes.CapAluminum:
                case ElementTypes.CapCeramic:
                case ElementTypes.CapPolymerAluminum:
                case ElementTypes.Electrolytic:
                    result = FormatCapacitorValueUserFriendly(value);
                    break;
                case ElementTypes.VirtualResistor:
                    result = FormatResistorValueUserFriendly(value);
                    break;
                case ElementTypes.Inductor:
                    result = FormatInductorValueUserFriendly(value);
                    break;
                case ElementTypes.EmptyCapacitor:
                    result = "Open";
                    break;
                case ElementTypes.EmptyResistor:
                    result = "Short";
                    break;
                case ElementTypes.MosFET:
                    result = "N/A";
                    break;
                case ElementTypes.Diode:
                    result = "N/A";
                    break;
                case ElementTypes.OpenResistor:
                    result = "Open";
                    break;
                default:
                    result = "No Case Found";
                    break;
            }

            return result;
        }

        public static String ConvertToUserFriendlyValue(double value, ElectricalUnitTypes _TypeOfUnit)
        {
            // The invariant ToString produces text in the same format the formatters parse back,
            // including exponent form for small values, for example 1E-06. Parse accepts that form
            // by default.
            return ConvertToUserFriendlyValue(value.ToString(CultureInfo.InvariantCulture), _TypeOfUnit);
        }
        public static String ConvertToUserFriendlyValue(double value, ElementTypes _elemType)
        {
            // Same conversion as the unit overload above. The element kind, not a unit, then
            // decides which formatter runs.
            return ConvertToUserFriendlyValue(value.ToString(CultureInfo.InvariantCulture), _elemType);
        }
       

        /// <summary>
        /// Picks the formatter from the unit of measure. Farads, Henrys and Ohms reuse the
        /// component formatters, so a capacitor value shows the same text whichever dispatcher is
        /// used. Only this dispatcher reaches the private watt, degree, hertz and seconds
        /// formatters. Unlisted units return "No Case Found".
        /// </summary>
        public static String ConvertToUserFriendlyValue(String value, ElectricalUnitTypes _TypeOfUnit)
        {
            String result = "";

            switch (_TypeOfUnit)
            {
                case ElectricalUnitTypes.Amps:
                    result = FormatAmpValueUserFriendly(value);
                    break;
                case ElectricalUnitTypes.Culombs:
                    result = FormatCoulombValueUserFriendly(value);
                    break;
                case ElectricalUnitTypes.Farads:
                    result = FormatCapacitorValueUserFriendly(value);
                    break;
                case ElectricalUnitTypes.Henrys:
                    result = FormatInductorValueUserFriendly(value);
                    break;
                case ElectricalUnitTypes.Ohms:
                    result = FormatResistorValueUserFriendly(value);
                    break;
                case ElectricalUnitTypes.Volts:
                    result = FormatVoltValueUserFriendly(value);
                    break;
                case ElectricalUnitTypes.Watts:
                    result = FormatWattValueUserFriendly(value);
                    break;
                case ElectricalUnitTypes.DegreesC:
                    result = FormatDegreesCValueUserFriendly(value);
                    break;
                case ElectricalUnitTypes.Hertz:
                    result = FormatHertzValueUserFriendly(value);
                    break;
                case ElectricalUnitTypes.Seconds:
                    result = FormatSecondsValueUserFriendly(value);
                    break;
                default:
                    result = "No Case Found";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Scales coulombs into uC, nC or pC. The number of decimals grows as the value shrinks
        /// inside each prefix. A null argument throws at the Equals check, and non-numeric text
        /// throws from Parse.
        /// </summary>
        public static string FormatCoulombValueUserFriendly(String _CoulombValue)
        {
            if (_CoulombValue.Equals(""))
                return "Open";

            double d = double.Parse(_CoulombValue, CultureInfo.InvariantCulture);
            double result;
            // The test is strict, so exactly 1e-5 falls to the next band and prints "10uC".
            // Math.Round without a mode rounds midpoints to even.
            if (d > Math.Pow(10.0, -5.0))
            {
                result = d * Math.Pow(1e6, 1.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "uC";
            }
            else if (d >= Math.Pow(10.0, -6.0))
            {
                result = d * Math.Pow(1e6, 1.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "uC";
            }
            else if (d >= Math.Pow(10.0, -7.0))
            {
                // The band from 1e-7 to 1e-6 switches to nano. For example, 1.5e-7 becomes 150nC,
                // with up to two decimals.
                result = d * Math.Pow(1e9, 1.0);
                result = Math.Round(result, 2);
                return result.ToString(CultureInfo.InvariantCulture) + "nC";
            }
            else if (d >= Math.Pow(10.0, -8.0))
            {
                result = d * Math.Pow(1e9, 1.0);
                result = Math.Round(result, 3);
                return result.ToString(CultureInfo.InvariantCulture) + "nC";
            }
            else if (d >= Math.Pow(10.0, -11.0))
            {
                // The band from 1e-11 to 1e-8 skips straight to pico with no decimals. For
                // example, 2.2e-9 becomes 2200pC.
                result = d * Math.Pow(1e12, 1.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "pC";
            }
            else if (d >= Math.Pow(10.0, -12.0))
            {
                result = d * Math.Pow(1e12, 1.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "pC";
            }
            else
                return "Open";
        }

        /// <summary>
        /// Same bands as the coulomb formatter, but the micro prefix runs down to 1e-8 and there is
        /// no nano step. So 4.7e-8 gives 0.047uF, while 4.7e-9 gives 4700pF. Zero, negative and
        /// tiny values show as "Open".
        /// </summary>
        public static string FormatCapacitorValueUserFriendly(String _CapValue)
        {
            if (_CapValue.Equals(""))
                return "Open";

            double d = double.Parse(_CapValue, CultureInfo.InvariantCulture);
            // Any value above 100000 farads is treated as an open circuit before banding begins.
            if (d > 100000.0)
                return "Open";

            double result;
            if (d > Math.Pow(10.0, -5.0))
            {
                result = d * Math.Pow(1e6, 1.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "uF";
            }
            else if (d >= Math.Pow(10.0, -6.0))
            {
                result = d * Math.Pow(1e6, 1.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "uF";
            }
            else if (d >= Math.Pow(10.0, -7.0))
            {
                result = d * Math.Pow(1e6, 1.0);
                result = Math.Round(result, 2);
                return result.ToString(CultureInfo.InvariantCulture) + "uF";
            }
            else if (d >= Math.Pow(10.0, -8.0))
            {
                // Trace for 4.7e-8: it fails the three larger tests, passes this one, and 4.7e-8 ×
                // 1e6 = 0.047. Rounding to three decimals keeps 0.047, so the result is "0.047uF".
                result = d * Math.Pow(1e6, 1.0);
                result = Math.Round(result, 3);
                return result.ToString(CultureInfo.InvariantCulture) + "uF";
            }
            else if (d >= Math.Pow(10.0, -11.0))
            {
                // From 1e-11 to 1e-8 the value is shown as whole picofarads. For example, 1e-9
                // gives "1000pF".
                result = d * Math.Pow(1e12, 1.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "pF";
            }
            else if (d >= Math.Pow(10.0, -12.0))
            {
                result = d * Math.Pow(1e12, 1.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "pF";
            }
            else
                return "Open";
        }

        /// <summary>
        /// Volts use G, M and K above one volt, two decimals between 1 and 10, and milli and micro
        /// below one volt. Empty input, zero, negatives and values under 1e-8 all give "0V".
        /// </summary>
        public static string FormatVoltValueUserFriendly(String _VoltValue)
        {
            if(_VoltValue.Equals(""))
                return "0V";

            double d = double.Parse(_VoltValue, CultureInfo.InvariantCulture);
            double result;
            if (d >= Math.Pow(10.0, 9.0))
            {
                result = d * Math.Pow(10.0, -9.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "GV";
            }
            else if (d >= Math.Pow(10.0, 6.0))
            {
                result = d * Math.Pow(10.0, -6.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "MV";
            }
            else if (d > Math.Pow(10.0, 3.0))
            {
                result = d * Math.Pow(10.0, -3.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "KV";
            }
            else if (d > 10.0)
            {
                result = Math.Round(d, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "V";
            }
            else if (d >= 1)
            {
                result = d;
                result = Math.Round(result, 2);
                return result.ToString(CultureInfo.InvariantCulture) + "V";
            }
            else if (d >= Math.Pow(10.0, -3.0))
            {
                // Example: 0.0456 × 1e3 = 45.6, so the result is "45.6mV".
                result = d * Math.Pow(10.0, 3.0);
                result = Math.Round(result, 1);                
                return result.ToString(CultureInfo.InvariantCulture) + "mV";
            }
            else if (d >= Math.Pow(10.0, -7.0))
            {
                // From 1e-7 up to 1e-3 the value is shown in microvolts with two decimals. For
                // example, 2.5e-5 gives "25uV". The next band adds a third decimal for 1e-8 up to
                // 1e-7.
                result = d * Math.Pow(10.0, 6.0);
                result = Math.Round(result, 2);
                return result.ToString(CultureInfo.InvariantCulture) + "uV";
            }
            else if (d >= Math.Pow(10.0, -8.0))
            {
                result = d * Math.Pow(10.0, 6.0);
                result = Math.Round(result, 3);
                return result.ToString(CultureInfo.InvariantCulture) + "uV";
            }
            else
                return "0V";

            
        }

        /// <summary>
        /// Amps show in A down to 0.1, then mA, then uA. Empty input, zero, negatives and values
        /// under 1e-6 give "0A".
        /// </summary>
        public static string FormatAmpValueUserFriendly(string _AmpValue)
        {
            if (_AmpValue.Equals(""))
                return "0A";

            double d = double.Parse(_AmpValue, CultureInfo.InvariantCulture);
            double result;
            if (d >= 10.0)
            {
                result = d;
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "A";
            }
            else if (d >= 1)
            {
                result = d;
                result = Math.Round(result, 2);
                return result.ToString(CultureInfo.InvariantCulture) + "A";
            }
            else if (d >= 0.1)
            {
                result = d;
                result = Math.Round(result, 2);
                return result.ToString(CultureInfo.InvariantCulture) + "A";
            }
            else if (d >= Math.Pow(10.0, -2.0))
            {
                result = d * Math.Pow(10.0, 3.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "mA";
            }
            else if (d >= Math.Pow(10.0, -3.0))
            {
                result = d * Math.Pow(10.0, 3.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "mA";
            }
            else if (d >= Math.Pow(10.0, -6.0))
            {
                // Example: 3.2e-5 × 1e6 = 32, so the result is "32uA". Fractions of a microamp are
                // rounded away.
                result = d * Math.Pow(10.0, 6.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "uA";
            }
            else
                return "0A";
        }

        /// <summary>
        /// Reached only through the unit dispatcher. Watts use whole numbers in every band except 1
        /// to 10, which keeps one decimal. The steps run from M down to p, and values below 1e-12,
        /// zero and negatives give "0W".
        /// </summary>
        private static string FormatWattValueUserFriendly(string _WattValue)
        {
            if (_WattValue.Equals(""))
                return "0W";

            double d = double.Parse(_WattValue, CultureInfo.InvariantCulture);
            double result;
            if (d >= Math.Pow(10.0, 6.0))
            {
                result = d * Math.Pow(10.0, -6.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "MW";
            }
            else if (d > Math.Pow(10.0, 3.0))
            {
                result = d * Math.Pow(10.0, -3.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "KW";
            }
            else if (d >= 10.0)
            {
                // No scaling here, so midpoint rounding to even shows directly. For example, 12.5
                // gives "12W" and 13.5 gives "14W".
                result = d;
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "W";
            }
            else if (d >= 1)
            {
                result = d;
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "W";
            }
            else if (d >= Math.Pow(10.0, -3.0))
            {
                result = d * Math.Pow(10.0, 3.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "mW";
            }
            else if (d >= Math.Pow(10.0, -6.0))
            {
                result = d * Math.Pow(10.0, 6.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "uW";
            }
            else if (d >= Math.Pow(10.0, -9.0))
            {
                result = d * Math.Pow(10.0, 9.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "nW";
            }
            else if (d >= Math.Pow(10.0, -12.0))
            {
                result = d * Math.Pow(10.0, 12.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "pW";
            }
            else
                return "0W";
        }

        /// <summary>
        /// Uses the same steps and rounding as the watt formatter, with the degree sign appended.
        /// Negative temperatures are shown in degrees with one decimal.
        /// </summary>
        private static string FormatDegreesCValueUserFriendly(string _DegreeValue)
        {
            // Empty input gives zero degrees rather than throwing. Whitespace or other text still
            // throws from Parse.
            if (_DegreeValue.Equals(""))
               return "0˚C";

            double d = double.Parse(_DegreeValue, CultureInfo.InvariantCulture);
            double result;
            if (d >= Math.Pow(10.0, 6.0))
            {
                result = d * Math.Pow(10.0, -6.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "M˚C";
            }
            else if (d > Math.Pow(10.0, 3.0))
            {
                result = d * Math.Pow(10.0, -3.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "K˚C";
            }
            else if (d >= 10.0)
            {
                result = d;
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "˚C";
            }
            else if (d >= 1)
            {
                result = d;
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "˚C";
            }
            else if (d >= Math.Pow(10.0, -3.0))
            {
                result = d * Math.Pow(10.0, 3.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "m˚C";
            }
            else if (d >= Math.Pow(10.0, -6.0))
            {
                result = d * Math.Pow(10.0, 6.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "u˚C";
            }
            else if (d < 0)
            {
                result = Math.Round(d, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "˚C";
            }
            else
                return "0˚C";
        }

        /// <summary>
        /// Hertz keep one decimal in every band and have no prefix below one hertz. So 0.5 gives
        /// "0Hz". Example: 1234567 × 1e-6 = 1.234567, which prints "1.2MHz". Exactly 1000 fails the
        /// strict kilo test and prints "1000Hz".
        /// </summary>
        private static string FormatHertzValueUserFriendly(string _HertzValue)
        {
            if (_HertzValue.Equals(""))
                return "0Hz";

            double d = double.Parse(_HertzValue, CultureInfo.InvariantCulture);
            double result;
            if (d >= Math.Pow(10.0, 6.0))
            {
                result = d * Math.Pow(10.0, -6.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "MHz";
            }
            else if (d > Math.Pow(10.0, 3.0))
            {
                result = d * Math.Pow(10.0, -3.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "KHz";
            }
            else if (d >= 10.0)
            {
                result = d;
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "Hz";
            }
            else if (d >= 1)
            {
                result = d;
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "Hz";
            }
            else
                return "0Hz";
        }

        /// <summary>
        /// Seconds follow the hertz bands above one second, then continue down through ms, us, ns
        /// and ps with one decimal each. Example: 1.53e-5 × 1e6 = 15.3, which gives "15.3us". Zero,
        /// negatives and values below 1e-12 give "0s".
        /// </summary>
        private static string FormatSecondsValueUserFriendly(string _SecondsValue)
        {
            if (_SecondsValue.Equals(""))
                return "0s";

            double d = double.Parse(_SecondsValue, CultureInfo.InvariantCulture);
            double result;
            if (d >= Math.Pow(10.0, 6.0))
            {
                result = d * Math.Pow(10.0, -6.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "Ms";
            }
            else if (d > Math.Pow(10.0, 3.0))
            {
                result = d * Math.Pow(10.0, -3.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "Ks";
            }
            else if (d >= 10.0)
            {
                result = d;
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "s";
            }
            else if (d >= 1)
            {
                result = d;
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "s";
            }
            else if (d >= 1.0 / 1000)
            {
                result = d * Math.Pow(10.0, 3.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "ms";
            }
            else if (d >= 1.0 / 1000000)
            {
                result = d * Math.Pow(10.0, 6.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "us";
            }
            else if (d >= 1.0 / 1000000000)
            {
                result = d * Math.Pow(10.0, 9.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "ns";
            }
            else if (d >= 1.0 / 1000000000000)
            {
                result = d * Math.Pow(10.0, 12.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "ps";
            }
            else
                return "0s";
        }

        /// <summary>
        /// Resistance keeps two decimals for M and K and one decimal below that. Example: 4700 ×
        /// 1e-3 = 4.7, which gives "4.7K" plus the unit symbol. Empty input, zero, negatives and
        /// values under 1e-6 return the fixed fallback text, which carries a ".0" that the number
        /// bands do not add to whole values.
        /// </summary>
        public static string FormatResistorValueUserFriendly(string _ResValue)
        {
            if (_ResValue.Equals(""))
                return "0.0\u2126";

            double d = double.Parse(_ResValue, CultureInfo.InvariantCulture);
            double result;
            if (d >= Math.Pow(10.0, 6.0))
            {
                result = d * Math.Pow(10.0, -6.0);
                result = Math.Round(result, 2);
                return result.ToString(CultureInfo.InvariantCulture) + "M\u2126";
            }
            else if (d >= 1000.0)
            {
                result = d * Math.Pow(10.0, -3.0);
                result = Math.Round(result, 2);
                return result.ToString(CultureInfo.InvariantCulture) + "K\u2126";
            }
            else if (d >= 1)
            {
                result = d;
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "\u2126";
            }
            else if (d >= 1.0 / 1000)
            {
                result = d * Math.Pow(10.0, 3.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "m\u2126";
            }
            else if (d >= Math.Pow(10.0, -6.0))
            {
                result = d * Math.Pow(10.0, 6.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "u\u2126";
            }
            else
                return "0.0\u2126";
        }

        /// <summary>
        /// This is the only formatter that catches a parse failure. Text that is not numeric
        /// returns "Open" instead of throwing. A null argument still throws, because the Equals
        /// check runs before the try block.
        /// </summary>
        public static string FormatInductorValueUserFriendly(string _IndValue)
        {
            if (_IndValue.Equals(""))
                return "Open";


            double d;
            try
            {
                d = double.Parse(_IndValue, CultureInfo.InvariantCulture);
            }
            catch(Exception)
            {
                return "Open";
            }

            double result;
            // Values above 1e-5 are whole microhenries. For example, 4.7e-4 gives "470uH". The
            // next two bands keep one or two decimals down to 1e-7.
            if (d > Math.Pow(10.0, -5.0))
            {
                result = d * Math.Pow(10.0, 6.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "uH";
            }
            else if (d >= Math.Pow(10.0, -6.0))
            {
                result = d * Math.Pow(10.0, 6.0);
                result = Math.Round(result, 1);
                return result.ToString(CultureInfo.InvariantCulture) + "uH";
            }
            else if (d >= Math.Pow(10.0, -7.0))
            {
                result = d * Math.Pow(10.0, 6.0);
                result = Math.Round(result, 2);
                return result.ToString(CultureInfo.InvariantCulture) + "uH";
            }
            else if (d >= Math.Pow(10.0, -9.0))
            {
                // From 1e-9 up to 1e-7 the value is shown in whole nanohenries. For example,
                // 2.2e-8 gives 22, so the result is "22nH".
                result = d * Math.Pow(10.0, 9.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "nH";
            }
            else if (d >= Math.Pow(10.0, -11.0))
            {
                // From 1e-11 up to 1e-9 the value is shown in whole picohenries. For example,
                // 4.7e-10 gives "470pH". Smaller values, zero and negatives show as "Open".
                result = d * Math.Pow(10.0, 12.0);
                result = Math.Round(result);
                return result.ToString(CultureInfo.InvariantCulture) + "pH";
            }
            else
                return "Open";
        }
    
      
    }
        
    
}
