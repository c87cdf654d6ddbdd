/*
 * Models the small-signal loop of a TPS61175 current-mode boost converter for the gain-phase
 * calculations of the GainPhaseCalculator base. SetInputParameters validates and stores the
 * operating point, divider and error amplifier, then computes the ESR zero, crossover target and
 * dominant pole. It must run before the transfer functions, which read those stored values. Wpt
 * closes an inner current loop around the control-to-output function Gvd, using the
 * control-to-inductor-current function Gid, the sampling term He and the modulator gain Fm. A
 * TPS54292 class reuses the TPS5429x calculator with its own gm.
 */
using System;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorTPS61175 : GainPhaseCalculator
    {
        //auxiliary variables
        protected double _Aol;
        /// <summary>
        /// Se_Calculate uses this value as 0.32/Rtiming, and nothing in this class assigns it, so
        /// Rtiming must be set to a nonzero value before the power-stage functions run.
        /// </summary>
        protected double r_timing;
        protected double _gma;   //GM for Error Amplifier.
        protected double _Bw;    //Flat Bandwidth for Error Amp
        protected double _Ri;
        protected double _Roc;
        protected double _Coc;

        protected double _Se;
        protected double _Sn;
        /// <summary>
        /// This copy of the diode drop feeds Sn_Calculate and Se_Calculate, while Gvd and Gid read
        /// _voltageDropDiode directly; SetInputParameters keeps the two equal.
        /// </summary>
        protected double _Vd;
        #region Properties

        public double Aol
        {
            get { return _Aol; }
            set { _Aol = value; }
        }
        public double Gma //gm
        {
            get { return _gma; }
            set { _gma = value; }
        }
        public double Bw
        {
            get { return _Bw; }
            set { _Bw = value; }
        }
        public double Ri
        {
            get { return _Ri; }
            set { _Ri = value; }
        }
        public double Roc
        {
            get { return _Roc; }
            set { _Roc = value; }
        }
        public double Coc
        {
            get { return _Coc; }
            set { _Coc = value; }
        }
        public double Se
        {
            get { return _Se; }
            set { _Se = value; }
        }
        public double Sn
        {
            get { return _Sn; }
            set { _Sn = value; }
        }
        public double Vd
        {
            get { return _Vd; }
            set { _Vd = value; }
        }
        public double Rtiming
        {
            get { return r_timing; }
            set { r_timing = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// With Aol 2640, Gma 0.00044 and Bw 5 MHz, Roc = 2640/0.00044 = 6 MΩ and Coc =
        /// 0.00044/(2π·5 MHz) ≈ 14 pF, which puts their pole at Bw/Aol ≈ 1.9 kHz.
        /// </summary>
        public GainPhaseCalculatorTPS61175()
        {
            Ri = 0.046;
            Gma = 0.00044;
            Aol = 2640;
            Bw = 5E6;

            Vd = _voltageDropDiode;
            Roc = Aol / Gma;
            Coc = Gma / (2 * Math.PI * Bw); 
        }      
        #endregion

        #region Overrides
        public override OperationResult SetInputParameters(
            double Vin,
            double Vout,
            double Vref,
            double Iout,
            double RdsonTtotal,
            double FreqSW,
            double L,
            double ResistanceL,
            double CapValue,
            int CapQty,
            double CapESRMax,
            double KPWM_val,
            Amplifier ErrorAmpInstance,
            double Kagr_Val,
            double PhaseTarget,
            double LowSideDiodeVoltage,
            Controller _Cont,
            int numberOfPhases,
            double RTopDividerValue,
            double RBotDividerValue
            )
        {

            //make sure Controller is not null, because it will be called
            //in another methods like set compensation.
            _Controller = _Cont; 
            if (Vin <= 0)
            {
                return new OperationResult(false, "Bad Vin");
            }
            if (Vout <= 0)
            {
                return new OperationResult(false, "Bad Vout");
            }
            // Because this is a boost stage, an output below the input is rejected, but equal
            // voltages pass this check.
            if (Vout < Vin)
            {
                return new OperationResult(false, "Vout must be greater than Vin");
            }
            if (Iout <= 0)
            {
                return new OperationResult(false, "Bad Iout");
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
            //must check the passed in R1 and R2
            //Because TPS61175 do not need a R1/R2 resistors to set a voltage.
            //However, it needs a resistors for voltage divider for a Error Amplifier.
            if (RTopDividerValue < 0 || RBotDividerValue <= 0)
            {
                return new OperationResult(false, "Bad Default Divider Values, both divider resistors must be calculated.");

            }
            // A zero top resistor passes the check above, but the bottom resistor must be
            // positive. Both are stored before the amplifier check, so a call that fails on a null
            // amplifier still changes them.
            _R1 = RTopDividerValue;
            _R2 = RBotDividerValue;
            if (ErrorAmpInstance != null)
            {
                _errorAmplifier = ErrorAmpInstance;
            }
            else
            {
                return new OperationResult(false, "Bad Error Amplifier Instance");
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
            _kAgressive = Kagr_Val;
            _kPulseWidthModulator = KPWM_val;
           
            _phaseMarginTarget = PhaseTarget;
            _phaseMarginRequired = 45;
            // Set the TopDivider default for this controller. Each controller
            // must have a top divider default to calc and pass in.
            R1 = 301E3;

            _voltageDropDiode = LowSideDiodeVoltage;
            Vd = _voltageDropDiode;

            CalcFreqESRZero(); //initially want to get the ESR zero 
            calcFreqCrossover(); //calculate Crossover to find a target for compenstion
            CalcFreqDominantPole();

            return new OperationResult(true, "Set Inputs Completed Successfully");
        }
        #endregion
        #region Power Stage 
          
        //calculate GM :the transconductance of current compensation's amplifier
        protected Complex GM(Complex s)
        {
            double Cm = 7E-12; //Modulation Capacitance
            double R1 = 150E3;
            double R2 = 10E3;
            // This is a ratio of two first-order terms sharing Cm. At DC it is 2/(2·R2 + R1) =
            // 2/170 kΩ ≈ 11.8 µS, and at high frequency it tends to 1/R2 = 100 µS.
            return 2 * ((1 + s * Cm * R1) / (2 * R2 + R1 + s * Cm * 2 * R2 * R1));
        }


        protected Complex He(Complex S)
        {
            // Gives the second-order sampling term of current-mode control, 1 + s/(ωn·Qz) + s²/ωn²
            // with ωn = π·fsw and Qz = −2/π, which equals 1 at DC.
            return 1 + S / (-2 * _freqSwitching) + S * S / (Math.Pow(Math.PI * _freqSwitching, 2));
        }

        protected double Sn_Calculate()
        {
            // Computes the sensed off-time slope of a boost inductor, (Vout + Vd − Vin)/L times
            // the sense gain Ri. For example, Vin 5 V, Vout 12 V, Vd 0.5 V and L 10 µH give 750
            // 000 × 0.046 = 34 500.
            return (_voltsOut + Vd - _voltsIn) * Ri / _inductor.Value;
        }
        protected double Se_Calculate()
        {
            double A = 0.0625;
            double Ro = 0.32 / Rtiming;

            // D is the boost duty cycle 1 − Vin/(Vout + Vd); for example, 1 − 5/12.5 = 0.6. The
            // positive Vin required by SetInputParameters keeps 1 − D above zero.
            double D = 1 - _voltsIn / (_voltsOut + Vd);
            double Ct = 6E-12;
            return (A * Ro) / ((1 - D) * Ct) + 83333.33333333333;
        }
        protected double Fm()
        {
            return _freqSwitching / (Sn_Calculate() + Se_Calculate());
        }
        protected override Complex Wpt(Complex s)
        {
            // Closes the current loop around Gvd: the sensed current Gid·Rlm, passed through He
            // and Fm, is fed back, giving Fm·Gvd/(1 + Fm·Rlm·He·Gid) with Rlm fixed at 40 mΩ.
            double Rlm = 40E-3;
            double mc = Fm();

            Complex c1 = mc * Gvd(s);
            Complex c2 = 1 + (Gid(s) * Rlm * He(s) * mc);

            return c1 / c2;
        }
        private Complex Gvd(Complex s)
        {
            double RI = _voltsOut / _currentOut;
            Complex K1 = RI * (_capacitor.Value * _capacitor.MaxESR * s + 1);

            // use diode voltage calculated in code
            double Vd = _voltageDropDiode; //diode forworad voltage drop
            double K3 = 1 - _voltsIn / (_voltsOut + Vd);
            double K3Sqr = Math.Pow(K3, 2);
            // K2 + K4 + K5 is negative when (1 − D)·Vout outweighs the DCR and Rdson drops. With
            // the positive s·IL·L term, the numerator then has a right-half-plane zero at s = −(K2
            // + K4 + K5)/(IL·L).
            double K2 = (K3 - 1) * _voltsOut;


            // The average boost inductor current is Iout/(1 − D); for example, 0.5 A / 0.4 = 1.25
            // A.
            double IL = _currentOut / (1 - K3);
            double K4 = IL * _inductor.DCR;
            double Rdson = _resistanceFETtop;
            double K5 = (2 * K3 - K3Sqr) * IL * Rdson;
            Complex K6 = IL * _inductor.Value * s;

            Complex K7 = K2 + K4 + K5 + K6;

            Complex Nvd = K1 * K7;

            // Dvd is the second-order LC denominator, with DCR, Rdson and ESR damping folded into
            // its s and constant terms, and Gid below builds the same denominator.
            Complex K8 = _capacitor.Value * _inductor.Value * (RI + _capacitor.MaxESR) * Complex.Pow(s, 2);
            double K9 = _inductor.Value + _capacitor.Value * (RI + _capacitor.MaxESR) * _inductor.DCR;
            double K10 =_capacitor.Value * Math.Pow((1 - K3), 2) * RI * _capacitor.MaxESR;
            double K11 = _capacitor.Value * K3Sqr * (RI + _capacitor.MaxESR) * Rdson;
            Complex K12 = (K9 + K10 + K11) * s;
            double K13 = _inductor.DCR + Math.Pow((1 - K3), 2) * RI + K3Sqr * Rdson;
            Complex Dvd = K8 + K12 + K13;
            return Nvd / Dvd;
        }

        private Complex Gid(Complex s)
        {
            double RI = _voltsOut / _currentOut;
            double C1 = RI + _capacitor.MaxESR;
            double K1 = _capacitor.Value * C1 * _voltsOut;

            // use diode voltage calculated in code
            double Vd = _voltageDropDiode; //diode forworad voltage drop
            double K3 = 1 - (_voltsIn / (_voltsOut + Vd));

            double IL = _currentOut / (1 - K3);  //inductor current
            double K2 = _capacitor.Value * IL * RI * _capacitor.MaxESR * (1 - K3);
            double K4 = 2 * _capacitor.Value * K3 * IL * C1 * _resistanceFETtop;
            // The numerator has a single s term, s·C·(RI + ESR)·Vout, and its DC part K8 + K2 − K4
            // sets the low-frequency current gain.
            Complex K5 = s * K1 + K2 - K4;
            double K6 = (1 - K3) * IL * RI;
            double K7 = 2 * K3 * IL * _resistanceFETtop;
            double K8 = K6 - K7 + _voltsOut;
            Complex Nid = K8 + K5;
            Complex K9 = _capacitor.Value * _inductor.Value * C1 * Complex.Pow(s, 2);
            double K10 = _inductor.Value + _capacitor.Value * C1 * _inductor.DCR;
            double K11 = _capacitor.Value * Math.Pow(1 - K3, 2) * RI * _capacitor.MaxESR;
            double K12 = _capacitor.Value * Math.Pow(K3, 2) * C1 * _resistanceFETtop;

            Complex Dav = (K10 + K11 + K12) * s;
            double K13 = _inductor.DCR + Math.Pow(1 - K3, 2) * RI + Math.Pow(K3, 2) * _resistanceFETtop;
            Complex Did = K9 + Dav + K13;

            return Nid / Did;
        }

        //calculate an average error amplifier in current integrated TPS61175 based on assumption   
        protected Complex gm_amp(Complex S)
        {
            Complex C6 = _C6;
            Complex C7 = _C7;
            Complex R3 = _R3;
            Complex R1 = _R1;
            Complex R2 = _R2;
            Complex Se = 1E-17;
            double Roa = 1E19;

            double Ro = Aol / Gma;
            double Cc = Gma / (2 * Math.PI * Bw);

            // Zo is the parallel combination of Cc + C7, the series R3–C6 branch, Ro and Roa. Roa
            // = 1e19 Ω and the 1e-17 F capacitor contribute almost nothing, leaving Kdiv ≈ R2/(R1
            // + R2); for example, 10 kΩ/311 kΩ ≈ 0.032.
            Complex Zo = 1 / ((1 / (1 / (S * (C7 + Cc)))) + ((1 / (R3 + 1 / (S * C6))) + 1 / Ro + 1 / Roa));
            Complex Kdiv = R2 / (R2 + 1 / ((1 / R1) + (1 / (Roa + 1 / (S * Se)))));
            return Gma * Kdiv * Zo;
        }

        protected override double CalcLowLimitForCrossOver()
        {
            CalcFreqLCCorner();
            // CalcFreqLCCorner is called for its effect on base state, and the lower crossover
            // limit returned is always 100.
            return 100;
        }
     
        /// <summary>
        /// Returns the output pole 1/(2π·C·Vout/Iout), or −1 when Iout, the resistance or the
        /// capacitance is not positive. For example, 22 µF at 12 V and 0.5 A gives 24 Ω and about
        /// 301 Hz.
        /// </summary>
        protected double CalcFreqDominantPole(double TotalOutputCapacitance, double Vout, double Iout)
        {
            double ret = 0;
            double Rout = 0;

            //Get the Node resistance
            if (Iout > 0)
                Rout = Vout / Iout;
            else
                return -1;

            //calc the pole frequency
            if (Rout > 0 && TotalOutputCapacitance > 0)
                ret = 1 / (2 * Math.PI * TotalOutputCapacitance * Rout);
            else
                ret = -1;
            return ret;
        }

        /// <summary>
        /// This method calculate the nessessary value of R3 for Type II compensation based on cross-over frequency
        /// </summary>
        protected override void CalcValueForR3Type2CompBasedOnCrossOverFreq()
        {

            double Vamp = 0;
            // Vamp is the power-stage gain in dB at the crossover target, so that target must
            // already be set; Gfactor converts it to a linear ratio.
            CalcAmplitudePowerStage(_freqCrossOverTarget, out Vamp);
            double Gfactor = Math.Pow(10, Vamp / 20);
            // Since Roc = Aol/Gma, this equals Vout/(Gma·Vref·G), which makes Gma·(Vref/Vout)·R3·G
            // = 1 at crossover. For example, 12 V, 1.2 V and 20 dB (G = 10) give about 2.27 kΩ.
            _R3 = _voltsOut * Roc / (Aol * _voltsReference * Gfactor);
        }
  
        protected Complex gm_amp_ideal(Complex S)
        {
            double Roa = Aol / Gma;
            double Cc = Gma / (2 * Math.PI * Bw);
            // Gma drives Roa in parallel with Cc, giving DC gain Aol = 2640 and a single pole at
            // Bw/Aol ≈ 1.9 kHz, with no divider or external network.
            Complex Z = 1 / (1 / (1 / (S * Cc)) + 1 / Roa);
            return Gma * Z;
        }

        /// <summary>
        /// WerrorAmp uses the ideal single-pole model, while Wcomp includes the R1/R2 divider and
        /// the R3, C6 and C7 network through gm_amp.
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
            double angle = 0;
            //COMPLEX number i
            Complex i = new Complex(0, -1);
            try
            {
                angle = Angpt(2 * Math.PI * freq * i);
                angle = angle * (-180d / Math.PI) + 180;
            }
            catch (Exception)
            {
                // Any exception during the evaluation is reported as a failed result with the
                // phase set to 0.
                Phase = 0.0;
                return new OperationResult(false, "Failed attempting to calculate Phase of Power Stage");
            }
            Phase = angle;
            // Positive results are moved down by 360 so the reported phase is never above zero.
            // For example, 0.5 rad gives −28.6 + 180 = 151.4, which is reported as −208.6.
            if (angle > 0)
            {
                Phase = angle - 360.0;
            }
            else
                Phase = angle;
            return (new OperationResult(true, ""));
        }
        #endregion
    }
    /// <summary>
    /// This class reuses the TPS5429x calculator and overrides only Setgm, setting gm to 0.00032.
    /// </summary>
    public class GainPhaseCalculatorTPS54292 : GainPhaseCalculatorTPS5429x
    {
        public override void Setgm()
        {
            gm = 0.00032;
        }
    }
}
