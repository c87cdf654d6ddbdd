/*
 * Models a current-mode step-down converter's loop in the frequency domain. It gives the base
 * calculator gain in dB and phase for the power stage, the error amplifier and the compensator.
 * SetInputParameters must run first, because it fixes Ts and Tinterval, which almost every model
 * function reads. Power-stage results come from Tv, which picks a discontinuous-mode model (Gvd)
 * or a current-mode model built from Fm, XLC, Xls and the current loop Ti. Duty cycle, ripple and
 * switching delay feed both models. The compensator combines the fixed amplifier constants with
 * external networks set through R_1, C_1, R_2 and C_2.
 */
namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    using System;

    using Design;
    using Mathematics;

    public class GainPhaseCalculatorTPS5428x : GainPhaseCalculator
    {
        #region PMP11327 and TIDA-00310 Variables
        /// <summary>
        /// Output capacitor bank: ZC1, a1 and a2 treat Quantity as that many identical parts in
        /// parallel, multiplying Value and dividing MaxESR.
        /// </summary>
        public Capacitor _capacitor1;        // Coutn
        /// <summary>
        /// Treated as a single part: ZC2 reads only Value and MaxESR.
        /// </summary>
        public Capacitor _capacitor2;        // Cht
        #endregion

        #region constants
        // Resistor values
        private const double Rf = 93100;    // FB to COMP
        // Capacitor values
        private const double Cf = 1000.0E-12;       // FB to COMP
        /// <summary>
        /// C3 is added to Ceq as shunt capacitance at the amplifier output in XeaCl, where Rf and
        /// Cf form the series branch.
        /// </summary>
        private const double C3 = 1.2E-12;

        // More constants
        private const double Ix = 3.3E-6;
        private const double Cx = 16.0E-12;
        private const double Rx = 40.0E3;
        private const double k1 = 0.36;
        private const double k2 = 2.0;
        private const double k3 = 0;
        private const double QgSw = 10.0E-9;
        private const double QgsSw = 0.0;
        private const double QgdSw = 0.0;
        private const double QossSw = 0.0;
        private const double Vthreshold = 1.1;
        private const double Vbias = 5.0;
        private const double RgdHi = 2.0;
        private const double RgdLo = 1.0;
        private const double RgSw = 1.0;
        private const double Gfs = 50.0;
        private const double TdIsense = 10.0E-9;
        /// <summary>
        /// Rc divides the current-mode power-stage gain in Tv and also scales Hd.
        /// </summary>
        private const double Rc = 9500.0;
        /// <summary>
        /// gm × Req gives the open-loop amplifier a DC gain of 320e-6 × 17.5e6 = 5600, about 75 dB.
        /// Req with Ceq puts its pole near 1/(2π·17.5e6·827e-15) ≈ 11 kHz.
        /// </summary>
        private const double gm = 320.0E-6;
        private const double Req = 17500000.0;
        private const double Ceq = 827.0E-15;
        private const double Rforce = 1.0E16;
        private const double Cforce = 0.0;
        /// <summary>
        /// Acs scales the sensed current both in Ti and in the on-time slope Mn.
        /// </summary>
        private const double Acs = 50.0E-6;
        private const double Idcoffset = 8.0E-6;
        private const double tClock = 166.7E-9;
        private const double tDead = 145.0E-9;
        private const double tDmod = 20.0E-9;
        /// <summary>
        /// Kc is the low-frequency gain of the Xls lead-lag term.
        /// </summary>
        private const double Kc = 1.90;
        private const double Fpls = 90.0E3;
        #endregion



        /// <summary>
        /// Tinterval and Ts are assigned only in SetInputParameters, so every model below reads 0
        /// for them until that call.
        /// </summary>
        private double Tinterval;
        private double Ts;
        double _Rsense;

        #region New Variables
        // From DATASHEET
        double _C_1;
        double _C_2;
        double _R_1;
        double _R_2;

        /// <summary>
        /// Each setter silently drops a negative value and keeps the previous one, so assigning -1
        /// changes nothing; zero is accepted.
        /// </summary>
        public double C_1 { get { return _C_1; } set { if (value >= 0) { _C_1 = value; } } }
        public double C_2 { get { return _C_2; } set { if (value >= 0) { _C_2 = value; } } }
        public double R_1 { get { return _R_1; } set { if (value >= 0) { _R_1 = value; } } }
        public double R_2 { get { return _R_2; } set { if (value >= 0) { _R_2 = value; } } }
        public double Rsense { get { return _Rsense; } set { if (value >= 0) { _Rsense = value; } } }


        #endregion

        /// <summary>
        /// Both capacitors start as fresh objects; a zero Value is later replaced by 1 pF inside
        /// ZC1 and ZC2.
        /// </summary>
        public GainPhaseCalculatorTPS5428x()
        {
            _capacitor1 = new Capacitor();
            _capacitor2 = new Capacitor();
        }

        #region Parameter setting methods
        public override OperationResult SetInputParameters(double Vin, double Vout, double Vref, double Iout, double RdsonTtotal, double FreqSW, double L, double ResistanceL, double CapValue, int CapQty,
                double CapESRMax, double KPWM_val, Amplifier ErrorAmpInstance, double Kagr_Val, double PhaseTarget, double LowSideDiodeVoltage, Controller _Cont, int numberOfPhases, double RTopDividerValue, double RBotDividerValue)
        {
            // Switching period: FreqSW = 500 kHz gives Ts = 2 µs. A FreqSW of 0 yields an infinite
            // Ts, since the division is done in double.
            Ts = 1 / FreqSW;
            // 10e6 is 1e7, so Ts = 2 µs gives Tinterval = 2e-13 s, the step Mc uses for its finite
            // difference.
            Tinterval = Ts / 10e6;

            return base.SetInputParameters(Vin, Vout, Vref, Iout, RdsonTtotal, FreqSW, L, ResistanceL, CapValue, CapQty, CapESRMax, KPWM_val, ErrorAmpInstance, Kagr_Val, PhaseTarget, LowSideDiodeVoltage, _Cont, numberOfPhases, RTopDividerValue, RBotDividerValue);
        }
        #endregion


        protected override double CalcLowLimitForCrossOver()
        {
            // The returned limit is the constant 7000 and does not depend on what CalcFreqLCCorner
            // computes.
            CalcFreqLCCorner();
            return 7000;
        }

        protected override OperationResult CalcAmplitudeCompensation(double freq, out double Gain)
        {
            Complex Xea = XeaCl(freq);
            // Magnitude in dB of the closed compensator: a magnitude of 10 gives 20 dB.
            double LogAmp = 20 * Math.Log10(Math.Abs(Xea.mag));
            Gain = LogAmp;
            return new OperationResult(true, "CalcAmplitudeCompensation Complete.");
        }

        protected override OperationResult CalcPhaseCompensation(double freq, out double Phase)
        {
            Complex Xea = XeaCl(freq);
            // Returned as is, without the 360-degree shift that CalcPhasePowerStage applies.
            Phase = Xea.Angle(true, false);
            return new OperationResult(true, "CalcPhaseCompensation Complete.");
        }

        protected override OperationResult CalcAmplitudePowerStage(double freq, out double Gain)
        {
            Complex Val = Tv(_voltsIn, _currentOut, freq);
            double LogAmp = 20 * Math.Log10(Math.Abs(Val.mag));
            Gain = LogAmp;
            return new OperationResult(true, "CalcAmplitudePowerStage Complete.");
        }
        protected override OperationResult CalcPhasePowerStage(double freq, out double Phase)
        {
            Complex Tvr = Tv(_voltsIn, _currentOut, freq);
            Phase = Tvr.Angle(true, false);
            // Positive angles are moved down by 360, so +30 becomes -330.
            if (Phase > 0)
            {
                Phase = Phase - 360.0;
            }



            return new OperationResult(true, "CalcPhasePowerStage Complete.");
        }

        protected override OperationResult CalcAmplitudeErrorAmplifier(double freq, out double Gain)
        {
            double LogAmp;
            // Open-loop amplifier only, without the external networks that XeaCl adds.
            Complex xea = XeaOl(freq);
            LogAmp = 20 * Math.Log10(Math.Abs(xea.mag));
            Gain = LogAmp;
            return new OperationResult(true, "CalcAmplitude Error Amplifier completed.");
        }
        public override OperationResult CalcPolesNZeroesInternalComponents()
        {
            // No discrete poles or zeros are computed for this part because the response comes
            // straight from the transfer functions, so the base fields are cleared to 0.
            _Fz1 = 0;
            _Fz2 = 0;
            _Fp1 = 0;
            _Fp2 = 0;
            _freqIntegratorPoleCrossOver = 0;
            return new OperationResult(true, "Poles N Zeroes calculated successfully");
        }


        #region Internal eq Management
        protected Complex ZLoad(double freq)
        {
            // Vector of complex is:
            // vComplex_double(radius, angle) {polar}
            Complex Fraction;

            // Z_load(s) = 1/(1/Z_c1(s)) + (1/Z_c2(s)): 
            Fraction = 1 / ZC1(freq) + 1 / ZC2(freq);

            // Reciprocal of the summed admittances, i.e. the output bank in parallel with the
            // second capacitor.
            return Complex.Pow(Fraction, -1);
        }

        protected Complex ZL(double freq)
        {
            Complex LineReactance;

            // sL plus the winding resistance DCR.
            LineReactance = S(freq) * _inductor.Value;
            return LineReactance + _inductor.DCR;

        }

        protected Complex ZC1(double freq)
        {
            Complex CapReactance;

            // The equations are as follows:
            // Zc2(s)=1/(s x C2) + ESRc2
            // Zc1(s)=1/(s x C1) + ESRc1
            double test = _capacitor1.Value;
            // A zero capacitance is overwritten on the shared object with 1 pF, which keeps 1/(sC)
            // finite and persists for later calls.
            if (test == 0)
            {
                _capacitor1.Value = 1.0E-12;
            }


            // Identical parts in parallel: 3 × 22 µF at 6 mΩ each act as 66 µF with 2 mΩ.
            CapReactance = S(freq) * (_capacitor1.Value * _capacitor1.Quantity);
            return 1 / CapReactance + _capacitor1.MaxESR / _capacitor1.Quantity;
        }

        protected Complex ZC2(double freq)
        {
            Complex CapReactance;

            double test = _capacitor2.Value;
            if (test == 0)
            {
                _capacitor2.Value = 1.0E-12;
            }

            CapReactance = S(freq) * _capacitor2.Value;
            return 1 / CapReactance + _capacitor2.MaxESR;
        }

        protected double DutyCycleCCM(double Vin, double Iout)
        {
            // Lossy CCM duty using the base's currentOut. For 3.3 V out, 2 A, 10 mΩ DCR, no diode
            // drop, 12 V in and a 50 mΩ FET, it gives 3.32 / 11.9 ≈ 0.279.
            return (voltsOut + currentOut * (_inductor.DCR) + _voltageDropDiode) /
                                        (Vin - (currentOut * _resistanceFETtop) + _voltageDropDiode);
        }

        protected double DutyCycleCCM_DCM(double Vin)
        {
            // Lossless duty, used here only to place the CCM/DCM boundary.
            return (voltsOut + _voltageDropDiode) / (Vin + _voltageDropDiode);
        }

        protected double IoutDCM_Boundary(double Vin)
        {

            double D = DutyCycleCCM_DCM(Vin);

            // Half the inductor ripple at the lossless duty. For 12 V in, 3.3 V out, Ts 2 µs, L 10
            // µH and D 0.275 that is about 0.24 A.
            return Ts * D * (Vin - _voltsOut) / (2.0 * _inductor.Value);
        }

        protected double IoutDCM_Full(double Vin)
        {
            // Equals the boundary with D = Vout/Vin and no diode drop, so a positive diode drop
            // makes this the lower threshold.
            return (Vin - _voltsOut) * _voltsOut * Ts / (Vin * 2.0 * _inductor.Value);
        }

        protected double DutyCycleDCM(double Vin, double Iout)
        {
            double Numerator;
            double Denominator;

            Numerator = 2.0 * _inductor.Value * Iout * _voltsOut;
            Denominator = Ts * Vin * (Vin - _voltsOut);

            // Zero current gives zero duty; Vin must exceed Vout for a real result.
            return Math.Sqrt(Numerator / Denominator);

        }

        protected double DutyCycleFinal(double Vin, double Iout)
        {
            double DMC_DCM;
            double DMC_B;

            double IoutDCM_B;
            double IoutDCM_FULL;

            double DMC_TOT;

            IoutDCM_FULL = IoutDCM_Full(Vin);

            //current mode or DCM mode
            if (Iout < IoutDCM_FULL)
            {
                // Below the lower threshold the fully discontinuous duty is used; above
                // IoutDCM_Boundary the CCM duty is used.
                DMC_TOT = DutyCycleDCM(Vin, Iout);
            }
            else if (Iout > IoutDCM_Boundary(Vin))
            {
                // full CCM
                DMC_TOT = DutyCycleCCM(Vin, Iout);
            }
            else
            {
                DMC_DCM = DutyCycleDCM(Vin, Iout);
                DMC_B = DutyCycleCCM(Vin, Iout);
                IoutDCM_B = IoutDCM_Boundary(Vin);
                // Between the thresholds the duty is interpolated linearly: a current halfway
                // between them gives the mean of the DCM and CCM duties.
                DMC_TOT = DMC_DCM + (DMC_B - DMC_DCM) * ((Iout - IoutDCM_FULL) / (IoutDCM_B - IoutDCM_FULL));
            }

            return DMC_TOT;
        }

        protected double Ton(double Vin, double Iout)
        {
            return DutyCycleFinal(Vin, Iout) * Ts;

        }

        protected double DeltaILon(double Vin, double Iout)
        {
            // Delta peak current at output inductor
            // Slope of the inductor current during on-time, in amps per second, with series
            // resistances subtracted from the driving voltage.
            return (Vin - (_voltsOut) - Iout * (_resistanceFETtop +
                                    _inductor.DCR + Rsense)) / _inductor.Value;
        }

        protected double DeltaILpk(double Vin, double Iout)
        {
            // Ripple is the on-time slope from DeltaILon times the on-time.
            return DeltaILon(Vin, Iout) * Ton(Vin, Iout);
        }

        protected double Isw_pk(double Vin, double Iout)
        {
            // Load current plus half the ripple; this feeds VgsMiller and through it the switching
            // delay.
            return Iout + DeltaILpk(Vin, Iout) / 2.0;
        }

        protected Complex Ti(double Vin, double Iout, double freq)
        {
            Complex s;
            Complex Numerator;
            Complex Denominator;


            s = S(freq);
            Complex MinusTd = -1.0 * TdIsense * s;
            // Input voltage times sense gain, the sense delay e^(-s·TdIsense), the sampling term
            // He and the modulator Fm.
            Numerator = Vin * Acs * Complex.Pow(Math.E, MinusTd) * He(freq) * Fm(Vin, Iout, freq);

            // Series impedance of the loop: load, inductor and the duty-weighted switch resistance
            // from Zin.
            Denominator = ZLoad(freq) + ZL(freq) + Zin(Vin, Iout);

            return Numerator / Denominator;
        }

        protected Complex Tv(double Vin, double Iout, double freq)
        {
            Complex TvTemp;
            // # Deterimines if current mode control  or out of regulation DCM

            if (Iout < IoutDCM_Boundary(Vin))
            {
                // The test uses the upper threshold, so currents in DutyCycleFinal's interpolated
                // band also take the Gvd model.
                TvTemp = Gvd(Vin, Iout, freq);
            }
            else
            {
                // Modulator, LC divider and Xls, closed by the current loop through 1 + Ti and
                // divided by Rc.
                TvTemp = Vin * Fm(Vin, Iout, freq) * XLC(Vin, Iout, freq) * Xls(freq) / ((1.0 + Ti(Vin, Iout, freq)) * Rc);
            }
            return TvTemp;
        }

        private Complex XLC(double Vin, double Iout, double freq)
        {
            Complex Num;
            Complex Denom;

            Num = ZLoad(freq);
            // Divider from the switch node to the load, with Rsense in series.
            Denom = Num + ZL(freq) + Zin(Vin, Iout) + _Rsense;

            return Num / Denom;
        }

        private Complex Xls(double freq)
        {
            Complex Numerator;
            Complex Denom;

            Complex S = this.S(freq);

            // Both constants divide s, so they are in rad/s, with the zero above the pole. Gain
            // falls from Kc = 1.9 toward 1.9 × 565486.7 / 961327.4 ≈ 1.12 at high frequency.
            Numerator = Kc * (1.0 + S / 961327.3519984767);
            Denom = 1.0 + S / 565486.6776461628;

            return Numerator / Denom;
        }

        private Complex Gvd(double Vin, double Iout, double freq)
        {
            Complex Gvd;          // Transfer function of the power stage at design operating point.
            Complex Ru;
            Complex Rt;

            Complex S = this.S(freq);

            Gvd = Hd(Vin, Iout, freq);
            // One part's C·ESR is enough here, because paralleling identical parts leaves that
            // product unchanged.
            Ru = (1.0 + _capacitor1.Value * _capacitor1.MaxESR * S);
            Rt = 1.0 + a1(Vin, Iout) * S + a2(Vin, Iout) * S * S;

            return Gvd * (Ru / Rt);
        }

        private Complex Hd(double Vin, double Iout, double freq)
        {
            Complex HdA;
            Complex RTot;
            double RTotA;
            double HdB;

            HdA = Gd0(Vin, Iout) * Xls(freq);
            // Same slope-times-period term as Fm, without the delay factor.
            HdB = (Mc(Vin, Iout) + Mn(Vin, Iout)) * Ts * Rc;
            RTot = _resistanceLoad;
            // Load over load plus DCR gives the resistive divider loss at DC.
            RTotA = _resistanceLoad + _inductor.DCR;
            return ((HdA * RTot) / (HdB * RTotA));
        }

        private double Gd0(double Vin, double Iout)
        {
            double Eta;

            double DMC_TOT;
            double a;
            double b;


            Eta = Mdis(Vin, Iout);
            DMC_TOT = DutyCycleFinal(Vin, Iout);
            // DC gain 2·Vout/D × (1 − M)/(2 − M). With 3.3 V, D = 0.275 and M = 0.106 that is 24 ×
            // 0.472 ≈ 11.3.
            a = 2.0 * voltsOut / DMC_TOT;
            b = (1.0 - Eta) / (2.0 - Eta);

            return a * b;
        }

        private double a2(double Vin, double Iout)
        {
            double Numerator;
            double Denominator;

            double M = Mdis(Vin, Iout);
            // Bank capacitance and ESR follow the same parallel rule as ZC1.
            Numerator = _inductor.Value * _capacitor1.Value * _capacitor1.Quantity * (_capacitor1.MaxESR / _capacitor1.Quantity + _resistanceLoad);
            Denominator = _inductor.DCR + _resistanceLoad * (2.0 - M);


            return Numerator / Denominator;

        }

        private double a1(double Vin, double Iout)
        {
            double NumeratorA;
            double NumeratorB;
            double OutputResA;
            double OutputResB;

            double Eta = Mdis(Vin, Iout);

            NumeratorB = (_capacitor1.MaxESR / _capacitor1.Quantity + _resistanceLoad) *
                        (_inductor.DCR + _resistanceLoad * (2.0 - Eta));
            OutputResB = Math.Pow(_resistanceLoad, 2);

            NumeratorA = _inductor.Value + _capacitor1.Value * _capacitor1.Quantity * (NumeratorB - OutputResB);

            OutputResA = _inductor.DCR + _resistanceLoad * (2.0 - Eta);

            return NumeratorA / OutputResA;
        }

        private double Mdis(double Vin, double Iout)
        {
            double D;

            D = DutyCycleFinal(Vin, Iout);
            // Lies between 0 and 1 for positive inputs, since the square root is at least 1. L 10
            // µH, Ts 2 µs, R 1.65 Ω and D 0.275 give 2 / (1 + √321.6) ≈ 0.106.
            return 2.0 / (1.0 + Math.Sqrt(1.0 + 8.0 * _inductor.Value / (Ts * _resistanceLoad * Math.Pow(D, 2))));
        }

        protected double tDelay(double Vin, double Iout)
        {
            // Total loop delay: the fixed modulator delay plus the high-side FET switching time.
            return tDmod + tdFetSw(Vin, Iout);
        }

        protected double tdFetSw(double Vin, double Iout)
        {
            // Sum of three gate-charge intervals; with QossSw at 0, t3 is always 0.
            return t1(Vin) + t2(Vin, Iout) + t3(Vin, Iout);
        }

        protected double t2(double Vin, double Iout)
        {
            return (QgSw / VgateDrv(Vin)) * ((VgsMiller(Vin, Iout) - (Vthreshold)) / Ig2(Vin, Iout));
        }

        protected double t3(double Vin, double Iout)
        {
            return (QossSw / VgateDrv(Vin)) * (Vin / Ig3(Vin, Iout));
        }

        protected double Ig3(double Vin, double Iout)
        {
            return (VgateDrv(Vin) - VgsMiller(Vin, Iout)) / 3.0;
        }

        protected double Ig2(double Vin, double Iout)
        {
            return (VgateDrv(Vin) - 0.5 * (VgsMiller(Vin, Iout) + Vthreshold)) / 3.0;

        }

        protected double VgsMiller(double Vin, double Iout)
        {
            // Rises with switch peak current: 2.1 A / Gfs 50 adds 0.042 V, giving 1.142 V.
            return Vthreshold + Isw_pk(Vin, Iout) / (Gfs);
        }

        protected double t1(double Vin)
        {
            return (VgateDrv(Vin) - Vthreshold) * QgSw / (Vthreshold * Ig1(Vin));
        }

        protected double Ig1(double Vin)
        {
            return (VgateDrv(Vin) - Vthreshold) / 3.0;
        }

        protected double VgateDrv(double Vin)
        {
            double VgateD;
            // Above 5.5 V the 5 V bias drives the gate; otherwise the drive is Vin - 0.5, so 5 V
            // in gives 4.5 V. Both branches give 5 V at exactly 5.5 V.
            if (5.5 < Vin)
            {
                VgateD = Vbias;
            }
            else
            {
                VgateD = Vin - 0.5;
            }
            return VgateD;
        }

        protected double Zin(double Vin, double Iout)
        {
            double DMC_TOT;

            DMC_TOT = DutyCycleFinal(Vin, Iout);
            // High-side resistance weighted by duty: 50 mΩ at D = 0.275 gives about 13.8 mΩ.
            return _resistanceFETtop * DMC_TOT;
        }

        protected Complex He(double Freq)
        {
            Complex S;
            Complex TsS;

            S = this.S(Freq);

            TsS = S * Ts;

            // At zero frequency both numerator and denominator are zero, so this needs a non-zero
            // frequency.
            return S * Ts / (Complex.Pow(Math.E, TsS) - 1);
        }

        protected Complex S(double Freq)
        {
            Complex j;

            j = new Complex(0, 1);

            // Imaginary-axis Laplace variable in rad/s: 1 kHz gives j·6283.
            return (2.0 * Math.PI) * j * Freq;
        }

        protected Complex Fm(double Vin, double Iout, double Freq)
        {
            Complex aA;
            double aB;
            Complex S;
            Complex ExpoTemp;

            S = this.S(Freq);
            // The total delay enters as the phase factor e^(-s·tDelay).
            ExpoTemp = -1.0 * S * tDelay(Vin, Iout);
            aA = Complex.Pow(Math.E, ExpoTemp);
            // Divides by the summed slopes Mc and Mn over one period.
            aB = (Mc(Vin, Iout) + Mn(Vin, Iout)) * Ts;

            return aA / aB;
        }

        protected double Mn(double Vin, double Iout)
        {
            return Acs * DeltaILon(Vin, Iout);

        }

        protected double Mc(double Vin, double Iout)
        {
            double a;
            double b;
            double c;

            a = 3.483333333333334E-05;
            // b grows exponentially with the on-time plus the current-sense delay Tdc.
            b = Math.Pow(Math.E, 562500.0 * (Ton(Vin, Iout) + Tdc(Vin, Iout)));
            // Finite-difference derivative of the exponential at zero; with Tinterval near 2e-13
            // s, c is very close to 562500.
            c = (Math.Pow(Math.E, 562500.0 * Tinterval) - 1) / Tinterval;
            return a * b * c;
        }

        protected double Tdc(double Vin, double Iout)
        {
            return this.tDelay(Vin, Iout) + TdIsense;
        }
        #endregion

        #region External Loop Management
        protected Complex XeaOl(double freq)
        {
            Complex S = this.S(freq);
            // The minus sign makes the single-pole transconductance stage inverting.
            return -gm / (1.0 / Req + Ceq * S);
        }

        protected Complex XeaCl(double freq)
        {
            double a;
            Complex b;
            double CeaNum;
            Complex XeaClNum;
            Complex XeaClDen;

            Complex S = this.S(freq);

            Complex ZdTemp = Zd(freq);

            a = gm;
            b = ZdTemp;
            // Admittance of the Rf–Cf series branch; with 1/Req and s(Ceq + C3) it makes up the
            // total admittance at the amplifier output.
            Complex Rfcap = 1.0 / (Rf + 1.0 / (S * Cf));

            CeaNum = 1.0 / Req;

            Complex CeaTemp = S * Ceq + S * C3;
            XeaClNum = Rfcap + CeaNum + CeaTemp;
            XeaClDen = ZdTemp + Zin_ea(freq);
            // gm over that admittance, times the divider Zd/(Zd + Zin_ea) between the two external
            // networks.
            return -a * b / (XeaClNum * XeaClDen);
        }

        private Complex Zd(double freq)
        {
            Complex ZdTemp;
            Complex S = this.S(freq);
            // Compensator impedance
            // The datasheet says that Zd=R2+(1/(sx C2+R2)), which is not correct.
            // Zfb=R2||(R2+(1/sC2))
            if ((C_2 <= 0.0) && (R_2 <= 0.0))
            {
                // With neither C_2 nor R_2 positive, only the resistance _R2 remains.
                ZdTemp = new Complex(_R2, 0.0);
            }
            else
            {
                double R2 = this._R2;

                Complex ZeroTerm = 1 / (S * C_2) + R_2;
                // Otherwise _R2 in parallel with the series R_2 + 1/(sC_2).
                ZdTemp = 1 / ((1 / R2) + (1 / ZeroTerm));
            }
            return ZdTemp;
        }

        private Complex Zin_ea(double freq)
        {
            Complex S = this.S(freq);

            // Transconductance Error Amplifier external impedance
            double R1 = this._R1;

            Complex ZeroTerm = 1 / (S * C_1) + R_1;
            // Same parallel form as Zd, without a resistor-only branch.
            return 1 / ((1 / R1) + (1 / ZeroTerm));
        }
        #endregion
    }
}
