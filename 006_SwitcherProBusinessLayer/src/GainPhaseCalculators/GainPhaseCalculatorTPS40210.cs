/*
 * Models the small-signal loop of a current-mode boost converter and sizes a Type II compensation
 * network for it. SetInputParameters validates and stores the operating point, then derives the
 * ESR zero, crossover and dominant pole. CalcType2CompensationValuesForNewDesign then walks the
 * crossover frequency downward, calling DesignType2Compensation for each guess to size R3, C6 and
 * C7, and running the inherited stability checks. Those checks evaluate Wpt, the power stage with
 * its inner current loop closed through Fm, Gvd and Ti, and Wcomp, the error amplifier with its
 * _Zi and _Zf networks. The public _DutyCycle, _inductorPeakToPeakCurrent, _inductorCurrentOffset
 * and _ResSense fields start at zero and are read directly by those formulas, so their values at
 * call time shape every result.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorTPS40210 : GainPhaseCalculatorBoost
    {
        // constants
        private const double _Acs = 5;
        /// <summary>
        /// _Tdisch is subtracted from the switching period in Ma. _Acs multiplies the
        /// sense-resistor signal in Ti and the filtered slope in Fm.
        /// </summary>
        private const double _Tdisch = 0.000000035;

        #region Test Data

        /// <summary>
        /// M, Mn_filt, Gvd and the DCM formulas read the duty cycle from this field rather than
        /// deriving it.
        /// </summary>
        public double _DutyCycle = 0;
        public double _inductorPeakToPeakCurrent = 0;
        public double _inductorCurrentOffset = 0;

        public bool _needsType3Compensation = false;
        /// <summary>
        /// Sense resistance, added in series in _ImpedanceOn and in the losses of M, and scaled by
        /// _Acs in Ti and Fm. Left at zero, Ti is zero and the current loop drops out of Wpt.
        /// </summary>
        public double _ResSense = 0;

        #endregion

        #region Impedance Methods
        /// <summary>
        /// Impedance Inductor Test
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected Complex _ImpedanceInductor(Complex s)
        {
            // Series model of the inductor: sL plus its DC resistance.
            return s * _inductor.Value + _inductor.DCR;
        }

        /// <summary>
        /// Impdence Capacitor Test
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected Complex _ImpdeanceCapacitor(Complex s)
        {
            // Bulk and high-frequency capacitor impedances combined in parallel, Z1·Z2/(Z1+Z2).
            return _capacitor.Impedance(s) * _capacitorHighFrequency.Impedance(s) / (_capacitor.Impedance(s) + _capacitorHighFrequency.Impedance(s));
        }

        /// <summary>
        /// Calculate the filtered current sense slope
        /// </summary>
        /// <param name="Vin"></param>
        /// <returns></returns>
        protected double Mn_filt(double Vin)
        {
            // The fixed 22 pF and 1 kΩ filter gives a tau of 22 ns, and the exponent is minus the
            // on-time (duty cycle over switching frequency) over tau. For D 0.5 at 600 kHz, the
            // on-time is about 833 ns, about 38 time constants. The decay factor is then near
            // zero, and the result approaches _inductorPeakToPeakCurrent times _ResSense.
            double _capacitanceFilter = 0.000000000022;
            double _resistanceFilter = 1000;
            double _tau = _capacitanceFilter * _resistanceFilter;
            double _exponent = -_DutyCycle / (freqSwitching * _tau);
            double _decay = Math.Pow(Math.E, _exponent);
            double _rampTerm = _inductorPeakToPeakCurrent * _ResSense * (1 - _decay);
            double _offsetTerm = _inductorCurrentOffset * _ResSense / _tau * _decay;
            return _offsetTerm + _rampTerm;
        }

        /// <summary>
        /// Impedance PowerStageOn Test
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected Complex _ImpedanceOn(Complex s)
        {
            // On-state series path: inductor, top FET resistance and sense resistor.
            return _ImpedanceInductor(s) + _resistanceFETtop +_ResSense;
        }

        /// <summary>
        /// Impedance PowerStageOff Test
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected Complex _ImpedanceOff(Complex s)
        {
            // Off-state load seen by the inductor: the capacitor bank in parallel with the load
            // resistance.
            return _ImpdeanceCapacitor(s) * _resistanceLoad / (_ImpdeanceCapacitor(s) + _resistanceLoad);
        }

		/// <summary>
        /// Calculate Peak to Peak Voltage
        /// </summary>
        /// <param name="Vin"></param>
        /// <returns></returns>
        protected double VrPeakToPeak(double Vin)
		{
			// Grows linearly with input voltage; Vin 12 gives 0.65.
			return 0.05*Vin + 0.05;
		}

        /// <summary>
        /// Calculate TI
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        protected Complex Ti (double Vin, Complex s)
        {
            // Current-loop gain: modulator gain times inductor-current gain times the sense gain
            // _Acs·_ResSense. Gid is zero in DCM, so this is too.
            return Fm(Vin) * Gid(Vin, s) * _Acs * _ResSense;
        }

        /// <summary>
        /// Calculate Ma
        /// </summary>
        /// <param name="Vin"></param>
        /// <returns></returns>
        protected double Ma (double Vin)
        {
            // Ramp amplitude over the part of the period left after _Tdisch. At 600 kHz the period
            // is about 1.667 µs, and removing 0.035 µs leaves 1.632 µs, so Vin 12 gives 0.65 /
            // 1.632 µs, about 3.98e5 per second.
            return VrPeakToPeak(Vin) / (1/_freqSwitching - _Tdisch);
        }

        /// <summary>
        /// Calculate Fm Result
        /// </summary>
        /// <param name="Vin"></param>
        /// <returns></returns>
        protected double Fm(double Vin)
        {
            // Inverse of the sum of the sensed slope through _Acs and the external ramp over one
            // switching period, Ma times 1/_freqSwitching.
            return 1/(Mn_filt(Vin) * _Acs + Ma(Vin) *(1 / _freqSwitching));
        }

        /// <summary>
        /// Conversion ratio from _DutyCycle. In CCM it is 1/(1-D), reduced by the diode drop and by
        /// the ratio of series losses to the load reflected through (1-D)²; both divisions by 1-D
        /// are replaced when D is exactly 1. For D 0.5, diode 0.5 V, Vin 12, DCR 0.01, FET 0.05,
        /// sense 0.01 and load 10 Ω: term1 is 2, term2 0.979, term3 0.04 and term4 2.5, giving
        /// about 1.93.
        /// </summary>
        protected double M(double Vin)
        {
            double result;
            if (_ModeDCM)
            {
                result = (1 + Math.Sqrt(1 + 2 * (_voltsOut + _voltageDropDiode) *
                    (_DutyCycle * _DutyCycle) / (freqSwitching * currentOut * _inductor.Value))) / 2;
            }
            else
            {
                double term1;
                if (_DutyCycle == 1)
                {
                    term1 = 1;
                }
                else
                {
                    term1 = 1 / (1 - _DutyCycle);
                }
                double term2 = 1 - ((1 - _DutyCycle) * _voltageDropDiode / _voltsIn);
                double term3 =
                    _inductor.DCR +
                    _DutyCycle * (_resistanceFETtop + _ResSense);
                double term4;
                if (_DutyCycle == 1)
                {
                    term4 = _resistanceLoad;
                }
                else
                {
                    term4 = (1 - _DutyCycle) * (1 - _DutyCycle) * _resistanceLoad;
                }
                result = term1 * term2 * (1 / (1 + term3 / term4));
            }
            return result;
        }
        #endregion

        #region Gain Methods
        /// <summary>
        /// Gain Id Test
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        protected Complex Gid(double Vin, Complex s)
        {
            Complex result;
            // In DCM the inductor-current gain is taken as zero, which removes Ti from Wpt and
            // Gvc.
            if (_ModeDCM)
            {
                result = new Complex(0, 0);
            }
            else
            {
                double leftTerm = 2 * _voltsOut * Math.Pow(M(Vin), 2) / _resistanceLoad;

                Complex rightTerm =
                    (1 + _resistanceLoad / (2 * _ImpdeanceCapacitor(s))) /
                    (1 + _ImpedanceOn(s) * Math.Pow(M(Vin), 2) / _ImpedanceOff(s));

                result = leftTerm * rightTerm;
            }
            return result;
        }

        /// <summary>
        /// Gain Vc Test
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        protected Complex Gvc(double Vin, Complex s)
        {
            // CALL Gvd Method Test
            return Fm(Vin) * Gvd(Vin, s)/(1 + Ti(Vin,s));
        }

        /// <summary>
        /// Gain Vd Test
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        protected Complex Gvd(double Vin, Complex s)
        {
            Complex result;
            double _DutyCycleDependency = M(Vin);

            if (_ModeDCM)
            {
                // Divides by _DutyCycle and by 2M-1, so a duty cycle of 0 or an M of 0.5 makes
                // this term non-finite.
                double numeratorTerm1 = 2 * (_voltsOut / _DutyCycle) * (_DutyCycleDependency - 1) / (2*_DutyCycleDependency - 1);

                // First-order factor 1 - sD/(2fsw). denominatorTerm2 below is a squared factor
                // whose corner is scaled by 2M-1.
                Complex numeratorTerm2 =
                    1 - (s * _DutyCycle) / (2 * _freqSwitching);

                Complex denominatorTerm1 =
                    1 + (_DutyCycleDependency - 1) * _resistanceLoad / (((2 * _DutyCycleDependency) - 1) * _ImpdeanceCapacitor(s));

                Complex denominatorTerm2;
                denominatorTerm2 = 1 + (s * _DutyCycle) / (((2 * _DutyCycleDependency) - 1) * _freqSwitching);
                denominatorTerm2 = denominatorTerm2 * denominatorTerm2;

                result = numeratorTerm1 * numeratorTerm2 / (denominatorTerm1 * denominatorTerm2);
            }
            else
            {
                // Vin·M² times (1 - Zon·M²/R). The minus sign gives a right-half-plane zero, at s
                // = R/(L·M²) when the resistances in Zon are ignored. It is divided by the same
                // on/off impedance ratio used in Gid.
                double term1 = Vin * Math.Pow(_DutyCycleDependency, 2);
                Complex term2 = 1 - _ImpedanceOn(s) * Math.Pow(_DutyCycleDependency, 2) / _resistanceLoad;
                Complex term3 = 1 + _ImpedanceOn(s) * Math.Pow(_DutyCycleDependency, 2) / _ImpedanceOff(s);
                result = term1 * (term2 / term3);
            }

            return result;
        }
        #endregion

        #region Fco and LC Corner Freq

        /// <summary>
        /// Minimum Target CO set to 1,000Hz.
        /// </summary>
        /// <returns></returns>
        protected override double CalcLowLimitForCrossOver()
        {
            // Also used as the lower frequency of the phase-dip check in
            // CalcType2CompensationValuesForNewDesign.
            return 1000;
        }

        #endregion

        #region Input Parameters
        /// <summary>
        /// Designs the Gain Phase for the TPS40210
        /// </summary>
        /// <param name="Vin"></param>
        /// <param name="Vout"></param>
        /// <param name="Vref"></param>
        /// <param name="Iout"></param>
        /// <param name="RdsonTtotal"></param>
        /// <param name="FreqSW"></param>
        /// <param name="L"></param>
        /// <param name="ResistanceL"></param>
        /// <param name="CapValue"></param>
        /// <param name="CapQty"></param>
        /// <param name="CapESRMax"></param>
        /// <param name="KPWM_val"></param>
        /// <param name="ErrorAmpInstance"></param>
        /// <param name="Kagr_Val"></param>
        /// <param name="PhaseTarget"></param>
        /// <returns></returns>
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
            double RBotDividerValue)
        {
            // _Controller is stored before any check, so it changes even when validation fails.
            // Each check returns on the first failure, and a bad error-amplifier instance leaves
            // _R1 and _R2 already updated.
            _Controller = _Cont;
            if (Vin <= 0)
            {
                return new OperationResult(false, "Bad Vin");
            }
            if (Vout <= 0)
            {
                return new OperationResult(false, "Bad Vout");
            }
            // Boost operation: Vout below Vin is rejected, while Vout equal to Vin passes.
            if (Vout < Vin)
            {
                return new OperationResult(false, "VinMax must be less than Vout");
            }
            if (Iout <= 0)
            {
                return new OperationResult(false, "Bad IoutMax");
            }
            if (RdsonTtotal <= 0)
            {
                return new OperationResult(false, "Bad RdsonTtotal");
            }
            // Together with the check above, RdsonTtotal must lie in (0, 10].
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
            // The top divider value may be zero, but the bottom one must be positive.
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
            // The phase-margin target is floored at 45 degrees: 30 becomes 45, and 60 stays 60.
            _phaseMarginRequired = 45;
            if (_phaseMarginTarget < _phaseMarginRequired)
            {
                _phaseMarginTarget = _phaseMarginRequired;
            }

            // R1 gets a fixed 51100 whatever RTopDividerValue was passed.
            R1 = 51100;

            _voltageDropDiode = LowSideDiodeVoltage;

            // These run last because they read the values stored above.
            CalcFreqESRZero();
            calcFreqCrossover();
            CalcFreqDominantPole();

            // Check for success and return
            return new OperationResult(true, "Set Inputs Completed Successfully");
        }
        #endregion

        #region Get Function Required
        /// <summary>
        /// Calculate Wpt
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected override Complex Wpt(Complex s)
        {
            // Power-stage transfer at the stored input voltage with the current loop closed,
            // Fm·Gvd/(1+Ti), the same form as Gvc.
            return Fm(_voltsIn) * Gvd(_voltsIn, s) / (1 + Ti(_voltsIn, s));
        }
        #endregion

        #region Zi and Zf Methods (since component values will always lead to Type II Compensation)
        /// <summary>
        /// Calculate Zi
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private Complex _Zi(Complex s)
        {
            Complex _result;
            double _RTop = _R1;

            // With _C8 zero, as DesignType2Compensation sets it, the input network is just _R1.
            // Otherwise the series _R5-_C8 branch is placed in parallel with _R1.
            if (_C8 == 0)
            {
                return new Complex(_R1, 0);
            }
            else
            {
                _result =  _R5 + 1 / (s * _C8);

                return _result * _RTop / (_result+_RTop);
            }
        }

        /// <summary>
        /// Calculate Zf
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private Complex _Zf(Complex s)
        {
            // _C7 in parallel with the series _R3-_C6 branch.
            Complex _result = 1 / (s * _C7);
            Complex _R3CPar = _R3 + 1 / (s * _C6);
            return _result * _R3CPar / (_result + _R3CPar);
        }
        #endregion
        /// <summary>
        /// Calculate Wcomp
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected override Complex Wcomp(Complex s)
        {
            Complex _numerator = new Complex();
            Complex _denominator = new Complex();
            // Op-amp stage with finite gain A: -A / ((1 + Zi/R2) + (Zi/Zf)(1 + A)). As A grows
            // large this tends to -Zf/Zi, and the Zi/R2 term brings in the bottom divider value
            // _R2.
            _numerator = -1 * WerrorAmp(s);
            Complex _Zi = this._Zi(s);
            Complex _Zf = this._Zf(s);
            _denominator =  (1 + _Zi / _R2) + (_Zi / _Zf) * (1 + WerrorAmp(s));
            return _numerator / _denominator;
        }

        protected override OperationResult CalcPhaseCompensation(double freq, out double Phase)
        {
            // Evaluates Wcomp at 2πf times (0, -1), negates the angle from Angle(true, false) and
            // adds 360. It reports success on every call.
            Complex JOmegaF= new Complex (0,-1);
            Complex _result = Wcomp(2 * Math.PI * freq * JOmegaF);
            double _angle = -1 * _result.Angle(true,false);
            Phase = _angle + 360;
    
            return new OperationResult(true, "CalcPhaseCompensation Complete.");
        }

        protected override bool DesignType2Compensation(double TargetCrossoverFrequency)
        {
            _freqCrossOverTarget = TargetCrossoverFrequency;
            double PhasePowerStage;
            CalcPhasePowerStage(_freqCrossOverTarget, out PhasePowerStage);
            // Phase the network must add at the target crossover. For a 60-degree target and a
            // power-stage phase of -50 this is 20. Anything above 90 is refused, since a Type II
            // network adds at most 90 degrees.
            double _phaseCompensationToBeProvided = _phaseMarginTarget - 90 - PhasePowerStage;

            if (_phaseCompensationToBeProvided > 90)
            {
                return false;
            }

            // The compensation zero is placed at the power-stage dominant pole, and its
            // high-frequency pole at the output capacitor's ESR zero.
            _Fz1 = _CalcFreqDominantPole();
            _Fp1 = CalcFreqESRZero();

            // R3 is sized first because C6 is derived from it and C7 uses it too. Each value is
            // rounded to the closest standard value right after it is computed.
            CalcValueForR3Type2CompBasedOnCrossOverFreq();
            R3 = DesignCalculations.FindStandardValueResistor(R3, Enumerations.StandardValueOptions.FindClosest);

            CalcValueForC6Type2CompBasedOnR3();
            C6 = DesignCalculations.FindStandardValueCapacitor(C6, Enumerations.StandardValueOptions.FindClosest);

            CalcValueForC7Type2Comp();
            C7 = DesignCalculations.FindStandardValueCapacitor(C7, Enumerations.StandardValueOptions.FindClosest);

            // Clearing _C8 and _R5 makes _Zi reduce to _R1.
            _C8 = 0;
            _R5 = 0;
            
            CalcFreqIntegratorFromC6AndR1();
            return true;
        }

        protected override void CalcValueForR3Type2CompBasedOnCrossOverFreq()
        {
            double mag;
            Complex _JwC = new Complex(0, -1);
            _JwC = _JwC * 2 * Math.PI * _freqCrossOverTarget;
            
            // R3/R1 sets the mid-band compensator gain, so R3 = R1/|Wpt| makes that gain the
            // inverse of the power-stage gain at crossover. With R1 51100 and |Wpt| 0.5, R3 is
            // 102200.
            mag = Wpt(_JwC).mag;
            _R3 = _R1 / Math.Abs(mag);
        }

        public override OperationResult CalcType2CompensationValuesForNewDesign()
        {
            GainPhaseCalculator.FreqCheck _guessFreq = new GainPhaseCalculator.FreqCheck();
            GainPhaseCalculator.FreqCheck _lowFreq = new GainPhaseCalculator.FreqCheck();
            GainPhaseCalculator.FreqCheck _highFreq = new GainPhaseCalculator.FreqCheck();
            bool _compensationDesigned = false;
            bool _passPhaseDipTest = true;
            bool _AddEnoughPhase = false;
            bool _passCompGainExceedirErrorTest = true;

            // The search starts from the current crossover target capped at 105 kHz. The 1 kHz
            // floor from CalcLowLimitForCrossOver is the lower bound.
            _highFreq.Freq = _freqCrossOverTarget;
            if (_highFreq.Freq > 105000)
            {
                _highFreq.Freq = 105000;
            }
            double _corner = CalcLowLimitForCrossOver();
            _lowFreq.Freq = _corner;

            if (_lowFreq.Freq >= _highFreq.Freq)
            {
                // A ceiling at or below the 1000 Hz floor fails here without any design pass.
                return new OperationResult(false, "Unable to calculate compensation for this LC combination because the corner frequency is too high. Make the inductor or output capacitor value larger.");
            }

            // At most 20 passes. If none returns early, the last designed values stay and the
            // result reports failure.
            for (int i = 0; i < 20; i++)
            {
                // Each pass tries 90 percent of the current ceiling, raised to the floor if lower.
                // From 105000 Hz the guesses run 94500, 85050 and on to about 12770 Hz on the
                // twentieth pass, so the floor is reached only when the ceiling starts below about
                // 8200 Hz. Once clamped, every later guess stays at 1000 Hz.
                _guessFreq.Freq = _highFreq.Freq * 0.9;
                if (_guessFreq.Freq < _lowFreq.Freq)
                {
                    _guessFreq.Freq = _lowFreq.Freq;
                }
                _compensationDesigned = DesignType2Compensation(_guessFreq.Freq);
                if (!_compensationDesigned)
                {
                    _highFreq.Freq = _guessFreq.Freq;
                }
                else
                {
                    // Success is returned only when the phase-dip flag is false, the enough-phase
                    // flag is true, the gain-exceeding flag is false and the gain-margin flag is
                    // true. Every other outcome, like a failed design, lowers the ceiling to the
                    // guess for the next pass.
                    CheckForPhaseDipBetweenTwoFreq(_corner, _guessFreq.Freq, out _passPhaseDipTest);
                    CheckForInsufficientPhaseAtFco(_guessFreq.Freq, out _AddEnoughPhase);
                    if (_passPhaseDipTest)
                    {
                        _highFreq.Freq = _guessFreq.Freq;
                        continue;
                    }
                    else if (!_AddEnoughPhase)
                    {
                        _highFreq.Freq = _guessFreq.Freq;
                    }
                    else
                    {
                        // The gain comparison spans the decade below the error amplifier
                        // bandwidth.
                        CheckForCompGainExceedingErrorAmpGainBetweenTwoFreq(_errorAmplifier.freqBandwidth / 10, _errorAmplifier.freqBandwidth, out _passCompGainExceedirErrorTest, true);
                        if (_passCompGainExceedirErrorTest)
                        {
                            _highFreq.Freq = _guessFreq.Freq;
                            continue;
                        }
                        else
                        {
                            bool passGainMarginTest = false;
                            double _gainMargin;
                            CalculateGainMargin(out _gainMargin);
                            CheckForInsufficientGainMargin(_gainMargin, out passGainMarginTest);
                            if (!passGainMarginTest)
                            {
                                _highFreq.Freq = _guessFreq.Freq;
                                continue;
                            }
                            else
                            {
                                return new OperationResult(true, "type 2 compensation sucessfully calculated.");
                            }
                        }
                    }
                }
            }
            return new OperationResult(false, "Unable to calculate type 2 compensation that passes the stability checks.");
        }
        protected override void CalcValueForC7Type2Comp()
        {
            // Places the high-frequency pole at _Fp1: with _Fp1 at 20 kHz and _R3 at 100 kΩ, C7 is
            // about 79.6 pF.
            _C7 = 1 / (2 * Math.PI * _Fp1 * _R3);
        }

        private double _CalcFreqDominantPole()
        {
            // _D holds the conversion ratio M, not the duty cycle. With M 2, load 10 Ω and 100 µF,
            // the pole is 3 / (2π·1·10·100e-6), about 477 Hz. M exactly 1 makes the denominator
            // zero and the double result infinite.
            double _D = M(_voltsIn);
            double _numerator = (2 * _D - 1);
            double _denomenator = (2 * Math.PI * (_D - 1) * _resistanceLoad * _capacitor.Value);
            return _numerator / _denomenator;
        }

        /// <summary>
        /// Reports true, consistent with _ImpdeanceCapacitor combining _capacitor with
        /// _capacitorHighFrequency.
        /// </summary>
        public override bool UseMixedCapacitorModel
        {
            get
            {
                return true;
            }
        }
    }//GainPhaseCalculatorTPS40210
} //SwitcherPro.BusinessLayer.GainPhaseCalculators
