/*
 * Models the control loop of a current-mode buck converter in the frequency domain so the base
 * calculator can draw gain and phase curves. Complex transfer functions are built for the power
 * stage and for the transconductance error amplifier, both open and closed around its compensation
 * network, then turned into decibels and degrees. SetInputParameters must run first, since it sets
 * the switching period Ts and the step Tinterval that the sampling, modulator and ramp models
 * divide by. The power stage Tv chains the modulator Fm, the LC divider XLC and the Xls shaping,
 * closed around the current loop Ti, with the duty cycle chosen by load current.
 */
using System;
using System.Windows;
using SwitcherPro;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorTPS5429x : GainPhaseCalculator
    {
        
        #region internals
        //power stage parameters specific to the TPS5429x chipset

        private const double R2 =  1e21;    //ohms
        /// <summary>
        /// With R2 this forms the R2 + 1/(s·C2) branch that Zd places in parallel with the base
        /// _R2.
        /// </summary>
        private const double C2 = 1e-19;    //farads
        private const double Ix = 3.25e-6;  //amps
        private const double Cx = 1.6e-11;  //farads
        private const double Rx = 40000;    //ohms
        private const double k2 = 2.0;
        private const double k3 = 0.0;
        private const double QgSw = 10e-9;  //QgTot at Vds = 10V
        private const double QgsSw = 0.0;
        /// <summary>
        /// Being zero, it makes t3 evaluate to zero, so the switching delay reduces to t1 + t2.
        /// </summary>
        private const double QgdSw = 0.0;
        private const double QossSw = 0.0;
        private const double Vthreshold = 1.1; //volts
        /// <summary>
        /// Gate drive level used by VgateDrv once Vin exceeds 5.5 V.
        /// </summary>
        private const double Vbias = 5;       //volts
        private const double RgdHi = 2.0;     //ohms
        private const double RgdLo = 1.0;     //ohms
        private const double RgSw = 1.0;      //ohms
        /// <summary>
        /// Transconductance used in VgsMiller: each amp of peak switch current raises the plateau
        /// by 1/50 V.
        /// </summary>
        private const double Gfs = 50;        //A/V, from spreadsheet
        private const double TdIsense = 10e-9;//s  
        /// <summary>
        /// Divides the whole power-stage transfer Tv.
        /// </summary>
        private const double Rc = 9500;       //ohms
        /// <summary>
        /// With Ceq this sets the error-amplifier output pole in XeaOl at 1/(2π·Req·Ceq), about 11
        /// kHz, and the DC gain Aol = Req·gm.
        /// </summary>
        private const double Req = 17.5e6;    //ohms, from spreadsheet
        private const double Ceq = 827e-15;   //F, from spreadsheet
        private const double Rforce = 10e15;  //ohms
        private const double Cforce = 0.0;    //F
        /// <summary>
        /// Current-sense gain; it multiplies the inductor on-slope in Mn and the sampled loop gain
        /// in Ti.
        /// </summary>
        private const double Acs = 50e-6;     //A/A
        private const double Idcoffset = 8e-6;//A
        private const double tClock = 158.7e-9; //s Rosc:167k
        private const double tDead = 145e-9;  //s Sugg: 10e-9
        /// <summary>
        /// Fixed part of tDelay, added to the computed gate switching time.
        /// </summary>
        private const double tDmod = 20e-9;   //s, fixed
        /// <summary>
        /// Finite-difference step for Mc, one ten-millionth of Ts; it stays zero, and Mc divides by
        /// it, until SetInputParameters runs.
        /// </summary>
        private double Tinterval;             //s, set during calc
        /// <summary>
        /// DC gain of Xls; the zero and pole there sit at 153 kHz and 90 kHz.
        /// </summary>
        private const double Kc = 1.943820;
        private const double Fpls = 90e3;
        /// <summary>
        /// Switching period 1/FreqSW, set in SetInputParameters and used by the duty-cycle,
        /// sampling and modulator models.
        /// </summary>
        private double Ts;                    //s, set during calc

        #endregion

        #region GainPhaseCalc overallocations
        /// <summary>
        /// Modeled as a bank: ZC1 multiplies its value by Quantity and divides its ESR by Quantity,
        /// whereas ZC2 uses _capacitor2 as a single part.
        /// </summary>
        public Capacitor _capacitor1; // Top-most feedback capacitor
        public Capacitor _capacitor2; 
        /// <summary>
        /// Factor in the exponent of Mc's ramp model; set through the virtual SetK1.
        /// </summary>
        public double k1;              //Ifb Compensation, for differential effect, from charts
        /// <summary>
        /// Equals Req·gm, 5075 with the defaults; in the R3 sizing it cancels Req, leaving R3 =
        /// Vout/(gm·Vref·|T|).
        /// </summary>
        private double Aol;            // Op Amp Open loop gain, calc in constructor from Req, gm
        public double gm;              // Op Amp gm, calc in constructor
        #endregion

        #region Properties
        private double _C_1 = 0;
        public double C_1  // this is CSS, the slow-start cap
        {
            get { return _C_1; }
            // Negative assignments are ignored and leave the previous value; R_1, R_2, C_2 and
            // Rsense follow the same rule.
            set { if (value >= 0) _C_1 = value; }
        }
        private double _C_2 = 0;
        public double C_2 // this is CAGR
        {
            get { return _C_2; }
            set { if (value >= 0) _C_2 = value; }
        }
        private double _R_1 = 0;
        public double R_1 // This is RAGR (between CAGR and VREF)
        {
            get { return _R_1; }
            set { if (value >= 0) _R_1 = value; }
        }
        private double _R_2 = 0;
        public double R_2  // This is RAGR_div (the one between the Out divider and the CC... caps / CAGR)
        {
            get { return _R_2; }
            set { if (value >= 0) _R_2 = value; }
        }
        private double _Rsense = 0;
        /// <summary>
        /// Added in series with FET and inductor resistance in DeltaILon and to the divider
        /// denominator in XLC; zero by default.
        /// </summary>
        public double Rsense
        {
            get { return _Rsense; }
            set { if (value >= 0) _Rsense = value; }
        }
        #endregion
        #region Constructor
        public GainPhaseCalculatorTPS5429x()
            : base()
        {
            // Both virtual setters run before Aol is derived, so an override of Setgm changes Aol
            // too; overrides execute before any derived constructor body.
            SetK1();
            Setgm();
            Aol = Req * (gm);
            // New capacitors are created here so ZC1 and ZC2 have objects to read before anything
            // else is assigned.
            _capacitor1 = new Capacitor();
            _capacitor2 = new Capacitor();
        }
        #endregion

        #region GPCalcAccessoryMethods
        /// <summary>
        /// Virtual so a variant can change k1; it is called from the constructor before gm and Aol
        /// are set.
        /// </summary>
        public virtual void SetK1()
        {
            k1 = 0.985;
        }

        public virtual void Setgm()
        {
            gm = 290e-6;
        }
        #endregion

        #region Overrided GainPhaseCalc Methods and Properties
        public override OperationResult SetInputParameters(double Vin, double Vout, double Vref, double Iout, double RdsonTtotal, double FreqSW, double L,
                                                         double ResistanceL, double CapValue, int CapQty, double CapESRMax, double KPWM_val,
                                                           Amplifier ErrorAmpInstance, double Kagr_Val, double PhaseTarget, double LowSideDiodeVoltage,
                                                           Controller _Cont,
                                                           int numberOfPhases, double RTopDividerValue, double RBotDividerValue)
        {
            _Controller = _Cont;
            // Ts and Tinterval are fixed here, and every model that divides by them needs this
            // call first. Example: 500 kHz gives Ts = 2 µs and Tinterval = 0.2 ps.
            Ts = 1 / FreqSW;
            Tinterval = Ts / 10000000.0;
            // The base call receives a phase count of 1 whatever numberOfPhases holds.
            return base.SetInputParameters(Vin, Vout, Vref, Iout, RdsonTtotal, FreqSW, L,
           ResistanceL, CapValue, CapQty, CapESRMax, KPWM_val, ErrorAmpInstance, Kagr_Val, PhaseTarget, LowSideDiodeVoltage, _Cont, 1, RTopDividerValue, RBotDividerValue);
        }
        protected override void calcFreqCrossover()
        {
            // The target is the aggressiveness factor times the switching frequency, capped at 60
            // kHz: 0.1 × 500 kHz gives 50 kHz, while 0.1 × 800 kHz gives 80 kHz and is clamped to
            // 60 kHz.
            double newFCrossOverTarget = _kAgressive * freqSwitching;
            if (newFCrossOverTarget > 60000)
            {
                _freqCrossOverTarget = 60000;
                return;
            }
            _freqCrossOverTarget = newFCrossOverTarget;
        }
        protected override double CalcLowLimitForCrossOver()
        {
            // CalcFreqLCCorner is still run each time, though the returned low limit is the fixed
            // 1 kHz and does not depend on it.
            CalcFreqLCCorner();
            return 1000; //as per vendor recommendation
        }
        // for Type2 Compensation Formulas, must use "magnitude only"
        protected override OperationResult CalcAmplitudeCompensation(double freq, out double Gain)
        {
            Complex XeaCl_result = new Complex();
            double bodeGainComp;
            //Type2 compensation architecture for the TPS5429x

            XeaCl_result = XeaCl(freq);
            // Gain in dB from the closed compensation network's magnitude; the sign of the
            // transfer does not matter because only .mag is used.
            bodeGainComp = 20 * Math.Log10(Math.Abs(XeaCl_result.mag));

            Gain = bodeGainComp;
            return new OperationResult(true, "CalcAmplitudeCompensation Complete.");
        }
        
        protected override OperationResult CalcPhaseCompensation(double freq, out double Phase)
        {
            Complex XeaCl_result = new Complex();
            double bodePhaseComp;
            //Type2 compensation architecture for the TPS5429x
            XeaCl_result = XeaCl(freq);
            // Phase comes straight from XeaCl's angle, without the −360 wrap that the power-stage
            // phase gets.
            bodePhaseComp = XeaCl_result.Angle(true, false);
            Phase = bodePhaseComp;
            return new OperationResult(true, "CalcPhaseCompensation Complete."); 
        }
        protected override OperationResult CalcAmplitudePowerStage(double freq, out double Gain)
        {
            double bodeGainPower;
            Complex Tv_result;
            // Uses the stored operating-point fields; only freq varies between calls.
            Tv_result = Tv(_voltsIn, _currentOut, freq, _voltsOut);
            bodeGainPower = 20 * Math.Log10(Math.Abs(Tv_result.mag));
            Gain = bodeGainPower;
            return new OperationResult(true, "CalcAmplitudePowerStage Complete."); 
        }
        protected override void CalcValueForR3Type2CompBasedOnCrossOverFreq()
        {
            double bodeGainPower=0.0;
            CalcAmplitudePowerStage(_freqCrossOverTarget, out bodeGainPower);
            // Converts the dB gain back to a linear magnitude |T|.
            double powerMagnitudeofTvalue = Math.Pow(10, bodeGainPower/20.0);
            // With Aol = Req·gm this is R3 = Vout/(gm·Vref·|T|), so gm·R3·Vref/Vout equals 1/|T|
            // at the target crossover. Example: Vout 3.3 V, Vref 0.8 V and |T| 0.5 give about 28.4
            // kΩ.
            _R3 = ((_voltsOut * Req) / ((Aol * _voltsReference) * powerMagnitudeofTvalue));
        }

        protected override OperationResult CalcPhasePowerStage(double freq, out double Phase)
        {
            double bodePhasePower;
            Complex Tv_result; 
            Tv_result = Tv(_voltsIn, _currentOut, freq, _voltsOut);
            bodePhasePower =  Tv_result.Angle(true,false);
            
            // Positive angles are shifted by −360 so the power-stage phase stays at or below zero
            // and the curve reads as a continuous lag.
            if (bodePhasePower > 0)
            {
                bodePhasePower = bodePhasePower - 360;
            }
            Phase = bodePhasePower;
            return new OperationResult(true, "CalcPhasePowerStage Complete.");
        }
        protected override OperationResult CalcAmplitudeErrorAmplifier(double freq, out double Gain)
        {
            double bodeGainErr;
            Complex XeaOl_result;
            // Open-loop amplifier only; the compensation network is not included here.
            XeaOl_result = XeaOl(freq); 
            bodeGainErr = 20 * Math.Log10(Math.Abs(XeaOl_result.mag));
            Gain = bodeGainErr;
            return new OperationResult(true, "CalcAmplitude Error Amplifier completed.");
        }
        public override OperationResult CalcPolesNZeroesType2BasedOnComponents()
        {
            // Reports success with all pole, zero and integrator-crossover frequencies set to
            // zero.
            _Fz1 = 0;
            _Fz2 = 0;
            _Fp1 = 0;
            _Fp2 = 0;
            _freqIntegratorPoleCrossOver = 0;
            return new OperationResult(true, "Poles N Zeroes calculated successfully");
        }
        #endregion

        #region Aggregate Power Model Methods - for power model / MAG calcuations
        protected Complex ZLoad(double freq, double Iout, double Vout)
        {
            Complex ZLoad;
            // Admittances add in parallel: half the load conductance Iout/Vout plus both capacitor
            // admittances, and the sum is inverted to an impedance. Example: 2 A at 3.3 V
            // contributes 0.303 S.
            ZLoad = (0.5 * (Iout / Vout) + 1 / ZC1(freq) + 1 / ZC2(freq));
            return Complex.Pow(ZLoad, -1);
        }
        protected Complex ZL(double freq)
        {
            Complex Sresult = S(freq);
            // Inductor impedance s·L plus its DC resistance.
            return (Sresult * _inductor.Value) + _inductor.DCR;
        }
        protected Complex ZC1(double freq)
        {
            // This writes 1 pF back into the shared capacitor object, so later reads of
            // _capacitor1.Value also see 1 pF.
            if (_capacitor1.Value == 0) { _capacitor1.Value = 0.000000000001; }//capacitance cannot be zero... else divide by zero error
            Complex Sresult = S(freq);
            return ((1) / (Sresult * (_capacitor1.Value * _capacitor1.Quantity))) + (_capacitor1.MaxESR / _capacitor1.Quantity);
        }
        protected Complex ZC2(double freq)
        {

            if (_capacitor2.Value == 0) { _capacitor2.Value = 0.000000000001; }//capacitance cannot be zero... else divide by zero error
            Complex Sresult = S(freq);
            return ((1) / (Sresult * _capacitor2.Value)) + (_capacitor2.MaxESR);
        }
        protected double DutyCycleCCM(double Vin, double Iout) //Idc = Imvlv, made local
        {
            // Only Vin comes from the arguments; output voltage and load current come from the
            // stored fields. The diode drop is added to both sides and the top-FET drop is
            // subtracted from Vin, which raises the duty above Vout/Vin.
            return (voltsOut + currentOut * _inductor.DCR + _voltageDropDiode) / (Vin - currentOut * _resistanceFETtop + _voltageDropDiode);
        }
        protected double DutyCycleCCM_DCM(double Vin)
        {//include diode voltage drop in calculation of CCM/DCM Boundary Duty Cycle
            return (voltsOut + _voltageDropDiode) / (Vin + _voltageDropDiode);
        }
        protected double IoutDCM_Boundary(double Vin)
        {//fundamental boundary between CCM and DCM states for Upper Fet Duty Cycle
            // Load current equal to half the ripple, where the ripple valley reaches zero.
            // Example: Vin 12 V, Vout 3.3 V, Ts 2 µs, L 10 µH and a 0.5 V diode drop give D =
            // 0.304 and 0.264 A.
            return DutyCycleCCM_DCM(Vin) * Ts * (Vin - _voltsOut) / (2.0 * _inductor.Value);
        }
        protected double IoutDCM_Full(double Vin) //Eq 16, for DCM DC
        {//fundamental boundary between DCM and DCMFull, occurs when Dm_L = DmMAX (5.8), Duty Cycle of PWM_L = 0
            // Same form without the diode drop, so D = Vout/Vin: the example above gives 0.239 A,
            // below the 0.264 A boundary, which leaves an interpolation band between the two.
            return ((Vin - _voltsOut) * _voltsOut * Ts) / (Vin * 2.0 * _inductor.Value);
        }
        protected double DutyCycleDCM(double Vin, double Iout)
        {
            double TopHalf;
            double BotHalf;
            TopHalf = 2.0 * _inductor.Value * Iout * _voltsOut;
            BotHalf = Ts * Vin * (Vin - _voltsOut);
            // DCM duty D = sqrt(2·L·Iout·Vout / (Ts·Vin·(Vin − Vout))). Example: 0.1 A with the
            // values above gives about 0.178.
            return Math.Sqrt(TopHalf / BotHalf);
        }
        protected double DutyCycleFinal(double Vin, double Iout)
        {
            double FinalDC;
            double DCMFullBoundary = IoutDCM_Full(Vin);
            // Below the DCM-full current the DCM formula is used and above the CCM boundary the
            // CCM formula; in between, the result is interpolated linearly on Iout from the DCM
            // value toward the CCM value. Example: 0.25 A lies in the 0.239–0.264 A band, about
            // 43% of the way across.
            if (Iout < DCMFullBoundary)//Use DCM full boundary (DC = f(Iout))
            {
                FinalDC = DutyCycleDCM(Vin, Iout);
            }
            else if (Iout > IoutDCM_Boundary(Vin))
            {
                FinalDC = DutyCycleCCM(Vin, Iout); //standard CCM forumula (DC = f(Iout))
            }
            else //Between DCM and CCM boundaries, do linear interpolation
            {
                double PointA = DutyCycleDCM(Vin, Iout); //sitting at DCM boundary
                double PointB = DutyCycleCCM(Vin, Iout); //sitting at CCM boundary
                double B2 = IoutDCM_Boundary(Vin); //x2 of line
                FinalDC = PointA + (PointB - PointA) * ((Iout - DCMFullBoundary) / (B2 - DCMFullBoundary));
            }
            return FinalDC;
        }
        protected double Ton(double Vin, double Iout)
        {
            return DutyCycleFinal(Vin, Iout) * Ts;
        }
        protected double DeltaILon(double Vin, double Iout)
        {
            // On-time inductor current slope: the voltage across L, Vin minus Vout minus the
            // resistive drops, divided by L. Example: 12 V, 3.3 V and 2 A through 0.05 Ω total
            // with 10 µH give 860 kA/s.
            return (Vin - _voltsOut - Iout * (_resistanceFETtop + _inductor.DCR + Rsense)) / _inductor.Value;
        }
        protected double DeltaILpk(double Vin, double Iout)
        {
            // Peak-to-peak ripple: on-slope times on-time.
            return DeltaILon(Vin, Iout) * Ton(Vin, Iout);
        }
        protected double Isw_pk(double Vin, double Iout)
        {
            // Peak switch current is the load current plus half the ripple; it feeds the Miller
            // plateau estimate.
            return Iout + DeltaILpk(Vin, Iout) / 2;
        }
        protected Complex Ti(double Vin, double Iout, double freq, double Vout) //CHECKED, appears okay
        {
            Complex Sresult = S(freq);
            Complex Vin_Cmplx = Vin; Complex numerator;
            Complex Acs_Cmplx = Acs;
            // exp(−s·TdIsense) models the current-sense delay.
            Complex TdIs_Cmplx = -1 * TdIsense * Sresult;
            Complex epowTd = Complex.Pow(Math.E, TdIs_Cmplx);
            Complex He_result = He(freq);
            Complex Fm_result = Fm(Vin, Iout, freq);
            Complex denominator; Complex ZLoad_result;
            Complex ZL_result;
            Complex ZIn_result;

            // Inner current-loop gain: input voltage, sense gain, sense delay, sampling gain He
            // and modulator Fm, divided by the series impedance of load, inductor and switch path.
            numerator = Vin_Cmplx * Acs_Cmplx * epowTd * He_result * Fm_result;
            ZLoad_result = ZLoad(freq, Iout, Vout);
            ZL_result = ZL(freq);
            ZIn_result = Zin(Vin, Iout);
            denominator = ZLoad_result + ZL_result + ZIn_result;
            return numerator / denominator;
        }
        protected Complex Tv(double Vin, double Iout, double freq, double Vout)
        {
            // The outer voltage transfer uses the inner loop closed (1 + Ti), the LC divider XLC,
            // and the Xls shaping, all scaled by 1/Rc.
            //Account for current mode control modeling
            return Vin * Fm(Vin, Iout, freq) * XLC(Vin, Iout, freq,Vout) * Xls(freq) / ((1 + Ti(Vin, Iout, freq,Vout))  * Rc);
        }
        private Complex XLC(double Vin, double Iout, double freq, double Vout) 
        { //CHECKED, appears okay
            Complex ZLoad_result = ZLoad(freq, Iout, Vout); ;
            Complex ZL_result = ZL(freq);
            Complex ZIn_result = Zin(Vin, Iout);
            // Fraction of the switched voltage that reaches the output: load impedance over the
            // series path of load, inductor, switch resistance and Rsense.
            return ZLoad_result / (ZLoad_result + ZL_result + ZIn_result+Rsense);
        }
        private Complex Xls(double freq) //CHECKED, appears okay
        {
            Complex Sresult = S(freq);
            Complex numerator;
            Complex denominator; 
            // Kc times a zero at 153 kHz over a pole at 90 kHz; the ratio tends to Kc at low
            // frequency and to Kc·90/153 ≈ 1.14 well above both corners.
            numerator = Kc * (1 + (Sresult / (153000 * 2 * Math.PI))); //153kHz
            denominator = 1 + ((Sresult) / (90000 * 2 * Math.PI)); //90kHz
            return numerator / denominator;
        }
        private Complex Gvd(double Vin, double Iout, double freq)
        {

            Complex Gvd, Hd_result;
            Complex Sresult = S(freq);
            Complex numerator; Complex denominator;
            Hd_result = Hd(Vin, Iout, freq);
            numerator = 1 + _capacitor1.Value * _capacitor1.MaxESR * Sresult;
            denominator = 1 + a1(Vin, Iout) * Sresult + a2(Vin, Iout) * Sresult;
            Gvd = Hd_result * (numerator / denominator);
            return Gvd;
        }
        private Complex Hd(double Vin,double Iout, double freq)
        {
            Complex Gd0_Result = Gd0(Vin, Iout) * Xls(freq);
            double a = (Mc(Vin, Iout) + Mn(Vin, Iout)) * Ts * Rc;
            double b = _resistanceLoad;
            double c = _resistanceLoad + _inductor.DCR;
            return (Gd0_Result * b) / (a * c);
        }
        private double Gd0(double Vin, double Iout) //acurately tested for DCM
        {
            double M_dis = Mdis(Vin,Iout);
            double DutyCycle = DutyCycleFinal(Vin, Iout);
            double BotHalf = (2.0 * _voltsOut) / DutyCycle;
            double TopHalf = (1.0 - M_dis) / (2.0 - M_dis);
            return BotHalf * TopHalf;
        }
        private double a2(double Vin, double Iout)
        {
            double one = ((_capacitor1.MaxESR / (double)_capacitor1.Quantity ) + _resistanceLoad);
            double two = (_inductor.DCR + _resistanceLoad * (2 - Mdis(Vin, Iout)));
            return one / two;
        }
        private double a1(double Vin, double Iout)
        {
            double a, a1_top, a1_bot, one, two, three;
            double M_dis = Mdis(Vin, Iout);
            one = (_capacitor1.MaxESR / (double)_capacitor1.Quantity + _resistanceLoad); //cannot put /N inside parantheses as z approaches 0, divide by zero result
            two = (_inductor.DCR + _resistanceLoad * (2.0 - M_dis));
            three = Math.Pow(_resistanceLoad, 2.0);
            a1_top = _inductor.Value + _capacitor1.Value * (double)_capacitor1.Quantity * ((one * two) - three); //recall, z1
            a1_bot = _inductor.DCR + _resistanceLoad * (2.0 - M_dis);
            a = a1_top / a1_bot;
            return a;
        }
        private double Mdis(double Vin, double Iout)
        {
            double DcFinal = DutyCycleFinal(Vin,Iout);
            return 2.0 / (1.0 + (Math.Sqrt(1.0 + (8 *_inductor.Value / (Ts * _resistanceLoad * Math.Pow(DcFinal,2.0)))))); //M=f
        }
        protected double tDelay(double Vin, double Iout)
        {
            // Total loop delay: fixed modulator delay plus gate switching time, used in the Fm
            // exponential and, with TdIsense added, in Mc's time argument.
            return tDmod + tdFetSw(Vin, Iout);
        }
        protected double tdFetSw(double Vin, double Iout)
        {
            double t1_result = t1(Vin);
            double t2_result = t2(Vin, Iout);
            double t3_result = t3(Vin, Iout);
            return t1_result + t2_result + t3_result;
        }
        protected double t2(double Vin, double Iout)
        {
            double VgateDriver = VgateDrv(Vin);
            double VgsMiller_result = VgsMiller(Vin, Iout);
            double Ig2_result = Ig2(Vin, Iout);
            // Miller-rise time: gate charge over drive level, times the plateau step over Ig2.
            // Example: 5 V drive and 3 A peak give a 1.16 V plateau, Ig2 ≈ 1.29 A and t2 ≈ 0.09
            // ns.
            return (QgSw / VgateDriver) * ((VgsMiller_result - Vthreshold) / Ig2_result);
        }

        protected double t3(double Vin, double Iout)
        {
            double VgateDriver = VgateDrv(Vin);
            double Ig3_result = Ig3(Vin, Iout);
            return (QgdSw / VgateDriver) * (Vin / Ig3_result);
        }
        protected double Ig3(double Vin, double Iout)
        {
            double VgateDriver = VgateDrv(Vin);
            double VgsMiller_result = VgsMiller(Vin, Iout);
            return (VgateDriver - VgsMiller_result) / (RgSw + RgdHi);
        }
        protected double Ig2(double Vin, double Iout)
        {
            double VgateDriver = VgateDrv(Vin);
            double VgsMiller_result = VgsMiller(Vin, Iout);
            // Drive current during the Miller rise takes the mean of plateau and threshold
            // voltages as the gate level.
            return (VgateDriver - .5 * (VgsMiller_result + Vthreshold)) / (RgSw + RgdHi);
        }
        protected double VgsMiller(double Vin, double Iout)
        {
            // Plateau voltage: threshold plus the gate voltage needed to carry the peak switch
            // current at transconductance Gfs.
            return Vthreshold + Isw_pk(Vin, Iout) / Gfs;//CCM, Similar to Vpl
        }
        protected double t1(double Vin)
        {
            double VgateDriver = VgateDrv(Vin);
            double Ig1_result = Ig1(Vin);
            // Example: 5 V drive gives Ig1 = (5 − 1.1)/3 = 1.3 A and t1 = 3.9 × 10 nC / (1.1 × 1.3
            // A) ≈ 27 ns.
            return ((VgateDriver - Vthreshold) * QgSw) / (Vthreshold * Ig1_result);
        }
        protected double Ig1(double Vin)
        {
            double VgateDriver = VgateDrv(Vin);
            return (VgateDriver - Vthreshold) / (RgSw + RgdHi);
        }
        protected double VgateDrv(double Vin)
        {
            double VgateDrv;
            // Above 5.5 V input the driver uses the fixed 5 V bias; at or below it the drive is
            // Vin − 0.5, for example 4.5 V at 5 V input.
            if (5.5 < Vin)
            {
                VgateDrv = Vbias;
            }
            else
            {
                VgateDrv = Vin - .5;
            }
            return VgateDrv;
        }
        protected double Zin(double Vin, double Iout)
        {
            double DutyCycle = DutyCycleFinal(Vin, Iout);
            // Top-FET resistance weighted by the duty cycle, as averaged over the period.
            return _resistanceFETtop * DutyCycle;
        }
        protected Complex He(double Freq)
        {
            Complex Fn_result = S(Freq);
            Complex Fntimes;
            Fntimes =  Fn_result * Ts;
            // Sampling gain s·Ts/(exp(s·Ts) − 1): it tends to 1 at low frequency, and at half the
            // switching frequency s·Ts = jπ gives −jπ/2, magnitude about 1.57.
            return (Fn_result * Ts) / (Complex.Pow(Math.E, Fntimes) - 1);
        }

        protected Complex S(double Freq)
        {
            Complex S, i;
            i = new Complex(0, 1.0);
            // s = j·2π·f on the imaginary axis.
            S = 2 * Math.PI * i * Freq;
            return S;
        }

        protected Complex Fm(double Vin, double Iout, double Freq)
        {
            double Mn_Mc_Ts;
            Complex sTd_Fm;
            Complex sTdtimes;
            Complex e_sTd;
            double Mn_result = Mn(Vin, Iout);
            double Mc_result = Mc(Vin, Iout);
            Complex S_result = S(Freq);
            sTdtimes = -1 * S_result * tDelay(Vin, Iout);
            e_sTd =  Complex.Pow(Math.E, sTdtimes);
            sTd_Fm = e_sTd;
            Mn_Mc_Ts = ((Mc_result + Mn_result) * Ts);
            // Modulator gain: the delay term exp(−s·tDelay) over the summed sensed and
            // compensation slopes times Ts, so steeper slopes lower the gain.
            return sTd_Fm / Mn_Mc_Ts;           
        }
        protected double Mn(double Vin, double Iout) //CHECKED, looks okay
        {
            // Sensed current slope: sense gain times the on-time inductor slope. Example: 50 µA/A
            // × 860 kA/s = 43 A/s.
            return Acs * DeltaILon(Vin, Iout);
        }

        protected double Mc(double Vin, double Iout) //Gidel Approximation
        {
            double scale = 1.263483e-05 / k1;
            // Mc is the derivative of scale·exp(k1·t/6.4e-07) at t = Ton + Tdc, formed as a
            // forward difference over Tinterval. Because Tinterval is tiny, slopeStep is close to
            // k1/6.4e-07 and the k1 in scale largely cancels, so k1 acts mostly through the
            // exponent.
            double slopeExp = Math.Pow(Math.E, k1 / 6.4e-07 * (Ton(Vin, Iout) + Tdc(Vin, Iout)));
            double slopeStep = (Math.Pow(Math.E, k1 / 6.4e-07 * Tinterval) - 1) / Tinterval;
            return scale * slopeExp * slopeStep;
        }
        protected double Tdc(double Vin, double Iout)
        {
            // Time offset for the ramp: loop delay plus the current-sense delay.
            return (tDelay(Vin, Iout) + TdIsense);
        }
        protected Complex XeaOl(double freq) //CHECKED, looks good
        {
            Complex S_result;
            double denominator1 = 1 / Req;
            S_result = S(freq);
            // Transconductance into Req parallel with Ceq: the DC value is −gm·Req = −5075 (about
            // 74 dB), with a single pole near 11 kHz.
            return -gm / (denominator1 + Ceq * S_result);
        }
        protected Complex XeaCl(double freq) //CHECKED, Looks good ("Multiply the above result because divider in SS" I believe)
        {
            // XeaCl adapted from spreadsheet, roughly, also deals with '1.01' for the divider for ~1V Vrefs
            Complex XeaCl;
            Complex Zd_result;
            Complex Zin_ea_result;
            double up_gm;
            Complex up;
            double R_3 = _R3;
            double C_6 = _C6;
            double C_7 = _C7;
            Complex p1;
            Complex S_result;
            Complex p2;
            Complex p3;
            double p4;
            S_result = S(freq);
            Zd_result = Zd(freq);
            up_gm = -gm;
            up =  Zd_result;
            // Admittance of the R3–C6 series branch.
            p1 = 1 / (R_3 + 1 / (S_result * C_6));
            p4 = 1 / Req;
            p2 =  S_result * Ceq + S_result * C_7;
            // Total admittance at the amplifier output: the R3–C6 branch, Req, and Ceq with C7,
            // all in parallel; −gm/p3 is the amplifier-plus-compensation gain.
            p3 = p1 + p4 + p2;
            Zin_ea_result = Zin_ea(freq);
            Complex low = Zd_result + Zin_ea_result;
            // Up to 1% above Vref the output is taken as undivided and the divider ratio is
            // skipped; otherwise the gain is scaled by Zd/(Zd + Zin_ea). Example: Vref 0.8 V puts
            // the threshold at 0.808 V.
            if (_voltsOut <= _voltsReference * 1.01)
            {
                XeaCl = up_gm / p3;
            }
            else
            {
                XeaCl = up * up_gm / (p3 * low);
            }
            return XeaCl;
        }
        private Complex Zd(double freq)
        {
            Complex s_result = S(freq);
            Complex s_num = _R2;
            Complex s_denom = 1 / (s_result * C2) + R2;
            // Parallel combination of the base _R2 and the R2 + 1/(s·C2) branch.
            return 1 / ((1 / s_num) + (1 / s_denom));
        }
        private Complex Zin_ea(double freq)
        {
            Complex S_result = S(freq);
            double num1 = _R1;
            double rag = _R_1;
            double cag = _C_1;
            // R_1 in series with C_1 (read from its backing field), placed in parallel with the
            // base _R1 below.
            Complex RagCag = (1 / (S_result * cag) + rag);
            Complex recip = 1 / RagCag;
            Complex topLevel = 1 / num1 + recip;
            return 1 / topLevel;
        }
        #endregion
    }
}
