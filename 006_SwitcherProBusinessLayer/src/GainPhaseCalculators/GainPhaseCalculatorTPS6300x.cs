/*
 * Models the small-signal loop of a converter that runs as either a buck or a boost. It gives
 * complex transfer functions for the power stage, for the feedback divider with its feed-forward
 * capacitor, and for a gm-type compensation amplifier. SetInputParameters must run first: it
 * checks and stores the operating point, picks boost mode when Vin does not exceed Vout, and
 * derives the duty cycle, divider gain and divider resistors that the transfer functions read. The
 * overrides Wpt and Angpt choose the buck or boost chain by that mode, while WerrorAmp and Wcomp
 * use the amplifier model. Phase queries evaluate the functions at s = -j·2πf and return degrees.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorTPS6300x : GainPhaseCalculator
    {
        protected double gm;                // 16E-6;
        protected double Rzi;               // 250E+3;
        protected double Czi;               // 20E-12;
        protected double gca_buck_value;    // gm * Rzi

        /// <summary>
        /// Integrator zero of the Rzi-Czi block in Hz, about 31.8 kHz with the constructor's
        /// values.
        /// </summary>
        protected double fz_ca_buck;

        /// <summary>
        /// Always half of the stored input voltage, so the Vin/Vs_buck ratio used in
        /// G_currentLoop_pwr_buck is always 2.
        /// </summary>
        protected double Vs_buck;
        /// <summary>
        /// Static divider gain: Vref/Vout for buck, and Vref/Vout scaled by (1 - Duty) for boost.
        /// </summary>
        protected double G_div;
        /// <summary>
        /// True when Vin is less than or equal to Vout.
        /// </summary>
        protected bool boostMode;
        protected double Duty;

        protected double RLower; //R3
        protected double RUpper;    // R2    
// ReSharper disable once InconsistentNaming
        protected double ARfb;

        /// <summary>
        /// Czero and Rseries form the feed-forward branch that Rdiv adds across RUpper.
        /// </summary>
        protected double Czero;
        protected double Rseries;

        /// <summary>
        /// Both helpers read gm, Rzi and Czi, so those must be set first: fz_ca_buck =
        /// 1/(2π·250k·20p) ≈ 31.8 kHz and gca_buck_value = 16µ·250k = 4.
        /// </summary>
        public GainPhaseCalculatorTPS6300x()
            : base()
        {
            gm = 16.0E-6;
            Rzi = 250.0E+3;
            Czi = 20E-12;
            fz_ca_buck = calc_fz_ca_buck();
            gca_buck_value = cal_gca_Buck();
        }
        /// <summary>
        /// Sets inputs into the phase/gain calculator. 
        /// No outputs should be updated until this function is called.
        /// </summary>
        public override OperationResult SetInputParameters(double Vin, double Vout, double Vref, double Iout, double RdsonTtotal,
            double FreqSW, double L, double ResistanceL, double CapValue, int CapQty, double CapESRMax,
            double KPWM_val, Amplifier ErrorAmpInstance, double Kagr_Val, double PhaseTarget,
            double LowSideDiodeVoltage, Controller _Cont, int numberOfPhases, double RTopDividerValue, double RBotDividerValue)
        {
            // The controller is stored before any check, so it is kept even when validation fails.
            _Controller = _Cont;

            // Check all inputs.
            if (Vin <= 0.0)
            {
                return new OperationResult(false, "Bad VinMin");
            }
            if (Vout <= 0.0)
            {
                return new OperationResult(false, "Bad Vout");
            }

            if (Iout <= 0.0)
            {
                return new OperationResult(false, "Bad Iout");
            }
            if (RdsonTtotal <= 0.0)
            {
                return new OperationResult(false, "Bad RdsonTtotal");
            }
            if (RdsonTtotal > 10.0)
            {
                return new OperationResult(false, "Bad RdsonTtotal");
            }
            if (FreqSW < 1.0)
            {
                return new OperationResult(false, "Bad Freq Switching");
            }
            if (L <= 0.0)
            {
                return new OperationResult(false, "Bad L Value");
            }
            if (ResistanceL <= 0.0)
            {
                return new OperationResult(false, "Bad L resitance value");
            }
            if (CapESRMax <= 0.0)
            {
                return new OperationResult(false, "Bad ESRMax Value");
            }
            if (CapValue <= 0.0)
            {
                return new OperationResult(false, "Bad Cap Value");
            }
            if (CapQty <= 0)
            {
                return new OperationResult(false, "Bad Cap Qty");
            }

            // A zero top resistor passes this check; when _R1 is zero or less, GVA and G_VA fall
            // back on Get_Internal_R1.
            if ((RTopDividerValue < 0.0) || (RBotDividerValue <= 0.0))
            {
                return new OperationResult(false, "Bad Default Divider Values, both divider resistors must be calculated.");
            }

            // Default FB divider resistors (calculated time they are picked so cannot change using this method).
            _R1 = RTopDividerValue;
            _R2 = RBotDividerValue;
            // The final R1 divider must be calculated based on the updated R2.

            // Check the error amplifier instance before assigning it to the local version.
            if (ErrorAmpInstance != null)
            {
                _errorAmplifier = ErrorAmpInstance;
            }
            else
            {
                return new OperationResult(false, "Bad Error Amplifier Instance");
            }

            // Done checking inputs.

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
            // The required margin is fixed at 30 whatever the inputs are.
            _phaseMarginRequired = 30;

            // With these values the feed-forward pole in Rdiv sits at 1/(2π·50k·1p) ≈ 3.18 MHz.
            Czero = 1E-12;
            Rseries = 50000.0;

            // Equal input and output voltages select boost mode, which gives Duty = 0.
            if (Vin > Vout)
            { boostMode = false; }
            else
            { boostMode = true; }

            // For example, Vin 3.6 and Vout 5 give a boost duty of 1 - 0.72 = 0.28, and Vin 5 with
            // Vout 3.3 gives a buck ratio of 0.66.
            if (boostMode)
            { Duty = 1.0 - (Vin / Vout); }
            else
            { Duty = Vout / Vin; }

            Vs_buck = _voltsIn / 2.0;

            if (boostMode)
            { G_div = ((Vref / Vout) * (1 - Duty)); }
            else
            { G_div = (Vref / Vout); }

            RLower = 200000.0;      // R3
            // With Vout 3.3 and Vref 0.5, RUpper = 200k·2.8/0.5 = 1.12M and ARfb = 200k/1.32M ≈
            // 0.152, which works out to Vref/Vout.
            RUpper = RLower * (Vout - Vref) / Vref;   // R2    
            ARfb = RLower / (RUpper + RLower);
            // From Design Link (these ideal R's)
            R2 = 200000.0;
            R1 = DesignCalculations.CalculateResistorDividerTopResistor(R2, Vout, Vref);

            // These above the final assignment of divider resistors.

            _voltageDropDiode = LowSideDiodeVoltage;

            // These run last because they read the fields stored above.
            CalcFreqESRZero();
            calcFreqCrossover();
            CalcFreqDominantPole();
            return new OperationResult(true, "Set Inputs Completed Successfully");
        }

        protected double cal_gca_Buck()
        {
            // Also writes the result back into gca_buck_value.
            var retVal = gca_buck_value = gm * Rzi;

            return retVal;
        }
        /// <summary>
        /// gain of parallel resistor and cap (block Rzi-Czi)
        /// </summary>
        protected Complex GCA_Buck_Closed(Complex S)
        {
            // Returns the same value as G_CA_Buck: the amplifier gain times the integrator term (1
            // + ωz/s).
            return (GCA_Buck(S) * (1 + fz_ca_buck * 2 * Math.PI / S));
        }
        protected double calc_fz_ca_buck()
        {
            return (1.0 / (2 * Math.PI * Rzi * Czi));
        }

        /// <summary>
        /// gain of gm-amplifier
        /// </summary>
        protected Complex GCA_Buck(Complex S)
        {
            // A DC gain of 4 that rolls off through a single pole at the error amplifier's
            // bandwidth.
            return gca_buck_value * (1 / (1 + S / (2 * Math.PI * _errorAmplifier.freqBandwidth)));
        }
        /// <summary>
        /// gain of gm-amplifier in buck TPS6300
        /// </summary>
        protected Complex G_CA_Buck(Complex s)
        {
            return GCA_Buck(s) * (1 + fz_ca_buck * 2 * Math.PI / s);
        }
        protected override Complex WerrorAmp(Complex s)
        {
            // The error-amplifier hook gives the bare amplifier, without the filter zero that
            // Wcomp adds through G_VA.
            return GVA(s);
        }
        protected override Complex Wcomp(Complex s)
        {
            return G_VA(s);
        }

        /// <summary>
        /// overloaded
        /// </summary>
        public override OperationResult CalcPolesNZeroesInternalComponents()
        {
            // All poles, zeros and the integrator crossover are set to zero, and the result always
            // reports success.
            _Fz1 = 0.0;
            _Fz2 = 0.0;

            _Fp1 = 0.0;
            _Fp2 = 0.0;

            _freqIntegratorPoleCrossOver = 0.0;

            return new OperationResult(true, "Poles N Zeroes calculated successfully");
        }


        protected Complex Rs(Complex s)
        {
            // Uses a fixed 0.5 Ω and a 1 MHz pole instead of the stored FET resistance.
            var RdsOn = 0.5;
            var Fpole = 1e6;		//assume FET capacitance generates HF pole
            return RdsOn * (1 / (1 + s / (2 * Math.PI * Fpole)));
        }

        protected Complex G_currentLoop_pwr_buck2(Complex s)
        {
            return Rs(s) * _voltsIn / (_voltsOut * s * _inductor.Value);
        }
        protected Complex G_currentLoop_pwr_buck(Complex s)
        {
            // This is the load resistance Vout/Iout, for example 3.3/0.5 = 6.6 Ω; z1/z2 is that
            // load in parallel with the capacitor's ESR plus reactance.
            var Resr = _voltsOut / _currentOut;  //Re = Vout / Iout
            var Num1 = (Rs(s) * (_voltsIn / Vs_buck));
            var z1 = (_capacitor.MaxESR + 1 / (s * _capacitor.Value)) * Resr;
            var z2 = Resr + _capacitor.MaxESR + 1 / (s * _capacitor.Value);

            return Num1 / (s * _inductor.Value + z1 / z2);
        }

        protected Complex Rdiv(Complex s)
        {
            var num = s * Czero * RUpper;
            var den = 1 + s * Rseries * Czero;
            return ARfb * (1 + num / den);
        }


        /// <summary>
        /// gain of gm-amplifier with integrator
        /// </summary>
        protected Complex GVA(Complex s)
        {
            // With RIn 560k and Vout 3.3, VBand = (0.4µ/0.05)·560k·3.3 ≈ 14.8, and then one pole
            // at 2 MHz rolls it off.
            var Gm = 0.4E-6;
            var F1 = 2000000;                      // 2MHz (2 Volts / uSec)
            var Gain = 0.05;                       // FB divider 
            var RIn = _R1;                         // antialiasing filter resistor
            if (RIn <= 0)
            {
                RIn = Get_Internal_R1();
            }
            var VBand = ((Gm / Gain) * RIn) * voltsOut;

            var Den = 1 / (1 + s / (2 * Math.PI * F1));
            return (VBand * Den);
        }

        /// <summary>
        /// this is the antialiasing divider
        /// </summary>
        protected double Get_Internal_R1()
        {
            // The comparison is exact, so only a Vout of exactly 5.0 picks 900k.
            return _voltsOut == 5.0 ? 900000 : 560000;
        }

        protected Complex G_VA(Complex s)
        {
            Complex z;
            double fz;
            double CapRFilter = 100E-12;
            var RIn = _R1;                  // antialiasing filter resistor

            if (RIn <= 0)
            {
                RIn = Get_Internal_R1();
            }
            z = GVA(s);
            // With RIn 560k this zero is 1/(2π·560k·100p) ≈ 2.84 kHz, and with 900k it is about
            // 1.77 kHz.
            fz = 1 / (2 * Math.PI * RIn * CapRFilter);
            var Num = 1 + (fz * 2 * Math.PI) / s;
            return z * Num;
        }

        /// <summary>
        /// overloaded
        /// </summary>
        protected override OperationResult CalcPhaseCompensation(double freq, out double Phase)
        {
            Complex z;
            double retAngle;
            
            var minusJ = new Complex(0.0, -1.0);
            // Frequencies are mapped to s = -j·2πf, and CalcPhasePowerStage uses the same sign.
            Complex s = 2 * Math.PI * minusJ * freq;

            z = G_VA(s);
            retAngle = z.Angle(true);     // Returns angle in degrees.
            Phase = retAngle;
            return new OperationResult(true, "CalcPhaseCompensation Complete.");
        }


        protected Complex G_voltage_Loop_pwr_buck(Complex s)
        {
            // ESR zero in the numerator, and a load pole from Rload·C in the denominator.
            var Rcapacitor = (1 + s * _capacitor.MaxESR * _capacitor.Value);
            var Load = (1 + s * _resistanceLoad * _capacitor.Value);

            return (_resistanceLoad / Rs(s) * (Rcapacitor / Load)) * G_div;
        }
        protected Complex G_Rhpz(Complex s)
        {
            //RHP zero
            var Frhpz = (_resistanceLoad * (1 - Duty) * (1 - Duty) / (2 * Math.PI * _inductor.Value));
            // The right-half-plane zero falls as (1 - D)² falls; for example, Rload 5 Ω, D 0.28
            // and L 1 µH put it near 5·0.518/(2π·1µ) ≈ 412 kHz.
            var RHPzero = (1 - s / (Frhpz * 2 * Math.PI));

            return (_voltsReference / _voltsOut) * (1 - Duty) * RHPzero;
        }

        protected Complex G_voltage_Loop_pwr_boost(Complex s)
        {
            var Rcapacitor = (1 + s * _capacitor.MaxESR * _capacitor.Value);
            var Load = (1 + s * _resistanceLoad * _capacitor.Value);

            var RHPzero = G_Rhpz(s);
            // Unlike the buck stage, this one has no G_div; its divider and duty scaling come from
            // G_Rhpz.
            return (_resistanceLoad / Rs(s) * (Rcapacitor / Load) * RHPzero);
        }
        protected Complex G_voltage_Loop_buck_ff(Complex s)
        {

            var Gvel_buck = G_voltage_Loop_pwr_buck(s);
            var z = Rdiv(s);
            // Dividing by G_div swaps the static divider gain for Rdiv. At DC Rdiv equals ARfb =
            // Vref/Vout, so the factor is 1, and it rises toward 1 + RUpper/Rseries at high
            // frequency.
            return (Gvel_buck * (z / G_div));
        }

        protected Complex G_voltage_Loop_boost_ff(Complex s)
        {

            var Gvel_boost = G_voltage_Loop_pwr_boost(s);
            var z = Rdiv(s);
            // In boost mode (1 - Duty)/G_div equals Vout/Vref, so this factor is also 1 at DC.
            return (Gvel_boost * (z * (1 - Duty) / G_div));
        }

        protected override Complex Wpt(Complex s)
        {
            Complex retVal;
            if (boostMode)
            { retVal = G_voltage_Loop_boost_ff(s); }
            else
            { retVal = G_voltage_Loop_buck_ff(s); }
            return retVal;
        }

        protected override double Angpt(Complex s)
        {
            Complex Gpowerstage;

            if (boostMode)
            { Gpowerstage = G_voltage_Loop_pwr_boost(s); }
            else
            { Gpowerstage = G_voltage_Loop_pwr_buck(s); }

            var powerStageAngle = Gpowerstage.Angle(true);     // Returns angle in degrees.
            // The power-stage phase uses the stage without Rdiv; Rdiv's angle is subtracted
            // separately below. For example, 270° becomes -90°.
            if (powerStageAngle > 180.0)
                powerStageAngle = powerStageAngle - 360.0;    // Make angles comparable and relative to 180 Deg.

            var GminFBDiv = Rdiv(s);                           // Equiv FBdiv (Ampl and Scale)
            var angFBdiv = GminFBDiv.Angle(true);       // Returns angle in degrees.
            // The divider angle is reflected as 360 minus itself before it is subtracted from the
            // power-stage angle.
            angFBdiv = 360 - angFBdiv;      // angFBdiv with negative sign, make it comparable to Gva
            return powerStageAngle - angFBdiv;
        }

        protected override OperationResult CalcPhasePowerStage(double freq, out double Phase)
        {
            double phaseDegrees;
            var minusJ = new Complex(0.0, -1.0);
            // Any exception from the math is turned into a failed result, and Phase is reported as
            // 0.
            try
            {
                phaseDegrees = Angpt(2 * Math.PI * freq * minusJ);
            }
            catch (Exception)
            {
                Phase = 0.0;
                return new OperationResult(false, "Failed attempting to calculate Phase of Power Stage");
            }
            
            Phase = phaseDegrees;
            return new OperationResult(true, "");
        }
    }
}
