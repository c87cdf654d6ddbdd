using System;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Design;
using System.Windows;
using static SwitcherPro.BusinessLayer.LoopResponse.ValidationUtilities;

namespace SwitcherPro.BusinessLayer.LoopResponse.Ge
{
    /// <summary>
    /// Error-amplifier block modelled as a single-pole op-amp with an impedance network around it;
    /// R and C values are in ohms and farads, s in radians per second.
    /// </summary>
    public class GeOpAmp : GeBase
    {
        public override Complex CalculateResponse(Complex s)
        {
            return X_EA_OpenLoop(s);
        }

        /// <summary>
        /// This is the trans amp including compensation
        /// </summary>
        public override Complex CalculateResponseClosedLoop(Complex s)
        {
            return X_EA_ClosedLoop(s);
        }

        /// <summary>
        /// C7 on its own, in parallel with the R3 and C6 branch inside Zf. A zero C7 or s gives an
        /// infinite impedance.
        /// </summary>
        private Complex X1(Complex s)
        {
            return 1.0 / (s * C7);
        }

        /// <summary>
        /// R3 in series with C6; at s = 0 the C6 term is infinite, so this branch is open at DC.
        /// </summary>
        private Complex X2(Complex s)
        {
            return R3 + 1.0 / (s * C6);
        }

        /// <summary>
        /// R5 in series with C8, placed in parallel with R1 to form Zi.
        /// </summary>
        private Complex X3(Complex s)
        {
            return R5 + 1.0 / (s * C8);
        }

        /// <summary>
        /// Parallel combination X1*X2/(X1+X2); if both branches are zero the result is NaN.
        /// </summary>
        private Complex Zf(Complex s)
        {
            return (X1(s) * X2(s)) / (X1(s) + X2(s));
        }

        private Complex Zi(Complex s)
        {
            return (X3(s) * R1) / (X3(s) + R1);
        }

        /// <summary>
        /// Single-pole roll-off: gain AolVperV at DC with the pole at Bandwidth / AolVperV Hz, so
        /// gain times frequency stays at Bandwidth. Example: 100000 V/V and 1 MHz put the pole at
        /// 10 Hz.
        /// </summary>
        private Complex X_EA_OpenLoop(Complex s)
        {
            // A zero AolVperV makes the pole term divide by zero; a zero Bandwidth makes the
            // denominator infinite.
            Complex X_EA_OpenLoop = AolVperV / (1 + (s / ((2 * Math.PI) * Bandwidth / AolVperV)));
            return
            X_EA_OpenLoop;
        }

        /// <summary>
        /// The leading minus gives the inverting sign. Zi/R2 and Zi/Zf load the input, and the (1 +
        /// Aol) factor applies finite op-amp gain to the feedback term.
        /// </summary>
        private Complex X_EA_ClosedLoop(Complex s)
        {
            return -X_EA_OpenLoop(s) / (1 + (Zi(s) / R2) + (Zi(s) / Zf(s)) * (1 + X_EA_OpenLoop(s)));
        }


        /// <summary>
        /// Leaves ValueBehavior and ViolationBehavior at their base defaults; the overloads that
        /// take them set them before anything else.
        /// </summary>
        public GeOpAmp(double openLoopGainVoltPerVolt, double openLoopBandwidthHz, double r1, double r2, double r3, double r5, double c6, double c7, double c8)
        {
            this.AolVperV = openLoopGainVoltPerVolt;
            this.Bandwidth = openLoopBandwidthHz;
            R1 = r1; // optional resistance at neg input of compensated noninverting amp, -Vout see SLVA352
            R2 = r2; // top resistor of voltage divider on output see SLVA352
            R3 = r3; // userSpecifiedResistorR3 optional
            R5 = r5; //bottom resistor of the voltage divider
            C6 = c6; // optional capacitance used with R3 for compensation
            C7 = c7; // optional capacitance used with R which sets global compensation
            C8 = c8; // optional capacitance used with R5 for compensation

        }

        /// <summary>
        /// Reads only the DC gain and bandwidth from the amplifier, so later changes to the
        /// amplifier do not reach this block.
        /// </summary>
        public GeOpAmp(AmplifierOpAmp amp, double r1, double r2, double r3, double r5, double c6, double c7, double c8)
            : this(amp.gainDcVoltsPerVolt, amp.freqBandwidth, r1, r2, r3, r5, c6, c7, c8)
        {         
        }

        public GeOpAmp(double openLoopGainVoltPerVolt, double openLoopBandwidthHz, double r1, double r2, double r3, double r5, double c6, double c7, double c8, ValueBehavior valueBehavior, ViolationBehavior violationBehavior)
        {
            this.ValueBehavior = valueBehavior;
            this.ViolationBehavior = violationBehavior;
            this.AolVperV = openLoopGainVoltPerVolt;
            this.Bandwidth = openLoopBandwidthHz;
            R1 = r1; // optional resistance at neg input of compensated noninverting amp, -Vout see SLVA352
            R2 = r2; // top resistor of voltage divider on output see SLVA352
            R3 = r3; // userSpecifiedResistorR3 optional
            R5 = r5; //bottom resistor of the voltage divider
            C6 = c6; // optional capacitance used with R3 for compensation
            C7 = c7; // optional capacitance used with R which sets global compensation
            C8 = c8; // optional capacitance used with R5 for compensation
        }

        public GeOpAmp(AmplifierOpAmp amp, double r1, double r2, double r3, double r5, double c6, double c7, double c8, ValueBehavior valueBehavior, ViolationBehavior violationBehavior)
        {
            this.ValueBehavior = valueBehavior;
            this.ViolationBehavior = violationBehavior;
            this.AolVperV = amp.gainDcVoltsPerVolt;
            this.Bandwidth = amp.freqBandwidth;
            R1 = r1; // optional resistance at neg input of compensated noninverting amp, -Vout see SLVA352
            R2 = r2; // top resistor of voltage divider on output see SLVA352
            R3 = r3; // userSpecifiedResistorR3 optional
            R5 = r5; //bottom resistor of the voltage divider
            C6 = c6; // optional capacitance used with R3 for compensation
            C7 = c7; // optional capacitance used with R which sets global compensation
            C8 = c8; // optional capacitance used with R5 for compensation
        }

    }
}
