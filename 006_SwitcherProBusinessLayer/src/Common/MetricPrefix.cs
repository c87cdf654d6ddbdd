/*
 * Supplies SI prefix multipliers as static doubles, split into a group above one and a group below
 * one. A value in a prefixed unit is converted to its base unit by multiplying, e.g. 470 * Micro =
 * 0.00047, and a base-unit value is converted back by dividing by the same property.
 */
namespace SwitcherPro.BusinessLayer.Common
{
    public static class MetricPrefix
    {
        #region Public Properties

        public static double Kilo
        {
            get { return 1000.0; }
        }

        public static double Mega
        {
            get { return 1000000.0; }
        }

        public static double Giga
        {
            get { return 1000000000.0; }
        }

        public static double Tera
        {
            get { return 1000000000000.0; }
        }

        #endregion

        #region Public Properties

        public static double Milli
        {
            get { return 0.001; }
        }

        public static double Micro
        {
            get { return 0.000001; }
        }

        public static double Nano
        {
            get { return 0.000000001; }
        }

        public static double Pico
        {
            get { return 0.000000000001; }
        }

        public static double Femto
        {
            get { return 0.000000000000001; }
        }

        public static double Atto
        {
            get { return 0.000000000000000001; }
        }

        #endregion
    }
}
