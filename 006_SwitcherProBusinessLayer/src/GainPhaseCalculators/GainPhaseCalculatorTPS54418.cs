/*
 * Models a current-mode buck power stage and its transconductance error amplifier, for Bode gain
 * and phase. SetInputParameters validates and stores the operating point, derives every plant
 * coefficient in SetSpecificParameters, and then bisects for a crossover frequency and computes
 * the dominant pole. The plant picks continuous or discontinuous conduction by the same K test in
 * both buckdvo_vmc and buckdvo_cmc. The current-mode forms wrap the voltage-mode form through the
 * modulator gain Fm, the sampling term He and the current-loop gain Ti. Gain and phase are taken
 * at s = -jω, and the phase is sign-corrected.
 */
using System;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorTPS54418 : GainPhaseCalculator
    {
        /// <summary>
        /// Plant and amplifier coefficients are shared by the transfer functions below. They are
        /// valid only after SetSpecificParameters has run.
        /// </summary>
        protected double _Aol;
        protected double _gma;
        protected double _Bw;
        protected double _slopestart;
        private double _freqDominantPole;
        protected double _Ri;
        protected double _Roc;
        protected double _Coc;
        protected double _Sn;
        protected double _sf;
        protected double _kr;
        protected double _kf;
        protected double _wz1;
        protected double _Qcm;
        protected double _wo;
        protected double _Zesr;
        protected double _Q;
        protected double _Gv;
        protected double _K;
        protected double _Ddcm;
        protected double _Hd;
        protected double _a1;
        protected double _a2;
        protected double _Vramp;
        protected double _Duty;
        protected double _fc;
        protected double _Se;

        public double Aol
        {
            get { return _Aol; }
            set { _Aol = value; }
        }
        public double Gma
        {
            get { return _gma; }
            set { _gma = value; }
        }
        public double Bw
        {
            set { _Bw = value; }
            get { return _Bw; }
        }
        public double Slopestart
        {
            set { _slopestart = value; }
            get { return _slopestart; }
        }
        public double FreqDominantPole
        {
            set { _freqDominantPole = value; }
            get { return _freqDominantPole; }
        }

        public double Ri
        {
            set { _Ri = value; }
            get { return _Ri; }
        }
        public double Roc
        {
            set { _Roc = value; }
            get { return _Roc; }
        }
        public double Coc
        {
            set { _Coc = value; }
            get { return _Coc; }
        }
        public double Sn
        {
            set { _Sn = value; }
            get { return _Sn; }
        }
        public double Sf
        {
            set { _sf = value; }
            get { return _sf; }
        }
        public double Kr
        {
            set { _kr = value; }
            get { return _kr; }
        }
        public double Kf
        {
            set { _kf = value; }
            get { return _kf; }
        }
        public double Wz1
        {
            set { _wz1 = value; }
            get { return _wz1; }
        }
        public double Qcm
        {
            set { _Qcm = value; }
            get { return _Qcm; }
        }
        /// <summary>
        /// Read-only. It is set only by SetSpecificParameters through wo_Calculate.
        /// </summary>
        public double wo
        {
            get { return _wo; }
        }
        public double Zesr
        {
            set { _Zesr = value; }
            get { return _Zesr; }
        }
        public double Q
        {
            set { _Q = value; }
            get { return _Q; }
        }
        public double Gv
        {
            set { _Gv = value; }
            get { return _Gv; }
        }
        public double K
        {
            set { _K = value; }
            get { return _K; }
        }
        public double Ddcm
        {
            set { _Ddcm = value; }
            get { return _Ddcm; }
        }
        public double Hd
        {
            set { _Hd = value; }
            get { return _Hd; }
        }
        public double A1
        {
            set { _a1 = value; }
            get { return _a1; }
        }
        public double A2
        {
            set { _a2 = value; }
            get { return _a2; }
        }
        public double Vramp
        {
            set { _Vramp = value; }
            get { return _Vramp; }
        }
        public double Duty
        {
            set { _Duty = value; }
            get { return _Duty; }
        }
        public double fc
        {
            set { _fc = value; }
            get { return _fc; }
        }
        public double Se
        {
            set { _Se = value; }
            get { return _Se; }
        }
        public override OperationResult SetInputParameters(double Vin, double Vout, double Vref, double Iout, double RdsonTtotal, 
            double FreqSW, double L,double ResistanceL, double CapValue, int CapQty, double CapESRMax,
            double KPWM_val, Amplifier ErrorAmpInstance, double Kagr_Val, double PhaseTarget, 
            double LowSideDiodeVoltage, Controller _Cont, int numberOfPhases,
            double RTopDividerValue, double RBotDividerValue)
        {
            // The controller is stored before validation, so it is kept even when a later check
            // fails.
            _Controller = _Cont;
            
            if (Vin <= 0)
                return new OperationResult(false,"Bad Vin");

            if (Vout <= 0)
                return new OperationResult(false,"Bad Vout");

            // Checks run in order, and the first failure returns without storing any
            // operating-point value.
            if (Vout > Vin)
                return new OperationResult(false,"Vout must be less than VinMin");

            if (Iout <=0)
                return new OperationResult(false,"Bad Iout");

            if (RdsonTtotal <= 0)
                return new OperationResult(false,"Bad RdsonTtotal");

            if (RdsonTtotal > 10)
                return new OperationResult(false,"Bad RdsonTtotal");

            if (FreqSW < 1)
                return new OperationResult(false,"Bad Freq Switching");

            if (L <= 0)
                return new OperationResult(false,"Bad L Value");

            if (ResistanceL <= 0)
                return new OperationResult(false,"Bad L resitance value");

            if (CapESRMax <= 0)
                return new OperationResult(false,"Bad ESRMax Value");

            if (CapValue <= 0)
                return new OperationResult(false,"Bad Cap Value");

            if (CapQty <= 0)
                return new OperationResult(false, "Bad Cap Qty");

            // The top divider resistor may be zero, but the bottom one must be positive.
            if (RTopDividerValue < 0 || RBotDividerValue <= 0)
                return new OperationResult(false, "Bad Default Divider Values, both divider resistors must be calculated.");
            _R1 = RTopDividerValue;
            _R2 = RBotDividerValue;
            if (ErrorAmpInstance != null)
                _errorAmplifier = ErrorAmpInstance;
            else 
                return new OperationResult(false,"Bad Error Amplifier Instance");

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
            // Fixed at 30 here, whatever phase target is passed in.
            _phaseMarginRequired = 30;
            _voltageDropDiode = LowSideDiodeVoltage;
            // Order matters: calcFreqCrossover evaluates the plant, which needs every coefficient
            // from SetSpecificParameters.
            CalcFreqESRZero();
            this.SetSpecificParameters();
            calcFreqCrossover();
            CalcFreqDominantPole();

            return new OperationResult(true, "Set Inputs Completed Successfully");
        }


        /// <summary>
        /// Fills the coefficients in dependency order. wo comes before Q and Qcm, K before Ddcm,
        /// Ddcm and Vramp before Hd, Ri before the slopes, and Duty before SlopeComp. Because the
        /// method is virtual, an override replaces this whole sequence.
        /// </summary>
        public virtual void SetSpecificParameters()
        {            
            Slopestart = 0.1;
            Ri = 0.07692307692307693;
            Gma = ((AmplifierTransAmp)_errorAmplifier).Gm;
            Aol = _errorAmplifier.gainDcVoltsPerVolt;
            Bw = _errorAmplifier.freqBandwidth;
            Vramp = 1;
            // Roc and Coc model the amplifier output as a resistance giving DC gain Aol and a
            // capacitance giving bandwidth Bw.
            Roc = Aol / Gma;
            Coc = Gma / (2 * Math.PI * Bw);
            _wo = wo_Calculate();
            _Zesr = zesr_Calculate(_capacitor.Value, _capacitor.MaxESR);
            _Q = Q_Calculate();
            _Gv = Gv_Calculate();
            _K = K_Calculate();
            _Ddcm = Ddcm_Calculate();
            _Hd = Hd_Calculate();
            _a1 = a1_Calculate();
            _a2 = a2_Calculate();
            // Duty uses the same DCR-, FET- and diode-corrected form as the TPS40222 calculator.
            Duty = (_voltsOut + _currentOut * _inductor.DCR + this._voltageDropDiode) / (_voltsIn - _currentOut * _resistanceFETtop + this._voltageDropDiode);
            Sn = Sn_Calculate();
            Sf = Sf_Calculate();
            Kr = Kr_Calculate();
            Kf = Kf_Calculate();
            fc = 1;
            Wz1 = Wz1_Calculate();
            Qcm = Qcm_Calculate();
            // Se is set last, because SlopeComp reads Duty.
            Se = SlopeComp(Slopestart);         
        }

        /// <summary>
        /// Returns -1 if Iout ≤ 0 or the capacitance is not positive. Example: 100 µF with 1.2 V
        /// and 3 A gives 0.4 Ω and about 3979 Hz.
        /// </summary>
        protected double CalcFreqDominantPole(double TotalOutputCapacitance, double Vout, double Iout)
        {
            double freqDominantPole = 0;
            double res_Load = 0;

            if (Iout > 0)
                res_Load = Vout / Iout;
            else
                return -1;

            if (res_Load > 0 && TotalOutputCapacitance > 0)
                freqDominantPole = 1 / (2 * Math.PI * TotalOutputCapacitance * res_Load);
            else
                freqDominantPole = -1;

            return freqDominantPole;
        }

        protected override void calcFreqCrossover()
        {
            // Bisection range is 1 kHz to 70 kHz. It assumes the power-stage phase falls as
            // frequency rises.
            double _FreqLow = 1000;
            double _FreqHigh = 70000;
            double _PhaseINC = _FreqHigh;
            // Target phase: a 45° margin gives a threshold of -130°.
            double _Phase_MAX_MIN_Freq_High = -175 + _phaseMarginTarget;
            //Converging to Desire Phase from the Right.
            int i = 0;
            double _phase_Power_Stage;

            CalcPhasePowerStage(_PhaseINC, out _phase_Power_Stage);

            // If the phase at 70 kHz is still above the threshold, the top of the range is taken
            // as the crossover.
            if (_phase_Power_Stage > _Phase_MAX_MIN_Freq_High)
            {
                _freqCrossOverTarget = _PhaseINC;
                return;
            }

            int _phase_Convertion = Convert.ToInt16(Math.Round(_phase_Power_Stage));

            // Twenty halvings narrow the 69 kHz span to about 0.066 Hz. After that, the last
            // midpoint is used.
            while (i < 20)
            {
                i++;

                _PhaseINC = (_FreqLow + _FreqHigh) / 2;

                CalcPhasePowerStage(_PhaseINC, out _phase_Power_Stage);

                _phase_Convertion = Convert.ToInt16(Math.Round(_phase_Power_Stage));

                // Phase above the threshold means the crossing lies higher, so the lower bound
                // moves up.
                if (_phase_Power_Stage > _Phase_MAX_MIN_Freq_High)
                    _FreqLow = _PhaseINC;
                else if (_phase_Power_Stage < _Phase_MAX_MIN_Freq_High)
                    _FreqHigh = _PhaseINC;
                else
                {
                    _freqCrossOverTarget = _PhaseINC;
                    break;
                }
            }

            _freqCrossOverTarget = _PhaseINC;

            return;
        }

        /// <summary>
        /// Calls CalcFreqLCCorner for its effect, then returns the same 1 kHz floor that the
        /// bisection uses.
        /// </summary>
        protected override double CalcLowLimitForCrossOver()
        {
            CalcFreqLCCorner();
            return 1000;
        }

        protected override OperationResult CalcAmplitudePowerStage(double freq, out double Gain)
        {
            Complex negexpon = new Complex(0, -1);
            // s = -jω. Its sign does not change the magnitude for these real-coefficient
            // expressions.
            Complex jw = 2 * System.Math.PI * negexpon * freq;
            double _Gain;
            try
            {
                Complex Tvmc = buckdvo_cmc(jw);
                double _Tvmc_ABS = Math.Abs(Tvmc.mag);
                // Gain in dB: a magnitude of 10 gives 20 dB, and 0.1 gives -20 dB. On any
                // exception, Gain is 0 and failure is returned.
                double _MAG = Math.Log10(_Tvmc_ABS); // = log10 the value
                _Gain = (20 * _MAG);
            }
            catch (Exception)
            {
                Gain = 0;
                return new OperationResult(false, "Failed attempting to calculate gain of Power Stage");
            }
            Gain = _Gain;
            return new OperationResult(true, "");
        }

        protected override OperationResult CalcPhasePowerStage(double freq, out double Phase)
        {
            double Angle;
            Complex negexpon = new Complex(0, -1);
            Complex jw = 2 * System.Math.PI * negexpon * freq;
            try
            {
                Complex Tvmc = buckdvo_cmc(jw);
                double TvmcARG = Tvmc.Angle(false, false);
                // With s = -jω the result is the conjugate of the +jω value. Quadrant 1–2 angles
                // are negated and others shifted down by 2π, so a quadrant-1 angle of π/2 becomes
                // -90°.
                if (Tvmc.quadrant <= 2)
                    TvmcARG = -1 * TvmcARG;
                else
                    TvmcARG = TvmcARG - 2 * System.Math.PI;
                Angle = TvmcARG * (180 / System.Math.PI);
            }
            catch (Exception)
            {
                Phase = 0;
                return new OperationResult(false, "Failed attempting to calculate Phase of Power Stage");
            }
            Phase = Angle;
            return new OperationResult(true,"");
        }

        protected override void CalcValueForR3Type2CompBasedOnCrossOverFreq()
        {
            double gain = 0;
            CalcAmplitudePowerStage(_freqCrossOverTarget, out gain);
            double powerStageAmp = System.Math.Pow(10, gain / 20);
            // Since Roc/Aol = 1/Gma, R3 = Vout/(Gma·Vref·amp). At the crossover,
            // Gma·R3·(Vref/Vout) then cancels the power-stage gain. Example: -20 dB gives amp =
            // 0.1.
            _R3 = _voltsOut * Roc / (Aol * _voltsReference * powerStageAmp);
        }        

        protected double CalcFreqDominantPole()
        {    
            // Uses the single-capacitor value and the load resistance, and overwrites the field
            // that FreqDominantPole exposes.
            _freqDominantPole = 1 / (2 * Math.PI * _capacitor.Value * this._resistanceLoad);
            return _freqDominantPole;
        }
        protected Complex gm_amp(Complex S){
          double R1loop = 0.00000000000000001;
          double Rampopen = 10000000000000000000.0;

          Complex Cm;

          double S2 = Aol / Gma;
          double S3 = Gma / (2 * Math.PI * Bw);
          // Impedance of these in parallel: capacitance C7 + Coc, the series branch R3 plus C6,
          // Roc, and the huge Rampopen resistance, whose admittance is negligible.
          Complex S1 = 1 / ((1 / (1 / (S * (_C7 + S3)))) + ((1 / (_R3 +(1 / (S * _C6))) +  1/ S2 + (1/Rampopen))));
          Complex C5 = 1 + 0 * S;
          // When Vout is within 4 mV of Vref, the divider is treated as absent and Cm is 1.
          if ((_voltsOut - _voltsReference) < 0.004)
          {
              Cm = C5;
          }
          else
          {
              // The parallel branch is at least Rampopen, so Cm stays close to R2/(R1+R2).
              Cm = _R2 / (_R2 + 1 / (1 / _R1 + 1 / (Rampopen + (1 / ((S * R1loop))))));
          }

          return Gma * Cm * S1;
      }

      protected Complex gm_amp_ideal(Complex S)
      {
          double S2 = Aol / Gma;
          double S3 = Gma / (2 * Math.PI * Bw);
          // Gma into Roc in parallel with Coc: the DC gain is Gma·Roc = Aol, and there is a pole
          // at 2π·Bw/Aol rad/s.
          Complex S1 = 1 /(1 / (1 / (S * (S3))) + (1 / S2));
          return Gma * S1;
      }      

      protected override Complex WerrorAmp(Complex s)
        {
            // Both amplifier models add one real pole at s = 1.2566370614359172E7 rad/s.
            return gm_amp_ideal(s)*(1/(1+s/1.2566370614359172E7));
        }
      protected override Complex Wcomp(Complex s)
      {
          return gm_amp(s)*(1 / (1 + s / 1.2566370614359172E7));
      }

        protected Complex buckdvo_vmc(Complex S)
        {
            Complex _Tvmc = new Complex(0, 0);
            float limit = 1;
            double cond_1 = 1 - (_voltsOut / _voltsIn);

            double cond_2 = (2 * _inductor.Value) * _freqSwitching / _resistanceLoad;
            // Ratio (1 - Vout/Vin)/K with K = 2·L·fsw/R. A ratio of 1 or more selects
            // discontinuous mode. Example: 12 V to 1.2 V with 1 µH, 500 kHz and 0.4 Ω gives
            // 0.9/2.5 = 0.36, which selects continuous mode.
            if ((cond_1 / cond_2) >= limit)
            {
                _Tvmc = TD(S);
            }
            else
            {
                _Tvmc = TC(S);
            }
            return _Tvmc;
        }

        protected Complex TC(Complex S)
        {
            // Second-order plant with an ESR zero, damping Q and resonance wo.
            return Gv * (1 + S / Zesr) / (1 + S / (Q * wo) + S / wo * (S / wo));
        }

        protected Complex TD(Complex S)
        {
            // Discontinuous-mode form with gain Hd and polynomial coefficients a1 and a2.
            return Hd * (1 + S / Zesr) / (1 + A1 * S + A2 * S * S);
        }

        protected double wo_Calculate()
        {
            // LC resonance, corrected by the ratio of DCR and ESR losses to load.
            double X = 1 / (Math.Pow((_inductor.Value * _capacitor.Value), 0.5));
            double Y = Math.Pow(((1 + _inductor.DCR / _resistanceLoad) / (1 + _capacitor.MaxESR / _resistanceLoad)), 0.5);
            return X * Y;
        }

        protected double zesr_Calculate(double CapValue, double CapESR)
        {
            // ESR zero in rad/s. 100 µF with 10 mΩ gives 1e6.
            return 1 / (CapValue * CapESR);
        }

        protected double Q_Calculate()
        {
            double X = (_inductor.Value / (_inductor.DCR + this._resistanceLoad));

            // Iout/Vout acts as a load conductance here, in parallel with the DCR term.
            double Y = _capacitor.Value * (_capacitor.MaxESR + 1 / (1 / _inductor.DCR + _currentOut / voltsOut));
            return (1 / wo) * (1 / (X + Y));
        }

        protected double a2_Calculate()
        {
            double X = _inductor.Value * _capacitor.Value * (_capacitor.MaxESR + _resistanceLoad);
            // Denominator counts the load twice, once scaled by 1 - Vout/Vin, plus DCR.
            double Y = _inductor.DCR + _resistanceLoad * (1 - _voltsOut / _voltsIn) + _resistanceLoad;
            return X / Y;
        }

        protected double a1_Calculate()
        {
            double X,Y;
            double Z = _voltsOut/_voltsIn;
            X = _inductor.Value / (_inductor.DCR + _resistanceLoad + _resistanceLoad * (1 - Z));
            Y = _capacitor.MaxESR + 1 / (1/_resistanceLoad + 1/(_resistanceLoad * (1 - Z) + _inductor.DCR));
            return X + _capacitor.Value * Y;
        }

        protected double Hd_Calculate()
        {
            double X, Y, Z,W;
            double res_ratio = voltsOut / voltsIn;
            // Dividing by Ddcm makes Hd grow as the discontinuous duty shrinks.
            X = 2 * this._currentOut / Ddcm;
            Y = 1 / Vramp;
            Z = (1 - res_ratio) * Math.Pow(this._resistanceLoad, 2);
            W = this._resistanceLoad * (1 - res_ratio) + this._resistanceLoad + _inductor.DCR;
            return X * Y * (Z / W);
        }

        protected double Ddcm_Calculate()
        {
            double X = 4 * K;
            double Y = 2 * _voltsIn / _voltsOut - 1;
            // Example: 12 V to 1.2 V gives 19² - 1 = 360. With K = 2.5, Ddcm = sqrt(10/360) ≈
            // 0.167.
            return Math.Pow( X / (Math.Pow(Y, 2) - 1), 0.5);
        }

        protected double K_Calculate()
        {
            return 2 * _inductor.Value * _freqSwitching / _resistanceLoad;
        }

        protected double Gv_Calculate()
        {
            // With Vramp = 1, as set in SetSpecificParameters, Gv equals Vin.
            return _voltsIn * (1 / Vramp);
        }

        protected Complex buckdvo_cmc(Complex S)
        {
            Complex _Tvmc;
            float limit = 1;
            double _cond_1 = (1 - (_voltsOut / _voltsIn));
            double _cond_2_denom = (2 * _inductor.Value);
            // Same boundary test as buckdvo_vmc, so the current-mode and voltage-mode choices
            // always agree.
            double _cond_2 = _cond_2_denom * freqSwitching / _resistanceLoad;
            if ((_cond_1 / _cond_2) >= limit)
            {
                _Tvmc = TdCMC(S);
            }
            else
            {
                _Tvmc = TcCMC(S);
            }
            return _Tvmc;
        }

        protected double Qcm_Calculate()
        {
            double X = (_inductor.Value / (_inductor.DCR + _resistanceLoad));
            // Matches Q_Calculate, except that the load term uses 1/_resistanceLoad directly.
            double Y = _capacitor.Value * (_capacitor.MaxESR + 1 / (1 / _inductor.DCR + 1 / _resistanceLoad));
            return (1 / wo) * (1 / (X + Y));
        }

        protected double Wz1_Calculate()
        {
            // Zero of the inductor-current response, set by C and the sum of ESR and load.
            return 1 / (_capacitor.Value * (_capacitor.MaxESR + this._resistanceLoad));
        }

        protected double Kf_Calculate()
        {
            // Negative term that uses Ri. It shrinks as Vout approaches Vin.
            return ((-_voltsOut) * Ri / _voltsIn) / (_inductor.Value * freqSwitching) * (1 - 0.5 * (_voltsOut / _voltsIn));
        }

        protected double Kr_Calculate()
        {
            // Ri/(2·L·fsw) is the coefficient that TcCMC multiplies by Fm and the voltage-mode
            // plant.
            return Ri / (2 * _inductor.Value * freqSwitching);
        }

        protected double Sf_Calculate()
        {
            // Sf and Sn are the sensed falling and rising inductor-current slopes, each scaled by
            // Ri.
            return _voltsOut * Ri / _inductor.Value;
        }

        protected double Sn_Calculate()
        {
            return (_voltsIn - _voltsOut) * Ri / _inductor.Value;
        }

        protected Complex iltod(Complex S)
        {
            // Inductor-current response to duty: DC gain Vin/(R+DCR), zero Wz1, and poles at wo
            // with damping Qcm.
            return _voltsIn / (_resistanceLoad + _inductor.DCR) * ((1 + S / Wz1) / (1 + S / (wo * Qcm) + S * S / (wo * wo)));
        }

        protected Complex He(Complex S)
        {
            // Second-order term with natural frequency π·fsw and a negative linear coefficient of
            // -1/(2·fsw).
            return 1 + S / (-2 * freqSwitching) + S * S / (Math.Pow((Math.PI * freqSwitching), 2));
        }

        protected double Fm()
        {
            // Modulator gain. A steeper compensation slope Se lowers it.
            return freqSwitching / (Sn + Se);
        }

        protected Complex Ti(Complex S)
        {
            // Current-loop gain, formed from modulator, sense gain, inductor-current response and
            // He.
            return Fm() * Ri * iltod(S) * He(S);
        }

        protected Complex TcCMC(Complex S)
        {
            Complex _Tvmc = buckdvo_vmc(S);
            double _Fm = Fm();
            // The voltage-mode plant is wrapped in the current loop: Ti in the denominator, less
            // the Kr feedback. fc is 1.
            return _Fm * _Tvmc * fc / (1 + Ti(S) - _Fm * Kr * _Tvmc);
        }

        protected Complex TdCMC(Complex S)
        {
            Complex _Tvmc = buckdvo_vmc(S);

            // Discontinuous form uses Ddcm/(L·fsw) in place of the Ti and Kr terms.
            return (Fm() * _Tvmc * fc) / (1 - (Ri * Ddcm) / (_inductor.Value * freqSwitching) * Fm() * _Tvmc);
        }

        protected virtual double SlopeComp(double Dstart)
        {
            double SlopeComp = -1;
            double Rsense = Ri;
            // Compensation is added only when duty exceeds Dstart (0.1 from
            // SetSpecificParameters). Then it is 5·fsw·Ri; otherwise it is 0.
            if (Duty > Dstart)
                SlopeComp = 5 * freqSwitching * Rsense;
            else
                SlopeComp = 0;

            return SlopeComp;
        }

    }
}
