/*
 * Models the small-signal loop of a current-mode buck controller: Wpt gives the power-stage
 * transfer, Wcomp the divider-scaled transconductance compensator, and WerrorAmp the amplifier
 * alone. The inherited calculator evaluates them at complex frequency s. The constructor fixes the
 * amplifier's network parts and sense constants. SetInputParameters must run first, because it
 * fills the shared operating point and reads GM, which both amplifier models use.
 */
using System;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorTPS40222 : GainPhaseCalculator
    {
        /// <summary>
        /// Fixed compensation parts, in ohms and farads, set once by the constructor.
        /// </summary>
        private double Rf;
        private double Rf2;
        private double Cf;
        private double Ceq;
        private double GM;
        private double ACS;
        private double Avr;
        private double Rint;
        private double KCS;
        private double Vvramp;
        private double Viramp;
        private double Di;
        private double DeltaI;
        private double Se;
        private double Sn;
        private double tDelay;

        public GainPhaseCalculatorTPS40222()
            :base(){
            Rf = 2.3 * Math.Pow(10, 6);
            Rf2 = 2 * Math.Pow(10, 7);
            Cf = 16 * Math.Pow(10, -12);
            Ceq = 0.2 * Math.Pow(10, -12);
            ACS = 50 * Math.Pow(10, -6);
            Avr = 65 * Math.Pow(10, -6);
            Rint = 11200;
            // Product of the two sense constants: 50e-6 × 11200 = 0.56.
            KCS = ACS * Rint;
        }

        public override OperationResult SetInputParameters(double Vin, double Vout, double Vref, double Iout, double RdsonTtotal,
            double FreqSW, double L, double ResistanceL, double CapValue, int CapQty, double CapESRMax,
            double KPWM_val, Amplifier ErrorAmpInstance, double Kagr_Val, double PhaseTarget,
            double LowSideDiodeVoltage, Controller _Cont, int numberOfPhases,
            double RTopDividerValue, double RBotDividerValue)
        {
            OperationResult result = base.SetInputParameters(Vin, Vout, Vref, Iout, RdsonTtotal, FreqSW, L, ResistanceL, CapValue, CapQty, CapESRMax,
                KPWM_val, ErrorAmpInstance, Kagr_Val, PhaseTarget, LowSideDiodeVoltage, _Cont, numberOfPhases,
                RTopDividerValue, RBotDividerValue);

            // The cast throws unless the amplifier is an AmplifierTransAmp. GM is read even when
            // the base call reports failure.
            GM = ((AmplifierTransAmp)_errorAmplifier).Gm;
            return result;
        }

        protected override Complex Wpt(Complex s)
        {
            double Vramp = 1.3;
            double TonConst = 20 * Math.Pow(10, -9);
            double Tsw = 1 / _freqSwitching;

            // With the constants above: 1.3 × 65e-6 × 11200 ≈ 0.946 V of ramp.
            Vvramp = Vramp * Avr * Rint;
            // Duty estimate that allows for inductor DCR, top FET drop and diode drop, rather than
            // plain Vout/Vin.
            Di = (_voltsOut + _currentOut * _inductor.DCR + _voltageDropDiode) / (_voltsIn - _currentOut * _resistanceFETtop + _voltageDropDiode);
            DeltaI = (_voltsIn - _voltsOut - _currentOut * (_resistanceFETtop + _inductor.DCR)) * Di * Tsw / _inductor.Value;
            Viramp = ACS * Rint * DeltaI;
            // Compensation slope spreads the ramp over the period minus the 20 ns constant, so it
            // is slightly steeper than Vvramp·fsw.
            Se = Vvramp / (Tsw - TonConst);
            Sn = Viramp / (Tsw * Di);
            tDelay = 70 * Math.Pow(10, -9);

            // Modulator gain. A larger sum of the natural slope Sn and the compensation slope Se
            // lowers it.
            double Gd = _voltsIn / ((Sn + Se) * Tsw);

            Complex f_num = new Complex();
            Complex f_den = new Complex();

            // Only s.imag is used, so s is assumed to be purely imaginary (jω). Any real part of s
            // is ignored.
            f_num.real = _resistanceLoad * Gd;
            f_num.imag = _capacitor.MaxESR * s.imag * _capacitor.Value * _resistanceLoad * Gd;
            f_den.real = KCS * Gd + _inductor.DCR + _resistanceLoad - s.imag * s.imag * _inductor.Value * _capacitor.Value * _capacitor.Quantity *
                (_capacitor.MaxESR / _capacitor.Quantity + _resistanceLoad);
            f_den.imag = s.imag * (_inductor.Value + _capacitor.Value * _capacitor.Quantity *
                (_capacitor.MaxESR / _capacitor.Quantity * _resistanceLoad +
                (_capacitor.MaxESR / _capacitor.Quantity + _resistanceLoad) * (KCS * Gd + _inductor.DCR)));
            return f_num / f_den;
        }

        protected override Complex Wcomp(Complex s)
        {
            // Feedback divider ratio: with R1 = R2 it is 0.5, which halves the compensator gain.
            double backFeedAttenuation_val = _R1 / (_R1 + _R2);
            Complex H1 = 1 / (Rf + 1 / (s * Cf));
            double H2 = 1 / Rf2;
            Complex H3 = s * Ceq;

            // The admittances of the Rf–Cf series branch, Rf2 and Ceq are summed, so -GM is driven
            // into their parallel impedance.
            return backFeedAttenuation_val * -GM / (H1 + H2 + H3);            
        }

        protected override OperationResult CalcPhaseCompensation(double freq, out double Phase)
        {
            // Compensation Networks Gain CalculatioN
            Complex expon = new Complex(0, 1);
            // Evaluates at s = j2πf.
            Complex compensation = Wcomp(System.Math.PI * 2 * freq * expon);
            Phase = compensation.Angle(true,false);
            return new OperationResult(true, "CalcPhaseCompensation Complete.");
        }

        protected override Complex WerrorAmp(Complex s)
        {
            Complex H1 = 1 / (Rf + 1 / (s * Cf));
            double H2 = 1 / Rf2;
            Complex H3 = s * Ceq;

            // Uses only the Rf2 and Ceq admittances, so this model leaves out the Rf–Cf branch.
            return -GM / (H2 + H3);
        }

    }
}
