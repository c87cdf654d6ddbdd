/*
 * Snaps a positive value to an entry of a preferred-number series (E96, E48, E24, E12 or E6) under
 * a chosen rule such as closest, larger or smaller-or-equal. The value is split into a mantissa
 * and a power of ten. The mantissa is compared against the series table in decimal arithmetic, and
 * the chosen entry is scaled back by the same power. Invalid input, an unknown series or an
 * unknown option each throw a plain Exception.
 */
using System.Linq;
using System.Xml.Schema;


using SPCE = SwitcherPro.CustomExceptions;
using SPEnum = SwitcherPro.BusinessLayer.Enumerations;
using System;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Class used to calculated standardized values
    /// </summary>
    class StandardValueCalculator
    {
        /// <summary>
        /// For example, 4700 in E12 with FindClosest gives a mantissa of 4.7, an exact match, and
        /// returns 4700. 5000 gives 4.7 below and 5.6 above, and since 0.3 &lt; 0.6 it also returns
        /// 4700.
        /// </summary>
        public static double FindStandardValueGeneric(double calculatedValue, 
                                                        SwitcherPro.BusinessLayer.Enumerations.StandardValuePrefferedValueSeries valueSeries,
                                                        SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions option)
        {
            // Zero passes this check and is rejected only after the series has been chosen.
            if (Double.IsNaN(calculatedValue) || Double.IsInfinity(calculatedValue) || (calculatedValue < 0))
            {
                throw new Exception("Input to FindStandardValueGeneric is not a valid, positive number.");
            };

            Decimal decimalValue;

            try
            {
                // Comparing in decimal keeps table entries free of binary rounding. A double too
                // large for decimal throws OverflowException here, which is rethrown with a range
                // message.
                decimalValue = (Decimal)(calculatedValue);
            }
            catch (System.Exception ex)
            {
                throw new Exception("Input to FindStandardValueGeneric must be between -1e-28 and 7.9e28.");
            }

            Decimal[] valueArray = new Decimal[] { -1 };

            switch (valueSeries)
            {
                case StandardValuePrefferedValueSeries.E96: 
                     // Every table is ascending and reaches below 1 and above 10. So a mantissa
                     // that lands exactly on 1 or on 10 still has a neighbour on each side.
                     valueArray = new Decimal[]{ 976e-3M, 100e-2M, 102e-2M, 105e-2M, 107e-2M, 110e-2M, 113e-2M, 115e-2M, 118e-2M, 121e-2M,
                                                 124e-2M, 127e-2M, 130e-2M, 133e-2M, 137e-2M, 140e-2M, 143e-2M, 147e-2M, 150e-2M, 154e-2M,
                                                 158e-2M, 162e-2M, 165e-2M, 169e-2M, 174e-2M, 178e-2M, 182e-2M, 187e-2M, 191e-2M, 196e-2M,
                                                 200e-2M, 205e-2M, 210e-2M, 215e-2M, 221e-2M, 226e-2M, 232e-2M, 237e-2M, 243e-2M, 249e-2M,
                                                 255e-2M, 261e-2M, 267e-2M, 274e-2M, 280e-2M, 287e-2M, 294e-2M, 301e-2M, 309e-2M, 316e-2M,
                                                 324e-2M, 332e-2M, 340e-2M, 348e-2M, 357e-2M, 365e-2M, 374e-2M, 383e-2M, 392e-2M, 402e-2M,
                                                 412e-2M, 422e-2M, 432e-2M, 442e-2M, 453e-2M, 464e-2M, 475e-2M, 487e-2M, 499e-2M, 511e-2M,
                                                 523e-2M, 536e-2M, 549e-2M, 562e-2M, 576e-2M, 590e-2M, 604e-2M, 619e-2M, 634e-2M, 649e-2M,
                                                 665e-2M, 681e-2M, 698e-2M, 715e-2M, 732e-2M, 750e-2M, 768e-2M, 787e-2M, 806e-2M, 825e-2M,
                                                 845e-2M, 866e-2M, 887e-2M, 909e-2M, 931e-2M, 953e-2M, 976e-2M, 10e0M, 10.2e0M };
                    break;
                case StandardValuePrefferedValueSeries.E48:
                     valueArray = new Decimal[]{ 909e-3M, 953e-3M, 1e0M, 1.05e0M, 1.1e0M, 1.15e0M, 1.21e0M, 1.27e0M, 1.33e0M, 1.4e0M,
                                                 1.47e0M, 1.54e0M, 1.62e0M, 1.69e0M, 1.78e0M, 1.87e0M, 1.96e0M, 2.05e0M, 2.15e0M, 2.26e0M,
                                                 2.37e0M, 2.49e0M, 2.61e0M, 2.74e0M, 2.87e0M, 3.01e0M, 3.16e0M, 3.32e0M, 3.48e0M, 3.65e0M,
                                                 3.83e0M, 4.02e0M, 4.22e0M, 4.42e0M, 4.64e0M, 4.87e0M, 5.11e0M, 5.36e0M, 5.62e0M, 5.9e0M,
                                                 6.19e0M, 6.49e0M, 6.81e0M, 7.15e0M, 7.5e0M, 7.87e0M, 8.25e0M, 8.66e0M, 9.09e0M, 9.53e0M,
                                                 1e1M, 1.05e1M };
                    break;
                case StandardValuePrefferedValueSeries.E24:
                     valueArray = new Decimal[]{ 91e-2M, 1e0M, 1.1e0M, 1.2e0M, 1.3e0M, 1.5e0M, 1.6e0M, 1.8e0M, 2e0M, 2.2e0M,
                                                 2.4e0M, 2.7e0M, 3e0M, 3.3e0M, 3.6e0M, 3.9e0M, 4.3e0M, 4.7e0M, 5.1e0M, 5.6e0M,
                                                 6.2e0M, 6.8e0M, 7.5e0M, 8.2e0M, 9.1e0M, 10, 11 };
                    break;
                case StandardValuePrefferedValueSeries.E12:
                     valueArray = new Decimal[]{ 82e-2M, 1e0M, 1.2e0M, 1.5e0M, 1.8e0M, 2.2e0M, 2.7e0M, 3.3e0M, 3.9e0M, 4.7e0M,
                                                 5.6e0M, 6.8e0M, 8.2e0M, 10, 12 };
                    break;
                case StandardValuePrefferedValueSeries.E6:
                     valueArray = new Decimal[]{ 47e-2M, 68e-2M, 1e0M, 1.5e0M, 2.2e0M, 3.3e0M, 4.7e0M, 6.8e0M, 10, 15 };
                    break;
                default:
                    throw new Exception("Standard Value series requested from FindStandardValueGeneric is an unknown standard.");
            }

            // Math.Log10 of zero is negative infinity, which would break the scaling below.
            if (calculatedValue == 0) 
            {
                throw new Exception("FindStandardValueGeneric cannot accept an input value of zero.");
            }

            Decimal standardValueOfInput = 0;

            double log10 = Math.Log10(calculatedValue);

            // Flooring puts the mantissa in about [1, 10): 0.0047 has log10 ≈ -2.33 and floor -3,
            // so the power is 0.001 and the mantissa is 4.7.
            int flooredLog10 = (int)Math.Floor(log10);

            // Math.Pow returns a double, so it is converted to decimal for both the division and
            // the final multiplication.
            Decimal powerOfTen = (Decimal)Math.Pow(10, flooredLog10);

            Decimal scaledDownInput = decimalValue / powerOfTen;

            // Rounding to four places lets a mantissa such as 4.69999999 compare equal to the
            // table's 4.7.
            scaledDownInput = Math.Round(scaledDownInput, 4); // 4 digits after decimal point

            // -1 means not found, a value no table entry can equal.
            Decimal lowerMatch = -1;
            Decimal exactMatch = -1;
            Decimal upperMatch = -1;

            // Loop through all available values in the array
            for (int i = 0; i < valueArray.Length; i++)
            {
                // If value from array is less than input*inverse of power of ten, previously closest match, 
                // the current input is then closets match.
                if (valueArray[i] < scaledDownInput)
                {
                    lowerMatch = valueArray[i];
                }
                else if (scaledDownInput == valueArray[i])
                {
                    exactMatch = scaledDownInput;
                }
                else
                {
                    upperMatch = valueArray[i];
                    break; // value in array will only get bigger from here, no further iteration necesary
                }
            }
            // Each option reads the matches gathered by the loop. FindClosest and the OrEqual
            // options take an exact match first.
            switch(option)
            {
                case StandardValueOptions.FindClosest:
                {
                    if (exactMatch != -1)
                    {
                        standardValueOfInput = exactMatch;
                    }
                    else if (scaledDownInput - lowerMatch < upperMatch - scaledDownInput)
                    {
                        standardValueOfInput = lowerMatch;
                    }
                    else
                    {
                        // A tie in distance picks the upper entry: 1.25 in E6 sits 0.25 from both
                        // 1.0 and 1.5 and becomes 1.5.
                        standardValueOfInput = upperMatch;
                    }
                    break;
                }
                case StandardValueOptions.FindLarger:
                {
                    // upperMatch is the first entry strictly above, so an exact series value such
                    // as 4.7 in E12 steps up to 5.6.
                    standardValueOfInput = upperMatch;
                    break;
                }
                case StandardValueOptions.FindLargerOrEqual:
                {
                    if (exactMatch != -1)
                    {
                        standardValueOfInput = exactMatch;
                    }
                    else
                    {
                        standardValueOfInput = upperMatch;
                    }
                    break;
                }
                case StandardValueOptions.FindSmaller:
                {
                    // lowerMatch is the last entry strictly below, so FindSmaller on 4.7 in E12
                    // gives 3.9.
                    standardValueOfInput = lowerMatch;
                    break;
                }
                case StandardValueOptions.FindSmallerOrEqual:
                {
                    if (exactMatch != -1)
                    {
                        standardValueOfInput = exactMatch;
                    }
                    else
                    {
                        standardValueOfInput = lowerMatch;
                    }
                    break;
                }
                default:
                    throw new Exception("Standard Value Option requested from FindStandardValueGeneric is unknown.");
            }

            //re-add digits after decimal point
            standardValueOfInput = standardValueOfInput * powerOfTen;

            // The table entry times the power of ten goes back to double: 4.7 × 1000 gives 4700.
            return (double)(standardValueOfInput);

        }
    }

}
