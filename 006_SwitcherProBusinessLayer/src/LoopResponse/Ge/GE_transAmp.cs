/*
 * Evaluates loop-response terms for a transconductance amplifier and its compensation network at a
 * complex frequency s. GeBase holds the component values, and each setter runs the value through
 * ValidationUtilities.ValidateDouble with the instance's ValueBehavior and ViolationBehavior.
 * GeTransAmp derives an output resistance Ro and capacitance Co from gm, open-loop gain and
 * bandwidth. It then combines impedances: the open-loop response is gm times Ro in parallel with
 * Co, and the closed-loop response is minus gm times the divider ratio Z2/(Z1+Z2) times the output
 * impedance Zo. Because the setters validate, constructors must set the two behaviours before
 * assigning values.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using static SwitcherPro.BusinessLayer.LoopResponse.ValidationUtilities;

namespace SwitcherPro.BusinessLayer.LoopResponse.Ge
{ 
    /// <summary>
    /// Shared store of validated component values for GE-style loop terms; it has no evaluation of
    /// its own, and subclasses supply CalculateResponse.
    /// </summary>
    public abstract class GeBase : LoopResponseBase
    {
        private double _R1;
        private double _R2;
        private double _bandwidth;
        private double _AolVperV;
        private double _R3;
        private double _C6;
        private double _C7;
        private double _R5;
        private double _C8;
        private double _CR4;
        private double _R4;
        private double _Rextra;

        protected GeBase()
        {
            // This is stricter than the base default of greater-than-or-equal-to-zero, so a zero
            // resistor or capacitor is treated as a violation unless a subclass constructor resets
            // ValueBehavior.
            ValueBehavior = ValueBehavior.MustBeGreaterThanZero;
        }

        #region Properties
        public double R1
        {
            get { return _R1; }
            set { _R1 = ValidationUtilities.ValidateDouble(
                                value,
                                ValueBehavior,
                                ViolationBehavior); }
        }

       

        public double R2
        {
            get { return _R2; }
            set
            {
                _R2 = ValidationUtilities.ValidateDouble(
                                   value,
                                   ValueBehavior,
                                   ViolationBehavior);
            }
        }

        public double Bandwidth
        {
            get { return _bandwidth; }
            set
            {
                _bandwidth = ValidationUtilities.ValidateDouble(
                                   value,
                                   ValueBehavior,
                                   ViolationBehavior);
            }
        }

        public double AolVperV
        {
            get { return _AolVperV; }
            set
            {
                _AolVperV = ValidationUtilities.ValidateDouble(
                                 value,
                                 ValueBehavior,
                                 ViolationBehavior);
            }
        }

        /// <summary>
        /// The gain is derived from AolVperV on every read and has no setter, so it always tracks
        /// the stored volts-per-volt value.
        /// </summary>
        public double AolDb
        {
            get { return ElectricalEngineering.ConvertVoltsPerVoltToDecibels(_AolVperV); }
        }

        public double R3
        {
            get { return _R3; }
            set
            {
                _R3 = ValidationUtilities.ValidateDouble(
                                             value,
                                             ValueBehavior,
                                             ViolationBehavior);
            }
        }

        public double C6
        {
            get { return _C6; }
            set
            {
                _C6 = ValidationUtilities.ValidateDouble(
                                             value,
                                             ValueBehavior,
                                             ViolationBehavior);
            }
        }

        public double C7
        {
            get { return _C7; }
            set
            {
                _C7 = ValidationUtilities.ValidateDouble(
                                             value,
                                             ValueBehavior,
                                             ViolationBehavior);
            }
        }

        public double R5
        {
            get { return _R5; }
            set
            {
                _R5 = ValidationUtilities.ValidateDouble(
                                             value,
                                             ValueBehavior,
                                             ViolationBehavior);
            }
        }

        public double C8
        {
            get { return _C8; }
            set
            {
                _C8 = ValidationUtilities.ValidateDouble(
                                             value,
                                             ValueBehavior,
                                             ViolationBehavior);
            }
        }

        public double CR4
        {
            get { return _CR4; }
            set
            {
                _CR4 = ValidationUtilities.ValidateDouble(
                                             value,
                                             ValueBehavior,
                                             ViolationBehavior);
            }
        }

        public double R4
        {
            get { return _R4; }
            set
            {
                _R4 = ValidationUtilities.ValidateDouble(
                                             value,
                                             ValueBehavior,
                                             ViolationBehavior);
            }
        }

        public double Rextra
        {
            get { return _Rextra; }
            set
            {
                _Rextra = ValidationUtilities.ValidateDouble(
                                             value,
                                             ValueBehavior,
                                             ViolationBehavior);
            }
        }

        #endregion

        /// <summary>
        /// Re-declared abstract so every concrete GE term must supply its own response.
        /// </summary>
        public abstract override Complex CalculateResponse(Complex s);
    }

    public class GeTransAmp : GeBase
    {
        private double _gma;
        private double _Ro;
        private double _Co;

        #region Properties for GeTransAmp Only

        public double Gma
        {
            get { return _gma; }
            set
            {
                _gma = ValidationUtilities.ValidateDouble(
                                     value,
                                     ValueBehavior,
                                     ViolationBehavior);
            }
        }
        /// <summary>
        /// Read-only and assigned only in the constructors as AolVperV / gm; changing Gma or
        /// AolVperV afterwards leaves Ro and Co at their constructor values.
        /// </summary>
        public double Ro
        {
            get { return _Ro; }
        }
        public double Co
        {
            get { return _Co; }
        }

        #endregion

        /// <summary>
        /// Open-loop term gm·(Ro ∥ Co). At low frequency this tends to gm·Ro, which is AolVperV,
        /// and the Co pole then rolls it off.
        /// </summary>
        public override Complex CalculateResponse(Complex s)
        {
            return _gma * X0(s);
        }

        /// <summary>
        /// The leading minus sign makes the closed-loop term inverting: gm times the feedback
        /// divider ratio X1 times the output node impedance Zo.
        /// </summary>
        public override Complex CalculateResponseClosedLoop(Complex s)
        {
            return -1 * _gma * X1(s) * Zo(s);
        }

        /// <summary>
        /// 1/(1/(1/(s·Co))) reduces to s·Co, so this is 1/(s·Co + 1/Ro): Ro in parallel with Co.
        /// Since Ro·Co = Aol/(2π·BW), the pole sits at BW/Aol, so with Aol = 1000 and BW = 1 MHz
        /// the pole is at 1 kHz and the gain falls to unity near BW.
        /// </summary>
        private Complex X0(Complex s)
        {
            return 1 / ((1 / (1 / (s * _Co))) + (1 / _Ro));
        }

        /// <summary>
        /// R5 in series with C8.
        /// </summary>
        private Complex Zr5c8(Complex s)
        {
            return R5 + (1 / (s * C8));
        }

        /// <summary>
        /// R1 in parallel with the R5–C8 branch; at low frequency the capacitor branch grows large
        /// and Z1 tends to R1.
        /// </summary>
        private Complex Z1(Complex s)
        {
            return R1 * Zr5c8(s) / (R1 + Zr5c8(s));
        }

        /// <summary>
        /// R4 in series with CR4.
        /// </summary>
        private Complex Zr4cr4(Complex s)
        {
            return R4 + 1 / (s * CR4);
        }

        /// <summary>
        /// R2 in parallel with the R4–CR4 branch; this mirrors Z1 on the other side of the divider.
        /// </summary>
        private Complex Z2(Complex s)
        {
            return R2 * Zr4cr4(s) / (R2 + Zr4cr4(s));

        }

        /// <summary>
        /// Divider ratio Z2/(Z1+Z2). At low frequency it tends to R2/(R1+R2), so R1 = R2 gives 0.5.
        /// </summary>
        private Complex X1(Complex s)
        {
            Complex complex = Z2(s);
            Complex complex1 = Z1(s);
            return complex / (complex1 + complex);
        }

        /// <summary>
        /// Output node impedance: the combined capacitance C7 plus Co, the series R3–C6 branch, Ro
        /// and Rextra, all in parallel, summed as admittances and inverted.
        /// </summary>
        private Complex Zo(Complex s)
        {
            Complex complex = 1 / (s * (C7 + Co));
            Complex complex1 = R3 + 1 / (s * C6);
            return 1 / (1 / (complex) + 1 / (complex1) + 1 / (Ro) + 1 / (Rextra));
        }

        /// <summary>
        /// Gma, AolVperV and Bandwidth are set first because Ro and Co are computed from them; the
        /// remaining values are validated under the MustBeGreaterThanZero rule set by GeBase.
        /// </summary>
        public GeTransAmp(
                          double gma, 
                          double openLoopGainVoltPerVolt,
                          double openLoopBandwidthHz, 
                          double r1,
                          double r2, 
                          double r3, 
                          double r4, 
                          double r5, 
                          double rextra, 
                          double cr4,
                          double c6, 
                          double c7, 
                          double c8)
        {
            Gma = gma;
            AolVperV = openLoopGainVoltPerVolt;
            Bandwidth = openLoopBandwidthHz;

            // Chosen so that gm·Ro equals the open-loop gain; for example gm = 0.001 and Aol =
            // 1000 give Ro = 1e6.
            _Ro = AolVperV/_gma;
            // Chosen so that gm/(2π·Co) equals the bandwidth; with gm = 0.001 and BW = 1 MHz, Co
            // is about 1.59e-10.
            _Co = _gma/(2*Math.PI*Bandwidth);

            R1 = r1;
            R2 = r2;
            R3 = r3;
            R4 = r4;
            R5 = r5;
            Rextra = rextra;
            CR4 = cr4;
            C6 = c6;
            C7 = c7;
            C8 = c8;
        }

        /// <summary>
        /// Unpacks gm, DC gain and bandwidth from the amplifier and delegates to the constructor
        /// above, so validation uses the GeBase defaults.
        /// </summary>
        public GeTransAmp(AmplifierTransAmp amp,
                          double r1, double r2, double r3, double r4, double r5, double rextra, double cr4,
                          double c6, double c7, double c8)
            : this(amp.Gm, amp.gainDcVoltsPerVolt, amp.freqBandwidth, r1, r2, r3, r4, r5, rextra, cr4, c6, c7, c8)
        {

        }

        /// <summary>
        /// The behaviours are assigned before any value so that each setter below validates with
        /// the caller's rules rather than the defaults set by GeBase.
        /// </summary>
        public GeTransAmp(AmplifierTransAmp amp,
                          double r1, double r2, double r3, double r4, double r5, double rextra, double cr4,
                          double c6, double c7, double c8, ValueBehavior valueBehavior, ViolationBehavior violationBehavior)
        {
            ValueBehavior = valueBehavior;
            ViolationBehavior = violationBehavior;
            Gma = amp.Gm;
            AolVperV = amp.gainDcVoltsPerVolt;
            Bandwidth = amp.freqBandwidth;

            // Same derivation of Ro and Co as in the first constructor; it must run after Gma,
            // AolVperV and Bandwidth are set.
            _Ro = AolVperV / _gma;
            _Co = _gma / (2 * Math.PI * Bandwidth);

            R1 = r1;
            R2 = r2;
            R3 = r3;
            R4 = r4;
            R5 = r5;
            Rextra = rextra;
            CR4 = cr4;
            C6 = c6;
            C7 = c7;
            C8 = c8;
        }        

        /// <summary>
        /// Same assignment order as the first constructor, but the caller's validation behaviours
        /// apply to every value, including the ones used to derive Ro and Co.
        /// </summary>
        public GeTransAmp(double gma,
                double openLoopGainVoltPerVolt,
                double openLoopBandwidthHz,
                double r1,
                double r2,
                double r3,
                double r4,
                double r5,
                double rextra,
                double cr4,
                double c6,
                double c7,
                double c8,
                ValueBehavior valueBehavior, 
                ViolationBehavior violationBehavior)
        {
            ValueBehavior = valueBehavior;
            ViolationBehavior = violationBehavior;
            Gma = gma;
            AolVperV = openLoopGainVoltPerVolt;
            Bandwidth = openLoopBandwidthHz;

            _Ro = AolVperV / _gma;
            _Co = _gma / (2 * Math.PI * Bandwidth);

            R1 = r1;
            R2 = r2;
            R3 = r3;
            R4 = r4;
            R5 = r5;
            Rextra = rextra;
            CR4 = cr4;
            C6 = c6;
            C7 = c7;
            C8 = c8;
        }        
    }
}
