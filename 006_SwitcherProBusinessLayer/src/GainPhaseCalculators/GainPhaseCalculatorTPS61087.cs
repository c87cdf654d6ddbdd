using System;
using System.Net.Mail;
using System.Linq;

using System.Windows.Forms;
using System.Windows.Resources;


using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// Gain/phase model for a boost converter with current-mode control, a transconductance error
    /// amplifier and an internal compensation network.
    /// </summary>
    public class GainPhaseCalculatorTPS61087 : GainPhaseCalculator
    {
        #region Private Data Members
        protected double _Ri;
        protected double _Roc;
        protected double _Coc;
        #endregion

        #region Properties
        public double Aol
        {
            // Aol, Gma and Bw read and write the error amplifier itself, so they are only valid
            // after SetInputParameters has stored an amplifier instance.
            get { return _errorAmplifier.gainDcVoltsPerVolt; }
            set { _errorAmplifier.gainDcVoltsPerVolt = value; }
        }
        public double Gma
        {
            // Throws InvalidCastException unless the amplifier is an AmplifierTransAmp; gm_amp and
            // gm_amp_ideal make the same cast.
            get { return ((AmplifierTransAmp)_errorAmplifier).Gm; }
            set { ((AmplifierTransAmp)_errorAmplifier).Gm = value; }
        }
        public double Bw
        {
            get { return _errorAmplifier.freqBandwidth; }
            set { _errorAmplifier.freqBandwidth = value; }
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
        #endregion

        /// <summary>
        /// Checks every input before any field changes, except _Controller, which is set first even
        /// when validation fails. On failure it returns false and leaves the other state untouched.
        /// </summary>
        public override OperationResult SetInputParameters(double Vin, double Vout, double Vref, double Iout, double RdsonTtotal, double FreqSW, double L, double ResistanceL, double CapValue, int CapQty, double CapESRMax, double KPWM_val, Amplifier ErrorAmpInstance, double Kagr_Val, double PhaseTarget, double LowSideDiodeVoltage, Controller _Cont, int numberOfPhases, double RTopDividerValue, double RBotDividerValue)
        {
            _Controller = _Cont;
            if (Vin <= 0) return new OperationResult(false, "Bad Vin");
            if (Vout <= 0) return new OperationResult(false, "Bad Vout");
            // A boost only steps up, so Vout below Vin is rejected; Vout equal to Vin passes.
            if (Vout < Vin) return new OperationResult(false, "VinMax must be less than Vout");
            if (Iout <= 0) return new OperationResult(false, "Bad IoutMax");
            if (RdsonTtotal <= 0) return new OperationResult(false, "Bad RdsonTtotal");
            if (RdsonTtotal > 10) return new OperationResult(false, "Bad RdsonTtotal");
            if (FreqSW < 1) return new OperationResult(false, "Bad Freq Switching");
            if (L <= 0) return new OperationResult(false, "Bad L Value");
            if (ResistanceL <= 0) return new OperationResult(false, "Bad L resitance value");
            if (CapESRMax <= 0) return new OperationResult(false, "Bad ESRMax Value");
            if (CapValue <= 0) return new OperationResult(false, "Bad Cap Value");
            if (CapQty <= 0) return new OperationResult(false, "Bad Cap Qty");
            // A top divider of zero is accepted, but the bottom must be positive.
            if (RTopDividerValue < 0 || RBotDividerValue <= 0) return new OperationResult(false, "Bad Default Divider Values, both divider resistors must be calculated.");
            _R1 = RTopDividerValue;
            _R2 = RBotDividerValue;


            if (ErrorAmpInstance != null) _errorAmplifier = ErrorAmpInstance;
            else return new OperationResult(false, "Bad Error Amplifier Instance");

            //Initialize Default Error Amp values


            Ri = 0.1; //This value is never in the device, it is internal.
            // Roc and Coc depend on the amplifier assigned just above, so this step must come
            // after it. Example: Aol 1000 and Gma 1e-4 S give Roc = 10 MΩ.
            Roc = Aol / Gma;
            // Example: Gma 1e-4 S and Bw 1 MHz give Coc = 1e-4 / (2π·1e6) ≈ 15.9 pF.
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
            _phaseMarginRequired = 45.0;
            _voltageDropDiode = LowSideDiodeVoltage;

            // Runs after all fields are stored, because the crossover and dominant-pole
            // calculations read them.
            CalcFreqESRZero();
            calcFreqCrossover();



            CalcFreqDominantPole();
            return new OperationResult(true, "Set Inputs Completed Successfully");
        }
        /// <summary>
        /// Fixed internal divider model with constant part values; nothing in this class calls it.
        /// </summary>
        protected Complex GM(Complex s)
        {
            Double gm_amp_Cac = 7e-12, gm_amp_R1 = 150e3, gm_amp_R2 = 10e3;
            return 2 * (1 + s * gm_amp_Cac * gm_amp_R1) / (2 * gm_amp_R2 + gm_amp_R1 + s * gm_amp_Cac * 2 * gm_amp_R2 * gm_amp_R1);
        }
        /// <summary>
        /// Sampling-gain term of current-mode control, with a double pole at half the switching
        /// frequency. Example: 1 MHz gives the s² coefficient 1/(π·1e6)².
        /// </summary>
        protected Complex He(Complex S)
        {
            return 1 + S / (-2 * freqSwitching) + S * S / Math.Pow(Math.PI * freqSwitching, 2);
        }
        protected override Complex Wpt(Complex s)
        {
            //Vsat / Vsaw = Fm...
            /*
             * wherein (from document slvt203d)
             * Fm is the “power stage transconductance gain”
             * Vsaw is the peak-to-peak amplitude of the oscillator ramp that is compared with the error amplifier output
             * Vsat is the external MOSFET’s nominal gate driving voltage
             * cs value plugged into the equation should be by design increased by 10% to account for variance in the device (like ramping up to louder levels with a dB meter in the background)
             */

            double Fm = FmPowerStage();
            //Smart Gain
            Complex numerator = Fm * Gvd(s) ;
            // Closes the current loop: Gvd is divided by 1 + Gid·Ri·He·Fm, so a larger Ri means
            // more current feedback.
            Complex denominator = 1 + Gid(s) * Ri * He(s)*Fm;
            return numerator / denominator;
        }
        /// <summary>
        /// Derived classes use different gain amp approaches.
        /// </summary>
        /// <returns>Power stage modulator gain</returns>
        protected virtual double FmPowerStage()
        {
            // Example: 1 MHz, 10 µH, Vout 12 V and Ri 0.1 give Fm = 10 / 1.2 ≈ 8.33.
            return (_freqSwitching * _inductor.Value) / (_voltsOut * Ri);
        }


        private Complex Gvd(Complex s)
        {
            // The load is modelled as a resistor Vout/Iout; Iout has already been checked to be
            // positive, so this never divides by zero.
            double tmpRdsonKvolt = _voltsOut / _currentOut;

            //TPS61087
            //numerator...
            Complex tmp1 = tmpRdsonKvolt * (_capacitor.Value * _capacitor.MaxESR * s + 1); //kvolt = (Vo / Io)
            double V_DropDiodeLowSide = V_DropLowSide();
            // Boost duty cycle including the diode drop. Example: Vin 5, Vout 12, drop 0.5 gives D
            // = 1 - 5/12.5 = 0.6.
            double DutyCycle = 1 - (_voltsIn / (_voltsOut + V_DropDiodeLowSide));
            double DutyPowTwo = Math.Pow(DutyCycle, 2.0);
            double tmp2 = (DutyCycle - 1) * _voltsOut;                           //t1
            // Average inductor current, Iout/(1-D). With D 0.6 and Iout 1 A this is 2.5 A, and it
            // grows without bound as D approaches 1.
            double tmp3 = _currentOut / (1 - DutyCycle);
            double tmp4 = tmp3 * _inductor.DCR;                                     //t2
            double tmp5 = _resistanceFETtop;
            double tmp6 = (2 * DutyCycle - DutyPowTwo) * tmp3 * tmp5;                             //t3
            Complex tmp7 = tmp3 * _inductor.Value * s;                               //t4
            Complex tmp8 = tmp2 + tmp4 + tmp6 + tmp7;                               //t5 = t1 + t2 + t3 + t4         
            Complex tmpNum = tmp1 * tmp8;                                            //t6 = t5 * kVoltPlusVcesatDonD2 

            //denominator...
            Complex tmp1D = _capacitor.Value * _inductor.Value * (tmpRdsonKvolt + _capacitor.MaxESR) * Complex.Pow(s, 2); //t1 = (Cout * Lo) * (kVolt +Resr) * (s^2)
            double tmp2D = _inductor.Value + (_capacitor.Value * (tmpRdsonKvolt + _capacitor.MaxESR) * _inductor.DCR);  //t2 = (Lo + (Cout * (kVolt+Resr) * Rlk)
            double tmp3D = _capacitor.Value * Math.Pow((1 - DutyCycle), 2.0) * tmpRdsonKvolt * _capacitor.MaxESR;                   //t3 = Cout * ((1 - Dc)^2) * kvolt * Resr
            double tmp4D = _capacitor.Value * DutyPowTwo * (tmpRdsonKvolt + _capacitor.MaxESR) * tmp5;                    //t4 = Cout * (Dc^2) * (kVolt + Resr) * RqndCqnd
            Complex tmp5D = (tmp2D + tmp3D + tmp4D) * s;                            // T5 = (t2 + t3 + t4) * s
            double tmp6D = _inductor.DCR + Math.Pow((1 - DutyCycle), 2.0) * tmpRdsonKvolt + DutyPowTwo * tmp5;                  //t6 = Rlk + ((1 - Dc) ^ 2) * kvolt + ((Dc ^ 2) * RqndCqnd
            Complex tmpDem = tmp1D + tmp5D + tmp6D;

            return tmpNum / tmpDem;
        }


        /// <summary>
        /// Derived classes may supply a different drop, but Gid always uses _voltageDropDiode
        /// directly, so the two can differ.
        /// </summary>
        protected virtual double V_DropLowSide()
        {
            return _voltageDropDiode;
        }

        private Complex Gid(Complex s)
        {
            double kVolt = _voltsOut / _currentOut;
            double kVoltPRcesr = kVolt + _capacitor.MaxESR;
            double kVolttimesVoutPKVoltPRcesr = _capacitor.Value * kVoltPRcesr * _voltsOut;

            // Same duty cycle as in Gvd, but computed without V_DropLowSide, so an override there
            // does not reach this term.
            double DutyCycle = 1 - (_voltsIn / (_voltsOut + _voltageDropDiode));
            double tmp1 = _currentOut / (1 - DutyCycle);
            double tmp2 = _capacitor.Value * tmp1 * kVolt * _capacitor.MaxESR * (1 - DutyCycle);
            double tmp3 = 2 * _capacitor.Value * DutyCycle * tmp1 * kVoltPRcesr * _resistanceFETtop;
            Complex tmpNum = s * kVolttimesVoutPKVoltPRcesr + tmp2 - tmp3;

            //numerator, continued (tmpNumBottom)
            double tmpSecTerm = (1 - DutyCycle);
            double tmp2D = tmpSecTerm * tmp1 * kVolt;
            double tmp3D = DutyCycle * 2.0;
            double tmp4D = tmp3D * tmp1;
            double tmp5D = tmp4D * _resistanceFETtop;
            double tmp6D = tmp2D - tmp5D + _voltsOut;
            Complex tmpNumBottom = tmpNum + tmp6D;

            //Denominator *************
            Complex tmp1D = _capacitor.Value * _inductor.Value * kVoltPRcesr * Complex.Pow(s, 2); //t1 = (Cout * Lo) * (kVolt +Resr) * (s^2)
            double tmp2DD = _inductor.Value + (_capacitor.Value * kVoltPRcesr * _inductor.DCR);  //t2 = (Lo + (Cout * (kVolt+Resr) * Rlk)
            double tmp3DD = _capacitor.Value * Math.Pow((1 - DutyCycle), 2.0) * kVolt * _capacitor.MaxESR;                   //t3 = Cout * ((1 - Dc)^2) * kvolt * Resr
            double tmp4DD = _capacitor.Value * Math.Pow(DutyCycle, 2.0) * kVoltPRcesr * _resistanceFETtop;                    //t4 = Cout * (Dc^2) * (kVolt + Resr) * RqndCqnd
            Complex tmp5DD = (tmp2DD + tmp3DD + tmp4DD) * s;                            // T5 = (t2 + t3 + t4) * s
            double tmp6DD = _inductor.DCR + Math.Pow((1 - DutyCycle), 2.0) * kVolt + Math.Pow(DutyCycle, 2.0) * _resistanceFETtop;                  //t6 = Rlk + ((1 - Dc) ^ 2) * kvolt + ((Dc ^ 2) * RqndCqnd

            Complex tmpDem = tmp1D + tmp5DD + tmp6DD;
            return tmpNumBottom / tmpDem;
        }

        /// <summary>
        /// This is where an error amplifier with a 'real' equation would be used.
        /// TPS61087 is the transconductance amplifier assumed in the equations.
        /// </summary>
        /// <param name="S"></param>
        /// <returns></returns>
        protected virtual Complex gm_amp(Complex S)
        {
            //Equations for the Internally Compensated Devices
            double Cac, Rac;
            // Cac and Rac act as near-open branches: 1e19 Ω in series with 1e-17 F adds almost
            // nothing to the parallel sums below.
            Cac = 1e-17;
            Rac = 1e19;

            /*
             * Where Aol = (open loop voltage gain )
             *       gma = (transconductance gain)
             *       Bw  = (Bandwidth Product)
             *       Coc = Open loop compensation capacitor
             *       Roc = (open loop resistor impedance)
                   */
            double Aol = _errorAmplifier.gainDcVoltsPerVolt;
            double gma = ((AmplifierTransAmp)_errorAmplifier).Gm;
            double Bw = _errorAmplifier.freqBandwidth;

            double Roc = Aol / gma;
            double Coc = gma / (2.0 * Math.PI * Bw);


            // Parallel impedance at the amplifier output: C7 in parallel with Coc, the R3–C6
            // series branch, Roc and Rac. The output current gma·dividerFraction flows into it.
            Complex outputImpedance = 1 / (1 / (1 / (S * (_C7 + Coc))) + (1 / (_R3 + 1 / (S * _C6)) + 1 / Roc + 1 / Rac));
            // Fraction of the input that reaches the amplifier through the R1/R2 divider, with
            // Rac/Cac loading R1.
            Complex dividerFraction = _R2 / (_R2 + 1 / ((1 / _R1 + 1 / ((Rac + 1 / (S * Cac))))));
            return gma * dividerFraction * outputImpedance;
        }

        /// <summary>
        /// CalcFreqLCCorner runs only to refresh the LC corner; the returned lower crossover limit
        /// is a fixed 100 Hz.
        /// </summary>
        protected override double CalcLowLimitForCrossOver()
        {
            CalcFreqLCCorner();
            return (100.0);
        }

        /// <summary>
        /// Dominant output pole 1/(2π·C·Vout/Iout). Returns -1 when Iout or C is not positive.
        /// Example: 100 µF with 12 Ω gives ≈ 133 Hz.
        /// </summary>
        protected double CalcFreqDominantPole(double TotalOutputCapacitance, double Vout, double Iout)
        {
            double fp = 0.0;
            double RbasedOnIout = 0.0;

            if (Iout > 0.0)
            {
                RbasedOnIout = Vout / Iout;
            }
            else
            {
                return -1.0;
            }

            if (RbasedOnIout > 0.0 && TotalOutputCapacitance > 0.0)
            {
                fp = 1.0 / (2.0 * Math.PI * TotalOutputCapacitance * RbasedOnIout);
            }
            else
            {
                fp = -1.0;
            }
            return fp;
        }

        protected override void CalcValueForR3Type2CompBasedOnCrossOverFreq()
        {
            double gain = 0;
            CalcAmplitudePowerStage(_freqCrossOverTarget, out gain);
            // Converts the dB value to a ratio. Example: -20 dB gives 0.1.
            double PwrStageAtFcGainConvertedFromDb = Math.Pow(10, (gain / 20));


            // Chooses R3 so the loop reaches unity at the target crossover frequency; it scales
            // with Vout/Vref and inversely with the power-stage gain at that frequency.
            _R3 = (_voltsOut * Roc) / (Aol * _voltsReference * PwrStageAtFcGainConvertedFromDb);
        }

        protected virtual Complex gm_amp_ideal(Complex S)
        {
            //Equations for the Internally Compensated Devices

            /*
             * Where Aol = (open loop voltage gain )
             *       gma = (transconductance gain)
             *       Bw  = (Bandwidth Product)
             *       Coc = Open loop compensation capacitor
             *       Roc = (open loop resistor impedance)
                   */
            double Aol = _errorAmplifier.gainDcVoltsPerVolt;
            double gma = ((AmplifierTransAmp)_errorAmplifier).Gm;
            double Bw = _errorAmplifier.freqBandwidth;

            double Roc = Aol / gma;
            double Coc = gma / (2.0 * Math.PI * Bw);


            //Ideal one will not have the internal elements that attach to 
            //the output node (R5, C5, Rac, Cac).
            Complex outputImpedance = 1 / (1 / (1 / (S * Coc)) + 1 / (Roc));
            return gma * outputImpedance;
        }

        /// <summary>
        /// The bare amplifier plot uses the ideal model; Wcomp includes the divider and
        /// compensation parts.
        /// </summary>
        protected override Complex WerrorAmp(Complex s)
        {
            //Equations for the Internally Compensated Devices
            //R1 and R2 will not have any affect here, they'll just pass the voltages.            
            return gm_amp_ideal(s);
        }
        protected override Complex Wcomp(Complex s)
        {
            //Equations for the Internally Compensated Devices
            //R1 and R2 will not have any affect here, they'll just pass the voltages.
            return gm_amp(s);
        }

        /// <summary>
        /// Power stage phase plot...
        /// </summary>
        /// <param name="freq"></param>
        /// <param name="Phase"></param>
        /// <returns></returns>
        protected override OperationResult CalcPhasePowerStage(double freq, out double Phase)
        {
            double phase;
            // Uses -j instead of +j; this matches the -57.2958 (-180/π) scaling below.
            Complex minusJ = new Complex(0.0, -1.0);
            try
            {
                phase = Angpt(2 * Math.PI * freq * minusJ);
                //Nyquist
                phase = (phase * (-57.29577951308232) + 180.0);
            }
            catch (System.Exception)
            {
                Phase = 0.0;
                return new OperationResult(false, "Failed attempting to calculate Phase of Power Stage");
            }
            Phase = phase;
            // Results above zero are moved down by 360, so the reported phase is never positive.
            if (phase > 0.0)
            {
                Phase = (phase - 360.0);
            }
            else
            {
                Phase = phase;  //Only graphical for the estimated loop for the 12V (TPS5430) and lower...             
            }
            return new OperationResult(true, "");
        }
    }

}
