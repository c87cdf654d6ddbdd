/*
 * Models the small-signal loop of a current-mode buck power stage as complex transfer functions of
 * s, and uses them to choose a crossover frequency and the compensation resistor R3.
 * SetInputParameters validates and stores the operating point and computes the ESR zero. It then
 * calls SetSpecificParameters, which fills the coefficient fields in dependency order, then
 * calcFreqCrossover, which bisects the power-stage phase, and finally the dominant pole. The
 * complex functions (buckdvo_cmc, TcCMC, TC, TD, gm_amp and their helpers) read those shared
 * fields, so their results are meaningful only after SetInputParameters has succeeded.
 */
using System;


using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorTPS54620 : GainPhaseCalculator
    {

        /// <summary>
        /// These hold the error-amplifier DC gain in V/V, its transconductance and bandwidth, and
        /// the duty threshold for slope compensation. SetSpecificParameters fills them, and gm_amp,
        /// gm_amp_ideal and SlopeComp read them.
        /// </summary>
        protected double _Aol;
        protected double _gma;
        protected double _Bw;
        protected double _slopestart;

        

        /// <summary>
        /// Written by the parameterless CalcFreqDominantPole from the capacitor value and
        /// _resistanceLoad.
        /// </summary>
        private double _freqDominantPole;

        //PSPICE-FOR-TEMPLATES-BASED Predefined input variables.
        protected double _Ri, _Roc, _Coc, _Sn, _sf, _kr, _kf, _wz1, _Qcm, _wo, _Zesr, _Q, _Gv, _K, _Ddcm, _Hd, _a1, _a2, _Vramp, _Duty, _fc, _Se;


        public double Aol
        {
            get { return _Aol; }
            set { this._Aol = value; }
        }


        public double Gma
        {
            get { return _gma; }
            set { this._gma = value; }
        }

        public double Bw
        {
            get { return _Bw; }
            set { this._Bw = value; }
        }

        public double Slopestart
        {
            get { return _slopestart; }
            set { this._slopestart = value; }
        }

     

        public double FreqDominantPole
        {
            get { return _freqDominantPole; }
            set { this._freqDominantPole = value; }
        }

        public double Ri
        {
            get { return _Ri; }
            set { this._Ri = value; }
        }
        public double Roc
        {
            get { return _Roc; }
            set { this._Roc = value; }
        }
        public double Coc
        {
            get { return _Coc; }
            set { this._Coc = value; }
        }
        public double Sn
        {
            get { return _Sn; }
            set { this._Sn = value; }
        }
        public double Sf
        {
            get { return _sf; }
            set { this._sf = value; }
        }
        public double Kr
        {
            get { return _kr; }
            set { this._kr = value; }
        }
        public double Kf
        {
            get { return _kf; }
            set { this._kf = value; }
        }
        public double Wz1
        {
            get { return _wz1; }
            set { this._wz1 = value; }
        }
        public double Qcm
        {
            get { return _Qcm; }
            set { this._Qcm = value; }
        }
        /// <summary>
        /// Read-only: _wo is written by SetSpecificParameters through wo_Calculate, and
        /// Q_Calculate, Qcm_Calculate, TC and iltod read it.
        /// </summary>
        public double wo
        {
            get { return _wo; }
        }
        public double Zesr
        {
            get { return _Zesr; }
            set { this._Zesr = value; }
        }
        public double Q
        {
            get { return _Q; }
            set { this._Q = value; }
        }
        public double Gv
        {
            get { return _Gv; }
            set { this._Gv = value; }
        }
        public double K
        {
            get { return _K; }
            set { this._K = value; }
        }
        public double Ddcm
        {
            get { return _Ddcm; }
            set { this._Ddcm = value; }
        }
        public double Hd
        {
            get { return _Hd; }
            set { this._Hd = value; }
        }
        public double A1
        {
            get { return _a1; }
            set { this._a1 = value; }
        }
        public double A2
        {
            get { return this._a2; }
            set { this._a2 = value; }
        }
        public double Vramp
        {
            get { return _Vramp; }
            set { this._Vramp = value; }
        }
        public double Duty
        {
            get { return _Duty; }
            set { this._Duty = value; }
        }
        public double fc
        {
            get { return _fc; }
            set { this._fc = value; }
        }
        public double Se
        {
            get { return _Se; }
            set { _Se = value; }
        }


        public GainPhaseCalculatorTPS54620() : base() { }


        //A function to set all the Gain Phase Parameters. Populates everything for the calculator!
        public override OperationResult SetInputParameters(double Vin, double Vout, double Vref, double Iout,
                 double RdsonTtotal, double FreqSW, double L, double ResistanceL, double CapValue, int CapQty,
                 double CapESRMax, double KPWM_val, Amplifier ErrorAmpInstance, double Kagr_Val, double PhaseTarget, double LowSideDiodeVoltage, Controller _Cont, int numberOfPhases, double RTopDividerValue, double RBotDividerValue )

        {
            // The controller is stored before any validation, so it is kept even when a later
            // check returns a failure result.
            _Controller = _Cont;

            // Checks run in order and the first failing one returns. Vout equal to Vin passes,
            // RdsonTtotal must lie in (0, 10], and FreqSW must be at least 1.
            if (Vin <= 0)
            {
                return new OperationResult(false, "Bad VinMin");
            }
            if (Vout <= 0)
            {
                return new OperationResult(false, "Bad Vout");
            }
            if (Vout > Vin)
            {
                return new OperationResult(false, "Vout must be less than VinMin");
            }
            if (Iout <= 0)
            {
                return new OperationResult(false, "Bad IoutMax");
            }
            if (RdsonTtotal <= 0)
            {
                return new OperationResult(false, "Bad RdsonTtotal");
            }
            if (RdsonTtotal > 10)
            {
                return new OperationResult(false, "Bad RdsonTtotal");
            }
            if (FreqSW < 1)
            {
                return new OperationResult(false, "Bad Freq Switching");
            }
            if (L <= 0)
            {
                return new OperationResult(false, "Bad L Value");
            }
            if (ResistanceL <= 0)
            {
                return new OperationResult(false, "Bad L resitance value");
            }
            if (CapESRMax <= 0)
            {
                return new OperationResult(false, "Bad ESRMax Value");
            }
            if (CapValue <= 0)
            {
                return new OperationResult(false, "Bad Cap Value");
            }
            if (CapQty <= 0)
            {
                return new OperationResult(false, "Bad Cap Qty");
            }
            // The top resistor may be zero but the bottom one must be positive. Both are written
            // to _R1 and _R2 before the amplifier null check, so a null amplifier fails after they
            // have already been overwritten.
            if (RTopDividerValue < 0 || RBotDividerValue <= 0)
            {
                return new OperationResult(false, "Bad Default Divider Values, both divider resistors must be calculated.");
            }

            

            _R1 = RTopDividerValue;
            _R2 = RBotDividerValue;

            if (ErrorAmpInstance != null)
            {
                _errorAmplifier = ErrorAmpInstance;
            }
            else
            {
                return new OperationResult( false, "Bad Error Amplifier Instance");
            }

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
            _kAgressive = Kagr_Val; //Maybe be TPS54160, TPS54162 Specific.
            _kPulseWidthModulator = KPWM_val; //Maybe be TPS54160, TPS54162 Specific.
            _phaseMarginTarget = PhaseTarget; //Maybe be TPS54160, TPS54162 Specific.
            // The required phase margin is fixed at 30 whatever PhaseTarget is.
            _phaseMarginRequired = 30;
            _voltageDropDiode = LowSideDiodeVoltage;

            CalcFreqESRZero(); //Important: We must calculate ESR Zero foremost, since other methods utilize ESR.

            // Must follow the assignments above, since the coefficients read the voltages,
            // current, L, DCR and capacitor data. calcFreqCrossover then needs those coefficients
            // to evaluate the power-stage phase.
            SetSpecificParameters();

            //For Example, this will call calcFreqCrossover for this subclass.
            calcFreqCrossover();

            CalcFreqDominantPole(); //Calc after other parameters set.

            return new OperationResult(true, "Set Inputs Completed Successfully");


        }

        public virtual void SetSpecificParameters()
        {

            // Duty threshold passed to SlopeComp at the end; slope compensation is applied only
            // when Duty exceeds 0.1.
            Slopestart = 0.1;

            //Readback amplifier information.

            Ri = 63e-3; //TPS54620 Only for new Ton-based model. Fixed as of TPS54620. vperv
            // The cast requires a transconductance amplifier; any other Amplifier type throws
            // InvalidCastException here, after SetInputParameters has already accepted it.
            Gma = ((AmplifierTransAmp)_errorAmplifier).Gm;
            Aol = _errorAmplifier.gainDcVoltsPerVolt;
            Bw = _errorAmplifier.freqBandwidth;
            Vramp = 1;
            // Output resistance and capacitance of the amplifier model. For example, Aol = 1000
            // and Gm = 1e-3 S give Roc = 1 MΩ, and with Bw = 1 MHz, Coc = 1e-3 / (2π·1e6) ≈ 159
            // pF.
            Roc = Aol / Gma;
            Coc = Gma / (2 * Math.PI * Bw);
            // Order matters: Q needs wo, Ddcm needs K, Hd needs K, Ddcm and Vramp, and Gv needs
            // the Vramp set above.
            _wo = wo_Calculate();
            _Zesr = zesr_Calculate(_capacitor.Value, _capacitor.MaxESR);
            _Q = Q_Calculate(); //Depends on wo
            _Gv = Gv_Calculate();
            _K = K_Calculate();

            _Ddcm = Ddcm_Calculate(); //Depends on K
            _Hd = Hd_Calculate(); // Depends on K and DDCM
            _a1 = a1_Calculate(); //Depends on Q
            _a2 = a2_Calculate();
            // Example: Vout 3.3, Iout 2, DCR 0.05, diode drop 0, Vin 12 and Rds 0.1 give (3.3 +
            // 0.1) / (12 − 0.2) ≈ 0.288.
            Duty = (voltsOut + currentOut * _inductor.DCR + _voltageDropDiode) /
                (voltsIn - currentOut * _resistanceFETtop + _voltageDropDiode);
            // Sn, Sf, Kr and Kf all scale with Ri, which is why Ri is set near the top.
            Sn = Sn_Calculate();
            Sf = Sf_Calculate();
            Kr = Kr_Calculate();
            Kf = Kf_Calculate();

            // fc is a fixed unit factor used by TcCMC and TdCMC.
            fc = 1;
            Wz1 = Wz1_Calculate();
            Qcm = Qcm_Calculate();
            // Se must come last because SlopeComp reads Duty and Ri; Fm later uses Sn + Se.
            Se = SlopeComp(Slopestart);        
        }

        /// <summary>
        /// Returns −1 when Iout or the capacitance is not positive, and otherwise
        /// 1/(2π·C·Vout/Iout). Example: 100 µF, 3.3 V and 1 A give Rload 3.3 Ω and about 482 Hz.
        /// </summary>
        protected double CalcFreqDominantPole( double TotalOutputCapacitance, double Vout, double Iout )
        {
            double dominantPoleFreq = 0;
            double Rload = 0;
            if (Iout > 0)
            {
                Rload = Vout / Iout;
            }
            else
            {
                return -1;
            }

            if (Rload > 0 && TotalOutputCapacitance > 0)
            { 
                dominantPoleFreq = 1d / (2 * Math.PI * TotalOutputCapacitance * Rload);
            }
            else
            {
                dominantPoleFreq = -1;
            }

            return dominantPoleFreq;

        }
    
        /**************************
         * Local Output Filter Calculation Functions
         * for relevant transfer function parts.
         * 
         *      *** THIS IS A POWER STAGE CALCULATION ***
         * 
         */


        //Here we override the calcFreqCrossover to do it the E2E way.
        protected override void calcFreqCrossover()
        {
            // Searches 1 kHz to 70 kHz for the frequency where the power-stage phase equals −175°
            // plus the target margin, treating phase as falling with frequency. A phase above
            // target moves the lower bound up, and a phase below it moves the upper bound down.
            double PhaseAtTarget = 0;
            double XOver_low, XOver_center, XOver_high = 0;
            int eval = 0, numiter = 0;
            double MaxIterations = 20;
            XOver_low = 1e3;
            XOver_high = 70000;
            XOver_center = XOver_high; //Just initializing.
            


            // Example: a 45° target gives −130°. If the phase at 70 kHz is still above that, 70
            // kHz is used without bisecting.
            double PhaseTargetLocal = (-1) * 175 + _phaseMarginTarget;

            // The returned OperationResult is not checked. On failure PhaseAtTarget is 0, which is
            // above the local target whenever the margin target is under 175°, so 70 kHz is taken.
            CalcPhasePowerStage(XOver_center, out PhaseAtTarget);
            if (PhaseAtTarget > PhaseTargetLocal)
            {
                _freqCrossOverTarget = XOver_center;
                return;
            }
            else
            {
                // The loop runs all MaxIterations halvings unless a phase lands exactly on the target.
                eval = Convert.ToInt16(Math.Round(PhaseAtTarget));
                //Find a crossover frequency up high.
                while (numiter < MaxIterations)
                {
                    numiter++;
                    // After 20 halvings the 69 kHz interval shrinks to about 0.066 Hz, and the
                    // last midpoint becomes the result.
                    XOver_center = (XOver_low + XOver_high) / 2;
                    CalcPhasePowerStage(XOver_center, out PhaseAtTarget);
                    eval = Convert.ToInt16(Math.Round(PhaseAtTarget));
                    if (PhaseAtTarget > PhaseTargetLocal)
                    {
                        XOver_low = XOver_center;
                    }
                    else if (PhaseAtTarget < PhaseTargetLocal)
                    {
                        XOver_high = XOver_center;
                    }
                    else
                    {
                        _freqCrossOverTarget = XOver_center; //probability of this is ridiculously low.
                        break;
                    }

                }

                _freqCrossOverTarget = XOver_center;

            }
      
        }


        protected override double CalcLowLimitForCrossOver()
        {
            //Method gets called during finalization.
            CalcFreqLCCorner();
            return 1000; //Completely useless, but needed for API complaince.
        }




        //There are two basic components to the transfer function: the
        //power stage, and the error amplifier gain.  For Calculating the E2E gain crossover point, we really only
        //care about the power stage TF.
        protected override OperationResult CalcAmplitudePowerStage(double freq, out double Gain)
        {
            //Output function of frequency.

            Complex minusJ = new Complex(0.0, -1);
            // S is built as −j·2πf, so the transfer functions are evaluated on the negative
            // imaginary axis.
            Complex _S = (2 * Math.PI) * minusJ * freq;

            try
            {
                Complex vmc  = buckdvo_cmc(_S);
                // Magnitude is converted to dB: |vmc| = 10 gives 20 dB and 0.1 gives −20 dB. Any
                // exception yields a failure result with Gain set to 0.
                double GainMag = Math.Abs(vmc.mag);
                double GainExt = Math.Log10(GainMag);
                Gain = 20 * GainExt;
            }
            catch (Exception)
            {
                Gain = 0;
                return new OperationResult(false, "Failed attempting to calculate gain of Power Stage");
            }
         
            return new OperationResult(true, "");
        }


        //Same function patterned for calcuating Phase as with calcAmplitude
        protected override OperationResult CalcPhasePowerStage(double freq, out double Phase)
        {
            double m_phase;
            Complex minusJ = new Complex(0.0, -1);
            Complex _S = (2 * Math.PI) * minusJ * freq;
            try
            {
                Complex vmc = buckdvo_cmc(_S);
                double temp = vmc.Angle(false, false);
                // The angle is negated for quadrants 1 and 2 and shifted down by 2π otherwise,
                // then converted to degrees; these are the values the bisection compares against
                // −175° plus the margin.
                if (vmc.quadrant <= 2)
                {
                    temp = -1 * temp;
                }
                else
                {
                    temp = temp - 2 * Math.PI;
                }
                m_phase = temp * 180 / Math.PI;
            }
            catch (Exception)
            {
                Phase = 0;
                return new OperationResult(false, "Failed attempting to calculate Phase of Power Stage");
            }

            Phase = m_phase;
            return new OperationResult(true, "");
         
        }

        //This function sets the value for R3 based on the Cross-Over frequency.
        protected override void CalcValueForR3Type2CompBasedOnCrossOverFreq()
        {

            // The dB value is turned back into a ratio, so −20 dB gives 0.1. Because the result is
            // not checked, a failed calculation leaves 0 dB, which becomes a ratio of 1.
            double gain = 0;
            CalcAmplitudePowerStage(_freqCrossOverTarget, out gain);
            double gain_Mag = Math.Pow(10, (gain / 20));
            // R3 scales with Vout/Vref and Roc/Aol and inversely with the power-stage gain at
            // crossover, so a smaller gain_Mag yields a larger R3.
            _R3 = _voltsOut * Roc / (Aol * _voltsReference * gain_Mag);

        }


        protected double CalcFreqDominantPole()
        {
            // Uses the capacitor's Value field and the load resistance held by the base class.
            _freqDominantPole = 1d / (2 * Math.PI * _capacitor.Value*_resistanceLoad);
            return _freqDominantPole;
        }

        protected Complex gm_amp(Complex S)
        {

            // rdividerbot and rout are extreme values, so their branches barely load the network.
            double rdividerbot = 1e-17;
            double rout = 1e19;
            Complex adivider;
            double Aol = this.Aol;
            double Gma = this.Gma;
            double Bw = this.Bw;

            double Roc = Aol / Gma;
            double Coc = Gma / (2 * Math.PI * Bw);
            // Sums the admittances of C7 + Coc, the R3–C6 series branch, Roc and rout, then
            // inverts the sum to get the impedance the transconductance drives.
            Complex amp = 1 / (1 / (1 / (S * (_C7 + Coc))) + 1 / (_R3 + 1 / (S * _C6)) + 1 / Roc + 1 / rout);
            // When Vout is within 4 mV of Vref the divider ratio is 1. Otherwise it is R2 over R2
            // plus R1 in parallel with the rout branch.
            if (_voltsOut - _voltsReference < .004)
            {
                adivider = (1 + (0 * S));
            }
            else
            {
                adivider = _R2 / (_R2 + 1 / (1 / _R1 + 1 / (rout + 1 / (S * rdividerbot))));
            }
            return Gma * (adivider) * (amp);
        }

        //Just a full version, no series resistors, pure gain.
        protected Complex gm_amp_ideal(Complex S)
        {

            // Same model without C7, R3, C6, rout or the divider: only Coc in parallel with Roc.
            double Roc = Aol / Gma;
            double Coc = Gma / (2 * Math.PI * Bw);
            Complex amp = 1 / (1 / (1 / (S * Coc)) + 1 / Roc);
            return Gma * (amp);
        }

        protected override Complex WerrorAmp(Complex s)
        {
            // Both amplifier forms add one real pole at s = 20π·200000 rad/s, which is 2 MHz.
            // WerrorAmp uses the ideal stage and Wcomp the compensated one.
            return gm_amp_ideal(s) * (1 / (1 + s / (20 * Math.PI * 200000)));
        }

        protected override Complex Wcomp(Complex s)
        {
            return gm_amp(s) * (1 / (1 + s / (20 * Math.PI * 200000)));
        }

        //Buck DVO
        protected Complex buckdvo_vmc(Complex S) //Only used internally
        {

            Complex vmc = new Complex(0, 0);
            // The decision value is (1 − Vout/Vin) divided by 2·L·fsw/Rload; at 1 or more TD is
            // used, otherwise TC. Example: 12 V to 3.3 V, 2.2 µH, 500 kHz and 3.3 Ω give 0.725 /
            // 0.667 ≈ 1.09, so TD is used.
            if (((1 - voltsOut / voltsIn) / (2 * _inductor.Value * (freqSwitching / _resistanceLoad))) >= 1)
            {
                vmc = TD(S);
            }
            else
            {
                vmc = TC(S);
            }
            return vmc;
        }

        protected Complex TC(Complex S)
        {
            // Second-order LC response with the ESR zero, using gain Gv, natural frequency wo and
            // quality Q.
            return Gv * (1 + S / Zesr) / (1 + S / (Q * wo) + S / wo * (S / wo));
        }

        protected Complex TD(Complex S)
        {
            // Same ESR zero, with Hd and the A1/A2 polynomial in place of the wo/Q form.
            return Hd * (1 + S / Zesr) / (1 + A1 * S + A2 * S * S);
        }

        protected double wo_Calculate()
        {
            // 1/√(LC) corrected by DCR and ESR relative to the load; for example, 1 µH and 100 µF
            // give 1e5 rad/s before the correction.
            double test1 = 1 / Math.Pow(_inductor.Value * _capacitor.Value, 0.5);
            double test2 = Math.Pow((1 + (_inductor.DCR / _resistanceLoad)) / (1 + (_capacitor.MaxESR / _resistanceLoad)), 0.5);
            return test1 * test2;
        }

        protected double zesr_Calculate(double CapValue, double CapESR)
        {
            // Returns rad/s; for example, 100 µF with 10 mΩ gives 1e6.
            return 1 / ((CapValue) * (CapESR));
        }

        protected double Q_Calculate()
        {
            double t1 = _inductor.Value / (_inductor.DCR + _resistanceLoad);
            // The load appears here as Iout/Vout, while Qcm_Calculate uses 1/_resistanceLoad; the
            // two match when the load resistance equals Vout/Iout.
            double t2 = _capacitor.Value * (_capacitor.MaxESR + 1 / (1 / _inductor.DCR + currentOut / voltsOut));
            return 1 / wo * (1 / (t1 + t2));
        }

        protected double a2_Calculate()
        {
            double t1 = _inductor.Value * _capacitor.Value * (_capacitor.MaxESR + _resistanceLoad);
            double t2 = _inductor.DCR + _resistanceLoad * (1 - voltsOut / voltsIn) + _resistanceLoad;
            return t1 / t2;

        }

        protected double a1_Calculate()
        {
            double part1 = 0, part2 = 0;
            double ratio = voltsOut / voltsIn;
            double t1 = _inductor.Value / (_inductor.DCR + _resistanceLoad + _resistanceLoad * (1 - ratio));
            double t2 = _capacitor.MaxESR + 1 / (1 / _resistanceLoad + 1 / (_resistanceLoad * (1 - ratio) + _inductor.DCR));

            part1 = t1;
            part2 = _capacitor.Value * t2;
            return part1 + part2;
        }

        protected double Hd_Calculate()
        {
            double r1, r2, r3, r4;
            double ratio = voltsOut / voltsIn;
            r1 = 2 * currentOut / Ddcm;
            r2 = 1 / Vramp;
            r3 = (1 - ratio) * Math.Pow(_resistanceLoad, 2);
            r4 = _resistanceLoad * (1 - ratio) + _resistanceLoad + _inductor.DCR;
            return r1 * r2 * (r3 / r4);
        }

        protected double Ddcm_Calculate()
        {

            double r1 = 4 * K;
            double r2 = 2 * _voltsIn / _voltsOut - 1;
            // Example: Vin 12, Vout 3.3 and K 0.667 give √(2.667 / 38.35) ≈ 0.264. With Vout equal
            // to Vin the denominator is 0 and the double result is infinite.
            return Math.Pow(r1 / (Math.Pow(r2, 2) - 1), .5);
        }

        protected double K_Calculate()
        {

            // With 2.2 µH, 500 kHz and 3.3 Ω, K is about 0.667.
            return 2 * _inductor.Value * _freqSwitching / _resistanceLoad;

        }

        protected double Gv_Calculate()
        {
            return _voltsIn * (1 / Vramp);
        }

        protected Complex buckdvo_cmc(Complex S)
        {

            Complex cmc;
            double decisioncrit = (1 - _voltsOut / _voltsIn) / (2 * _inductor.Value * freqSwitching / _resistanceLoad);
            if (decisioncrit >= 1)
            {
                cmc = TcCMC(S);
            }
            else
            {
                cmc = TcCMC(S); //In the E2E, it's _G_.TDCMC(S), but, I don't like it.
            }

            return cmc;
        }

        protected double Qcm_Calculate()
        {
            double t1 = _inductor.Value / (_inductor.DCR + _resistanceLoad);
            double t2 = _capacitor.Value * (_capacitor.MaxESR + 1 / (1 / _inductor.DCR + 1 / _resistanceLoad));
            return 1 / wo * (1 / (t1 + t2));
        }

        protected double Wz1_Calculate()
        {

            //assuming normal ESR
            return 1 / (_capacitor.Value * (_capacitor.MaxESR + _resistanceLoad));

        }

        /***For Current Mode Buck ONLY ****/

        protected double Kf_Calculate()
        {

            return -_voltsOut * Ri / _voltsIn / (_inductor.Value * freqSwitching) * (1 - 0.5 * (_voltsOut / _voltsIn));
        }

        protected double Kr_Calculate()
        {

            return Ri / (2 * _inductor.Value * freqSwitching);
        }

        protected double Sf_Calculate()
        {

            return _voltsOut * Ri / _inductor.Value;
        }

        protected double Sn_Calculate()
        {

            // Example: (12 − 3.3)·0.063 / 2.2e-6 ≈ 2.49e5.
            return (_voltsIn - _voltsOut) * Ri / _inductor.Value;
        }

        protected Complex iltod(Complex S)
        {

            return (_voltsIn / (_resistanceLoad + _inductor.DCR)) * ((1 + S / Wz1) / (1 + S / (wo * Qcm) + (S * S) / (wo * wo))); //Original E2E uses Wz not wz1. Not sure why.
        }

        protected Complex He(Complex S)
        {

            // Second-order factor in s built from fsw; it multiplies the current-loop gain in Ti.
            return (1 + S / (-2 * freqSwitching) + S * S / (Math.Pow(Math.PI * freqSwitching, 2)));
        }

        protected double Fm()
        {

            // Modulator gain is fsw over the sum of the natural and compensation slopes; with Se =
            // 0 it depends on Sn alone.
            return freqSwitching / (Sn + Se);
        }

        protected Complex Ti(Complex S)
        {

            return Fm() * Ri * iltod(S) * He(S);
        }

        protected Complex TcCMC(Complex S)
        {

            Complex vmc = buckdvo_vmc(S);

            double Fm = this.Fm(); //Using the function for Fm will depend on Sn!! Possibly wrong.
            // Closes the current loop around the voltage-mode response: Fm·vmc·fc divided by 1 +
            // Ti − Fm·Kr·vmc.
            return Fm * vmc * fc / (1 + Ti(S) - Fm * Kr * vmc);  //Possibly no CCMC here.
        }

        protected Complex TdCMC(Complex S)
        {

            Complex vmc = buckdvo_vmc(S);
            double Fm = this.Fm();
            return Fm * vmc * fc / (1 - (Ri * Ddcm / (_inductor.Value * freqSwitching)) * Fm * vmc);
        }

        protected virtual double SlopeComp(double Dstart)
        {
            double slopecomp = -1;
            double ri = Ri;

            // Duty must exceed Dstart strictly, so at equality the slope is 0. Example: Duty
            // 0.288, 500 kHz and Ri 0.063 give 9·5e5·0.063 = 283,500.
            if (this.Duty > Dstart)
            {
                slopecomp = 9 * freqSwitching * ri;
            }
            else
            {
                slopecomp = 0;
            }

            
            return slopecomp;
        }

    }

}
