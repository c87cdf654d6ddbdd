using System;
using System.Linq;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Enumerations;



namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    class GainPhaseCalculatorTPS40077 : GainPhaseCalculator
    {

        #region HardCoded
        private const double t_delay1 = 30e-9,
                             t_delay2 = 30e-9,

                             Vbais = 7.0,

                             Vth_FET_sw = 1.0,

                             Vramp_vly = 0.7,

                             Qg_sw = 6.000000000000001e-08,
                             Qgd_sw = 20e-9,
                             Qgs_sw = 23e-9,
                             Rg_sw = 0.0,
                             Rgd_hi = 1.0,

                             Rs_2 = 1.0e10,
                             Rs_1_user = 9100.0,
                             Resr_2 = 0.0,
                             Resr_1 = 10.0e-3,

                             NumFET_sw = 1.0,
                             NumFET_sr = 1.0,
                             RdsON_sw = 53.0e-3,
                             RdsON_sr = RdsON_sw,
                             Cis = 0.1e-6,
                             Vfr_r = 1.0,
                             Cout_1 = 101.0,
                             Cout_2 = 1.0e-11,

                             td_mod = 0.1e-6,
                             Rsense = 0.56e-3,
                             Kff = 0.1,
                             Numphase = 1.0,
                             AVOL = 70.0,
                             UGBW_ea = 5e6,
                             EAP = 10.0e6,

                             SLOPESTART = 0.1,
                             RI = 0.152,
                             gma = 97e-6,
                             Aol = 10000.0,
                             gmCom = 6.0,
                             BW = 2.7e6,
                             g_fs = 50;
        #endregion

        #region Input Variables
        double _Roc;
        double _Coc;
        double _Sn;
        double _sf;
        double _kr;
        double _kf;
        double _wz1;
        double _Qcm;
        double _wo;
        double _Zesr;
        double _Q;
        double _Gv;
        double _K;
        double _Ddcm;
        double _Hd;
        double _a1;
        double _a2;
        double _Vramp;
        double _Duty;
        double _fc;
        double _Se;

        public double Roc { get { return _Roc; } set { _Roc = value; } }
        public double Coc { get { return _Coc; } set { _Coc = value; } }
        public double Sn { get { return _Sn; } set { _Sn = value; } }
        public double Sf { get { return _sf; } set { _sf = value; } }
        public double Kr { get { return _kr; } set { _kr = value; } }
        public double Kf { get { return _kf; } set { _kf = value; } }
        public double Wz1 { get { return _wz1; } set { _wz1 = value; } }
        public double Qcm { get { return _Qcm; } set { _Qcm = value; } }
        public double wo { get { return _wo; } }
        public double Zesr { get { return _Zesr; } set { _Zesr = value; } }
        public double Q { get { return _Q; } set { _Q = value; } }
        public double Gv { get { return _Gv; } set { _Gv = value; } }
        public double K { get { return _K; } set { _K = value; } }
        public double Ddcm { get { return _Ddcm; } set { _Ddcm = value; } }
        public double Hd { get { return _Hd; } set { _Hd = value; } }
        public double A1 { get { return _a1; } set { _a1 = value; } }
        public double A2 { get { return _a2; } set { _a2 = value; } }
        public double Vramp { get { return _Vramp; } set { _Vramp = value; } }
        public double Duty { get { return _Duty; } set { _Duty = value; } }
        public double fc { get { return _fc; } set { _fc = value; } }
        public double Se { get { return _Se; } set { _Se = value; } }
        #endregion

        double Rs_1 = DesignCalculations.FindStandardValueResistor(9100.0, StandardValueOptions.FindClosest);


        public GainPhaseCalculatorTPS40077() { }

        /// <summary>
        /// Order matters: wo must exist before Q and Qcm, K before Ddcm, Ddcm before Hd, and Duty
        /// before Se because SlopeComp reads Duty.
        /// </summary>
        public void SetAlcorParameters()
        {
            Vramp = 1.0;
            Roc = 103.09278350515463e6;
            Coc = 5.717788696264388e-12;
            _wo = wo_Calculate();
            _Zesr = zesr_Calculate(_capacitor.Value, _capacitor.MaxESR);
            _Q = Q_Calculate();
            _Gv = Gv_Calculate();
            _K = K_Calculate();
            _Ddcm = Ddcm_Calculate();
            _Hd = Hd_Calculate();
            _a1 = a1_Calculate();
            _a2 = a2_Calculate();
            // Duty includes the inductor DCR drop, the top FET drop and the diode drop, so it
            // rises above Vout/Vin as load current grows.
            Duty = (voltsOut + currentOut * _inductor.DCR + _voltageDropDiode) / (voltsIn - currentOut * _resistanceFETtop + _voltageDropDiode);
            Sn = Sn_Calculate();
            Sf = Sf_Calculate();
            Kr = Kr_Calculate();
            Kf = Kf_Calculate();
            fc = 1.0;
            Wz1 = Wz1_Calculate();
            Qcm = Qcm_Calculate();
            // Se is 2.5 x fsw x RI only when Duty exceeds SLOPESTART (0.1), otherwise zero.
            Se = SlopeComp(SLOPESTART);
        }

        /// <summary>
        /// Returns -1 as a sentinel when Iout is zero or negative, or when the capacitance or load
        /// resistance is not positive. Example: 100 uF, 1.2 V, 12 A gives R = 0.1 ohm and Fdp =
        /// 1/(2 pi x 1e-5), about 15.9 kHz.
        /// </summary>
        private double CalcFreqDominantPole(double TotalOutputCapacitance, double Vout, double Iout)
        {
            double Fdp = 0.0;
            double OutputUnloadedResistance = 0.0;

            if (Iout > 0)
            {
                OutputUnloadedResistance = Vout / Iout;
            }
            else
            {
                return -1;
            }

            if (OutputUnloadedResistance > 0 && TotalOutputCapacitance > 0)
            {
                Fdp = 1.0 / (2.0 * Math.PI * TotalOutputCapacitance * OutputUnloadedResistance);
            }
            else
            {
                Fdp = -1;
            }

            return Fdp;

        }

        /// <summary>
        /// Method to calculate the lowest possible value for cross-over frequency.  For this
        /// controller the LC corner frequency is updated and a fixed limit of 7 kHz is returned.
        /// </summary>
        /// <returns></returns>
        protected override double CalcLowLimitForCrossOver()
        {
            // Calc LC corner frequency
            CalcFreqLCCorner();
            return 7000;
        }

        /// <summary>
        /// Method to calculate the amplitude of the power stage
        /// at a specified frequency
        /// </summary>
        /// <param name="freq">The frequency at which to calculate the amplitude (in Hz)</param>
        /// <param name="Gain">Power stage gain (in dB)</param>
        /// <returns></returns>

        protected override OperationResult CalcAmplitudePowerStage(double freq, out double Gain)
        {
            // The imaginary unit is taken as -j, so s carries a negative imaginary part; the phase
            // method below negates the angle to undo this.
            Complex j = new Complex(0.0, -1.0);
            Complex s = 2 * Math.PI * j * freq;
            double g;

            try
            {
                Complex t = Wpt(s);
                // When X_c_o returns zero for a near-zero load current, Math.Log10(0) gives
                // negative infinity dB rather than throwing, so the catch is not reached and the
                // call still reports success.
                g = 20.0 * Math.Log10(Math.Abs(t.mag));
            }
            catch (Exception)
            {
                Gain = 0;
                return new OperationResult (false, "Failed attempting to calculate gain of Power Stage");
            }
            Gain = g;
            return new OperationResult(true, "");
        }

        protected override OperationResult CalcPhasePowerStage(double freq, out double Phase)
        {
            double lPhase ;
            Complex j = new Complex(0.0, -1.0);
            Complex s = 2 * Math.PI * j * freq;

            try
            {
                Complex t = Wpt(s);
                // The angle is measured on the -j based s, so it is multiplied by minus
                // degrees-per-radian (180/pi) to get the phase in degrees with the usual sign.
                double angleArg = t.Angle(false, false);
                lPhase = angleArg*-57.29577951308232;
            }
            catch (Exception)
            {
                Phase = 0;
                return new OperationResult(false, "Failed attempting to calculate Phase of Power Stage");
            }

            Phase = lPhase;

            // Phases above +90 degrees are wrapped down by a full turn so the plot stays
            // continuous; for example 120 becomes -240.
            if (lPhase > 90)
            { Phase = lPhase - 360;}
            else
            { Phase = lPhase; }

            return new OperationResult(true, "");
        }

        protected override void CalcValueForR3Type2CompBasedOnCrossOverFreq()
        {
            double GainPStage = 0;
            // The OperationResult is not checked; on failure Gain is 0 dB, which makes the ratio
            // below exactly 1.
            CalcAmplitudePowerStage(_freqCrossOverTarget, out GainPStage);
            // Converts dB to a linear ratio, for example -20 dB gives 0.1 and +6 dB gives about 2.
            double GainPstageRatio = Math.Pow(10.0, GainPStage / 20.0);
            // R3 scales the output-to-reference divider ratio against the class constant Aol
            // (10000), the fixed Roc and the power-stage gain at the target crossover, so a larger
            // stage gain gives a smaller R3.
            _R3 = _voltsOut * Roc / (Aol * _voltsReference * GainPstageRatio);

        }

        protected Complex gm_amp(Complex S)
        {
            double Rbuf = 1e-17;
            double bufingain = 1.0e19;
            double Rload = 1.0309278350515464E+08;
            double COC = 5.717788696264388E-12;

            // Z2 is the feedback capacitors C7 plus COC in parallel with the R3-C6 branch, the
            // fixed Rload and a very large buffer resistance whose 1/bufingain term is negligible.
            Complex Z2 = 1.0 / (1.0 / (1.0 / (S * (_C7 + COC))) + (1.0 / (_R3 + 1.0 / (S * _C6)) + 1.0 / Rload + 1.0 / bufingain));

            // ZZ is the divider formed by R2 against R1 in parallel with the buffer branch; with
            // bufingain at 1e19 that branch has almost no effect.
            Complex ZZ = (_R2 / (_R2 + 1.0 / (1.0 / _R1 + 1.0 / (bufingain + 1.0 / (S * Rbuf)))));

            return gma * ZZ * Z2 ;
        }


        protected Complex gm_amp_ideal(Complex S)
        {
            double Rload = 1.0309278350515464E+08;
            double COC = 5.717788696264388E-12;

            // Same output node as gm_amp but with only COC and Rload, leaving out the compensation
            // network.
            Complex Z2 = 1.0 / (1.0 / (1.0 / (S * COC)) + 1.0 / Rload);

            return gma * Z2;
        }

        protected override Complex WerrorAmp(Complex s)
        {
            return Xea_ol(s);
        }

        /// <summary>
        /// Transfer function of the power stage
        /// </summary>
        /// <param name="S"></param>
        /// <returns></returns>
        protected override Complex Wpt(Complex s)
        {
            return X_c_o(s);
        }

        #region Calculations for the power stage

        /// <summary>
        /// Computes the dynamically varying resistive load seen by the power stage output. 
        /// This computation is based on the simple assumption that the load will act 
        /// like a resistor. 
        /// </summary>
        /// <param name="Vout"></param>
        /// <param name="Iload"></param>
        /// <returns></returns>
        double Rload(double Iout)
{
	return  _voltsOut / Iout;
}

        /// <summary>
        /// Computes the magnitude of the slope compensating ramp
        /// </summary>
        /// <returns></returns>
        double Vramp_pk(double Vin)
        {
            return Vin*0.1;
        }

        /// <summary>
        /// Computes the magnitude of the slope of the on-state slope compensating ramp
        /// </summary>
        /// <returns></returns>
        double m_c(double Vin)
        {
            // The ramp starts after SLOPESTART of the period and rises to Vramp_pk over the rest.
            // Example: Vin 12 V, fsw 300 kHz gives 1.2 V over 3.0 us, a slope of 4e5 V/s.
            double Tscomp = SLOPESTART/_freqSwitching;

            return Vramp_pk(Vin) / (1 / _freqSwitching - Tscomp);

        }

        /// <summary>
        /// Computes the minimum value of load resistance above which 
        /// the converter operates CCM and below which the converter 
        /// operates in DCM. This computation is based on the crude 
        /// assumption that the converter enters DCM mode of operation 
        /// when the load line slope is small. 
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Vout"></param>
        /// <returns></returns>
        double Rload_dcm_min(double Vin)
        {
            // Scaling by 1e12 makes this bound only reached as load current approaches zero.
            return _voltsOut * Math.Pow(10, 12);
        }

        /// <summary>
        /// This function computes the power stage transfer function.
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <param name="f"></param>
        /// <returns></returns>
        protected Complex X_LC(double Vin, double Iout, double f)
        {
            // Voltage divider of the load impedance against the inductor path, the sense resistor
            // and the duty-weighted FET resistance; everything is real except the frequency terms.
            return Z_load(Iout, f) / (Z_load(Iout, f) + Z1(Vin, Iout, f) + Rsense + Zin(Vin, Iout));
        }

        /// <summary>
        /// Computes the impedance at the output of the L-C filter.  This Z represents
        /// the series combination of the ESR of the filter capacitor, and any parallel
        /// capacitors whose impedance can be modeled as a resistance (hence, Aluminum 
        /// electrolytics frequently OK to use)
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <returns></returns>
        protected Complex Zin(double Vin, double Iout)
        {
            // On-resistances are weighted by duty: the top FET conducts for D, the synchronous FET
            // for 1-D.
            return new Complex(RdsON_sw * D(Vin,Iout) + RdsON_sr * (1-D(Vin,Iout)),0);
        }

        /// <summary>
        /// Computes the impedance looking into the inductor, given the dynamic
        /// impedance at the input, and the filter capacitor at the output.
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <param name="f"></param>
        /// <returns></returns>
        protected Complex Z1(double Vin, double Iout, double f)
        {
            return Zis(Vin, f) * Z_L(Vin, Iout, f) / (Zis(Vin, f) + Z_L(Vin, Iout, f));
        }

        /// <summary>
        /// Computes the dynamic input impedance at the power stage  
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="f"></param>
        /// <returns></returns>
        protected Complex Zis(double Vin, double f)
        {
            // Rs_2 at 1e10 ohm makes the shunt resistor negligible next to Cis, so the input
            // branch is Rs_1 in series with Cis.
            return (Rs_1 + 1.0 / (s(f) * Cis + 1.0 / Rs_2));
        }

        /// <summary>
        /// Computes the impedance looking looking into the output inductor.
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <param name="f"></param>
        /// <returns></returns>
        protected Complex Z_L(double Vin, double Iout, double f)
        {
            // R3 is used here as the series resistance of the inductor branch.
            return s(f) * _inductor.Value + _R3;
        }

        /// <summary>
        /// Computes the equivalent resistance seen at the 
        /// output of the power stage and the filter capacitor,
        /// given the user supplied cutout load resistance
        /// </summary>
        /// <param name="Iout"></param>
        /// <param name="f"></param>
        /// <returns></returns>
        protected Complex Z_load(double Iout, double f)
        {
            // Vo is passed to Z_C1, which does not use its voltage argument.
            double Vo = _voltsIn;
            return 1.0 / (1.0 / Rload(Iout) + 1.0 / Z_C1(Vo, f) + 1.0 / Z_C2(f));
        }

        /// <summary>
        /// Equivalent impedance across the parallel combination of
        /// compliant output capacitors 
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="f"></param>
        /// <returns></returns>
        protected Complex Z_C1(double Vin, double f)
        {
            double ESL_1 = 0.0;
            return 1 / (s(f) * Cout_1) + Resr_1 + s(f) * ESL_1;
        }

        /// <summary>
        /// Equivalent impedance across the parallel combination of
        /// non-compliant output capacitor and the inverse of the 
        /// (assumed capacitor) dynamic output impedance.
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        protected Complex Z_C2(double f)
        {
            double ESL_2 = 0.0;
            // Cout_2 is 1e-11 F, so this branch is a very high impedance at the frequencies of
            // interest and barely loads the output.
            return 1 / (s(f) * Cout_2) + Resr_2 + s(f) * ESL_2;
        }

        /// <summary>
        /// Converts a frequency in Hz into the complex Laplace variable.
        /// </summary>
        /// <param name="freq"></param>
        /// <returns></returns>
        Complex s(double freq)
        {
            Complex j = new Complex(0.0, -1.0);
            return 2 * Math.PI * j * freq;
        }

        /// <summary>
        /// Computes the control-to-output transfer function of the power stage.
        /// Returns zero when the load is beyond the DCM boundary.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        Complex X_c_o(Complex s)
        {
            double f = 0.0;

            // Rload_dcm_min is Vout times 1e12, so this returns zero only when Vout/Iout exceeds
            // it, i.e. load current below 1e-12 A; zero current gives an infinite Rload and also
            // lands here.
            if (Rload_dcm_min(_voltsIn) < Rload(_currentOut))
            {
                return new Complex(0.0, 0.0);
            }

            // f is 0, so X_LC and T_i are evaluated at DC and only the modulator term F_m varies
            // with s; T_i is zero, so the denominator is 1.
            return _voltsIn * F_m(_voltsIn, _currentOut, s) * X_LC(_voltsIn, _currentOut, f) / (1.0 + T_i(_voltsIn, _currentOut, f));
        }

        /// <summary>
        /// Current loop gain of the power stage; currently zero.
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <param name="f"></param>
        /// <returns></returns>
        Complex T_i(double Vin, double Iout, double f)
        {
            return new Complex(0.0, 0.0);
        }

        protected Complex Xca(double f)
        {
            return new Complex(0.0, 0.0);
        }

        /// <summary>
        /// Describes the sensititivy of load current at the transition from CCM
        /// to DCM as a function of Vin. This function is specific to the PowerSOiC
        /// and OptiMOS combination.
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <returns></returns>
        Complex s_mod(double Vin, double Iout)
        {
            return new Complex(0.0, 0.0);
        }

        /// <summary>
        /// Computes the voltage controlled modulator gain. This represents the feed-
        /// forward behavior of the converter
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        protected Complex F_m(double Vin, double Iout, Complex s)
        {
            // Modulator gain is fsw divided by the ramp slope (s_mod is zero), times a pure delay
            // e^(-s t_delay) that adds phase lag but no gain change.
            return _freqSwitching / (m_c(Vin) + s_mod(Vin, Iout)) * Complex.Pow(Math.E, -s * t_delay(Vin, Iout));
        }

        /// <summary>
        /// Computes the output current at the boundary between CCM and DCM.
        /// It is currently fixed to the value of Cout_2.
        /// </summary>
        /// <param name="Vin"></param>
        /// <returns></returns>
        Complex Iout_dcm_boundary(double Vin)
        {
            return new Complex(Cout_2, 0.0);
        }


        /// <summary>
        /// Computes the various time delays between the detection of
        /// low output current in the PowerSOIC IC and the ultimate
        /// turn-off of the OptiMOS FET current when the transition
        /// from low to high current occurs.
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <returns></returns>
        double t_delay(double Vin, double Iout)
        {
            // This local 1 ns value hides the class constant t_delay1 (30 ns) inside this method.
            double t_delay1 = 9.999999999999999e-10;
            return t_delay1 + td_FET_sw(Vin, Iout);
        }





        double I_G3(double Vin, double Iout)
        {
            // Dividing by -Rgd_hi makes this current negative whenever the drive voltage exceeds
            // the Miller plateau, which makes t3 negative too.
            return (Vgtdrv(Vin) - V_GS_Miller(Vin, Iout)) / -Rgd_hi;
        }

        double t3(double Vin, double Iout)
        {
            return Qgd_sw * Vin / (Vgtdrv(Vin) * I_G3(Vin, Iout));
        }


        double td_FET_sw(double Vin, double Iout)
        {
            return t1(Vin) + t2(Vin, Iout) + t3(Vin, Iout);
        }
        /// <summary>
        /// Computes the time in seconds it takes to charge the gate and reach the thereshold voltage on turn-on of the FET, given the gate current.
        /// </summary>
        /// <param name="Vin"></param>
        /// <returns></returns>
        double t1(double Vin)
        {
            return Qg_sw * (Vgtdrv(Vin) - Vth_FET_sw) / I_G1(Vin);
        }


        /// <summary>
        /// Computes the the time in seconds it takes to charge the gate from the threshold voltage to the miller, given the FET is turned on.
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <returns></returns>
        double t2(double Vin, double Iout)
        {
            // Charge share from threshold to plateau uses Qg_sw scaled by the plateau step over
            // the drive voltage, divided by the average gate current over that step.
            return Qg_sw / Vgtdrv(Vin) * (V_GS_Miller(Vin, Iout) - Vth_FET_sw) / I_G2(Vin, Iout);
        }

        /// <summary>
        /// Computes the the gate current at the time the gate-to-source has risen to the plateau, in the event the FET is turned on.
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <returns></returns>
        double I_G2(double Vin, double Iout)
        {
            // Uses the midpoint of threshold and plateau voltage as the average gate voltage over
            // the t2 interval.
            return (Vgtdrv(Vin) - 0.5 * (V_GS_Miller(Vin, Iout) + Vth_FET_sw)) / Rgd_hi;
        }

        /// <summary>
        /// Computes the gate-to-source plateau voltage. This can be approximated by applying a simple op-amp circuit equation on the gate of the
        /// FET assuming the op-amp is primarily controlling the gate voltage.
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <returns></returns>
        double V_GS_Miller(double Vin, double Iout)
        {
            // Plateau is threshold plus the peak switch current divided by transconductance; 10 A
            // with g_fs 50 adds 0.2 V.
            return Vth_FET_sw + Isw_pk(Vin, Iout) / g_fs;
        }

        /// <summary>
        /// Computes the peak switch current. This allows the setting of modulator ramp slope
        /// such that a highly capacitive load can be supported without exceeding the full
        /// range of PWM duty cycle.
        /// </summary> 
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <returns></returns>
        double Isw_pk(double Vin, double Iout)
        {
            // Peak switch current is the per-phase DC current plus half the ripple.
            return Iout / Numphase + DeltaIL_pk(Vin, Iout) / 2.0;
        }

        /// <summary>
        /// Computes the peak-to-peak current ripple extremes through the inductor
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <returns></returns>
        double DeltaIL_pk(double Vin, double Iout)
        {
            return DeltaIL_on(Vin, Iout) * t_on(Vin, Iout);
        }

        /// <summary>
        /// Computes the rate at which the inductor current rises 
        /// when the main FET is on.
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <returns></returns>
        double DeltaIL_on(double Vin, double Iout)
        {
            double Rsw_on_dmax;

            Rsw_on_dmax = RdsON_sw;
            // Rise rate is the voltage across the inductor after the R3, sense and FET drops,
            // divided by L.
            return (Vin - Iout / Numphase * (_R3 + Rsense + Rsw_on_dmax) - _voltsOut) / _inductor.Value;
        }

        /// <summary>
        /// Computes the minimum amount of time the main FET is kept on in CCM. This 
        /// time can be defined as the off_time minus the computed delay time.
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <returns></returns>
        double t_on(double Vin, double Iout)
        {
            return D(Vin,Iout) / _freqSwitching;
        }

        /// <summary>
        /// Computes the minimum duty cycle. This represents the quiescent operating point of the PWM modulator   
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Iout"></param>
        /// <returns></returns>
        double D(double Vin, double Iout)
        {
            // 1/fsw is the full switching period, so 60e-9/t_off equals 60e-9 x fsw; at 500 kHz it
            // is 0.03.
            double t_off = 1 / freqSwitching;

            double Num = voltsOut + Iout / Numphase * (_R3 + RdsON_sw * (1 - 60e-9 / t_off) + Rsense) + 60e-9 / t_off;
            // The FET term simplifies to RdsON_sw x 60e-9 x fsw, so only the dead-time fraction of
            // the FET drop is subtracted from Vin.
            double Denum = Vin - Iout / Numphase * (RdsON_sw - RdsON_sw * (1 - 60e-9 / t_off)) + 60e-9 / t_off;
            return Num / Denum;

        }

        /// <summary>
        /// Computes the gate drive voltage.  It is currently hard-coded to Vbais.
        /// </summary>
        /// <param name="Vin"></param>
        /// <returns></returns>
        double Vgtdrv(double Vin)
        {
            return Vbais;
        }

        double I_G1(double Vin)
        {
            return (Vgtdrv(Vin) - Vth_FET_sw) / Rgd_hi;
        }
        #endregion

        #region Calculations for error amplifier gain response
        /// <summary>
        /// Computes the transfer function of the error amplifier
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        Complex Xea_ol(Complex s)
        {
            // This local open-loop gain of 10^3.5, about 3162, hides the class constant Aol
            // (10000) inside this method.
            double Aol = Math.Pow(10,3.5);
            double FoError = 10.0 * Math.Pow(10,6);
            double FBW = 5.0 * Math.Pow(10, 6);

            Complex part_a = 1 + s / (2.0 * Math.PI * FoError);
            // The dominant pole sits at FBW/Aol, about 1.58 kHz, so the gain-bandwidth product
            // stays at 5 MHz; part_a adds a second pole at 10 MHz.
            Complex part_b = 1.0 + s/(2.0 * Math.PI * FBW / Aol);
            return Aol / (part_a * part_b);
        }


        /// <summary>
        /// Computes the complex feedback admittance of the error amplifier
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        Complex X_1(Complex s) { return 1 / (s * _C7); }

        /// <summary>
        /// Computes the complex feedback impedance of the error amplifier
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        Complex X_2(Complex s) { return R3 + 1 / (s * _C6); }
        
        /// <summary>
        /// Computes the complex input impedance of the error amplifier
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        Complex X_3(Complex s) { return R5 + 1 / (s * _C8); }

        /// <summary>
        /// Computes the complex input impedance of the error amplifier
        /// </summary>
        /// <returns></returns>
        double X_4() { return R1; }


        /// <summary>
        /// Computes the ratio forming fractional (1-k)
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        Complex Zf(Complex s) { return (X_1(s) * X_2(s) / (X_1(s) + X_2(s))); }

        /// <summary>
        /// Computes the ratio forming fractional (k)
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        Complex Zi(Complex s) { return (X_3(s) * X_4() / (X_3(s) + X_4())); }


        /// <summary>
        /// Computes the transfer function of the error amplifier compensation circuit.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected override Complex Wcomp(Complex s)
        {
            // Closed form of the inverting amplifier with finite gain: as Xea_ol grows this tends
            // to -Zf/Zi, with the R2 term loading the input node.
            return -(Xea_ol(s)) / (1 + Zi(s) / R2 + (Zi(s) / Zf(s)) * (1 + Xea_ol(s)));
        }
        #endregion

        #region Calculations for the Voltage Mode PWM Buck Modulator Gain Response


        /// <summary>
        /// Provides the transfer function G_vc of the buck converter operating
        /// in CCM or DCM.
        /// </summary>
        /// <param name="S"></param>
        /// <returns></returns>
        Complex buckdvo_vmc(Complex S)
        {
            Complex retVal = new Complex(0.0, 0.0);

            // Kcrit is (1 - Vout/Vin) divided by K; a value of 1 or more selects the DCM form TD,
            // below 1 the CCM form TC.
            double Kcrit = (1 - _voltsOut / _voltsIn) / (2 * _inductor.Value * _freqSwitching / _resistanceLoad);

            if (Kcrit >= 1)
                {
                    retVal = TD(S);
                }
            else
            {
                retVal = TC(S); 
            }

            return retVal;
        }

        Complex TC(Complex S)
        {
            // Standard second-order form: ESR zero at Zesr, double pole at wo with quality factor
            // Q, DC gain Gv.
            return Gv * (1 + S / Zesr) * (1 / (1 + S / (Q * wo) + S / wo * (S / wo)));
        }

        Complex TD(Complex S)
        {
            return Hd * (1 + S / Zesr) / (1 + A1 * S + A2 * S * S);

        }
        #endregion

        #region Error amplifier helper functions

        /// <summary>
        /// Computes the r_canonic frequency
        /// </summary>
        /// <returns></returns>
        double wo_Calculate()
        {
            // Local Aol here is just 1/sqrt(LC), unrelated to the amplifier gain.
            double Aol = 1.0 / Math.Pow(_inductor.Value * _capacitor.Value, 0.5);
            double Bwo = Math.Pow((1 + _inductor.DCR / _resistanceLoad) / (1 + _capacitor.MaxESR / _resistanceLoad), 0.5);
            return Aol * Bwo;
        }

        /// <summary>
        /// Computes the converter output reactance
        /// </summary>
        /// <param name="CapValue"></param>
        /// <param name="CapESR"></param>
        /// <returns></returns>
        double zesr_Calculate(double CapValue, double CapESR)
        {
            // ESR zero in rad/s; 100 uF with 10 mOhm gives 1e6 rad/s, about 159 kHz.
            return 1.0 / (CapValue * CapESR);
        }

        /// <summary>
        /// Computes the filtering action in the output impedance. 
        /// </summary>
        /// <returns></returns>
        double Q_Calculate()
        {
            double Aq = _inductor.Value / (_inductor.DCR + _resistanceLoad);
            double Bq = _capacitor.Value * (_capacitor.MaxESR + 1/(1/_inductor.DCR + _currentOut/voltsOut));
            // Q depends on wo, so wo_Calculate must run first.
            return 1 / wo * (1 / (Aq + Bq));
        }


        /// <summary>
        /// Computes the filtering action in the output impedance. 
        /// </summary>
        /// <returns></returns>
        double a2_Calculate()
        {
            double Aq = _inductor.Value * _capacitor.Value * (_capacitor.MaxESR + _resistanceLoad);
            double Bq = _inductor.DCR + _resistanceLoad * (1 - _voltsOut / _voltsIn) + _resistanceLoad;

            return Aq / Bq;
        }

        /// <summary>
        /// Computes the filtering action in the output impedance. 
        /// </summary>
        /// <returns></returns>
        double a1_Calculate()
        {
            double c, d;

            double Vo_o_Vin = _voltsOut /_voltsIn;

            c = _inductor.Value / (_inductor.DCR + _resistanceLoad + _resistanceLoad * (1 - Vo_o_Vin));
            d = _capacitor.MaxESR + 1 / (1/ _resistanceLoad + 1 / (_resistanceLoad * (1 - Vo_o_Vin) + _inductor.DCR));

            return c + _capacitor.Value * d;
        }

        double Hd_Calculate()
        {
            double Vo_o_Vin = voltsOut / voltsIn;
            // Ddcm is the divisor; it must be computed before this and must be non-zero.
            double Aa = 2.0 * currentOut / Ddcm;
            double Ba = 1 / Vramp;
            double Ca = (1 - Vo_o_Vin) * (Math.Pow(_resistanceLoad, 2));
            double Da = _resistanceLoad * (1 - Vo_o_Vin) + _resistanceLoad + _inductor.DCR;

            return Aa * Ba * (Ca / Da);
        }

        double Ddcm_Calculate()
        {
            double z = 4.0 * K;
            double y = (2 * _voltsIn) / _voltsOut - 1;

            // Example: Vin 12 V, Vout 4 V gives y = 5 and y^2-1 = 24, so Ddcm = sqrt(K/6). Vin
            // equal to Vout makes y = 1 and divides by zero.
            return Math.Pow(z / (Math.Pow(y, 2) - 1), 0.5);
        }

        double K_Calculate()
        {
            return 2 * _inductor.Value * _freqSwitching / _resistanceLoad;
        }

        double Gv_Calculate()
        {
            return _voltsIn * (1 / Vramp);
        }
        #endregion

        #region Peak current mode PWM control equations

        /// <summary>
        /// Provides the transfer function G_vc of the buck converter
        /// </summary>
        /// <param name="S"></param>
        /// <returns></returns>
        Complex buckdvo_cmc(Complex S)
        {
            Complex f;
            // Same CCM/DCM boundary test as buckdvo_vmc.
            double Kc = (1 - _voltsOut / _voltsIn) / (2 * _inductor.Value * freqSwitching / _resistanceLoad);

            if (Kc >= 1)
                {
                    f = TdCMC(S);
                }
            else
            {
                    f = TcCMC(S);
                }

            return f;
        }

        /// <summary>
        /// Computes the filtering action in the output impedance. 
        /// </summary>
        /// <returns></returns>
        double Qcm_Calculate()
        {
            double Aq = _inductor.Value / (_inductor.DCR + _resistanceLoad);
            double Bq = _capacitor.Value * (_capacitor.MaxESR + 1 / (1 / _inductor.DCR + 1 / _resistanceLoad));
            return 1 / wo * (1 / (Aq + Bq));
        }

        double Wz1_Calculate()
        {
            return 1 / (_capacitor.Value * (_capacitor.MaxESR + _resistanceLoad));
        }

        double Kf_Calculate()
        {
            // Negative sign and the (1 - D/2) factor form the feed-forward term of the current
            // loop, with D approximated by Vout/Vin.
            return -_voltsOut * RI / _voltsIn / (_inductor.Value * freqSwitching) * (1 - 0.5 * (_voltsOut/_voltsIn));
        }

        double Kr_Calculate()
        {
            return RI / (2 * _inductor.Value * freqSwitching);
        }

        double Sf_Calculate()
        {
            return _voltsOut * RI / _inductor.Value;
        }

        double Sn_Calculate()
        {
            // Sn is the on-time inductor current slope, (Vin-Vout)/L, converted to volts per
            // second by the sense gain RI.
            return (_voltsIn - _voltsOut) * RI / _inductor.Value;
        }

        Complex iltod(Complex S)
        {
            return _voltsIn / (_resistanceLoad + _inductor.DCR) * ((1 + S / Wz1) / (1 + S / (wo * Qcm) + S * S / (wo * wo)));
        }

        Complex He(Complex S)
        {
            // Second-order sampling term of the current loop with its zero pair near half the
            // switching frequency.
            return 1 + S / (-2.0 * freqSwitching) + S * S / Math.Pow(System.Math.PI * freqSwitching,2.0);
        }

        double Fm()
        {
            // Sn + Se must be non-zero; with Se zero below SLOPESTART duty this is fsw over the
            // natural slope alone.
            return freqSwitching / (Sn + Se);
        }

        Complex Ti(Complex S)
        {
            return Fm() * RI * iltod(S) * He(S);
        }

        Complex TcCMC(Complex S)
        {
            Complex buckvm = buckdvo_vmc(S);
            double Fm_value = Fm();

            // Kr feedback uses the voltage-mode transfer, so buckdvo_vmc is evaluated once and
            // shared by both terms.
            return Fm_value * buckvm * fc / (1 + Ti(S) - Fm_value * Kr * buckvm);
        }

        Complex TdCMC(Complex S)
        {
            Complex buckvm = buckdvo_vmc(S);

            return Fm() * buckvm * fc / (1 - RI * Ddcm / (_inductor.Value * freqSwitching) * Fm() * buckvm);
        }



        double SlopeComp(double Dstart)
        {
            double retVal = -1;
            double RImax = RI;

            // Example: Duty 0.3 at fsw 300 kHz gives 2.5 x 3e5 x 0.152 = 114000; Duty 0.1 or less
            // gives no slope compensation.
            if (Duty > Dstart)
            {
                retVal = 2.5 * freqSwitching * RImax;
            }
            else
            {
                retVal = 0;
            }
            return retVal;
        }
        #endregion
    }
}
