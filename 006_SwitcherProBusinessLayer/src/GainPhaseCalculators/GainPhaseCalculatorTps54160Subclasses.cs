/*
 * Models the small-signal loop of current-mode buck regulators in the frequency domain.
 * SetInputParameters validates and stores the design inputs, then runs the virtual
 * SetSpecificParameters, which fills the protected coefficient fields in a fixed order because
 * later formulas read earlier results, and only then runs the crossover search. Power-stage gain
 * and phase come from buckdvo_cmc: it picks a continuous or discontinuous conduction model and
 * wraps the voltage-mode transfer function in a current-loop expression built from Fm, Ti, iltod
 * and He. The two derived calculators repeat the same coefficient sequence with their own Ri and
 * slope-compensation rule. The voltage-mode class reports compensation phase from a closed-loop
 * block, using the same 2π·f times (0,-1) variable as the power-stage methods.
 */
using System;
using System.Linq;

using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// Design inputs live in base-class fields and the derived coefficients in the fields below.
    /// SetInputParameters must succeed before any gain or phase method is used, because the
    /// transfer functions read the coefficients it computes.
    /// </summary>
    public class GainPhaseCalculatorTPS54160 : GainPhaseCalculator
    {
        #region Shared Member Variables
        /// <summary>
        /// These are filled by SetSpecificParameters. Setting one by hand through its property
        /// afterwards changes later gain and phase results without recomputing the values derived
        /// from it.
        /// </summary>
        protected double _Aol;
        protected double _gma;
        protected double _Bw;
        protected double _slopestart;
        protected double _Ri;
        protected double _Roc;
        protected double _Coc;
        protected double _Sn;
        protected double _sf;
        protected double _kr;
        protected double _kf;
        protected double _wz1;
        protected double _Qcm;
        /// <summary>
        /// The wo property has only a getter, so in this document _wo is written only by the
        /// SetSpecificParameters overrides through wo_Calculate.
        /// </summary>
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
        #endregion

        #region Shared Properties

        //Properties of GainPhaseCalculatorTps54160
        public double Aol { get { return _Aol; } set { _Aol = value; } }
        public double Gma { get { return _gma; } set { _gma = value; } }
        public double Bw { get { return _Bw; } set { _Bw = value; } }
        public double Slopestart { get { return _slopestart; } set { _slopestart = value; } }
        public double Ri { get { return _Ri; } set { _Ri = value; } }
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

        /// <summary>
        /// Returns a failed OperationResult at the first bad input. _Controller is assigned before
        /// any check, and the divider resistors before the error-amplifier check, so a failure at
        /// that check leaves them already changed.
        /// </summary>
        public override SwitcherPro.BusinessLayer.Design.OperationResult SetInputParameters(double Vin, double Vout, double Vref, double Iout, double RdsonTtotal, double FreqSW, double L, double ResistanceL, double CapValue, int CapQty, double CapESRMax, double KPWM_val, Amplifier ErrorAmpInstance, double Kagr_Val, double PhaseTarget, double LowSideDiodeVoltage, Controller _Cont, int numberOfPhases, double RTopDividerValue, double RBotDividerValue)
        {
            _Controller = _Cont;

            #region Common/shared fields checks
            if (Vin <= 0)
                return new OperationResult(false, "Bad Vin");
            if (Vout <= 0)
                return new OperationResult(false, "Bad Vout");
            // Equality passes, so Vout may equal Vin.
            if (Vout > Vin)
                return new OperationResult(false, "Vout must be less than VinMin");
            if (Iout <= 0)
                return new OperationResult(false, "Bad IoutMax");
            if (RdsonTtotal <= 0)
                return new OperationResult(false, "Bad RdsonTtotal");
            // RdsonTtotal must lie in the range greater than 0 and at most 10.
            if (RdsonTtotal > 10)
                return new OperationResult(false, "Bad RdsonTtotal");
            if (FreqSW < 1)
                return new OperationResult(false, "Bad Freq Switching");
            if (L <= 0)
                return new OperationResult(false, "Bad L Value");
            if (ResistanceL <= 0)
                return new OperationResult(false, "Bad L resitance value");
            if (CapESRMax <= 0)
                return new OperationResult(false, "Bad ESRMax Value");
            if (CapValue <= 0)
                return new OperationResult(false, "Bad Cap Value");
            if (CapQty <= 0)
                return new OperationResult(false, "Bad Cap Qty");
            // The top resistor may be zero; the bottom one must be positive.
            if (RTopDividerValue < 0 || RBotDividerValue <= 0)
                return new OperationResult(false, "Bad Default Divider Values, both divider resistors must be calculated.");

            _R1 = RTopDividerValue;
            _R2 = RBotDividerValue;

            if (ErrorAmpInstance != null)
                _errorAmplifier = ErrorAmpInstance;
            else
                return new OperationResult(false, "Bad Error Amplifier Instance");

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
            _voltageDropDiode = LowSideDiodeVoltage;
            #endregion
            // Ending of Common/shared fields

            CalcFreqESRZero();
            // This must run before calcFreqCrossover, because the crossover search evaluates
            // buckdvo_cmc, which reads the coefficients computed here. The call is virtual, so a
            // derived calculator's version runs.
            SetSpecificParameters();
            calcFreqCrossover();
            CalcFreqDominantPole();

            return new OperationResult(true, "Set Inputs Completed Successfully");
        }

        /// <summary>
        /// Dependencies fix the order: _wo before Q and Qcm, which read wo; K before Ddcm, and Ddcm
        /// before Hd; Vramp before Gv and Hd; Ri before Sn, Sf, Kr and Kf; Duty before SlopeComp,
        /// whose result Se feeds Fm. Moving a line earlier would make a formula read a stale or
        /// zero value.
        /// </summary>
        public virtual void SetSpecificParameters()
        {
                        
            Slopestart = 0.1;
            Ri = 0.1666;
            // The cast requires the error amplifier to be an AmplifierTransAmp; any other
            // Amplifier type throws InvalidCastException here.
            Gma = ((AmplifierTransAmp)_errorAmplifier).Gm;
            Aol = _errorAmplifier.gainDcVoltsPerVolt;
            Bw = _errorAmplifier.freqBandwidth;
            Vramp = 1;


            // Roc·Gma gives back Aol as the DC gain, and Coc places the Roc–Coc pole at Bw/Aol Hz.
            // For example, Aol 1000 and Bw 2 MHz give a 2 kHz pole.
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
            // Example: Vin 12 V, Vout 3.3 V, Iout 1 A, DCR 0.02 Ω, RdsonTtotal 0.1 Ω and a 0.5 V
            // diode give 3.82/12.4 ≈ 0.31.
            Duty = (voltsOut + currentOut * _inductor.DCR + _voltageDropDiode) / (voltsIn - (currentOut * _resistanceFETtop) + _voltageDropDiode);
            Sn = Sn_Calculate();
            Sf = Sf_Calculate();
            Kr = Kr_Calculate();
            Kf = Kf_Calculate();
            // fc scales the numerators of TcCMC and TdCMC; a value of 1 leaves them unchanged.
            fc = 1;
            Wz1 = Wz1_Calculate();
            Qcm = Qcm_Calculate();
            // Slopestart is passed as the duty threshold; a derived SlopeComp override may apply
            // its own threshold instead.
            Se = SlopeComp(Slopestart);
        }
        

        #region Inherited virtual functions
        /// <summary>
        /// Computes dominant pole frequency for a current mode contol topology
        /// </summary>
        protected double CalcFreqDominantPole(double TotalOutputCapacitance, double Vout, double Iout)
        {
            double retVal = 0;

            // Load resistance is Vout/Iout, and -1 signals a non-positive current, capacitance or
            // resistance. Example: 100 µF, 3.3 V and 1 A give 3.3 Ω and about 482 Hz.
            double Rload=0;
            if (Iout > 0)
                Rload = Vout / Iout;
            else
                return -1;

            if (Rload > 0 && TotalOutputCapacitance > 0)
                retVal = 1 / (2 * Math.PI * TotalOutputCapacitance * Rload);
            else
                retVal = -1;

            return retVal;

        }
        /// <summary>
        /// Calculates the proper cross over frequency of the gain/phase traces of this design
        /// </summary>
        protected override void calcFreqCrossover()
        {
            // Bisects between 1 kHz and _kAgressive times the switching frequency, looking for the
            // frequency where the power-stage phase equals -175 plus the phase target (-130
            // degrees for a 45 degree target). Raising Flow when the phase is above the limit
            // assumes the phase falls as frequency rises.
            double phaseTest;
            double Flow = 1000;
            double Fhigh = _kAgressive * freqSwitching;
            double crossOverGuess = Fhigh;

            double phaseMarginMinimum = -175 + _phaseMarginTarget;
            int tmp = 0;

            CalcPhasePowerStage(crossOverGuess, out phaseTest);

            // Special case where test freq exceeds what is Absolutely needed to drive the power stage to the required freq sweet spot
            if (phaseTest > phaseMarginMinimum)
            {
                _freqCrossOverTarget = crossOverGuess;
                return;
            }

            // Math.Round before Convert.ToInt16 keeps the conversion from throwing on fractional
            // phases, but a phase outside the Int16 range would still overflow; the branch tests
            // below use the unrounded value.
            short roundedPhaseTest = Convert.ToInt16((Math.Round(phaseTest)));

            // There are at most 20 halvings, so the final interval is (upper bound - 1000)/2^20
            // wide; with a 100 kHz upper bound that is under 0.1 Hz. Exact equality with the limit
            // ends the loop early.
            while (tmp < 20)
            {
                tmp++;
                crossOverGuess = (Flow + Fhigh) / 2;


                CalcPhasePowerStage(crossOverGuess, out phaseTest);
                roundedPhaseTest = Convert.ToInt16((Math.Round(phaseTest)));

                if (phaseTest > phaseMarginMinimum)
                    Flow = crossOverGuess;
                else if (phaseTest < phaseMarginMinimum)
                    Fhigh = crossOverGuess;
                else
                {
                    _freqCrossOverTarget = crossOverGuess;
                    break;
                }
            }

            // The last midpoint is used whether or not equality was reached.
            _freqCrossOverTarget = crossOverGuess;
        }

        protected override double CalcLowLimitForCrossOver()
        {
            /* This function is used to restrict the lower bound of our cross over freq when computing the Power Stage 
             * section phase test. */

            CalcFreqLCCorner();
            // CalcFreqLCCorner runs first, but the bound returned is the fixed 1000 Hz, the same
            // value as Flow in calcFreqCrossover.
            return 1000;

        }

          /// Returns the Gain in dB of the power stage, for specified freq value
          protected override OperationResult CalcAmplitudePowerStage(double freq, out double Gain)
          {
              // The Laplace variable is 2π·f times (0,-1), the same as in CalcPhasePowerStage, so
              // gain and phase agree. Gain is 20·log10 of the magnitude; a magnitude of 0.1 gives
              // -20 dB.
              Complex minusJ = new Complex(0, -1);
              Complex sj = 2 * Math.PI * minusJ * freq;
              double retVal;

              try
              {
                  // Buck Power Stage Inductor & CO
                  Complex aj = buckdvo_cmc(sj);
                  double mag = Math.Abs(aj.mag);
                  double log = Math.Log10(mag);
                  retVal = 20 * log;
              }
              catch (Exception)
              {

                  // On any exception Gain is 0 and the result reports failure, so a caller that
                  // ignores the result sees 0 dB.
                  Gain = 0;
                  return new OperationResult(false, "Failed attempting to calculate gain of Power Stage");
              }
              Gain = retVal;
              return new OperationResult(true, "");
          }

          /// Returns the Phase in Degrees of the power stage, for specified freq value
          protected override OperationResult CalcPhasePowerStage(double freq, out double Phase)
          {
              Complex minusJ = new Complex(0, -1);
              Complex aj = 2 * Math.PI * minusJ * freq;
              double retVal;
              try
              {
                  // calc Inductor and CO by making use of the Complex classes
                  Complex sj = buckdvo_cmc(aj);
                  // The angle is folded into one signed value: it is negated in quadrants 1 and 2
                  // and otherwise shifted down by 2π, then converted to degrees with 180/π.
                  double temp = sj.Angle(false, false);
                  if (sj.quadrant <= 2)
                      temp *= -1;
                  else
                      temp -= (2 * Math.PI);

                  retVal = (temp * 180 / Math.PI);
              }
              catch (Exception)
              {
                  Phase = 0;
                  return new OperationResult(false, "Failed attempting to calculate Phase of Power Stage");
              }
              Phase = retVal;
              return new OperationResult(true, "");
          }

          /// <summary>
        ///  Computes R3 of an Error AMP type 2 compensation, required to yield a particular Cross Over Frequency
          /// </summary>
        protected override void CalcValueForR3Type2CompBasedOnCrossOverFreq()
          {
              // Needs _freqCrossOverTarget from calcFreqCrossover and Roc from
              // SetSpecificParameters. The dB gain becomes a linear ratio (-20 dB gives 0.1).
              // Since Roc is Aol/Gma, R3 reduces to Vout/(Gma·Vref·ratio). If the gain call fails,
              // gainPwrStage stays 0 and the ratio is 1.
              double gainPwrStage = 0;
              CalcAmplitudePowerStage(_freqCrossOverTarget, out gainPwrStage);
              double wTarget = Math.Pow(10, (gainPwrStage / 20));

              _R3 = (voltsOut * Roc) / (Aol*_voltsReference*wTarget);

          }

          #region Inherited Abstract Error Amp & Compenstation Functions
        // The PSpice simulation also contains an MSTR, and a divider network in the electrical model of the controller
          protected Complex gm_amp(Complex S)
          {   

              // The extra divider branch impedance, resistorBig + 1/(S·r1), is so large that FBVal
              // is in effect R2/(R1+R2); equal resistors give 0.5.
              double r1 = 1e-17;
              double resistorBig = 1e+19;
              Complex FBVal;

              // Roc and Coc are recomputed locally from Aol, Gma and Bw, so values assigned
              // through the Roc and Coc properties do not affect this function.
              double Roc = Aol / Gma;
              double Coc = Gma / (2 * Math.PI * Bw);
              // Start if not frequency_response

              Complex Error = 1/(1/(1/(S * (_C7+ Coc)))+(1/(_R3+1/(S*_C6))+1/Roc+1/resistorBig));

              // Error sums S·(_C7+Coc), the branch _R3 + 1/(S·_C6), 1/Roc and 1/resistorBig as
              // admittances and inverts them; multiplying by Gma gives a voltage gain. When Vout
              // is within 4 mV of Vref, FBVal is 1 and the divider drops out.
              if (_voltsOut - _voltsReference < 4e-03) 
                  FBVal = 1 + 0 * S; // Deep in transient no need
              else
                  FBVal = (_R2)/(_R2+1/(1/_R1+(1/(resistorBig+1/(S * r1)))));
              

              // end if not frequency_response
              // reference guide page 777 
               return Gma * FBVal * Error;
          }

          /// <summary>
          /// Gma times Coc in parallel with Roc: Aol at DC, falling 20 dB per decade above Bw/Aol,
          /// so the magnitude reaches about 1 near Bw.
          /// </summary>
          protected Complex gm_amp_ideal(Complex S)
          {
              double Roc = Aol / Gma;
              double Coc = Gma / (2 * Math.PI * Bw);

              Complex Error = 1 / (1 / (1 / (S * Coc)) + 1 / Roc);

              // reference guide page 777 
              return Gma* Error;
          }
        /// <summary>
        /// Small signal Transfer function for the error amplifier.
        /// </summary>
        protected override Complex WerrorAmp(Complex s)
          {
              // For Buck Regulators the Formula is S-Plane Ideal Voltage-Mode for Buck Regulator, pg 777
              return gm_amp_ideal(s);
          }

          /// <summary>
          /// Unlike WerrorAmp, which uses only Roc and Coc, this includes the compensation branch
          /// and the feedback divider from gm_amp.
          /// </summary>
          protected override Complex Wcomp(Complex s)
          {
              //Transfer function Gain=Wcomp
              return gm_amp(s);
          }

          protected Complex buckdvo_vmc(Complex S)
          {
              Complex retVal = new Complex(0, 0);
              //condition is for CCM (Duty cycle/inductance current is independent of parasitic Resistance)
              double d = 1 - voltsOut / voltsIn;
              double d2 = 2 * _inductor.Value * _freqSwitching / _resistanceLoad;
              if (d / d2 >= 1)
                  retVal = TD(S);//Direct DCM Formula 19.3.5 - 19.3.8 (DS Effect is weak, all other are none existent)
              else
                  retVal = TC(S);//CCM Formula: 19.3.1 - 19.3.4

              return retVal;// reference guide page 773
          }

          /// <summary>
          /// Second-order CCM response: DC gain Gv, ESR zero at Zesr rad/s, and a double pole at wo
          /// damped by Q.
          /// </summary>
          protected Complex TC(Complex S)
          {
              //Duty cycle and Inductance are independent of RLoad and Parasitic resistance
              return Gv * (1.0 + S / Zesr) / (1.0 + S / (Q * wo) + S / wo * (S / wo));
          }

          /// <summary>
          /// DCM response: gain Hd, the same ESR zero, and a denominator built from A1 and A2
          /// instead of wo and Q.
          /// </summary>
          protected Complex TD(Complex S)
          {
              //Dcm, Duty Cycle and Inductance are dependent of RLoad and Parasitic Resistances.
              // T2308 step 19.3.5
              return Hd * (1.0 + S / Zesr) / (1.0 + A1 * S + A2 * S * S);
          }


          /* Helper function that calculates the Wo (Corner Frequency) 
           * Wo of a Power Stage, based off of Inductor & Capacitor parasitics (i.e. Resistance) 19.3.3*/
          protected double wo_Calculate()
          {
              //Omega O 
              // Undamped corner 1/sqrt(L*C), corrected by the ratio of DCR and ESR to the load;
              // for example, L 10 uH and C 100 uF give 10000 rad/s before the correction.
              double wo = 1 / Math.Pow(_inductor.Value * _capacitor.Value, 0.5);
              // Example: DCR 0.02 Ω, ESR 0.01 Ω and 3.3 Ω load give sqrt(1.00606/1.00303) ≈
              // 1.0015, a small shift.
              double parasiticCorrection = Math.Pow((1 + _inductor.DCR / _resistanceLoad) / (1 + _capacitor.MaxESR / _resistanceLoad), 0.5);
              return wo * parasiticCorrection;
          }
          protected double zesr_Calculate(double CapValue, double CapESR)
          {
              // Returns rad/s; 100 µF with 10 mΩ gives 1e6 rad/s, about 159 kHz.
              return 1 / (CapValue * CapESR);
          }
          // Power Stage Q from 19.3.2
          protected double Q_Calculate()
          {
              double core_piece = _inductor.Value / (_inductor.DCR + _resistanceLoad);

              // 1/(1/DCR + Iout/Vout) is DCR in parallel with Vout/Iout. The result reads wo, so
              // _wo must already be set.
              double Cout_piece = _capacitor.Value * (_capacitor.MaxESR + 1 / (1 / _inductor.DCR + _currentOut / voltsOut));
              return (1 / wo) * (1 / (core_piece + Cout_piece));
          }
          protected double a2_Calculate()
          {
              double part_1 = (_inductor.Value * _capacitor.Value) * (_capacitor.MaxESR + _resistanceLoad);
              // Rload·(1 - Vout/Vin) enters a1, a2 and Hd as an added series term.
              double part_2 = _inductor.DCR + _resistanceLoad * (1 - voltsOut / voltsIn) + _resistanceLoad;
              return part_1 / part_2;
          }
          protected double a1_Calculate()
          {
              double core_1, core_2;
              double volts_ratio = voltsOut / voltsIn;
              core_1 = _inductor.Value / (_inductor.DCR + _resistanceLoad + _resistanceLoad * (1 - volts_ratio));
              core_2 = _capacitor.MaxESR + 1 / ((1 / _resistanceLoad) + 1 / ((_resistanceLoad * (1 - volts_ratio)) + _inductor.DCR));
              return core_1 + _capacitor.Value * core_2;
          }
          protected double Hd_Calculate()
          {
              // 19.3.7
              double core_1, core_2, core_3, core_4;
              double volts_ratio = voltsOut / voltsIn;
              // Reads Ddcm, so Ddcm must be computed first; with Vramp at 1, core_2 is 1.
              core_1 = 2 * currentOut / Ddcm;
              core_2 = 1 / Vramp;
              core_3 = ((1 - volts_ratio) * Math.Pow(_resistanceLoad, 2));
              core_4 = (_resistanceLoad * (1 - volts_ratio) + _resistanceLoad + _inductor.DCR);

              return core_1 * core_2 * (core_3 / core_4);
          }
          protected double Ddcm_Calculate()
          {
              // DCM Duty Cycle from 19.3.8
              double part_1 = 4 * K;
              // (2Vin/Vout - 1)² - 1 equals 4(Vin/Vout)(Vin/Vout - 1). For Vin 12 V, Vout 3.3 V
              // and K 0.303 that is about 38.3, so Ddcm ≈ sqrt(1.212/38.3) ≈ 0.18. When Vout
              // equals Vin the denominator is 0.
              double part_2 = 2 * _voltsIn / _voltsOut - 1;

              return Math.Pow(part_1 / (Math.Pow(part_2, 2) - 1), 0.5);
          }
          /// <summary>
          /// Same quantity as the CCM/DCM divisor in buckdvo_vmc and buckdvo_cmc; 10 µH at 500 kHz
          /// into 3.3 Ω gives about 3.03.
          /// </summary>
          protected double K_Calculate()
          {
              // DC Gain from 19.3.4
              return 2 * _inductor.Value * _freqSwitching / _resistanceLoad;
          }
          // 19.3.4
          protected double Gv_Calculate()
          {
              // Small Signal Gain from T2308 pg 687
              return _voltsIn * (1 / Vramp);
          }

          // CMC version of the vmc transfer function, 19.4.6
          // Power Stage with Inductor and CO, Buck
          protected Complex buckdvo_cmc(Complex S)
          {
              Complex retVal;
              // Same test as buckdvo_vmc, because the divisor equals K. The voltage-mode call
              // inside TcCMC or TdCMC therefore lands in the matching TC or TD.
              double d = (1 - (voltsOut / voltsIn)) / (2 * _inductor.Value * freqSwitching / _resistanceLoad);
              if (d >= 1)
                  retVal = TdCMC(S);
              else
                  retVal = TcCMC(S);

              return retVal;
          }
          // CMC version of qcm calculate
         protected double Qcm_Calculate()
          {
              double core_piece = _inductor.Value / (_inductor.DCR + _resistanceLoad);

              // Differs from Q_Calculate only in the parallel term: here DCR is in parallel with
              // Rload, there with Vout/Iout.
              double Cout_piece = _capacitor.Value * (_capacitor.MaxESR + 1 / ((1 / _inductor.DCR) + (1 / _resistanceLoad)));
              return (1 / wo) * (1 / (core_piece + Cout_piece));
          }
          protected double Wz1_Calculate()
          {
              // The iltod zero in rad/s, from C times the sum of ESR and Rload.
              return 1 / (_capacitor.Value * (_capacitor.MaxESR + _resistanceLoad));
          }
          /* Helper Function to calculate Kf, which is part of the S-Plane
           * equation for this Voltage Mode topology (19.3.26.1)*/
          protected double Kf_Calculate() // Checked Kf Calc.
          {
              // Like Kr, this scales with Ri/(L·fsw), with a negative sign and a factor that
              // depends on the duty ratio Vout/Vin.
              return (-1 * voltsOut * Ri) / voltsIn / (_inductor.Value * freqSwitching) * (1 - 0.5 * (voltsOut / voltsIn));
          }
          /* Helper Function to calculate Kr, which is part of the S-Plane
           * equation for Voltage Mode Control (19.3.25.2)*/
          protected double Kr_Calculate() // Checked Kr Calc.
          {

              return (Ri) / (2 * _inductor.Value * freqSwitching);
          }
          /* Helper Function to calculate Sf , which is part of the S-Plane
           * equation of Voltage Mode Control (19.3.25.1)*/
          protected double Sf_Calculate() // Verified
          {
              // Off-time slope through Ri, set by Vout across L.
              return (voltsOut * Ri) / _inductor.Value;
          }
          /* Helper Function to calculate Sn , which is part of the S-Plane
           * equation of Voltage Mode Control (19.3.24)*/
          protected double Sn_Calculate()
          {
              // On-time slope through Ri. Example: Vin 12 V, Vout 3.3 V, Ri 0.1666 and 10 µH give
              // about 1.45e5.
              return ((voltsIn - voltsOut) * Ri) / _inductor.Value;
          }
          /// <summary>
          /// Vin/(Rload+DCR) at DC, a zero at Wz1, and a double pole at wo damped by Qcm.
          /// </summary>
          protected Complex iltod(Complex S)
          {
              // 19.3.9
              return (voltsIn / (_resistanceLoad + _inductor.DCR) * ((1 + S / Wz1) / (1 + S / (wo * Qcm) + S * S / (wo * wo))));
          }
          // This function reveals the guassian response of the context switching delay time, ti (19.3.29)
          protected Complex He(Complex S)
          {
              // Equivalent to 1 + S/(ωn·Qz) + S²/ωn² with ωn = π·fsw and Qz = -2/π; the negative
              // Qz gives the -2·fsw term.
              return 1 + S / (-2 * freqSwitching) + S * S / Math.Pow(Math.PI * freqSwitching, 2);
          }
          protected double Fm()
          {
              // Se adds to Sn, so slope compensation lowers this gain. With Sn 1.45e5, Se 0 and
              // 500 kHz, Fm ≈ 3.45.
              return freqSwitching / (Sn + Se);
          }
          protected Complex Ti(Complex S)
          {
              // Current-loop gain used in the TcCMC denominator.
              return Fm() * Ri * iltod(S) * He(S);
          }
          //19.4.1-19.4.4
          protected Complex TcCMC(Complex S)
          {

              Complex TVmc = buckdvo_vmc(S);
              double Fmval = Fm();
              // Closes the current loop around the voltage-mode response: Fm·Tvmc·fc over 1 + Ti
              // minus the Kr feedback term.
              return Fmval * TVmc * fc / (1 + Ti(S) - Fmval * Kr * TVmc);

          }
          //19.4.5
          protected Complex TdCMC(Complex S)
          {
              Complex TVmc = buckdvo_vmc(S);
              // In DCM the loop term uses Ri·Ddcm/(L·fsw) in place of Ti and Kr.
              return Fm() * TVmc * fc / (1 - (Ri * Ddcm / (_inductor.Value * freqSwitching)) * Fm() * TVmc);
          }
          protected virtual double SlopeComp(double Dstart)
          {
              // Duty must already be set. Above Dstart (strictly) the result is 2.5·fsw·Ri; 500
              // kHz and Ri 0.1666 give about 208,000. At or below Dstart it is 0.
              double retVal;
              double islope = Ri;
              if (Duty > Dstart)
                  retVal = 2.5 * freqSwitching * islope;
              else
                  retVal = 0;

              return retVal;
          }
          
        #endregion
        #endregion
    }
    /// <summary>
    /// Same model, with Ri 0.083 and slope compensation from islope_3p0 scaled by fsw. Its
    /// SetSpecificParameters repeats the base order, so Se comes from this class's SlopeComp.
    /// </summary>
    public class GainPhaseCalculatorTPS54331 : GainPhaseCalculatorTPS54160
    {
        #region TPS54331 Functions

        public override void SetSpecificParameters()
        {
            Slopestart = 0.1;
            Ri = 0.083;
            Gma = ((AmplifierTransAmp)_errorAmplifier).Gm;
            Aol = _errorAmplifier.gainDcVoltsPerVolt;
            Bw = _errorAmplifier.freqBandwidth;
            Vramp = 1;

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
            Duty = (voltsOut + currentOut * _inductor.DCR + _voltageDropDiode) / (voltsIn - (currentOut * _resistanceFETtop) + _voltageDropDiode);
            Sn = Sn_Calculate();
            Sf = Sf_Calculate();
            Kr = Kr_Calculate();
            Kf = Kf_Calculate();
            fc = 1;
            Wz1 = Wz1_Calculate();
            Qcm = Qcm_Calculate();
            Se = SlopeComp(Slopestart);
        }

        private double islope_3p0(double Duty)
        {
            double retVal = 0;
            // The test here is inclusive (Duty of 0.1 or more), unlike the strict test in the base
            // SlopeComp.
            if (Duty >= 0.1) retVal = 1.111111111111111e-06; else retVal = 0;
            return retVal;
        }
        protected double SlopeCurrent()
        {
            // At 500 kHz with Duty of at least 0.1 this is 1.111e-6 × 5e5 × 189000 ≈ 105,000.
            return islope_3p0(Duty) * freqSwitching * 189000;
        }
        /// <summary>
        /// The duty threshold applied is the 0.1 inside islope_3p0. With the 105,000 example and Ri
        /// 0.083, Se ≈ 8,700.
        /// </summary>
        protected override double SlopeComp(double Dstart)
        {
            double islope_uA = SlopeCurrent();
            return islope_uA * Ri;
        }
        #endregion
    }
    /// <summary>
    /// Ri is 0.11. The private SlopeCurrent and islope_3p0 here hide the inherited ones, and this
    /// SlopeComp calls them; the 105,000 example gives Se ≈ 11,550.
    /// </summary>
    public class GainPhaseCalculatorTPS54232 : GainPhaseCalculatorTPS54331
    {
        #region TPS54232 Functions

        public override void SetSpecificParameters()
        {
            Slopestart = 0.1;
            Ri = 0.11;
            Gma = ((AmplifierTransAmp)_errorAmplifier).Gm;
            Aol = _errorAmplifier.gainDcVoltsPerVolt;
            Bw = _errorAmplifier.freqBandwidth;
            Vramp = 1;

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
            Duty = (voltsOut + currentOut * _inductor.DCR + _voltageDropDiode) / (voltsIn - (currentOut * _resistanceFETtop) + _voltageDropDiode);
            Sn = Sn_Calculate();
            Sf = Sf_Calculate();
            Kr = Kr_Calculate();
            Kf = Kf_Calculate();
            fc = 1;
            Wz1 = Wz1_Calculate();
            Qcm = Qcm_Calculate();
            Se = SlopeComp(Slopestart);
        }

        private double SlopeCurrent()
        {
            return islope_3p0(Duty) * freqSwitching * 189e+03;
        }
        private double islope_3p0(double Duty)
        {
            if (Duty >= 0.1) return 1.111111111111111e-06; else return 0;
        }
        protected override double SlopeComp(double Dstart)
        {
            double islope_uA = SlopeCurrent();
            return islope_uA * Ri;

        }
        #endregion

    }

    #region CMT Voltage Mode Functions
    /// <summary>
    /// Compensation phase comes from CmtGeBlock's closed-loop response rather than from the
    /// transfer functions above.
    /// </summary>
    public class GainPhaseCalculatorCmtVoltageMode : GainPhaseCalculator
    {
        #region Inherited functions

        protected override OperationResult CalcPhaseCompensation(double freq, out double phase)
        {
            OperationResult retVal = new OperationResult(true, "CalcPhaseCompensation Complete.");

            // j holds (0,-1), so the argument is -j·2πf, matching the TPS54160 power-stage
            // convention.
            Complex output = CmtGeBlock.CalculateResponseClosedLoop(2 * Math.PI * freq * j);
            double result = output.phase;

            // A NaN phase yields phase 0 and a failed result carrying the frequency.
            if (double.IsNaN(result))
            {
                phase = 0;
                retVal.Success = false;
                retVal.UserMessage = string.Format("Unable to calculate CMT phase compenesation stage phase at frequeny {0}", freq);
            }
            else
            {
                // Phases of 90 or more are moved down by 360 before negation: 120 becomes -240 and
                // is reported as 240, while 30 is reported as -30.
                if (result >= 90)
                    result = -360 + result;

                phase = -result;
            }

            return retVal;
        }

        #region Non-inherited functions
        /// <summary>
        /// Although declared after its first use, the field is initialized with each instance, so
        /// it is ready before any method runs.
        /// </summary>
        Complex j = new Complex(0, -1);
        #endregion

        #region Gain Margin 

        public override double CalculateGainMargin(out double PhaseXoverPoint)
        {
            // Passes half the switching frequency as freqBegin and 1 kHz as freqEnd to the base
            // overload; 500 kHz switching gives a freqBegin of 250 kHz.
            double freqEnd = 1000;
            double freqBegin = _freqSwitching/2;
            return CalculateGainMargin(freqEnd, freqBegin, out PhaseXoverPoint);
        }
        #endregion
        #endregion
    }
    #endregion
}
