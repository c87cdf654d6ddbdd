/*
 * Models the loop gain and phase of a boost converter with current-mode control and a
 * transconductance error amplifier. SetInputParameters must run first. It validates the operating
 * point, stores it in base-class fields and takes the error amplifier whose Aol, Gma and Bw drive
 * the amplifier models, then computes the ESR zero and the crossover frequency. Wpt combines the
 * Gvd and Gid transfer functions, which share one second-order denominator, with a modulator gain
 * Fm and the term He. WerrorAmp gives the bare amplifier response, and Wcomp adds the compensation
 * network and the feedback divider. CalcPhasePowerStage turns the power-stage angle into degrees.
 */
using System;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Mathematics;

    /// <summary>
    /// This class computes the loop gain and phase for the TPS61170
    /// using a transconductance error amplifier model
    /// </summary>
    public class GainPhaseCalculatorTPS61170: GainPhaseCalculator
    {
        /// <summary>
        /// Gma and Bw read and write the error amplifier, not _gma and _Bw; Se and Sn return the
        /// stored fields, which Se_Calculate and Sn_Calculate do not write.
        /// </summary>
        protected double r_timing;
        protected double _gma;
        protected double _Bw;             //  Error Amp GBW
        protected double _Ri;
        protected double _Roc;
        protected double _Coc;
        protected double _Se;
        protected double _Sn;
        protected double _Vd;

        /// <summary>
        /// AOL
        /// </summary>
        public double Aol
        {
            get => _errorAmplifier.gainDcVoltsPerVolt;
            set => _errorAmplifier.gainDcVoltsPerVolt = value;
        }

        /// <summary>
        /// The transconductance
        /// </summary>
        public double Gma
        {
            // Casts the error amplifier to AmplifierTransAmp, so Gma throws InvalidCastException
            // for any other Amplifier type, and Roc, Coc, gm_amp and gm_amp_ideal all rely on it.
            get => ((AmplifierTransAmp)_errorAmplifier).Gm;
            set => ((AmplifierTransAmp)_errorAmplifier).Gm = value;
        }

        public double Bw
        {
            get => _errorAmplifier.freqBandwidth;
            set => _errorAmplifier.freqBandwidth = value;
        }

        public double Ri
        {
            get => _Ri;

            set => _Ri = value;
        }

        public double Roc
        {
            get => _Roc;

            set => _Roc = value;
        }

        public double Coc
        {
            get => _Coc;

            set => _Coc = value;
        }

        public double Se
        {
            get => _Se;

            set => _Se = value;
        }

        public double Sn
        {
            get => _Sn;

            set => _Sn = value;
        }

        public double Vd
        {
            get => _Vd;

            set => _Vd = value;
        }

        public double Rtiming
        {
            get => r_timing;

            set => r_timing = value;
        }

        public override OperationResult SetInputParameters(double Vin, double Vout, double Vref, double Iout, double RdsonTtotal, double FreqSW, double L, double ResistanceL, double CapValue, int CapQty, double CapESRMax, double KPWM_val, Amplifier ErrorAmpInstance, double Kagr_Val,
            double PhaseTarget, double LowSideDiodeVoltage, Controller _Cont, int numberOfPhases, double RTopDividerValue, double RBotDividerValue)
        {
            // Assigned before any check, so the controller is kept even when validation fails;
            // each check returns at the first bad input and leaves every later field unchanged.
            _Controller = _Cont;

            if (Vin <= 0) //Vin
            {
                return new OperationResult(false, "Bad Vin");
            }

            if (Vout <= 0)//Vout
            {
                return new OperationResult(false, "Bad Vout");
            }

            // Accepts Vout equal to or above Vin, which keeps D = 1 - Vin/(Vout + Vd) at or above
            // zero in the formulas below.
            if (Vout < Vin)//Vout < Vin
                return new OperationResult(false, "Vin must be greater than Vout");

            if (Iout <= 0)//Iout
                return new OperationResult(false, "Bad Iout");

            if (RdsonTtotal <= 0)//Rdson total
                return new OperationResult(false, "Bad RdsonTtotal");

            if (RdsonTtotal > 10)//Rdson total
                return new OperationResult(false, "Bad RdsonTtotal");

            if (FreqSW < 1)
                return new OperationResult(false, "Bad Freq Switching");

            if (L <= 0)
                return new OperationResult(false, "Bad L Value");

            if (ResistanceL <= 0) //DCR
                return new OperationResult(false, "Bad L resitance value");

            if (CapESRMax <= 0)
                return new OperationResult(false, "Bad ESRMax Value");

            if (CapValue <= 0)
                return new OperationResult(false, "Bad Cap Value");

            if (CapQty <= 0)
                return new OperationResult(false, "Bad Cap Qty");

            // The top divider resistor may be zero, but the bottom one must be positive; both feed
            // the divider term in gm_amp.
            if (RTopDividerValue < 0 || RBotDividerValue <= 0)
                return new OperationResult(false, "Bad Default Divider Values, both divider resistors must be calculated.");

            _R1 = RTopDividerValue;

            _R2 = RBotDividerValue;

            // The amplifier is assigned before Roc and Coc are derived, because Aol, Gma and Bw
            // read through it.
            if (ErrorAmpInstance != null)
            {
                this._errorAmplifier = ErrorAmpInstance;

            }
            else
                return new OperationResult(false, "Bad Error Amplifier Instance");

            // These are fixed whatever the inputs are. Sn_Calculate, Se_Calculate and Fm use them,
            // while Gvd and Gid take the diode drop from LowSideDiodeVoltage.
            Ri = 0.11;
            Vd = 0.42;

            // For example, Aol = 1000 and Gma = 1e-4 S give Roc = 10 MΩ, and with Bw = 1 MHz, Coc
            // = 1e-4 / 6.283e6 ≈ 15.9 pF.
            Roc = Aol / Gma;

            Coc = Gma / (2 * Math.PI * Bw);

            _voltsIn = Vin;
            _voltsOut = Vout;
            _voltsReference = Vref;
            _currentOut = Iout;
            _resistanceFETtop = RdsonTtotal;
            _freqSwitching = FreqSW;

            _inductor.Value = L;
            _inductor.DCR = ResistanceL;

            _capacitor.Value = CapValue;
            _capacitor.Quantity = CapQty;
            _capacitor.MaxESR = CapESRMax;

            _kAgressive = Kagr_Val;
            _kPulseWidthModulator = KPWM_val;

            _phaseMarginTarget = PhaseTarget;

            // The required margin is fixed at 45 degrees, independent of PhaseTarget.
            _phaseMarginRequired = 45.0;
            _voltageDropDiode = LowSideDiodeVoltage;

            // These run last so they see the newly stored capacitor, inductor and voltage values.
            CalcFreqESRZero();

            calcFreqCrossover();

            return new OperationResult(true, "Set Inputs Completed Successfully");
        }

        /// <summary>
        /// GM non ideal
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected Complex GM(Complex s)
        {
            // At s = 0 this returns 2 / (2·10k + 150k) ≈ 11.8 µS. The local constants here shadow
            // the _R3 field.
            double _Ct = 0.007 * Math.Pow(10, -9);
            double _Rt = 150 * Math.Pow(10, 3);
            double _R3 = 10 * Math.Pow(10, 3);

            return 2 * ((1 + s * _Ct * _Rt) / (2 * _R3 + _Rt + s * _Ct * 2 * _R3 * _Rt));
        }

        /// <summary>
        /// computes He
        /// </summary>
        /// <param name="S"></param>
        /// <returns></returns>
        protected Complex He(Complex S)
        {
            // Evaluates 1 - s/(2·fsw) + s²/(π·fsw)², which is 1 at s = 0 and has a real part of
            // zero at s = jπ·fsw.
            return 1 + (S / (-2 * freqSwitching)) + S * S / Math.Pow((Math.PI * freqSwitching), 2);
        }

        /// <summary>
        /// computes Sn
        /// </summary>
        /// <returns></returns>
        protected double Sn_Calculate()
        {
            // For example, Vin = 5 V, Vout = 19.58 V, Vd = 0.42 V and L = 10 µH give 15·0.11 /
            // 1e-5 = 165 000.
            return (_voltsOut + Vd - _voltsIn) * Ri / _inductor.Value;
        }

        /// <summary>
        /// computes Se(Compensation Ramp)
        /// </summary>
        /// <returns></returns>
        protected double Se_Calculate()
        {
            // In that example, Vout + Vd = 20 V gives D = 1 - 5/20 = 0.75, so the divisor holds 1
            // - D = 0.25.
            double Duty_Cycle = 1 - (_voltsIn / (_voltsOut + Vd));

            return 1E-05 / ((1 - Duty_Cycle) * 2 * 11.9 * 1E-11);
        }

        /// <summary>
        /// Frequency modulator
        /// </summary>
        /// <returns></returns>
        protected double Fm()
        {
            // Because Ri and Vd are fixed, Fm depends only on Vin, Vout, L and the switching
            // frequency; it falls as either slope grows.
            return (freqSwitching / (Sn_Calculate() + Se_Calculate()));
        }

        protected override Complex Wpt(Complex s)
        {
            double Ri = 0.11; //Equals to Sense Resistor RCS

            double Fm1 = Fm();

            Complex Gvd = this.Gvd(s);
            Complex Gid1 = Gid(s);

            Complex HeF = He(s);

            // Fm·Gvd is divided by 1 plus the loop product Gid·Ri·He·Fm, so where that product is
            // large the result approaches Gvd/(Gid·Ri·He).
            Complex numerator = Fm1 * Gvd;
            Complex denominator = 1 + (Gid1 * Ri * HeF * Fm1);

            return numerator / denominator;
        }

        /// <summary>
        /// Equation 9
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private Complex Gvd(Complex s)
        {
            // The load enters as the resistance Vout/Iout, which the Iout > 0 check in
            // SetInputParameters keeps finite. The denominator terms match those in Gid term for
            // term.
            double Duty_Cycle = 1 - (_voltsIn / (_voltsOut + this._voltageDropDiode));
            Complex Cal_LMax = _capacitor.Value * _inductor.Value * (_voltsOut / _currentOut + _capacitor.MaxESR) * Complex.Pow(s, 2);
            double Cal_LMin = _inductor.Value + _capacitor.Value * (_voltsOut / _currentOut + _capacitor.MaxESR) * _inductor.DCR;
            double Cal_LMid = _capacitor.Value * Math.Pow((1 - Duty_Cycle), 2) * (_voltsOut / _currentOut) * _capacitor.MaxESR;
            double Cal_LEnd = _capacitor.Value * Math.Pow(Duty_Cycle, 2) * (_voltsOut / _currentOut + _capacitor.MaxESR) * _resistanceFETtop;
            Complex Denominator;
            Complex Numerator;

            Numerator = _voltsOut / _currentOut * (_capacitor.Value * _capacitor.MaxESR * s + 1)
                * ((Duty_Cycle - 1) * _voltsOut + _currentOut / (1 - Duty_Cycle) * _inductor.DCR + (2 * Duty_Cycle - Math.Pow(Duty_Cycle, 2)) * (_currentOut / (1 - Duty_Cycle)) * _resistanceFETtop
                + _currentOut / (1 - Duty_Cycle) * _inductor.Value * s);

            Denominator = Cal_LMax + (Cal_LMin + Cal_LMid + Cal_LEnd) * s + (_inductor.DCR + Math.Pow((1 - Duty_Cycle), 2) * (_voltsOut / _currentOut) + Math.Pow(Duty_Cycle, 2) * _resistanceFETtop);

            return Numerator / Denominator;
        }

        /// <summary>
        /// Equation 10
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private Complex Gid(Complex s)
        {
            double Duty_Cycle = 1 - (_voltsIn / (_voltsOut + this._voltageDropDiode));
            double RampidLMax = _capacitor.Value * _inductor.Value * ((_voltsOut / _currentOut) + _capacitor.MaxESR);
            double RampidLMin = _inductor.Value + _capacitor.Value * ((_voltsOut / _currentOut) + _capacitor.MaxESR) * _inductor.DCR;
            double RampidLMid = _capacitor.Value * Math.Pow((1 - Duty_Cycle), 2) * (_voltsOut / _currentOut) * _capacitor.MaxESR;
            double RampidLEnd = _capacitor.Value * Math.Pow(Duty_Cycle, 2) * ((_voltsOut / _currentOut) + _capacitor.MaxESR) * _resistanceFETtop;

            Complex Denominator;
            Complex Numerator;

            Numerator = s * (_capacitor.Value * ((_voltsOut / _currentOut) + _capacitor.MaxESR) * _voltsOut)
                + _capacitor.Value * (_currentOut / (1 - Duty_Cycle)) * (_voltsOut / _currentOut) * _capacitor.MaxESR * (1 - Duty_Cycle)
                - 2 * _capacitor.Value * Duty_Cycle * (_currentOut / (1 - Duty_Cycle)) * ((_voltsOut / _currentOut) + _capacitor.MaxESR) * _resistanceFETtop
                + ((1 - Duty_Cycle) * (_currentOut / (1 - Duty_Cycle)) * (_voltsOut / _currentOut) - 2 * Duty_Cycle * (_currentOut / (1 - Duty_Cycle)) * _resistanceFETtop + _voltsOut);

            Denominator = RampidLMax * Complex.Pow(s, 2) + (RampidLMin + RampidLMid + RampidLEnd) * s + (_inductor.DCR + Math.Pow((1 - Duty_Cycle), 2) * (_voltsOut / _currentOut) + Math.Pow(Duty_Cycle, 2) * _resistanceFETtop);

            return Numerator / Denominator;
        }

        /// <summary>
        /// computes the gain of the error amplifier with its compensation network
        /// </summary>
        /// <param name="S"></param>
        /// <returns></returns>
        protected Complex gm_amp(Complex S)
        {
            double Ct = 1E-17;
            double R5 = 1E19;
            double Ro = Aol / Gma;
            double Co = Gma / (2 * Math.PI * (Bw));

            // Z is the inverse of the summed admittances s·(C7 + Co), 1/(R3 + 1/(s·C6)), 1/Ro and
            // 1/R5. It uses whatever _R3 holds, such as the value from
            // CalcValueForR3Type2CompBasedOnCrossOverFreq.
            Complex Z = 1 / ((1 / (1 / (S * (_C7 + Co)))) + ((1 / (_R3 + (1 / (S * _C6)))) + (1 / Ro) + (1 / R5)));

            // Divider ratio of _R2 over _R2 plus _R1 in parallel with R5 and Ct in series. For
            // example, _R1 = 90k and _R2 = 10k give about 0.1 at low frequency.
            Complex V = _R2 / (_R2 + (1 / (1 / _R1 + 1 / (R5 + 1 / (S * Ct)))));

            return Gma * V * Z;
        }

        protected override double CalcLowLimitForCrossOver()
        {
            CalcFreqLCCorner();
            // CalcFreqLCCorner runs only for its side effect; the returned lower limit is always
            // 100.
            return 100;
        }

        protected double CalcFreqDominantPole(double TotalOutputCapacitance, double Vout, double Iout)
        {
            double domFreq = 0;
            double loadLim = 0;

            // Returns -1 for a non-positive current, load or capacitance. For example, 12 V, 0.5 A
            // and 10 µF give 1/(2π·10e-6·24) ≈ 663.
            if (Iout > 0)
            {
                loadLim = Vout / Iout;

            }
            else
            {
                return -1;
            }

            if (loadLim > 0 && TotalOutputCapacitance > 0)
            {
                domFreq = (1 / ((2 * Math.PI) * (TotalOutputCapacitance * loadLim)));
            }
            else
            {
                domFreq = -1;
            }

            return domFreq;
        }

        protected override void CalcValueForR3Type2CompBasedOnCrossOverFreq()
        {
            double totalOLGain = 0;
            CalcAmplitudePowerStage(_freqCrossOverTarget, out totalOLGain);

            // Converts the power-stage gain from dB to a ratio, so 20 dB gives 10.
            double desiredAmplVoltageGainAtLCCorner = Math.Pow(10, totalOLGain / 20);

            // While Roc still equals Aol/Gma, this reduces to Vout / (Gma·Vref·ratio), so more
            // power-stage gain at crossover gives a smaller _R3.
            _R3 = _voltsOut * Roc / (Aol * _voltsReference * desiredAmplVoltageGainAtLCCorner);
        }

        /// <summary>
        /// Transfer function of the ideal amplifier model with Aol, Gma and BW GBW
        /// </summary>
        /// <param name="S">Capital S is used to indicate complex frequency</param>
        /// <returns></returns>
        protected Complex gm_amp_ideal(Complex S)
        {
            double Ro = Aol / Gma;
            double Co = Gma / (2 * Math.PI * (Bw));

            // 1/(1/(s·Co)) is s·Co, so Z is Ro in parallel with Co. At s = 0, Z = Ro and Gma·Ro =
            // Aol.
            Complex Z = 1 / ((1 / (1 / (S * Co))) + (1 / Ro)); //parallel R and C parameters

            return Gma * Z;
        }

        /// <summary>
        /// Uses the ideal model with no divider or compensation parts; Wcomp below uses the full
        /// network.
        /// </summary>
        protected override Complex WerrorAmp(Complex s)
        {
            return gm_amp_ideal(s);
        }

        protected override Complex Wcomp(Complex s)
        {
            return gm_amp(s);
        }

        protected override OperationResult CalcPhasePowerStage(double freq, out double Phase)
        {
            double phaseVal;
            Complex minusJ = new Complex(0, -1);
            try
            {
                // Evaluates the angle at s = -j·2π·freq, multiplies by -180/π to get degrees and
                // adds 180. An angle of 1 rad gives 122.7, which the wrap below turns into -237.3.
                phaseVal = Angpt(2 * Math.PI * freq * minusJ);
                phaseVal = (phaseVal * -57.2957795130823208) + 180;
            }
            catch (Exception)
            {
                // An exception from Angpt gives a zero phase and a failed result instead of
                // propagating.
                Phase = 0;
                return new OperationResult(false, "Failed attempting to calculate Phase of Power Stage");
            }

            Phase = phaseVal;

            // Positive results are moved down by 360, so values up to 360 come out zero or
            // negative.
            if (phaseVal > 0)
                Phase = phaseVal - 360;
            else
                Phase = phaseVal;

            return new OperationResult(true, "");
        }
    }
}
