/*
 * Models the buck output filter as a complex impedance divider evaluated at a complex frequency s.
 * CalculateResponse divides ZLoad (the output capacitors, plus the load resistor when ActiveLoad
 * is set) by the sum of ZLoad, Zl and a fixed resistance Zin. Zl puts the inductor in parallel
 * with the current-sense network Zis. Zin is computed once, at the end of each constructor, so
 * later property changes do not update it.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using System.Diagnostics.CodeAnalysis;
using SwitcherPro.CustomExceptions;
using SwitcherPro.BusinessLayer.LoopResponse;

namespace SwitcherPro.BusinessLayer.LoopResponse.XLC
{
    public class XLCBuck : LoopResponseBase
    {
        private Inductor _lo;
        private Capacitor _c1;
        private Capacitor _c2;
        private Capacitor _c3;

        /// <summary>
        /// When true, ZLoad adds Rload in parallel with the three capacitors; when false, the load
        /// resistor is left out.
        /// </summary>
        private bool _activeLoad;

        private PowerStageActiveDevice _upperSwitch;
        private PowerStageActiveDevice _rectifier;

        private double _rload;
        private double _rsense;
        private double _rS1;
        private double _rS2;

        private Capacitor _cis;

        private double _dutyCycle;

        /// <summary>
        /// Switch resistance cached by the constructors from CalcZin and used in every
        /// CalculateResponse call.
        /// </summary>
        private double Zin;

        public Inductor InductorL
        {
            get { return _lo; }
            set { _lo = value; }
        }

        public Capacitor C1
        {
            get { return _c1; }
            set { _c1 = value; }
        }

        public Capacitor C2
        {
            get { return _c2; }
            set { _c2 = value; }
        }

        public Capacitor C3
        {
            get { return _c3; }
            set { _c3 = value; }
        }

        public bool ActiveLoad
        {
            get { return _activeLoad; }
            set { _activeLoad = value; }
        }

        public PowerStageActiveDevice UpperSwitch
        {
            get { return _upperSwitch; }
            set { _upperSwitch = value; }
        }

        public PowerStageActiveDevice Rectifier
        {
            get { return _rectifier; }
            set { _rectifier = value; }
        }

        public double Rload
        {
            // Recall that this is the load.
            // For low values of Iout this should be ~ Inf
            get { return _rload; }
            // Scalar setters pass through ValidationUtilities using the ValueBehavior and
            // ViolationBehavior in effect on this object, so the stored value can differ from the
            // one assigned.
            set { _rload = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior); }
        }

        public double Rsense
        {
            get { return _rsense; }
            set { _rsense = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior); }
        }

        public double RS1
        {
            get { return _rS1; }
            set { _rS1 = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior); }
        }
        public double RS2
        {
            get { return _rS2; }
            set { _rS2 = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior); }
        }

        public Capacitor Cis
        {
            get { return _cis; }
            set { _cis = value; }
        }

        public double DutyCycle
        {
            get { return _dutyCycle; }
            set { _dutyCycle = ValidationUtilities.ValidateDouble(value, ValueBehavior, ViolationBehavior); }
        }

        /// <summary>
        /// RS1 in series with Cis's capacitance in parallel with RS2, computed as RS1 + 1/(s·C +
        /// 1/RS2); at s = 0 this reduces to RS1 + RS2.
        /// </summary>
        protected Complex Zis(Complex s)
        {
            return RS1 + 1.0 / (s * Cis.Value + 1.0 / RS2);
        }

        /// <summary>
        /// Adds the admittances of the three capacitors, plus 1/Rload when ActiveLoad is set, and
        /// inverts the sum to get their parallel impedance.
        /// </summary>
        protected Complex ZLoad(Complex s)
        {
            Complex impedance;
            if (ActiveLoad)
            {
                impedance = 1.0 / ((1.0 / Rload) + (1.0 / C1.Impedance(s)) + (1.0 / C2.Impedance(s)) + (1.0 / C3.Impedance(s)));
            }
            else
            {
                impedance = 1.0 / ((1.0 / C1.Impedance(s)) + (1.0 / C2.Impedance(s)) + (1.0 / C3.Impedance(s)));
            }

            return impedance;
        }

        /// <summary>
        /// Inductor impedance in parallel with Zis, computed as product over sum.
        /// </summary>
        protected Complex Zl(Complex s)
        {
            Complex z1 = InductorL.Impedance(s);
            Complex z2 = Zis(s);
            return (z2 * z1) / (z2 + z1);
        }

        /// <summary>
        /// Weights each switch's per-device resistance by the fraction of the period it conducts,
        /// so DutyCycle is a 0..1 fraction here. Example: upper switch 0.01 ohm with Qty 2,
        /// rectifier 0.02 ohm with Qty 1, D = 0.25 gives 0.005·0.25 + 0.02·0.75 = 0.01625 ohm.
        /// </summary>
        protected double CalcZin()
        {
            return (UpperSwitch.Resistance / _upperSwitch.Qty) * DutyCycle + (Rectifier.Resistance / Rectifier.Qty) * (1.0 - DutyCycle);
        }

        /// <summary>
        /// Divider ratio ZLoad / (ZLoad + Zl + Zin), evaluated at the given s.
        /// </summary>
        public override Complex CalculateResponse(Complex s)
        {
            Complex zLoad = ZLoad(s);
            return zLoad / (zLoad + Zl(s) + Zin);
            }

        /// <summary>
        /// This constructor does not set the validation behaviors, so the validated setters use
        /// whatever behaviors the object already holds.
        /// </summary>
        public XLCBuck(double dutyCycle, double resistorLoad, bool activeLoad,
            PowerStageActiveDevice switchHighSide, PowerStageActiveDevice rectifier, double currentSenseResistor, double currentSenseRs1, double currentSenseRs2,
            Capacitor capacitorCis, Inductor inductor, Capacitor capacitorC1, Capacitor capacitorC2, Capacitor capacitorC3)
        {
            DutyCycle = dutyCycle;
            Rload = resistorLoad;
            ActiveLoad = activeLoad;

            UpperSwitch = switchHighSide;
            Rectifier = rectifier;

            Rsense = currentSenseResistor;
            RS1 = currentSenseRs1;
            RS2 = currentSenseRs2;

            Cis = capacitorCis;

            InductorL = inductor;
            C1 = capacitorC1;
            C2 = capacitorC2;
            C3 = capacitorC3;

            Zin = CalcZin();
        }

        /// <summary>
        /// The behaviors are set first so that the validated setters below apply them.
        /// </summary>
        public XLCBuck(double dutyCycle, double resistorLoad, bool activeLoad,
            PowerStageActiveDevice switchHighSide, PowerStageActiveDevice rectifier, double currentSenseResistor, double currentSenseRs1, double currentSenseRs2,
            Capacitor capacitorCis, Inductor inductor, Capacitor capacitorC1, Capacitor capacitorC2, Capacitor capacitorC3,
             ValidationUtilities.ValueBehavior valueBehavior, ValidationUtilities.ViolationBehavior violationBehavior)
        {
            ValueBehavior = valueBehavior;
            ViolationBehavior = violationBehavior;

            DutyCycle = dutyCycle;
            Rload = resistorLoad;
            ActiveLoad = activeLoad;

            UpperSwitch = switchHighSide;
            Rectifier = rectifier;

            Rsense = currentSenseResistor;
            RS1 = currentSenseRs1;
            RS2 = currentSenseRs2;

            Cis = capacitorCis;

            InductorL = inductor;
            C1 = capacitorC1;
            C2 = capacitorC2;
            C3 = capacitorC3;

            Zin = CalcZin();

        }
    }
}
