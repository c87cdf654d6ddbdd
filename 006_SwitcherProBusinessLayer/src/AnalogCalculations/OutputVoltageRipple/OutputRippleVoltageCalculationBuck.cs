/*
 * Estimates a buck converter's output voltage ripple for one channel from the bulk output
 * capacitor bank and the inductor's ripple current. The Vin-min and Vin-max entry points both run
 * CalculateOutputRippleVoltageBoth and each returns one of its two outputs. That method builds a
 * negative trough and a positive peak from the bank's ESR, ESL, derated value and quantity, at the
 * minimum and maximum switching frequency. It then pairs peaks with troughs to give a larger and a
 * smaller ripple, or -1 for both when no bulk output capacitor is assigned.
 */
using System;
using SwitcherPro.BusinessLayer.Common;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.OutputVoltageRipple
{
    public class OutputRippleVoltageCalculationBuck : IOutputRippleVoltageCalculation
    {
        /// <summary>
        /// Calculate VoutRipple according to
        /// cssk-sch016c.doc, 5/15/01
        /// col AE, row 108
        /// cssk-sch016c.doc, 5/15/01 PS9/2001
        /// col AD, row 108
        /// </summary>
        public double CalculateOutputRippleVoltageVinMin(DesignInput inputs, DesignCalculations designCalc,
            ElementChannels elChannels, int ChannelNum)
        {
            // Both outputs must be declared for the shared call; this entry point returns only the
            // smaller ripple, MinValue.
            double vRippleOut_MinVinMin;
            double vRippleOut_MinVinMax;

            CalculateOutputRippleVoltageBoth(inputs, designCalc, elChannels, ChannelNum, out vRippleOut_MinVinMin,
                out vRippleOut_MinVinMax);
            return vRippleOut_MinVinMin;
        }

        public double CalculateOutputRippleVoltageVinMax(DesignInput inputs, DesignCalculations designCalc,
            ElementChannels elChannels, int ChannelNum)
        {
            double vRippleOut_MinVinMin;
            double vRippleOut_MinVinMax;

            // Runs the full calculation again and keeps only MaxValue, the larger ripple.
            CalculateOutputRippleVoltageBoth(inputs, designCalc, elChannels, ChannelNum, out vRippleOut_MinVinMin,
                out vRippleOut_MinVinMax);
            return vRippleOut_MinVinMax;
        }

        public void CalculateOutputRippleVoltageBoth(DesignInput inputs, DesignCalculations designCalc,
            ElementChannels elChannels, int ChannelNum, out double MinValue, out double MaxValue)
        {
            DesignChannelCalculation calculation = elChannels.getCalculation(ChannelNum);

            Capacitor capacitorOut = null;
            Socket socketInductor = elChannels.getSocket(ChannelNum, ElementRoles.Inductor);
            Socket socketCapacitorOutBulk = elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
            // With no bulk capacitor socket, capacitorOut stays null and the method falls through
            // to the -1 result.
            if (socketCapacitorOutBulk != null)
            {
                capacitorOut = (Capacitor) socketCapacitorOutBulk.Component;
            }

            if (capacitorOut == null)
            {
                // -1 marks "not computed", so callers must check for a negative result before
                // treating it as a voltage.
                MinValue = -1.0;
                MaxValue = -1.0;
                return;
            }

            double dutyCycleMin = calculation.DutyCycleMin;

            double frequencySwitchingMin = designCalc.FrequencySwitchingMin;
            double frequencySwitchingMax = designCalc.FrequencySwitchingMax;

            double esrCapacitorOut_Max = capacitorOut.MaxESR;
            double esrCapacitorOut_Min = capacitorOut.MinESR;
            // The quantity models parallel parts: ESR and ESL are divided by it and the derated
            // value is multiplied by it throughout.
            double qCountCapacitor = capacitorOut.Quantity;
            double derVCapacitorOut = socketCapacitorOutBulk.ValueDerated;

            // Multiplying by 10^-9 means the stored ESL is read as nanohenries and converted to
            // henries.
            double eslOutput = capacitorOut.ESL*Math.Pow(10, -9);

            // Takes the larger peak-to-peak inductor current of the two input-voltage cases, so
            // the ripple is a worst case.
            double deltaIL = DesignCalculations.GetLarger(
                socketInductor.ActualCalulatedWithVinMax.PeakToPeakCurrent,
                socketInductor.ActualCalulatedWithVinMin.PeakToPeakCurrent);

            double Vmax;
            double Vmin;
            // Half the on-time, D/(2f), minus the bank's ESR times derated value; e.g. D=0.4 and
            // f=500 kHz give 0.4 µs before the subtraction.
            double V1 = dutyCycleMin/(2*frequencySwitchingMin) - esrCapacitorOut_Max/qCountCapacitor*(derVCapacitorOut*qCountCapacitor);

            // Equivalent to ESR_bank·C_bank < D/(2f), i.e. V1 > 0. Example: 10 mΩ per part and 100
            // per part with q=2 give 5 mΩ·200 = 1000 units, compared against 0.4e-6, so the else
            // branch is taken.
            if (derVCapacitorOut*qCountCapacitor < dutyCycleMin /(2*frequencySwitchingMin*esrCapacitorOut_Max/qCountCapacitor))
            {
                Vmax = esrCapacitorOut_Max / qCountCapacitor * ((deltaIL * V1 * frequencySwitchingMin / dutyCycleMin) -
                        (deltaIL / 2.0)) +
                       (deltaIL * Math.Pow(V1, 2) * frequencySwitchingMin / (2.0 * dutyCycleMin * derVCapacitorOut * qCountCapacitor)) -
                       (deltaIL * V1 / (2.0 * derVCapacitorOut * qCountCapacitor)) -
                       ((eslOutput / qCountCapacitor) * (deltaIL * frequencySwitchingMin) / (1 - dutyCycleMin))
                    ;

                // Same expression as Vmax, but at the maximum switching frequency, still with
                // maximum ESR.
                Vmin = esrCapacitorOut_Max / qCountCapacitor * ((deltaIL * V1 * frequencySwitchingMax / dutyCycleMin) -
                        (deltaIL / 2.0)) +
                       (deltaIL * Math.Pow(V1, 2) * frequencySwitchingMax / (2.0 * dutyCycleMin * derVCapacitorOut * qCountCapacitor)) -
                       (deltaIL * V1 / (2.0 * derVCapacitorOut * qCountCapacitor)) -
                       ((eslOutput / qCountCapacitor) * (deltaIL * frequencySwitchingMax) / (1 - dutyCycleMin))
                    ;

            }
            else
            {
                // When the capacitive term does not apply, the trough is only the ESR step of ΔI/2
                // plus the ESL term.
                Vmax = -esrCapacitorOut_Max/qCountCapacitor*(deltaIL/2.0)
                       -(eslOutput/qCountCapacitor)*(deltaIL*frequencySwitchingMin)/(1 - dutyCycleMin)
                     ;

                 Vmin = -esrCapacitorOut_Max / qCountCapacitor * (deltaIL / 2.0)
                       - (eslOutput / qCountCapacitor) * (deltaIL * frequencySwitchingMax) / (1 - dutyCycleMin)
                    ;
            }

            // A zero divisor (frequency, quantity, derated value or 1-D) can yield NaN; it is
            // replaced by 0 so later comparisons stay defined.
            if (Double.IsNaN(Vmax))
                Vmax = 0;

            if (Double.IsNaN(Vmin))
                Vmin = 0;

            // Forces both troughs to be non-positive, whatever sign the formulas produced.
            Vmax = -System.Math.Abs(Vmax);
            Vmin = -System.Math.Abs(Vmin);

            // Swap so Vmax is the deeper trough; e.g. Vmax=-2 mV and Vmin=-5 mV become -5 mV and
            // -2 mV.
            if (Vmax > Vmin)
            {
                var tmp = Vmax;
                Vmax = Vmin;
                Vmin = tmp;

            }


            // Mirrors V1 for the off-time, using (1-D) in place of D.
            double V2 = (1-dutyCycleMin)/(2*frequencySwitchingMin) - esrCapacitorOut_Max/qCountCapacitor*(derVCapacitorOut*qCountCapacitor);

            double VpeakMax;
            double VpeakMin;

            if (derVCapacitorOut * qCountCapacitor < (1 - dutyCycleMin) / (2 * frequencySwitchingMin * esrCapacitorOut_Max / qCountCapacitor))
            {

                var tmp1 = deltaIL / 2.0 -
                       (deltaIL * V2 * frequencySwitchingMin / (1.0 - dutyCycleMin));
                VpeakMax = (esrCapacitorOut_Max / qCountCapacitor) * tmp1 -
                       (deltaIL * Math.Pow(V2, 2) * frequencySwitchingMin /
                        (2.0 * (1.0 - dutyCycleMin) * derVCapacitorOut * qCountCapacitor)) +
                       (deltaIL * V2 / (2.0 * derVCapacitorOut * qCountCapacitor)) +
                       ((eslOutput / qCountCapacitor) * (deltaIL * frequencySwitchingMin) / dutyCycleMin);

                var tmp2 = deltaIL / 2.0 -
                       (deltaIL*V2*frequencySwitchingMax/(1.0 - dutyCycleMin));
                // The lower peak uses minimum ESR together with maximum switching frequency.
                VpeakMin = (esrCapacitorOut_Min/qCountCapacitor)*tmp2 -
                       (deltaIL*Math.Pow(V2, 2)*frequencySwitchingMax/
                        (2.0*(1.0 - dutyCycleMin)*derVCapacitorOut*qCountCapacitor)) +
                       (deltaIL*V2/(2.0*derVCapacitorOut*qCountCapacitor)) +
                       ((eslOutput/qCountCapacitor)*(deltaIL*frequencySwitchingMax)/dutyCycleMin);

            }
            else
            {
                VpeakMax = (esrCapacitorOut_Max / qCountCapacitor) * (deltaIL / 2.0) +
                       ((eslOutput / qCountCapacitor) * (deltaIL * frequencySwitchingMin) / dutyCycleMin);

                VpeakMin = (esrCapacitorOut_Min / qCountCapacitor) * (deltaIL / 2.0) +
                       ((eslOutput / qCountCapacitor) * (deltaIL * frequencySwitchingMax) / dutyCycleMin);

            }

            if (Double.IsNaN(VpeakMax))
                VpeakMax = 0;

            if (Double.IsNaN(VpeakMin))
                VpeakMin = 0;

            // Forces both peaks to be non-negative, then the swap below makes VpeakMax the larger.
            VpeakMax = System.Math.Abs(VpeakMax);
            VpeakMin = System.Math.Abs(VpeakMin);

            if (VpeakMax < VpeakMin)
            {
                var tmp = VpeakMax;
                VpeakMax = VpeakMin;
                VpeakMin = tmp;

            }

            double ripplemax;
            // Ripple is peak minus trough, so it adds the two magnitudes. Example: VpeakMax=6 mV
            // and Vmax=-5 mV give 11 mV; VpeakMin=3 mV and Vmin=-2 mV give 5 mV; ripplemax is 11
            // mV.
            if ((VpeakMax - Vmax) > (VpeakMin - Vmin))
                ripplemax = VpeakMax - Vmax;
            else
                ripplemax = VpeakMin - Vmin;

            double ripplemin;
            // Picks the smaller of the same two sums; equal sums give ripplemin equal to
            // ripplemax.
            if ((VpeakMax - Vmax) < (VpeakMin - Vmin))
                ripplemin = VpeakMax - Vmax;
            else
                ripplemin = VpeakMin - Vmin;
            MinValue = ripplemin;
            MaxValue = ripplemax;

        }
    }

}
