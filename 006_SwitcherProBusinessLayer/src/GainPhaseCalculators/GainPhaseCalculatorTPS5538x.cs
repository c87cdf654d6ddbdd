/*
 * Models the small-signal loop of a switching regulator as complex frequency responses and reports
 * gain in dB and phase, plus a crossover frequency and a compensation resistor. SetInputParameters
 * stores the switching period Ts and the step Tinterval, then hands the rest to the base
 * GainPhaseCalculator, so it must run before any frequency method. Tv picks a discontinuous-mode
 * model or a current-mode model from the load current and builds it from duty-cycle, slope, delay
 * and impedance helpers. XeaOl and XeaCl model the transconductance error amplifier. All helpers
 * read the same inherited operating point and the two capacitor objects.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using System;
using System.Linq;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// Overrides the base calculator's gain, phase, crossover and compensation steps with the
    /// models in this class.
    /// </summary>
    public class GainPhaseCalculatorTPS5538x : GainPhaseCalculator
    {
        //Define constants
        #region
        private const double R2 = 1e+21;
        /// <summary>
        /// C2 and R2 form the series branch in Zd; with R2 this large, that branch adds almost
        /// nothing beside _R2.
        /// </summary>
        private const double C2 = 1e-19;
        private const double Ix = 3.25e-6;
        private const double Cx = 1.6e-11;
        private const double Rx = 40000;
        private const double k2 = 2;
        private const double k3 = 0;
        private const double QgSw = 10e-9;
        private const double QgsSw = 0d;
        /// <summary>
        /// Because this is zero, t3 always returns zero, so the FET delay comes from t1 and t2
        /// only.
        /// </summary>
        private const double QgdSw = 0;
        private const double QossSw = 0;
        private const double Vthreshold = 1.1;
        /// <summary>
        /// Upper bound for VgateDrv; below Vin = 5.5 the drive follows Vin - 0.5 instead.
        /// </summary>
        private const double Vbias = 5;
        /// <summary>
        /// RgdHi + RgSw, 3 ohms in total, divides every gate-current estimate (Ig1, Ig2, Ig3).
        /// </summary>
        private const double RgdHi = 2;
        private const double RgdLo = 1;
        private const double RgSw = 1;
        private const double Gfs = 50; //FET transf conductance.
        /// <summary>
        /// Used twice: as the e^(-s·TdIsense) delay inside Ti and as an addend in Tdc.
        /// </summary>
        private const double TdIsense = 10e-9;
        /// <summary>
        /// Divides the current-mode gain in Tv and the discontinuous-mode gain in Hd.
        /// </summary>
        private const double Rc = 9500;
        private const double gm = 320e-6;
        /// <summary>
        /// With gm this sets the error amplifier's DC gain: 320e-6 × 17.5e6 = 5600, the same figure
        /// stored in Aol.
        /// </summary>
        private const double Req = 17.5e6;
        private const double Ceq = 827e-15;
        private const double Rforce = 10000000000000000;
        private const double Cforce = 0;
        /// <summary>
        /// Scales Vin in Ti and turns the inductor slope into the sensed slope in Mn.
        /// </summary>
        private const double Acs = 50e-6;
        private const double Idcoffset = 8e-6;
        private const double tClock = 158.7e-9;
        private const double tDead = 145e-9;
        private const double tDmod = 20e-9;
        /// <summary>
        /// DC gain of Xls, where s tends to zero.
        /// </summary>
        private const double Kc = 1.94382;
        private const double Fpls = 90e3;
        #endregion
     
        /// <summary>
        /// Output capacitor bank: ZC1 multiplies its capacitance by Quantity and divides its ESR by
        /// Quantity, and Gvd, a1 and a2 also read it.
        /// </summary>
        public Capacitor _capacitor1;
        /// <summary>
        /// Second output capacitor, used only in ZC2 and treated as a single part there.
        /// </summary>
        public Capacitor _capacitor2;
        /// <summary>
        /// Exponent factor in Mc, set by the virtual SetK1.
        /// </summary>
        public double k1;
        /// <summary>
        /// Open-loop amplifier gain used only by CalcValueForR3Type2CompBasedOnCrossOverFreq.
        /// </summary>
        double Aol;
        /// <summary>
        /// Ts / 1e7, the step of the forward difference in Mc.
        /// </summary>
        double Tinterval;
        /// <summary>
        /// Switching period 1/FreqSW; Ti declares a local Ts that hides this field inside that
        /// method only.
        /// </summary>
        double Ts;
        double _Rsense;
        double _C_1;
        double _C_2;
        double _R_1;
        double _R_2;

        /// <summary>
        /// Like C_2, R_1, R_2 and Rsense, the setter silently ignores negative values and keeps the
        /// previous value, zero by default.
        /// </summary>
        public double C_1
        {
            get { return _C_1; }
            set
            {
                if (value >= 0)
                {
                    _C_1 = value;
                }
            }
        }
        public double C_2
        {
            get { return _C_2; }
            set
            {
                if (value >= 0)
                {
                    _C_2 = value;
                }
            }
        }
        public double R_1
        {
            get { return _R_1; }
            set
            {
                if (value >= 0)
                {
                    _R_1 = value;
                }
            }
        }
        public double R_2
        {
            get { return _R_2; }
            set
            {
                if (value >= 0)
                {
                    _R_2 = value;
                }
            }
        }
        /// <summary>
        /// Series sense resistance, subtracted in DeltaILon and added in the XLC divider
        /// denominator.
        /// </summary>
        public double Rsense 
        {
            get { return _Rsense; }
            set
            {
                if (value >= 0)
                {
                    _Rsense = value;
                }
            }
        }
        /// <summary>
        /// SetK1 is virtual and called here, so a derived override runs before any derived
        /// constructor body.
        /// </summary>
        public GainPhaseCalculatorTPS5538x()
        {
            SetK1();
            // Equals gm·Req (320e-6 × 17.5e6), the DC magnitude of XeaOl.
            Aol = 5600.000000000001;
            _capacitor1 = new Capacitor();
            _capacitor2 = new Capacitor();
        }
        public virtual void SetK1()
        {
            k1 = .985;
        }
        /// <summary>
        /// Example: FreqSW = 500 kHz gives Ts = 2 µs and Tinterval = 2e-13 s.
        /// </summary>
        public override OperationResult SetInputParameters(double Vin, double Vout, double Vref, double Iout, double RdsonTtotal, double FreqSW, double L, double ResistanceL, double CapValue, int CapQty, double CapESRMax, double KPWM_val, Amplifier ErrorAmpInstance, double Kagr_Val, double PhaseTarget, double LowSideDiodeVoltage, Controller _Cont, int numberOfPhases, double RTopDividerValue, double RBotDividerValue)
        {
            _Controller = _Cont;
            Ts = 1 / FreqSW;
            Tinterval = Ts / 10000000;  
            return base.SetInputParameters(Vin, Vout, Vref, Iout, RdsonTtotal, FreqSW, L, ResistanceL, CapValue, CapQty, CapESRMax, KPWM_val, ErrorAmpInstance, Kagr_Val, PhaseTarget, LowSideDiodeVoltage, _Cont, numberOfPhases, RTopDividerValue, RBotDividerValue);
        }
        /// <summary>
        /// Finds the frequency where the power-stage phase reaches -175 + _phaseMarginTarget, by
        /// bisection between 1 kHz and _kAgressive·freqSwitching. A phase above the limit raises
        /// the lower bound and one below it lowers the upper bound. Example: target 45 gives a
        /// limit of -130; with an upper limit of 200 kHz, 20 halvings shrink the interval to
        /// (200000 - 1000)/2^20 ≈ 0.19 Hz.
        /// </summary>
        protected override void calcFreqCrossover()
        {
            double gain;
            double freqLowLimit = 1000;
            double freqHighLimit = _kAgressive * freqSwitching;
            double freq = freqHighLimit;    
            double LowLimit = -175.0 + _phaseMarginTarget;
            int iterator = 0;  

            // If even the upper limit still has phase above the limit, that upper limit is used
            // and no search runs.
            CalcPhasePowerStage(freq, out gain);   
            if (gain > LowLimit)
            {
                _freqCrossOverTarget = freq;  
                return;
            }

            int gainInt = Convert.ToInt16(Math.Round(gain));
            // The loop runs the full 20 passes unless a phase lands exactly on LowLimit.
            // Convert.ToInt16 throws if the rounded phase falls outside the Int16 range.
            while (iterator < 20) 
            { 
                iterator++;                                
                // Midpoint of the current bracket.
                freq = (freqLowLimit + freqHighLimit) / 2;
                CalcPhasePowerStage(freq, out gain);
                gainInt = Convert.ToInt16(Math.Round(gain));
                if (gain > LowLimit)
                {
                    freqLowLimit = freq;
                }
                else if (gain < LowLimit)
                {
                    freqHighLimit = freq;
                }
                else 
                {
 
                    _freqCrossOverTarget = freq;
                    break;
                }
            }
            // After the loop ends, whether by an exact match or by reaching 20 passes, the last
            // frequency tried becomes the target.
            _freqCrossOverTarget = freq;
        }
        /// <summary>
        /// Runs CalcFreqLCCorner but always returns 1000 Hz, the same floor calcFreqCrossover
        /// starts from.
        /// </summary>
        protected override double CalcLowLimitForCrossOver()
        {
            CalcFreqLCCorner();
            return 1000;
        }
        /// <summary>
        /// Compensation gain in dB: 20·log10 of the XeaCl magnitude.
        /// </summary>
        protected override OperationResult CalcAmplitudeCompensation(double freq, out double Gain)
        {
            Complex XeaCl_calc = XeaCl(freq);
            double tempGain = 20.0 * Math.Log10(Math.Abs(XeaCl_calc.mag));
            Gain = tempGain;
            return new OperationResult(true, "CalcAmplitudeCompensation Complete.");
        }
        /// <summary>
        /// Takes the angle of XeaCl as is, with none of the wrapping CalcPhasePowerStage applies.
        /// </summary>
        protected override OperationResult CalcPhaseCompensation(double freq, out double Phase)
        {
            Complex XeaCl_calc = XeaCl(freq);
            Phase = XeaCl_calc.Angle();
            return new OperationResult(true, "CalcPhaseCompensation Complete.");
        }
        /// <summary>
        /// Power-stage gain in dB from the magnitude of Tv at the stored operating point.
        /// </summary>
        protected override OperationResult CalcAmplitudePowerStage(double freq, out double Gain)
        {
            Complex Tv_calc = Tv(_voltsIn, _currentOut, freq, _voltsOut);
            double tempGain = 20.0 * Math.Log10(Math.Abs(Tv_calc.mag));
            Gain = tempGain;
            return new OperationResult(true, "CalcAmplitudePowerStage Complete.");
        }
        /// <summary>
        /// Sets _R3 so the compensation offsets the power-stage gain at the crossover target. Since
        /// Req/Aol = 1/gm = 3125, Vout 3.3, Vref 0.8 and a stage gain of -20 dB (0.1 linear) give
        /// 3.3·3125/(0.8·0.1) ≈ 128.9 kΩ.
        /// </summary>
        protected override void CalcValueForR3Type2CompBasedOnCrossOverFreq()
        {
            double XMOD_GAIN = 0.0;
            CalcAmplitudePowerStage(_freqCrossOverTarget, out XMOD_GAIN);
            double XMOD_GAIN_Linear = Math.Pow(10, XMOD_GAIN / 20.0);
            _R3 = _voltsOut * Req / (Aol * _voltsReference * XMOD_GAIN_Linear);
        }
        /// <summary>
        /// A positive angle is shifted down by 360, so 30 becomes -330, which keeps the phase
        /// non-positive for the comparison against LowLimit.
        /// </summary>
        protected override OperationResult CalcPhasePowerStage(double freq, out double Phase)
        {
            Complex Tv_calc = Tv(_voltsIn, _currentOut, freq, _voltsOut);
            Phase = Tv_calc.Angle();
            if (Phase > 0)
            {
                Phase = Phase - 360;
            }
            return new OperationResult(true, "CalcPhasePowerStage Complete.");
        }
        /// <summary>
        /// Open-loop error-amplifier gain in dB; at low frequency 20·log10(5600) ≈ 75 dB.
        /// </summary>
        protected override OperationResult CalcAmplitudeErrorAmplifier(double freq, out double Gain)
        {
            double eaGainDB;
            Complex Xeaol = XeaOl(freq);
            eaGainDB = 20.0 * Math.Log10(Math.Abs(Xeaol.mag));
            Gain = eaGainDB;
            return new OperationResult(true, "CalcAmplitude Error Amplifier completed.");
        }
        /// <summary>
        /// Zeroes all pole, zero and integrator-crossover results and reports success without
        /// computing any of them.
        /// </summary>
        public override OperationResult CalcPolesNZeroesType2BasedOnComponents()
        {
            _Fz1 = 0;
            _Fz2 = 0;
            _Fp1 = 0;
            _Fp2 = 0;
            _freqIntegratorPoleCrossOver = 0;
            return new OperationResult(true, "Poles N Zeroes calculated successfully");
        }
        /// <summary>
        /// Parallel combination of a load conductance Iout/Vout and both capacitor branches,
        /// inverted back to an impedance; 10 A at 5 V gives 2 S, or 0.5 Ω, before the capacitors.
        /// </summary>
        protected Complex ZLoad(double freq, double Iout, double Vout)
        {
            Complex Z_Load = Iout / Vout + 1/ZC1(freq) + 1/ZC2(freq);
            return Complex.Pow(Z_Load, -1);  
        }
        /// <summary>
        /// Inductor impedance sL plus its DC resistance.
        /// </summary>
        protected Complex ZL(double freq) //calculate impedance for output inductor
        {
            Complex s = S(freq);
            return s * _inductor.Value + _inductor.DCR;
        }
        /// <summary>
        /// A zero capacitance is written back into _capacitor1 as 1 pF, so the change persists.
        /// Example: 4 parts of 22 µF and 8 mΩ act as 88 µF with 2 mΩ ESR.
        /// </summary>
        protected Complex ZC1(double freq)
        {
            if (_capacitor1.Value == 0) //Do not allow dividing by zero.
            {
                _capacitor1.Value = 1E-12;
            }
            Complex s = S(freq);
            return 1 / (s * (_capacitor1.Value * _capacitor1.Quantity)) + _capacitor1.MaxESR / _capacitor1.Quantity;
        }
        protected Complex ZC2(double freq)
        {
            if (_capacitor2.Value == 0) //Do not allow dividing by zero.
            {
                _capacitor2.Value = 1E-12;
            }
            Complex s = S(freq);
            return 1 / (s * _capacitor2.Value) + _capacitor2.MaxESR;  
        }
        /// <summary>
        /// (Vout + Iout·DCR + Vd)/(Vin - Iout·Rtop + Vd). Example: Vin 12, Vout 3.3, 5 A, DCR 0.01,
        /// Rtop 0.02, Vd 0 gives 3.35/11.9 ≈ 0.28.
        /// </summary>
        protected double DutyCycleCCM(double Vin, double Iout)  //calculate Duty Cycle  
        {                                                                                                       //CCM>Continuous Conduction Mode            
            return (voltsOut + (currentOut * _inductor.DCR) + _voltageDropDiode) / (Vin - (currentOut * _resistanceFETtop) + _voltageDropDiode);
        }
        /// <summary>
        /// Lossless duty cycle, (Vout + Vd)/(Vin + Vd).
        /// </summary>
        protected double DutyCycleCCM_DCM(double Vin) //calculate Duty Cycle at the edge between CCM and DCM      
        {                                                                                          
            return (voltsOut + _voltageDropDiode) / (Vin + _voltageDropDiode);
        }
        /// <summary>
        /// Half the ripple at the boundary duty: Ts·D·(Vin - Vout)/(2L). With Ts 2 µs, L 1 µH, Vin
        /// 12, Vout 3.3 and Vd 0, D = 0.275 and the boundary is about 2.39 A.
        /// </summary>
        protected double IoutDCM_Boundary(double Vin)
        {
            double DutyCycle = DutyCycleCCM_DCM(Vin);
            return Ts * DutyCycle * (Vin - _voltsOut) / (2 * _inductor.Value);
        }
        /// <summary>
        /// Same quantity as IoutDCM_Boundary when _voltageDropDiode is zero; with a diode drop the
        /// two limits differ and bound the blend zone in DutyCycleFinal.
        /// </summary>
        protected double IoutDCM_Full(double Vin)
        {
            return ((Vin - _voltsOut) * _voltsOut * Ts) / (Vin * 2 * _inductor.Value);
        }
        /// <summary>
        /// Discontinuous-mode duty: sqrt(2·L·Iout·Vout/(Ts·Vin·(Vin - Vout))); zero load gives zero
        /// duty.
        /// </summary>
        protected double DutyCycleDCM(double Vin, double Iout)   //calculate Duty cycle if in DCM
        {
            double fractionNumerator = 2 * _inductor.Value * Iout * _voltsOut;
            double fractionDenominator = Ts * Vin * (Vin - _voltsOut);
            return Math.Sqrt(fractionNumerator / fractionDenominator);
        }
        /// <summary>
        /// Picks the duty model by load current: below IoutDCM_Full it uses the discontinuous
        /// formula, above IoutDCM_Boundary the continuous one. Between the two it blends them
        /// linearly; a current halfway across the band gives the mean of both duties.
        /// </summary>
        protected double DutyCycleFinal(double Vin, double Iout)
        {
            double fraction1 = 0;
            double fraction2 = 0;
            double temp4 = 0;
            double finalDutyCycle = 0;
            double temp6 = IoutDCM_Full(Vin);
            if (Iout < temp6)
            {
                finalDutyCycle = DutyCycleDCM(Vin, Iout);
            }
            else if (Iout > IoutDCM_Boundary(Vin))
            {
                finalDutyCycle = DutyCycleCCM(Vin, Iout);
            }

            else
            {
                fraction1 = DutyCycleDCM(Vin, Iout);
                fraction2 = DutyCycleCCM(Vin, Iout);
                temp4 = IoutDCM_Boundary(Vin);
                finalDutyCycle = fraction1 + (fraction2 - fraction1) * ((Iout - temp6) / (temp4 - temp6));
            }
            return finalDutyCycle;
        }
        protected double Ton(double Vin, double Iout) //calculate On Time
        {
            return DutyCycleFinal(Vin, Iout) * Ts;
        }
        /// <summary>
        /// Returns the inductor current's rising slope in A/s: net voltage across L after FET, DCR
        /// and sense drops, divided by L.
        /// </summary>
        protected double DeltaILon(double Vin, double Iout) //calculate Ripple current value during on time
        {
            return (Vin - _voltsOut - (Iout * (_resistanceFETtop + _inductor.DCR + Rsense))) / _inductor.Value;
        }
        /// <summary>
        /// Slope times on-time gives the peak-to-peak ripple.
        /// </summary>
        protected double DeltaILpk(double Vin, double Iout) //calculate Ripple current value at Peak during on time
        {
            return DeltaILon(Vin, Iout) * Ton(Vin, Iout);
        }
        /// <summary>
        /// Peak switch current is the load current plus half the ripple; VgsMiller feeds on this.
        /// </summary>
        protected double Isw_pk(double Vin, double Iout)
        {
            return Iout + DeltaILpk(Vin, Iout) / 2;
        }
        /// <summary>
        /// Current-loop gain: sensed gain Vin·Acs, the sense delay, the sampling term He and the
        /// modulator Fm, divided by the series impedance of load, inductor and Zin.
        /// </summary>
        protected Complex Ti(double Vin, double Iout, double freq, double Vout)
        {
            Complex s = S(freq);
            Complex Ts;
            Complex ZsL;
            Complex TDEL = -TdIsense * s;
            Ts = Vin * Acs * Complex.Pow(Math.E, TDEL) * He(freq) * Fm(Vin, Iout, freq);
            ZsL = ZLoad(freq, Iout, Vout) + ZL(freq) + Zin(Vin, Iout);
            return Ts / ZsL;
        }
        /// <summary>
        /// Below IoutDCM_Boundary the discontinuous model Gvd is used; otherwise the current-mode
        /// form divides the open path by (1 + Ti) and by Rc.
        /// </summary>
        protected Complex Tv(double Vin, double Iout, double freq, double Vout)
        {
            Complex Tv;
            if (Iout < IoutDCM_Boundary(Vin))
            {
                Tv = Gvd(Vin, Iout, freq);
            }
            else
            {
                Tv = Vin * Fm(Vin, Iout, freq) * XLC(Vin, Iout, freq, Vout) * Xls(freq) / ((1.0 + Ti(Vin, Iout, freq, Vout)) * Rc);
            }
            return Tv;
        }
        /// <summary>
        /// Voltage-divider ratio of the load against inductor, switch and sense resistance.
        /// </summary>
        private Complex XLC(double Vin, double Iout, double freq, double Vout)
        {
            Complex ZsLoad = ZLoad(freq, Iout, Vout);
            return ZsLoad / (ZsLoad + ZL(freq) + Zin(Vin, Iout) + Rsense);
        }
        /// <summary>
        /// One zero and one pole with DC gain Kc; at high frequency the gain tends to
        /// Kc·565486.68/961327.35 ≈ 1.14.
        /// </summary>
        private Complex Xls(double freq)
        {
            Complex Xls_num;
            Complex Xls_den;
            Complex s = S(freq);
            Xls_num = Kc * (1 + s / 961327.3519984767);
            Xls_den = 1 + s / 565486.6776461628;
            return Xls_num / Xls_den;
        }
        /// <summary>
        /// Discontinuous-mode control-to-output gain: Hd times an ESR zero from _capacitor1's
        /// single-part value and ESR, over a denominator built from a1 and a2.
        /// </summary>
        private Complex Gvd(double Vin, double Iout, double freq)
        {
            Complex Num_GVD;
            Complex Zero_GVD;
            Complex Den_GVD;
            Complex s = S(freq);
            Num_GVD = Hd(Vin, Iout, freq);
            Zero_GVD = 1 + _capacitor1.Value * _capacitor1.MaxESR * s;
            Den_GVD = 1 + a1(Vin, Iout) * s + a2(Vin, Iout) * s;
            return Num_GVD * (Zero_GVD / Den_GVD);
        }
        /// <summary>
        /// Gd0·Xls over the modulator slope term (Mc + Mn)·Ts·Rc, scaled by R/(R + DCR) for the
        /// inductor loss.
        /// </summary>
        private Complex Hd(double Vin, double Iout, double freq)
        {
            Complex Hd_num = Gd0(Vin, Iout) * Xls(freq);
            double Hd_den1 = (Mc(Vin, Iout) + Mn(Vin, Iout)) * Ts * Rc;
            double Hd_den2 = _resistanceLoad;
            double Hd_den3 = _resistanceLoad + _inductor.DCR;
            return Hd_num * Hd_den2 / (Hd_den1 * Hd_den3);
        }
        /// <summary>
        /// 2·Vout/D·(1 - M)/(2 - M) with M from Mdis.
        /// </summary>
        private double Gd0(double Vin, double Iout)
        {
            double MDis = Mdis(Vin, Iout);
            double Dcycle = DutyCycleFinal(Vin, Iout);
            double Gd0_1 = 2 * _voltsOut / Dcycle;
            double Gd0_fracnum = 1 - MDis;
            double Gd0_fracden = 2 - MDis;
            double Gd0_frac = Gd0_fracnum / Gd0_fracden;
            return Gd0_1 * Gd0_frac;
        }
        private double a2(double Vin, double Iout)
        {
            double a2_num = _capacitor1.MaxESR / _capacitor1.Quantity + _resistanceLoad;
            double a2_den = _inductor.DCR + _resistanceLoad * (2 - Mdis(Vin, Iout));
            return a2_num / a2_den;
        }
        private double a1(double Vin, double Iout)
        {
            double a1_num;
            double a1_den;
            double a1_den1;
            double a1_den2;
            double MDis = Mdis(Vin, Iout);
            a1_den1 = (_capacitor1.MaxESR / _capacitor1.Quantity + _resistanceLoad) * (_inductor.DCR + _resistanceLoad * (2 - MDis));
            a1_den2 = Math.Pow(_resistanceLoad, 2);
            a1_num = _inductor.Value + _capacitor1.Value * _capacitor1.Quantity * (a1_den1 - a1_den2);
            a1_den = _inductor.DCR + _resistanceLoad * (2 - MDis);
            return a1_num / a1_den;
        }
        /// <summary>
        /// 2/(1 + sqrt(1 + 8L/(Ts·R·D²))), below 1 for positive inputs. Example: L 1 µH, Ts 2 µs, R
        /// 1 Ω, D 0.25 gives sqrt(65) ≈ 8.06 and M ≈ 0.22.
        /// </summary>
        private double Mdis(double Vin, double Iout)
        {
            double Dcycle = DutyCycleFinal(Vin, Iout);
            return 2 / ((1 + (Math.Sqrt(1 + (8 * _inductor.Value) / (Ts * _resistanceLoad * Math.Pow(Dcycle, 2))))));
        }
        /// <summary>
        /// Modulator delay plus FET switching delay; Tdc adds the sense delay on top of this.
        /// </summary>
        protected double tDelay(double Vin, double Iout)
        {
            return tDmod + tdFetSw(Vin, Iout);
        }
        protected double tdFetSw(double Vin, double Iout) //Fet Switch On time plus delay calculations
        {
            return t1(Vin) + t2(Vin, Iout) + t3(Vin, Iout);
        }
        /// <summary>
        /// Time to charge the gate from threshold to the Miller plateau at current Ig2.
        /// </summary>
        protected double t2(double Vin, double Iout) //calculate Fet Switch On time
        {
            return QgSw / VgateDrv(Vin) * ((VgsMiller(Vin, Iout) - Vthreshold) / Ig2(Vin, Iout));
        }
        protected double t3(double Vin, double Iout)
        {
            return QgdSw / VgateDrv(Vin) * ((Vin) / Ig3(Vin, Iout));
        }
        protected double Ig3(double Vin, double Iout)
        {
            return (VgateDrv(Vin) - VgsMiller(Vin, Iout)) / (RgdHi + RgSw);
        }
        protected double Ig2(double Vin, double Iout)
        {
            // Uses the midpoint between threshold and plateau voltage as the average gate-source
            // voltage over t2.
            return (VgateDrv(Vin) - 0.5 * (VgsMiller(Vin, Iout) + Vthreshold)) / (RgdHi + RgSw);
        }
        /// <summary>
        /// Threshold plus peak current over Gfs: 10 A adds 0.2 V, giving 1.3 V.
        /// </summary>
        protected double VgsMiller(double Vin, double Iout)
        {
            return Vthreshold + Isw_pk(Vin, Iout) / Gfs;
        }
        /// <summary>
        /// Ig1 cancels the (VgateDrv - Vthreshold) factor, so this reduces to 3·QgSw/Vthreshold ≈
        /// 27.3 ns, whatever Vin is.
        /// </summary>
        protected double t1(double Vin) //calculate Fet Swith Off time
        {
            return (VgateDrv(Vin) - Vthreshold) * QgSw / (Vthreshold * Ig1(Vin));
        }
        protected double Ig1(double Vin)
        {
            return (VgateDrv(Vin) - Vthreshold) / (RgdHi + RgSw);
        }
        /// <summary>
        /// min(Vbias, Vin - 0.5): Vin 12 gives 5 V, Vin 4 gives 3.5 V.
        /// </summary>
        protected double VgateDrv(double Vin)
        {
            double VgateDrv;
            if (Vbias + 0.5 < Vin)
                VgateDrv = Vbias;
            else
                VgateDrv = Vin - 0.5;
            return VgateDrv; 
        }
        /// <summary>
        /// Duty-weighted high-side resistance, the switch's average series resistance.
        /// </summary>
        protected double Zin(double Vin, double Iout)
        {
            double DutyCycle = DutyCycleFinal(Vin, Iout);
            return _resistanceFETtop * DutyCycle;
        }
        /// <summary>
        /// Sampling factor s·Ts/(e^(s·Ts) - 1), which tends to 1 at low frequency.
        /// </summary>
        protected Complex He(double Freq)
        {
            Complex s = S(Freq);
            Complex sum = s * Ts;
            return s * Ts / (Complex.Pow(Math.E, sum) - 1);
        }
        /// <summary>
        /// Laplace variable on the imaginary axis, j·2π·f.
        /// </summary>
        protected Complex S(double Freq)
        {
            Complex j = new Complex(0, 1);
            return 2 * Math.PI * j * Freq;
        }
        /// <summary>
        /// Modulator gain: a delay e^(-s·tDelay) over the total ramp slope (Mc + Mn) times Ts.
        /// </summary>
        protected Complex Fm(double Vin, double Iout, double Freq)
        {
            Complex Numerator;
            double Denominator;
            Complex s = S(Freq);
            Complex tDel = -1 * s * tDelay(Vin, Iout);
            Numerator = Complex.Pow(Math.E, tDel);
            Denominator = (Mc(Vin, Iout) + Mn(Vin, Iout)) * Ts;
            return Numerator / Denominator;
        }
        /// <summary>
        /// Sensed inductor slope, the Acs gain times DeltaILon.
        /// </summary>
        protected double Mn(double Vin, double Iout)
        {
            double iLon = DeltaILon(Vin, Iout);
            return Acs * iLon;
        }
        /// <summary>
        /// Compensation-ramp slope: the exponential e^(k1/6.4e-7·t) is evaluated at on-time plus
        /// Tdc. Its rate is taken as a forward difference over one Tinterval, then scaled by
        /// 1.263483e-5/k1.
        /// </summary>
        protected double Mc(double Vin, double Iout)
        {
            double StepSizeFactors = 1.263483e-5 / k1;
            double tON = Ton(Vin, Iout);
            double tDlyTerms = Tdc(Vin, Iout);
            double ExponentOfE = k1 / 6.4e-7 * (tON + tDlyTerms);
            double slopeExp = Math.Pow(Math.E, ExponentOfE);
            double slopeStep = (Math.Pow(Math.E, k1 / 6.4e-7 * Tinterval) - 1) / Tinterval;
            return StepSizeFactors * slopeExp * slopeStep;
        }
        protected double Tdc(double Vin, double Iout)
        {
            return tDelay(Vin, Iout) + TdIsense;
        }
        /// <summary>
        /// Transconductance gm into the parallel Req and Ceq: magnitude 5600 at DC, rolling off
        /// above the Req·Ceq corner.
        /// </summary>
        protected Complex XeaOl(double freq)
        {//Equation from TPS55338 datasheet (SLVSDC2)
            Complex s = S(freq);
            return -gm / (1 / Req + Ceq * s); //output is a complex number
        }
        /// <summary>
        /// gm drives the parallel of Req, the series _R3/_C6 branch and the capacitances Ceq and
        /// _C7. The result is scaled by the divider ratio Zd/(Zd + Zin_ea).
        /// </summary>
        protected Complex XeaCl(double freq)
        {
            Complex XeaCl; //Class Complex can take complex numbers
            double Numerator;
            Complex FirstFactoroDenominator;
            Complex SecondFactorInDenominator;
            Complex ThirdFactorInDenominator;
            Complex ErrorCompTransferFunction;
            double rc = _R3;
            double cc = _C6;
            double hf = _C7; //hf == CHF
            Complex s = S(freq);
            Complex Zd_Output = Zd(freq);
            Numerator = -gm;
            ErrorCompTransferFunction = Zd_Output; //Z(s) = Zd(s)
            FirstFactoroDenominator = 1 / (rc + 1 / (s * cc));  //RC Parameter from voltage Loop Compensation Schematic (1/(rc + (1/(s * cc)))
            FirstFactoroDenominator = 1 / Req + FirstFactoroDenominator; //ideal amplifier output conductance 1/Req
            SecondFactorInDenominator = s * Ceq + s * hf; //CHF parameter from Error Amplifier Transconductance Design
            ThirdFactorInDenominator = Zd_Output + Zin_ea(freq);
            XeaCl = Numerator * ErrorCompTransferFunction / (FirstFactoroDenominator + SecondFactorInDenominator)
                / ThirdFactorInDenominator;
            return XeaCl;
        }

        /// <summary>
        /// _R2 in parallel with the series R2-C2 branch.
        /// </summary>
        private Complex Zd(double freq) //feedback divider top resistor and Z of feedback capacitor
        {
            Complex s = S(freq);   
            double R2p = _R2;
            Complex C2p = 1 / (s * C2) + R2;
            return 1/(1/R2p + 1/C2p); 
        }
        /// <summary>
        /// _R1 in parallel with the series _R_1/_C_1 branch.
        /// </summary>
        private Complex Zin_ea(double freq) //input impedance of error amplifier
        {
            Complex s = S(freq);
            double R1p = _R1;
            double r1p = _R_1;
            double c1p = _C_1;
            return 1/(1/R1p + 1/(1/(s*c1p) + r1p));
        }
    }
}
