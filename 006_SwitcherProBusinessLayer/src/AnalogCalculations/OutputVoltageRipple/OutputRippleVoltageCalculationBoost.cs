using System;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.OutputVoltageRipple
{
    /// <summary>
    /// Output voltage ripple of a step-up converter. During the on time the bulk output capacitors
    /// alone carry Iout; at turn-off the inductor peak current steps through their ESR and its
    /// falling slope acts on their ESL. VinMin pairs with DutyCycleMax and VinMax with DutyCycleMin.
    /// </summary>
    public class OutputRippleVoltageCalculationBoost : IOutputRippleVoltageCalculation
    {
        public double CalculateOutputRippleVoltageVinMin(DesignInput inputs, DesignCalculations designCalc,
            ElementChannels elChannels, int ChannelNum)
        {
            DesignChannelCalculation calculation = elChannels.getCalculation(ChannelNum);
            Socket socketInductor = elChannels.getSocket(ChannelNum, ElementRoles.Inductor);

            return CalculateOutputRippleVoltage(inputs, designCalc, elChannels, ChannelNum, calculation.DutyCycleMax,
                socketInductor.ActualCalulatedWithVinMin.PeakToPeakCurrent);
        }

        public double CalculateOutputRippleVoltageVinMax(DesignInput inputs, DesignCalculations designCalc,
            ElementChannels elChannels, int ChannelNum)
        {
            DesignChannelCalculation calculation = elChannels.getCalculation(ChannelNum);
            Socket socketInductor = elChannels.getSocket(ChannelNum, ElementRoles.Inductor);

            return CalculateOutputRippleVoltage(inputs, designCalc, elChannels, ChannelNum, calculation.DutyCycleMin,
                socketInductor.ActualCalulatedWithVinMax.PeakToPeakCurrent);
        }

        /// <summary>
        /// Peak-to-peak ripple at the minimum switching frequency: Iout D / (f C) + ESR Ipeak +
        /// ESL deltaIL f / (1 - D), with Ipeak = Iout / (1 - D) + deltaIL / 2, each over the
        /// capacitor quantity. Example: 1 A, D 0.5, 500 kHz, one 22 uF part of 5 mOhm and no ESL,
        /// 0.4 A ripple current: 45.5 mV + 11 mV = 56.5 mV. Returns -1.0 when the channel has no
        /// bulk output capacitor component.
        /// </summary>
        private double CalculateOutputRippleVoltage(DesignInput inputs, DesignCalculations designCalc,
            ElementChannels elChannels, int ChannelNum, double dutyCycle, double deltaIL)
        {
            Capacitor capacitorOut = null;
            Socket socketCapacitorOutBulk = elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
            if (socketCapacitorOutBulk != null)
            {
                capacitorOut = (Capacitor) socketCapacitorOutBulk.Component;
            }

            if (capacitorOut == null)
            {
                return -1.0;
            }

            double iout = inputs.GetChannel(ChannelNum).IoutMax;
            double frequencySwitching = designCalc.FrequencySwitchingMin;
            double qCountCapacitor = capacitorOut.Quantity;
            double capacitance = socketCapacitorOutBulk.ValueDerated * qCountCapacitor;
            double esr = capacitorOut.MaxESR / qCountCapacitor;
            // ESL is taken as nanohenries, as in the buck calculation.
            double esl = capacitorOut.ESL * Math.Pow(10, -9) / qCountCapacitor;
            double iPeak = iout / (1 - dutyCycle) + deltaIL / 2.0;

            double ripple = iout * dutyCycle / (frequencySwitching * capacitance)
                            + esr * iPeak
                            + esl * deltaIL * frequencySwitching / (1 - dutyCycle);

            // A zero or unset duty cycle, frequency, value or quantity counts as no ripple.
            if (Double.IsNaN(ripple))
            {
                ripple = 0;
            }

            return Math.Abs(ripple);
        }
    }
}
