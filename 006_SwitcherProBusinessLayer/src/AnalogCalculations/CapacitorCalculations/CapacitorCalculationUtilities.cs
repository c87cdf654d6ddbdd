/*
 * Computes two capacitor quantities for output-filter design. The first is the capacitance a
 * second capacitor needs so that, in parallel with a known capacitor, the pair has a required
 * impedance magnitude at the switching frequency. The second is the combined ESR of a list of
 * capacitor groups. The first method works in reactances and converts back to farads only at the
 * end. Both methods are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.CapacitorCalculations
{
    class CapacitorCalculationUtilities
    {
        /// <summary>
        /// Resistances are in ohms, capacitance1 in farads and swFreq in hertz, and the result is
        /// in farads. A result of zero or less is thrown as a ValidationException instead of being
        /// returned.
        /// </summary>
        public static double FindCapacitanceForImpedanceMagnitudeOfTwoParallelCapsWithESR(double resistance1, double capacitance1, 
                                                                                        double resistance2, double requiredAbsoluteImpedance,
                                                                                        double swFreq)
        {
            // Both values are divisors in the reactance below, so zero is rejected before any
            // arithmetic.
            if (capacitance1 == 0 || swFreq == 0)
            {
                throw new SwitcherPro.CustomExceptions.ValidationException(
                    "Cannot calculate the high-frequency mixed output cap because the switching frequency or the bulk capacitance are zero.");
            }
            double capCalc = -1;
            double impedanceCapCalcImginary = 0;
            double impedanceCapCalcReal = 0;

            // Capacitive reactance is kept negative here: 100 µF at 500 kHz gives -1/(2π·1e-4·5e5)
            // ≈ -0.00318 Ω.
            double reactance1 = -1 / (2 * Math.PI * capacitance1 * swFreq);
            double impedance2 = requiredAbsoluteImpedance;
            double esr1 = resistance1;
            double esr2 = resistance2;

            double reactance1Squared = Math.Pow(reactance1, 2);
            double esr1Squared = Math.Pow(esr1, 2);
            double impedance2Squared = Math.Pow(impedance2, 2);

            // Both candidate solutions divide by X1² + R1² − Z². This is zero when the first
            // capacitor's own impedance magnitude equals the required one.
            double denominator = reactance1Squared + esr1Squared - impedance2Squared;
            if (denominator == 0)
            {
                throw new SwitcherPro.CustomExceptions.ValidationException(
                    "Cannot calculate the high-frequency mixed output cap because the combination of the bulk capacitance, switching frequency, bulk ESR and required parallel cap impedance produces a devide-by-zero error.");
            }

            double firstFactor = reactance1Squared * impedance2 + esr2 * reactance1Squared + esr1Squared * impedance2 + esr2 * esr1Squared
                                 - esr1 * impedance2Squared - esr2 * impedance2Squared;
            double secondFactor = reactance1Squared * impedance2 - esr2 * reactance1Squared + esr1Squared * impedance2 - esr2 * esr1Squared
                                  + esr1 * impedance2Squared + esr2 * impedance2Squared;

            impedanceCapCalcImginary = (reactance1 * impedance2Squared - Math.Sqrt(firstFactor * secondFactor)) / denominator;

            double reactance1Fourth = Math.Pow(reactance1, 4);
            double esr2Squared = Math.Pow(esr2, 2);
            double esr1Fourth = Math.Pow(esr1, 4);
            double esr1Cubed = Math.Pow(esr1, 3);
            double impedance2Fourth = Math.Pow(impedance2, 4);

            double discriminant = reactance1Fourth * impedance2Squared - reactance1Fourth * esr2Squared
                                  - 2 * reactance1Squared * esr1Squared * esr2Squared + 2 * reactance1Squared * esr1Squared * impedance2Squared
                                  + 2 * reactance1Squared * esr1 * esr2 * impedance2Squared + 2 * reactance1Squared * esr2Squared * impedance2Squared
                                  - esr1Fourth * esr2Squared + esr1Fourth * impedance2Squared + 2 * esr1Cubed * esr2 * impedance2Squared
                                  + 2 * esr1Squared * esr2Squared * impedance2Squared - esr1Squared * impedance2Fourth
                                  - 2 * esr1 * esr2 * impedance2Fourth - esr2Squared * impedance2Fourth;

            impedanceCapCalcReal = (reactance1 * impedance2Squared + Math.Sqrt(discriminant)) / denominator;

            // Of the two closed-form candidates, the larger is kept as the reactance magnitude to
            // convert.
            capCalc = Math.Max(impedanceCapCalcImginary, impedanceCapCalcReal);

            // Converts reactance back to capacitance with C = 1/(2πfX): a candidate of 0.01 Ω at
            // 500 kHz gives 1/(2π·5e5·0.01) ≈ 31.8 µF.
            capCalc = 1 / (2 * Math.PI * swFreq * capCalc);
            if (capCalc <= 0)
            {
                throw new SwitcherPro.CustomExceptions.ValidationException(
                    "Unknown error in HF cap calculation returned a value <= 0uF.");
            }
            return capCalc;
        }

        /// <summary>
        /// Each entry stands for Quantity identical capacitors in parallel, so its ESR is MaxESR /
        /// Quantity. Entries are then combined as parallel resistors: two 10 mΩ parts (5 mΩ) with
        /// one 5 mΩ part gives 2.5 mΩ.
        /// </summary>
        public static double FindESRofMultipleParallelCapacitors(List<Capacitor> list)
        {
            // NaN marks that no entry has been counted yet. An empty list, or one where every
            // Quantity is zero or less, returns NaN.
            double _totalESR = Double.NaN;
            int numCapsProcessed = 0;

            foreach (SwitcherPro.BusinessLayer.Design.Capacitor cap in list)
            {
               if (cap.Quantity <= 0)  // skip zero count
                {
                    continue;
                }
                else
                {
                    ++numCapsProcessed;
                }
                
                double ESRPerCapEquiv = cap.MaxESR / cap.Quantity;
                if (numCapsProcessed > 1)
                {
                    // Takes the product over the sum of the running total and this entry, the rule
                    // for two resistors in parallel. The first counted entry only seeds the total.
                    _totalESR = (_totalESR * ESRPerCapEquiv) / (_totalESR + ESRPerCapEquiv);
                }
                else
                {
                    _totalESR = ESRPerCapEquiv;
                }

            }

            return _totalESR;
        }
    }

}
