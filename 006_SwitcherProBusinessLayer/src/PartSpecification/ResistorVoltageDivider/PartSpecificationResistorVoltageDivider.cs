/*
 * Converts between a feedback divider's output voltage and its resistor values using Vout = Vref ×
 * (Rtop + Rbot) / Rbot. The raw versions return -1 for inputs they reject. The overloads that take
 * StandardValueOptions compute the raw value first and then round it with
 * DesignCalculations.FindStandardValueResistor.
 */
namespace SwitcherPro.BusinessLayer.PartSpecification.ResistorVoltageDivider
{
    public static class PartSpecificationResistorVoltageDivider
    {
        /// <summary>
        /// Calculates Bottom Resistor Based on OutputVoltage and Top Resistor 
        /// </summary>        
        /// <returns>If error, value will be -1, otherwise no error.</returns>
        public static double CalculateValueForBottomResistorBasedOnTop(double OutputVoltage, 
                                                                       double RefVoltage, 
                                                                       double FixedTopResistorValue)
        {
            // Zero voltages or a zero fixed resistor are rejected with -1 before any division
            // takes place.
            if (OutputVoltage == 0.0)
            {
                return (-1);
            }

            if (RefVoltage == 0.0)
            {
                return (-1);
            }

            if (FixedTopResistorValue == 0.0)
            {
                return (-1);
            }

            // Output and reference voltages of opposite sign would give a negative ratio, so that
            // pair is rejected too.
            if ((OutputVoltage * RefVoltage) < 0.0)
            {
                return (-1);
            }

            // Rbot = Rtop / (Vout/Vref - 1). For example, Vout 3.3, Vref 0.8 and Rtop 10k give a
            // denominator of 3.125 and Rbot = 3.2k.
            double Denom = (OutputVoltage / RefVoltage) - 1;

            // Vout equal to Vref makes the denominator zero, which has no finite result, so -1 is
            // returned.
            if (Denom == 0.0)
            {
                return (-1);
            }

            return FixedTopResistorValue / Denom;
        }

        /// <summary>
        /// Calculates Top Resistor Based on Output Voltage and Bottom Resistor
        /// </summary>        
        /// <returns>If error, value will be -1, otherwise no error.</returns>
        public static double CalculateValueForTopResistorBasedOnBottom(double OutputVoltage,
                                                                                     double RefVoltage,
                                                                                     double FixedBotResistorValue)
        {
            if (OutputVoltage == 0.0)
            {
                return (-1);
            }

            if (RefVoltage == 0.0)
            {
                return (-1);
            }

            if (FixedBotResistorValue == 0.0)
            {
                return (-1);
            }

            if ((OutputVoltage * RefVoltage) < 0.0)
            {
                return (-1);
            }

            // Rtop = Rbot × Vout/Vref - Rbot. With Rbot 10k, Vout 3.3 and Vref 0.8 this is 41.25k
            // - 10k = 31.25k. Unlike the bottom calculation, Vout equal to Vref is allowed here
            // and gives 0.
            return (FixedBotResistorValue * OutputVoltage / RefVoltage) - FixedBotResistorValue;
        }

        public static double CalculateValueForTopResistorBasedOnBottom(double OutputVoltage,
                                                                               double RefVoltage,
                                                                               double FixedBotResistorValue,
                                                                               SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions Options)
        {
            // The raw result is rounded to a standard value afterwards, so the rounded resistor
            // can set a slightly different output voltage.
            double TopResistorValue = CalculateValueForTopResistorBasedOnBottom(OutputVoltage, RefVoltage, FixedBotResistorValue);

            TopResistorValue = SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueResistor(TopResistorValue, Options);

            return TopResistorValue;
        }

        public static double CalculateValueForBottomResistorBasedOnTop(double OutputVoltage,
                                                                               double RefVoltage,
                                                                               double FixedTopResistorValue,
                                                                               SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions Options)
        {
            // Computes the exact bottom value first, then snaps it to a standard resistor
            // according to Options.
            double BotResistorValue = CalculateValueForBottomResistorBasedOnTop(OutputVoltage, RefVoltage, FixedTopResistorValue);

            BotResistorValue = SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueResistor(BotResistorValue, Options);

            return BotResistorValue;
        }

        /// <summary>
        /// Calculates Output Voltage
        /// </summary>
        public static double CalculateVoltageOutputBasedOnResistorDivider(double RefVoltage, 
                                                                          double TopResistorValue, 
                                                                          double BotResistorValue)
        {
            // Zero or negative bottom resistance returns -1. This is the inverse of the functions
            // above: for example, 31.25k top, 10k bottom and 0.8 V give 4.125 × 0.8 = 3.3 V.
            if (BotResistorValue <= 0)
            {
                return (-1);
            }

            return ((TopResistorValue + BotResistorValue) / BotResistorValue) * RefVoltage;
        }
    }
}
