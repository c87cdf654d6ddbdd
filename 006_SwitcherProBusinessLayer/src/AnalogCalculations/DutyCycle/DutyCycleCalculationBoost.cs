/*
 * Boost-converter duty-cycle calculations for one channel. The Min entry point works at VinMax and
 * the Max entry point at VinMin. Each reads the channel inputs and the inductor, then takes the
 * rectifier drop from the diode socket, or failing that from the low-side FET resistance times
 * IoutMax. A drop that isn't positive becomes 0.2. IsDiscontinuous then compares the load with a
 * boundary current, which is itself derived from the continuous formula, and picks the
 * discontinuous or continuous formula. The worst-case overloads share CalculateDutyCycleAt with a
 * caller-chosen voltage and load. The Estimate and ideal methods give simpler forms that ignore
 * the inductor.
 */
using System;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.DutyCycle
{
    /// <summary>
    /// Holds no fields. Each method recomputes from the DesignInput and ElementChannels it is
    /// given, so calls may come in any order.
    /// </summary>
    public class DutyCycleCalculationBoost : IDutyCycleCalculation
    {


        /// <summary>
        /// Minimum duty cycle, taken at VinMax, since a higher input needs less on-time (1 −
        /// Vin/Vout shrinks as Vin grows). The result comes from whichever mode formula
        /// IsDiscontinuous selects, so it is -1 when any input that formula checks is not positive.
        /// </summary>
        public virtual double CalculateDutyCycleMin(
            DesignInput inputs,
            ElementChannels elChannels,
            int channelNum,
            double ResistanceHighSide,
            double ResitanceCurrentSense)
        {

            DesignInputChannel designInputPerChannel = inputs.GetChannel(channelNum);
            // The cast assumes the inductor socket holds an Inductor. A null component only fails
            // later, when indctr.Value is read.
            Inductor indctr = (Inductor)elChannels.getSocketComponent(channelNum,ElementRoles.Inductor);

            Socket Diode = elChannels.getSocket(channelNum, ElementRoles.DiodeRectifier);
            Socket LowFet = elChannels.getSocket(channelNum, ElementRoles.MosFETLowSide);

            double voltageDrop = 0;

            // A diode socket takes precedence. Without a diode, the drop is the low-side FET's
            // resistance times IoutMax, so 0.05 Ω at 2 A gives 0.1 V. In that case LowFet must not
            // be null.
            if (Diode != null)
                voltageDrop = Diode.ActualCalulatedWithVinMax.Voltage;
            else
            {// must be low side nfet path above returns 0 if not    
                voltageDrop =
                    LowFet.ActualCalulatedWithVinMax.Resistance * designInputPerChannel.IoutMax;
            }

            // Both mode formulas return -1 for Vdiode <= 0. Replacing a zero or negative drop with
            // 0.2 keeps them producing a duty cycle.
            if (voltageDrop <= 0)
                voltageDrop = 0.2;

            // The mode test uses the same VinMax, IoutMax and drop as the formula it then selects,
            // so the boundary and the result agree.
            bool IsDiscont = IsDiscontinuous(designInputPerChannel.IoutMax,
                                                designInputPerChannel.VinMax, designInputPerChannel.Vout,
                                                voltageDrop,
                                                indctr.Value, indctr.DCR, ResistanceHighSide,
                                                ResitanceCurrentSense, inputs.FrequencySwitching);

            if (IsDiscont)
                return CalculateDutyCycleDiscontinuousCurrentModeMin(
                                                    inputs,
                                                    elChannels,
                                                    channelNum,
                                                    ResistanceHighSide,
                                                    ResitanceCurrentSense);



            return CalculateDutyCycleContinuousCurrentModeMin(
                    inputs,
                    elChannels,
                    channelNum,
                    ResistanceHighSide,
                    ResitanceCurrentSense);

        }

        /// <summary>
        /// Maximum duty cycle, taken at VinMin, the lowest input, which needs the longest on-time.
        /// The steps mirror CalculateDutyCycleMin, except that every socket value and voltage is
        /// the VinMin variant.
        /// </summary>
        public virtual double CalculateDutyCycleMax(
            DesignInput inputs,
            ElementChannels elChannels,
            int channelNum, 
            double ResistanceHighSide,
            double ResistanceCurrentSense)
        {

            DesignInputChannel designInputPerChannel = inputs.GetChannel(channelNum);
            Inductor indctr = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            Socket Diode = elChannels.getSocket(channelNum, ElementRoles.DiodeRectifier);
            Socket LowFet = elChannels.getSocket(channelNum, ElementRoles.MosFETLowSide);

            Socket component = elChannels.getSocket(channelNum, ElementRoles.Inductor);

            double voltageDrop = 0;

            // The drop is read from the VinMin results, matching the VinMin passed to the mode
            // test below.
            if (Diode != null)
                voltageDrop = Diode.ActualCalulatedWithVinMin.Voltage;
            else
            {// must be low side nfet path above returns 0 if not    
                voltageDrop =
                    LowFet.ActualCalulatedWithVinMin.Resistance * designInputPerChannel.IoutMax;
            }

            if (voltageDrop <= 0)
                voltageDrop = 0.2;

            bool IsDiscont = IsDiscontinuous(designInputPerChannel.IoutMax,
                                                designInputPerChannel.VinMin, designInputPerChannel.Vout,
                                                voltageDrop,
                                                indctr.Value, indctr.DCR, ResistanceHighSide,
                                                ResistanceCurrentSense, inputs.FrequencySwitching);

            if (IsDiscont)
                return CalculateDutyCycleDiscontinuousCurrentModeMax(
                                                    inputs,
                                                    elChannels,
                                                    channelNum,
                                                    ResistanceHighSide,
                                                    ResistanceCurrentSense);



            return CalculateDutyCycleContinuousCurrentModeMax(
                    inputs,
                    elChannels,
                    channelNum,
                    ResistanceHighSide,
                    ResistanceCurrentSense);

        }

        #region Discontiinuous

        /// <summary>
        /// Computes the discontinuous-mode value at VinMax without asking IsDiscontinuous. A caller
        /// gets this formula's value even when the channel runs continuous.
        /// </summary>
        public double CalculateDutyCycleDiscontinuousCurrentModeMin(
            DesignInput inputs,
            ElementChannels elChannels,
            int channelNum,
            double ResistanceHighSide,
            double ResitanceCurrentSense)
        {

            DesignInputChannel designInputPerChannel = inputs.GetChannel(channelNum);
            Inductor indctr = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            Socket Diode = elChannels.getSocket(channelNum, ElementRoles.DiodeRectifier);
            Socket LowFet = elChannels.getSocket(channelNum, ElementRoles.MosFETLowSide);

            double voltageDrop = 0;


            // The drop follows the same diode-or-FET rule as CalculateDutyCycleMin, so this value
            // matches what that method returns once it has chosen discontinuous mode.
            if (Diode != null)
                voltageDrop = Diode.ActualCalulatedWithVinMax.Voltage;
            else
            {    
                voltageDrop =
                    LowFet.ActualCalulatedWithVinMax.Resistance * designInputPerChannel.IoutMax;
            }

            if (voltageDrop <= 0)
                voltageDrop = 0.2;

            return CalculateDiscontinuousCurrentMode(designInputPerChannel.VinMax, designInputPerChannel.Vout,
                                  voltageDrop,
                                  designInputPerChannel.IoutMax,
                                  indctr.Value, indctr.DCR, ResistanceHighSide,
                                  ResitanceCurrentSense, inputs.FrequencySwitching);

        }

        /// <summary>
        /// Discontinuous-mode value at VinMin, computed without a mode check. It matches
        /// CalculateDutyCycleMax when that method chooses discontinuous mode.
        /// </summary>
        public double CalculateDutyCycleDiscontinuousCurrentModeMax(
            DesignInput inputs,
            ElementChannels elChannels, 
            int channelNum,
            double ResistanceHighSide,
             double ResitanceCurrentSense)
        {
            DesignInputChannel designInputPerChannel = inputs.GetChannel(channelNum);
            Inductor indctr = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            Socket Diode = elChannels.getSocket(channelNum, ElementRoles.DiodeRectifier);
            Socket LowFet = elChannels.getSocket(channelNum, ElementRoles.MosFETLowSide);

            double voltageDrop = 0;


            if (Diode != null)
                voltageDrop = Diode.ActualCalulatedWithVinMin.Voltage;
            else
            {// must be low side nfet path above returns 0 if not    
                voltageDrop =
                    LowFet.ActualCalulatedWithVinMin.Resistance * designInputPerChannel.IoutMax;
            }

            if (voltageDrop <= 0)
                voltageDrop = 0.2;

            return CalculateDiscontinuousCurrentMode(designInputPerChannel.VinMin, designInputPerChannel.Vout,
                               voltageDrop,
                               designInputPerChannel.IoutMax,
                               indctr.Value, indctr.DCR, ResistanceHighSide,
                               ResitanceCurrentSense, inputs.FrequencySwitching);
        }
        #endregion
        #region Continuous


  
        /// <summary>
        /// Continuous-mode value at VinMax, computed without a mode check. The inductance is not
        /// needed here, only the inductor's DCR as a series loss.
        /// </summary>
        public double CalculateDutyCycleContinuousCurrentModeMin(
            DesignInput inputs,
            ElementChannels elChannels, 
            int channelNum,
            double ResistanceHighSide,
            double ResitanceCurrentSense)
        {
            DesignInputChannel designInputPerChannel = inputs.GetChannel(channelNum);
            Inductor indctr = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            Socket Diode = elChannels.getSocket(channelNum, ElementRoles.DiodeRectifier);
            Socket LowFet = elChannels.getSocket(channelNum, ElementRoles.MosFETLowSide);

            double voltageDrop = 0;

            if (Diode != null)
                voltageDrop = Diode.ActualCalulatedWithVinMax.Voltage;
            else
            { // must be low side nfet path above returns 0  if not    
                voltageDrop =
                    designInputPerChannel.IoutMax * LowFet.ActualCalulatedWithVinMax.Resistance;
            }
            if (voltageDrop <= 0)
                voltageDrop = 0.2;


            // The drop, IoutMax and the three series resistances feed the quadratic in
            // CalculateContinousCurrentMode. If any of them is not positive the result is -1.
            return CalculateContinousCurrentMode(designInputPerChannel.VinMax, designInputPerChannel.Vout,
                           voltageDrop,
                           designInputPerChannel.IoutMax,
                           indctr.DCR,
                           ResistanceHighSide,
                           ResitanceCurrentSense,
                           inputs.FrequencySwitching);

        }

        /// <summary>
        /// Continuous-mode value at VinMin, computed without a mode check. It is the value
        /// CalculateDutyCycleMax returns when the load is at or above the discontinuous boundary.
        /// </summary>
        public double CalculateDutyCycleContinuousCurrentModeMax(
            DesignInput inputs,
            ElementChannels elChannels,
            int channelNum, 
            double ResistanceHighSide,
            double ResitanceCurrentSense)
        {
            DesignInputChannel designInputPerChannel = inputs.GetChannel(channelNum);
            Inductor indctr = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            Socket Diode = elChannels.getSocket(channelNum, ElementRoles.DiodeRectifier);
            Socket LowFet = elChannels.getSocket(channelNum, ElementRoles.MosFETLowSide);

            double voltageDrop = 0;

            if (Diode != null)
                voltageDrop = Diode.ActualCalulatedWithVinMin.Voltage;
            else
            { // must be low side nfet path above returns 0  if not    
                voltageDrop =
                    designInputPerChannel.IoutMax * LowFet.ActualCalulatedWithVinMin.Resistance;
            }

            if (voltageDrop <= 0)
                voltageDrop = 0.2;

            return CalculateContinousCurrentMode(designInputPerChannel.VinMin, designInputPerChannel.Vout,
                           voltageDrop,
                           designInputPerChannel.IoutMax,
                           indctr.DCR, ResistanceHighSide,
                           ResitanceCurrentSense, inputs.FrequencySwitching);
        }
        #endregion

        #region Worst Case

        /// <summary>
        /// The worst-case minimum duty cycle: VinMax at the lightest load of the channel
        /// calculation (IoMinVinMax), where a boost may run discontinuous.
        /// </summary>
        public double CalculateDutyCycleMinWorst(
            DesignInput inputs,
            ElementChannels elChannels,
            int channelNum,
            double ResistanceHighSide,
            double ResitanceCurrentSense)
        {
            DesignInputChannel designInputPerChannel = inputs.GetChannel(channelNum);
            // IoMinVinMax is read from the channel's stored calculation, so that calculation must
            // already be filled in for this channel.
            DesignChannelCalculation calcs = elChannels.getCalculation(channelNum);
            return CalculateDutyCycleAt(inputs, elChannels, channelNum, designInputPerChannel.VinMax,
                                        calcs.IoMinVinMax, ResistanceHighSide, ResitanceCurrentSense);
        }

        /// <summary>
        /// The duty cycle at the given worst-case input voltage and IoutMax.
        /// </summary>
        public double CalculateDutyCycleMinWorst(
            DesignInput inputs,
            ElementChannels elChannels,
            int channelNum,
            double ResistanceHighSide,
            double ResitanceCurrentSense,
            double Voltage_WorstCase)
        {
            DesignInputChannel designInputPerChannel = inputs.GetChannel(channelNum);
            // Only the input voltage is replaced. The load stays at IoutMax, so this overload
            // tests the full-load case at the chosen voltage.
            return CalculateDutyCycleAt(inputs, elChannels, channelNum, Voltage_WorstCase,
                                        designInputPerChannel.IoutMax, ResistanceHighSide, ResitanceCurrentSense);
        }

        /// <summary>
        /// Duty cycle at one input voltage and load, by the discontinuous or the continuous
        /// formula as IsDiscontinuous decides, with the rectifier drop taken at VinMax.
        /// </summary>
        private double CalculateDutyCycleAt(
            DesignInput inputs,
            ElementChannels elChannels,
            int channelNum,
            double Vin,
            double Iout,
            double ResistanceHighSide,
            double ResitanceCurrentSense)
        {
            // Unlike the fixed Min/Max methods, this one takes Vin and Iout as arguments. The
            // caller therefore controls both the mode test and the formula inputs.
            DesignInputChannel designInputPerChannel = inputs.GetChannel(channelNum);
            Inductor indctr = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            Socket Diode = elChannels.getSocket(channelNum, ElementRoles.DiodeRectifier);
            Socket LowFet = elChannels.getSocket(channelNum, ElementRoles.MosFETLowSide);

            double voltageDrop = 0;

            // The FET drop scales with the Iout argument rather than IoutMax. For example, 0.05 Ω
            // at a light load of 0.3 A gives 0.015 V.
            if (Diode != null)
                voltageDrop = Diode.ActualCalulatedWithVinMax.Voltage;
            else
                voltageDrop = LowFet.ActualCalulatedWithVinMax.Resistance * Iout;

            if (voltageDrop <= 0)
                voltageDrop = 0.2;

            if (IsDiscontinuous(Iout, Vin, designInputPerChannel.Vout, voltageDrop,
                                indctr.Value, indctr.DCR, ResistanceHighSide,
                                ResitanceCurrentSense, inputs.FrequencySwitching))
                return CalculateDiscontinuousCurrentMode(Vin, designInputPerChannel.Vout, voltageDrop, Iout,
                                indctr.Value, indctr.DCR, ResistanceHighSide,
                                ResitanceCurrentSense, inputs.FrequencySwitching);

            return CalculateContinousCurrentMode(Vin, designInputPerChannel.Vout, voltageDrop, Iout,
                                indctr.DCR, ResistanceHighSide,
                                ResitanceCurrentSense, inputs.FrequencySwitching);
        }
        #endregion

        /// <summary>
        /// Same estimate with VinMax. The drops are supplied by the caller instead of being read
        /// from sockets.
        /// </summary>
        public double EstimateDutyCycleMin(double Vout, double VinMax,
            double VoltageDropUpperFET, double VoltageDropLowerFet)
        {
            return EstimateDutyCycle(Vout, VinMax, VoltageDropUpperFET, VoltageDropLowerFet);
        }

        /// <summary>
        /// Same estimate with VinMin, giving the larger of the two estimated duty cycles.
        /// </summary>
        public double EstimateDutyCycleMax(double Vout, double VinMin,
            double VoltageDropUpperFET, double VoltageDropLowerFet)
        {
            return EstimateDutyCycle(Vout, VinMin, VoltageDropUpperFET, VoltageDropLowerFet);
        }



        #region Static Calcs

        /// <summary>
        /// Discontinuous-mode duty cycle: 1 / (Vin − (Vout+Vdiode)·(Iout/Vin)·(R sum)) ×
        /// √(2·L·(Vout+Vdiode−Vin)·FreqSw·Iout). Take Vin 5, Vout 12, Vdiode 0.5, Iout 0.1, L
        /// 10e-6, the three resistances 0.05 each and FreqSw 500000. The first factor is 1/4.9625 =
        /// 0.2015, the second is √7.5 = 2.739, and the product is 0.552.
        /// </summary>
        protected double CalculateDiscontinuousCurrentMode(double Vin,
                                                            double Vout,
                                                            double Vdiode,
                                                            double Iout,
                                                            double InductorValue,
                                                            double ResInductor,
                                                            double ResUpperFet,
                                                            double ResRsense,
                                                            double FreqSw)
   
        {

            // Every input must be positive, including all three resistances, so a channel with a
            // zero current-sense or high-side resistance gets -1 here.
            if (Vin <= 0) return -1;
            if (Vout <= 0) return -1;
            if (Vdiode <= 0) return -1;
            if (Iout <= 0) return -1;
            if (InductorValue <= 0) return -1;
            if (ResInductor <= 0) return -1;
            if (ResUpperFet <= 0) return -1;
            if (ResRsense <= 0) return -1;
            if (FreqSw <= 0) return -1;

            double returnValue = 0;
            double firstFactor, secondFactor;
            firstFactor = 1 / (Vin - ((Vout + Vdiode) *
                (Iout / Vin) *
                (ResUpperFet + ResRsense + ResInductor)));
            // Dividing by 1/FreqSw multiplies by FreqSw, so the root argument is
            // 2·L·(Vout+Vdiode−Vin)·FreqSw·Iout.
            secondFactor = Math.Sqrt(2 * InductorValue *
                (Vout + Vdiode - Vin) /
                (1 / FreqSw) * Iout);

            // When Vout + Vdiode is below Vin, the root argument is negative and Math.Sqrt returns
            // NaN. That case is reported as a duty cycle of 1.
            if (double.IsNaN(secondFactor))
            {
                returnValue =1;
            }
            else
            {
                returnValue = firstFactor * secondFactor;
            }

            // The result is capped at 1. A negative product, which arises when the loss term
            // exceeds Vin in the first factor, is reported as -1, not 0.
            if (returnValue > 1.0)
                returnValue = 1.0;
            
            if (returnValue < 0)
                returnValue = -1.0;
           


            return returnValue;
 
        }

        #region Continuous Current  Mode
        /// <summary>
        /// Continuous-mode duty cycle from the loss-aware quadratic: D = 1 − (root1 + root2)/root3.
        /// Take Vin 5, Vout 12, Vdiode 0.5, Iout 1 and each resistance 0.05. Then root1 = 5.1,
        /// root2 = √(26.01 − 7.5) = 4.302 and root3 = 25, so D = 1 − 0.376 = 0.624. The lossless
        /// value is 1 − 5/12 = 0.583. FreqSw is checked but not used in the formula.
        /// </summary>
        public double CalculateContinousCurrentMode(double Vin,double Vout,double Vdiode,double Iout,
                                            double ResInductor,double ResUpperFet, double ResRsense,double FreqSw)
        {
            if (Vin <= 0) return -1;
            if (Vout <= 0) return -1;
            if (Vdiode <= 0) return -1;
            if (Iout <= 0) return -1;
            if (ResUpperFet <= 0) return -1;
            if (ResRsense <= 0) return -1;
            if (ResInductor <= 0) return -1;
            if (FreqSw <= 0) return -1;
            
            double dutyCycle = 0;

            // root1 adds the drop across the high-side and sense resistances to Vin. ResInductor
            // enters only under the root.
            double root1 = Vin +((ResUpperFet + ResRsense) * Iout);

            double root2 = Math.Sqrt(
                Math.Pow(Vin +((ResUpperFet + ResRsense) *  Iout),2.0) -
                4 * (Vout + Vdiode) * 
                (ResUpperFet + ResRsense + ResInductor) *  
                Iout);

            double root3 = 2.0 * (Vout + Vdiode);

            // A negative discriminant means the series losses are too large for this load at this
            // Vin. Math.Sqrt then yields NaN, which is reported as 1.
            if (double.IsNaN(root2))
            {
                dutyCycle = 1;
            }
            else
            {
                dutyCycle = 1.0 - ((root1 + root2) / root3);
            }

            // Only a floor of 0 is applied. With positive inputs, root1 and root3 are positive and
            // root2 is not negative, so D always stays below 1.
            if (dutyCycle < 0)
                dutyCycle = 0.0;

            return dutyCycle;

        }
        #endregion
        /// <summary>
        /// The channel is discontinuous only when the load is strictly below the boundary current.
        /// A boundary of -1 (Vin &lt;= 0) or any negative boundary therefore never counts as
        /// discontinuous for a positive load.
        /// </summary>
        protected bool IsDiscontinuous(double Iout,
                                                double Vin,
                                                double Vout,
                                                double Vdiode,
                                                double InductorValue,
                                                double ResInductor,
                                                double ResUpperFet,
                                                double ResRsense,
                                                double FreqSw)
            {


                double ioutDcmBoundary=_CalculateIoutDcmBoundary(Vin,Vout,Vdiode,Iout,InductorValue,ResInductor,ResUpperFet, ResRsense,FreqSw);

                if (Iout < ioutDcmBoundary)
                    return true;
                else
                    return false;
            }

        /// <summary>
        /// Boundary load between the modes: Vin·(1/FreqSw)/(2·L)·D·(1−D), with D taken from the
        /// continuous formula. For Vin 5, FreqSw 500000, L 10e-6 and D 0.624, this gives 0.5 ×
        /// 0.235 = 0.117, so loads below about 0.117 are treated as discontinuous. When the
        /// continuous formula returns -1, D·(1−D) is -2 and the boundary is negative.
        /// </summary>
        public double _CalculateIoutDcmBoundary(double Vin, double Vout, double Vdiode,double Iout,
                                            double InductorValue, double ResInductor, double ResUpperFet, 
                                            double ResRsense, double FreqSw)
        {
            if (Vin <= 0)
                return -1.0;

            double dutyCycle, ioutDctBoundary;
            dutyCycle = CalculateContinousCurrentMode(Vin, Vout, Vdiode, Iout, ResInductor, ResUpperFet,
                                                        ResRsense, FreqSw);

            ioutDctBoundary=(Vin * (1 / FreqSw) / (2 * InductorValue))* dutyCycle * (1 - dutyCycle);
            return ioutDctBoundary;
        }

        #region AnalogCalculator Duty Cycle Calcs
        /// <summary>
        /// Lossy estimate: (Vout − Vin + lower drop)/(Vout + upper drop). Vout 12, Vin 5, lower
        /// drop 0.1 and upper drop 0.5 give 7.1/12.5 = 0.568.
        /// </summary>
        public double EstimateDutyCycle(double _Vout, double _Vin,
               double _VoltageDropUpperFET,
               double _VoltageDropLowerFet)
        {
            double returnValue;
            double denom = _Vout + _VoltageDropUpperFET;
            if (denom != 0)
            {
                returnValue = (_Vout - _Vin + _VoltageDropLowerFet) /
                            (_Vout + _VoltageDropUpperFET);
            }
            else
                return -1;

            // The result is capped at 1. Zero or negative, which happens when Vin is at least Vout
            // plus the lower drop, becomes -1, the same marker used for a zero denominator.
            if (returnValue > 1)
                returnValue = 1;
            else if (returnValue <= 0)
                returnValue = -1;

            return returnValue;

        }

        /// <summary>
        /// Lossless boost duty cycle 1 − Vin/Vout. For example, 5 to 12 gives 0.583. If Vin exceeds
        /// Vout the result is negative and is returned without clamping.
        /// </summary>
        public double CalculateIdealDutyCycle(double vOut, double vIn)
        {

            if (vIn <= 0)
                return -1;

            if (vOut <= 0)
                return -1;


            return 1.0 - (vIn / vOut);
       
        }

        #endregion
        #endregion


     
    }
}
