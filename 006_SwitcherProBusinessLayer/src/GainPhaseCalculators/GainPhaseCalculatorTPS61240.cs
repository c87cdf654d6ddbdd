/*
 * Models the small-signal power stage of a hysteretic boost converter and reports its phase.
 * SetInputParameters checks the operating point, stores it with fixed compensation values, and
 * then runs the crossover and pole calculations. The derived quantities D, Ro, Vap and Ic are
 * recomputed from the stored fields on every access and feed the Gvd and Gid polynomials. Wpt
 * closes the current loop around Gvd using FmPowerStage, whose Sn and Se terms both scale with
 * Vin. CalcPhasePowerStage evaluates Wpt's angle and folds the result into non-positive degrees.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// GainCal derived class specific for TPS61240 device (hysteretic control)
    /// Reference document: SWIFT Design Report Rev F.doc
    /// </summary>
    public class GainPhaseCalculatorTPS61240 : GainPhaseCalculatorTPS61087
    {

        /// <summary>
        /// Validates each input in order and returns a failed OperationResult at the first bad one.
        /// _Controller is stored before any check, and _R1 and _R2 before the error amplifier
        /// check, so a later failure leaves those already overwritten while the operating point is
        /// untouched.
        /// </summary>
        public override OperationResult SetInputParameters(double Vin, double Vout, double Vref,
           double Iout, double RdsonTtotal, double FreqSW, double L, double ResistanceL,
           double CapValue, int CapQty, double CapESRMax, double KPWM_val,
            Amplifier ErrorAmpInstance, double Kagr_Val, double PhaseTarget, double LowSideDiodeVoltage, Controller _Cont, Int32 numberOfPhases, double RTopDividerValue, double RBotDividerValue)
        {
            _Controller = _Cont;
            if (Vin <= 0) { return new OperationResult(false, "Bad Vin"); }
            if (Vout <= 0) { return new OperationResult(false, "Bad Vout"); }
            // Vout equal to Vin is accepted. Because Vout is at least Vin, D below stays positive
            // once V_DropLowSide is added.
            if (Vout < Vin)
            { return new OperationResult(false, "VinMax must be less than Vout"); }
            if (Iout <= 0) { return new OperationResult(false, "Bad IoutMax"); }
            if (RdsonTtotal <= 0) { return new OperationResult(false, "Bad RdsonTtotal"); }
            // RdsonTtotal must lie in the range (0, 10].
            if (RdsonTtotal > 10) { return new OperationResult(false, "Bad RdsonTtotal"); }

            if (FreqSW < 1.0) { return new OperationResult(false, "Bad Freq Switching"); }

            if (L <= 0) { return new OperationResult(false, "Bad L Value"); }
            if (ResistanceL <= 0) { return new OperationResult(false, "Bad L resitance value"); }

            if (CapESRMax <= 0) { return new OperationResult(false, "Bad ESRMax Value"); }

            if (CapValue <= 0) { return new OperationResult(false, "Bad Cap Value"); }
            if (CapQty <= 0) { return new OperationResult(false, "Bad Cap Qty"); }

            // The top divider resistor may be zero, but the bottom one must be strictly positive.
            if (RTopDividerValue < 0)
            {
                return new OperationResult(false, "Bad Default Divider Values, both divider resistors must be calculated.");
            }
             if (RBotDividerValue <= 0)
            {
                return new OperationResult(false, "Bad Default Divider Values, both divider resistors must be calculated.");
            }
            _R1 = RTopDividerValue;
            _R2 = RBotDividerValue;

            if (ErrorAmpInstance != null)
            {
                _errorAmplifier = ErrorAmpInstance;
            }
            else { return new OperationResult(false, "Bad Error Amplifier Instance"); }

            //Error amp values specific for the TPS61240
            Ri = 2.030e03;

            // Roc and Coc come from the Aol, Gma and Bw values already held by the object, because
            // this method does not set those three.
            Roc = Aol / Gma;
            Coc = Gma / (2.0 * Math.PI * Bw);

            // The compensation values are fixed for this part: C6 = 2e-11, C7 = 1.5e-12 and R3 =
            // 160e3. The overrides for C6, C7 and R3 below return or keep these values instead of
            // computing new ones.
            _C6 = 20e-3 / 1e9;
            _C7 = 1.5e-3 / 1e9;
            _R3 = 160e03;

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
            // The required phase margin is fixed at 45, whatever PhaseTarget is.
            _phaseMarginRequired = 45; //ignore this parameter minimum recommendation form the documentation
            R1 = 760e03;
            R2 = 240e3;


            _voltageDropDiode = LowSideDiodeVoltage;

            // These calls run last so that they read the voltages, currents, inductor, capacitor
            // and divider values stored above.
            CalcFreqESRZero();
            calcFreqCrossover();
            CalcFreqDominantPole();

            return new OperationResult(true, "Set Inputs Completed Successfully");           

        }

        /// <summary>
        /// Riramp is a constant gain of 1, so the current-loop term in Wpt is Gid·He·Fm with no
        /// extra scaling.
        /// </summary>
        private double Riramp
        {
            //1.0 from documentation
            get { return 1.0; }
        }

        /// <summary>
        /// Rsw: SW FET (high side) resistance; 
        /// </summary>
        private double Rsw
        {
            get { return _resistanceFETtop; }
        }

        /// <summary>
        /// Rrect:Rectifying resistance
        /// </summary>
        private double Rrect
        {
            // This returns the stored low-side diode drop, which the Vap, Gvd and Gid sums use in
            // the rectifier-resistance position.
            get { return _voltageDropDiode; }
        }

        /// <summary>
        /// RL: Inductor Resistance
        /// </summary>
        private double RL
        {
            get { return _inductor.DCR; }
        }       

        /// <summary>
        /// DC voltage across capacitor terminals (average voltage across Open)
        /// </summary>
        /// <returns></returns>
        private double Vap()
        {

            // Vap = Vin(1−D)Ro / (Ro(1−D)² + D(Rsw−Rrect) + Rrect + RL). With the loss terms at
            // zero this reduces to Vin/(1−D). For example, Vin=3.3, D≈0.359 and Ro=10 give
            // 21.15/4.106 ≈ 5.15, which is Vout plus the 0.15 drop.
            double numerator = (-_voltsIn * (D - 1.0) * Ro);

            double deno = Ro - 2.0 * Ro * D + Ro * Math.Pow(D, 2.0) +
                        D * (Rsw - Rrect) + Rrect + RL;

            return numerator / deno;

        }

        /// <summary>
        /// Duty cycle calculation
        /// </summary>
        private double D
        {
            // Boost duty cycle, including the low-side drop. For Vin=3.3 and Vout=5: D = 1 −
            // 3.3/5.15 ≈ 0.359.
            get { return (1.0 - (_voltsIn / (_voltsOut + V_DropLowSide()))); }

        }

        /// <summary>
        /// Ro: Load resistance
        /// </summary>
        public double Ro
        {
            // Validation guarantees that Iout is positive. For example, Vout=5 and Iout=0.5 give
            // Ro=10.
            get { return _voltsOut / _currentOut; }
        }

        /// <summary>
        /// Current through the capacitor branch
        /// </summary>
        /// <returns></returns>
        private double Ic()
        {
            // The result is negative whenever D<1. Continuing the example: −5.15/(0.641·10) ≈
            // −0.80.
            return (Vap() / ((D - 1.0) * Ro));
        }

             
        /// <summary>
        /// Rs: Capacitor ESR resistance equivalent
        /// </summary>
        private double Rs
        {
            get { return _capacitor.MaxESR; }
        }

        /// <summary>
        /// Cs: Capacitance equivalent of cap bank
        /// </summary>
        private double Cs
        {
            get { return _capacitor.Value; }

        }

        /// <summary>
        /// Cn: Capacitor second pole, ignored and set to 0;
        /// </summary>
        private double Cn
        {
            // Because Cn is zero, every Cn term in the Gvd and Gid polynomials vanishes, including
            // the s³ terms, which leaves second-order denominators.
            get { return 0; }
        }

        /// <summary>
        /// Transfer Function of Power Stage for Voltage Mode
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected override Complex Wpt(Complex s)
        {

            //////fMod*Gvd(s)/[1 + Gid(s)*RiRamp*He(s)*fMod]
            double tsw = FmPowerStage();

            // Fm·Gvd / (1 + Gid·Riramp·He·Fm): the voltage-loop gain with the current loop closed
            // around it.
            Complex numerator = tsw * Gvd(s);

            Complex denominator = 1.0 + Gid(s) * Riramp * He(s) * tsw;

            return numerator / denominator;

        }

        /// <summary>
        /// Power Stage - Voltage loop Gain.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        /// Gvd(s) = Num(s)/Den(s)
        private Complex Gvd(Complex s)
        {
            return GvdNumerator(s) / GvdDenominator(s);
        }

        private Complex GvdNumerator(Complex s)
        {
            Complex Nlin = -Vap() + Vap() * D + Ic() * RL +
                            Ic() * D * Rsw + Ic() * Rrect -
                            Ic() * Rrect * D + Ic() * s * _inductor.Value;            

            // Nr supplies the capacitor ESR zero at s = −1/(Rs·Cs). Its leading minus sign flips
            // the sign of the whole numerator.
            Complex Nr = -(Rs * s * Cs + 1.0) * Ro;

            return Nlin * Nr;           
            
        }

        private Complex GvdDenominator(Complex s)
        {

            // This is always zero while Cn is zero.
            Complex Dlin3 = (s * s * s) * (_inductor.Value * Cn * Ro * Rs * Cs);

            Complex Dlin2 = (RL * Cn * Ro * Rs * Cs + _inductor.Value * Cn * Ro +
                            Rrect * Cn * Ro * Rs * Cs +
                            D * Rsw * Cn * Ro * Rs * Cs +
                            _inductor.Value * Rs * Cs + _inductor.Value * Cs * Ro -
                            Rrect * D * Cn * Ro * Rs * Cs) *
                           (s * s);

            Complex Dlin = (_inductor.Value + Ro * Rs * Cs - 2.0 * Ro * D * Rs * Cs + Ro * Math.Pow(D, 2.0) * Rs * Cs +
                           D * Rsw * Rs * Cs +
                           D * Rsw * Cs * Ro +
                           RL * Cn * Ro +
                           D * Rsw * Cn * Ro -
                           Rrect * D * Rs * Cs - Rrect * D * Cs * Ro +
                           Rrect * Cn * Ro - Rrect * D * Cn * Ro + RL * Rs * Cs + RL * Cs * Ro +
                           Rrect * Rs * Cs + Rrect * Cs * Ro) * s;

            // Dr is the s⁰ term and equals the denominator used in Vap, so at DC the denominator
            // matches the operating-point model.
            double Dr = Ro - 2.0 * Ro * D + Ro * Math.Pow(D, 2.0) + D * Rsw - Rrect * D + Rrect + RL;

            return Dlin3 + Dlin2 + Dlin + Dr;
        }

        /// <summary>
        ///  Power Stage - Current loop Gain 
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        /// Gid(s) = Num(s)/Den(s)
        private Complex Gid(Complex s)
        {
            return GidNumerator(s) / GidDenominator(s);
        }

        private Complex GidNumerator(Complex s)
        {           

            // Because Cn is zero, the s² part drops out, and the s⁰ part is Ic·Ro·(1−D) + Vap.
            Complex Nlin = Vap() * (s * s) * Cn * Ro * Rs * Cs +
                            Ic() * Ro - Ic() * Ro * D +
                            Vap();

            Complex Nlin2 = (Ic() * Ro * Rs * Cs -
                            Ic() * Ro * D * Rs * Cs + Vap() * Rs * Cs + Vap() * Cs * Ro + Vap() * Cn * Ro) * s;

            return Nlin + Nlin2;           

        }

        private Complex GidDenominator(Complex s)
        {
            // This expression is identical to GvdDenominator, so Gvd and Gid share poles and
            // differ only in their numerators.
            Complex Dlin3 = s * s * s * _inductor.Value * Cn * Ro * Rs * Cs;

            Complex Dlin2 = (RL * Cn * Ro * Rs * Cs + _inductor.Value * Cn * Ro +
                            Rrect * Cn * Ro * Rs * Cs +
                            D * Rsw * Cn * Ro * Rs * Cs +
                            _inductor.Value * Rs * Cs + _inductor.Value * Cs * Ro -
                            Rrect * D * Cn * Ro * Rs * Cs) * (s * s);

            Complex Dlin = (_inductor.Value + Ro * Rs * Cs - 2.0 * Ro * D * Rs * Cs + Ro * Math.Pow(D, 2.0) * Rs * Cs +
                            D * Rsw * Rs * Cs +
                            D * Rsw * Cs * Ro +
                            RL * Cn * Ro +
                            D * Rsw * Cn * Ro -
                            Rrect * D * Rs * Cs - Rrect * D * Cs * Ro +
                            Rrect * Cn * Ro - Rrect * D * Cn * Ro + RL * Rs * Cs + RL * Cs * Ro +
                            Rrect * Rs * Cs + Rrect * Cs * Ro) * s;

            Double Dr = Ro - 2.0 * Ro * D + Ro * Math.Pow(D, 2.0) + D * Rsw - Rrect * D + Rrect + RL;

            return Dlin3 + Dlin2 + Dlin + Dr;


        }
        /// <summary>
        /// Switching Frequency for Power Stage
        /// </summary>
        /// <returns></returns>
        protected override double FmPowerStage()
        {
            // Sn and Se are both proportional to Vin, so Fm scales as fsw/Vin. For example,
            // doubling Vin halves the modulator gain.
            return _freqSwitching / (Sn() + Se());
            
        }

        /// <summary>
        /// Voltage Drop on Low Side FET or Diode
        /// </summary>
        /// <returns></returns>
        protected override double V_DropLowSide()
        {
            return 0.15;
        }     

        /// <summary>
        /// Sn: parameter needed to determine switching freq for power stage
        /// </summary>
        /// <returns></returns>
        private double Sn()
        {
            double slopeSenseCorrected = 1.4285714285714287e-04;
            // Inductor up-slope Vin/L, scaled by the sense gain Ri and the fixed factor.
            return _voltsIn * Ri * slopeSenseCorrected / _inductor.Value;
        }

        /// <summary>
        /// Se: Slope compensation equation for this part
        /// </summary>
        /// <returns></returns>
        private double Se()
        {
            // This slope grows linearly with Vin and does not depend on the inductor, unlike Sn.
            return (3.33 * _voltsIn) / 6.84e-07;
        }


        /// <summary>
        /// Control Specific
        /// </summary>
        /// <returns></returns>
     
        override protected double CalcValueForC6Type2CompBasedOnR1()
        {
            // Returns the fixed C6 set in SetInputParameters instead of deriving it from R1.
            return _C6;
        }

        /// <summary>
        /// This is empty, so the base calculation does not run for this part and _C7 keeps the
        /// fixed value.
        /// </summary>
        override protected void CalcValueForC7Type2Comp()
        {
        }

        override protected void CalcValueForR3Type2()
        {
        }

         /// <summary>
        /// Calculate Phase for V-loop  PowerStage
        /// </summary>
        /// <param name="freq"></param>
        /// <param name="Phase"></param>
        /// <returns></returns>
        protected override OperationResult CalcPhasePowerStage(double freq, out double Phase)
        {
           
            //Account of ESR zero is done in the WPt template method
            double phase;
            // Evaluates at s = −j·2πf. The −180/π factor then converts radians to degrees and
            // reverses the sign that the negative frequency introduces.
            Complex minusJ = new Complex(0.0, -1);

            try
            {
               
                phase = Angpt(2.0 * Math.PI * freq * minusJ);

                phase *= -(180 / Math.PI);

            }
            catch (Exception)
            {
                // On any exception the phase is reported as 0 together with a failed result, so
                // callers must check the result before using Phase.
                Phase = 0.0;
                return new OperationResult(false, "Failed attempting to calculate Phase of Power Stage");
            }

            Phase = phase;

            //Do not calculate more than -360 DEG.
            if (phase > 0)
            {
                // Positive angles are shifted down by a full turn, so the result is never
                // positive. For example, 30 becomes −330.
                Phase = phase - 360.0;
            }
            else
            {
                Phase = phase;
            }

            return new OperationResult(true, "");
        }

      


    }
}
