using System;

using MelviDor;

using SwitcherPro.BusinessLayer.Design;
using Enumerations = SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec
{
    /// <summary>
    /// Wraps the standard current-mode output capacitor spec and switches to a mixed
    /// bulk-plus-ceramic spec when an electrolytic or aluminum total gets large.
    /// </summary>
    public class PartSpecificationMixedOutputCapacitorCurrentModeSWIFT : IPartSpecificationCapacitor
    {
        /// <summary>
        /// Defaults used when a constructor argument is negative: 100 µF minimum bulk, a 20 µF
        /// threshold, an ESR factor of 6 and a 0.1 Ω ESR floor.
        /// </summary>
        private double mixedOutputBulkCapMin = 100E-06;
        private double maxOutputBulkCapValueNonMixedCapDesign = 20E-06;
        private double mixedCapBulkEsrFactor = 6;
        private double mixedCapBulkEsrMin = .1;

        /// <summary>
        /// Constructor Takes Parameter values for Mixed Cap Minimums from
        /// XML App Config so that these values can be changed outside of
        /// code libraries
        /// </summary>
        /// <param name="mixedOutputBulkCapMin">Minimum Value of Bulk Capacitor in Mixed Cap Designs.
        /// Mixed Cap Designs always use a High Freq ceramic capacitor to Pass_Through Highfrequency
        /// Ripple Current.  A default large value prevents the calculation of too small a capacitor
        /// value that might break a mixed cap architecture.</param>
        /// <param name="maxOutputBulkCapValueNonMixedCapDesign">Maximum Value of Bulk Capacitor
        /// calculated by mixed cap design.  Once bulk cap exceeds this value, not a mixed cap design.</param>
        /// <param name="mixedCapBulkEsrFactor">A Design Technique, e.g., factor such that ESR of
        /// the Mixed Cap C1 is:  mixedCapBulkEsrFactor * RippleVoltageTarget / HF Ripple Receipe </param>
        /// <param name="mixedCapBulkEsrMin">A Design Technique based upon achievability of low
        /// ESR targets.</param>
        public PartSpecificationMixedOutputCapacitorCurrentModeSWIFT(double mixedOutputBulkCapMin,
            double maxOutputBulkCapValueNonMixedCapDesign, double mixedCapBulkEsrFactor, double mixedCapBulkEsrMin)
        {
            // A negative argument keeps the default; zero is accepted as a real value.
            if (mixedOutputBulkCapMin >= 0)
            {
                this.mixedOutputBulkCapMin = mixedOutputBulkCapMin;
            }
            if (maxOutputBulkCapValueNonMixedCapDesign >= 0)
            {
                this.maxOutputBulkCapValueNonMixedCapDesign = maxOutputBulkCapValueNonMixedCapDesign;
            }
            if (mixedCapBulkEsrFactor >= 0)
            {
                this.mixedCapBulkEsrFactor = mixedCapBulkEsrFactor;
            }
            if (mixedCapBulkEsrMin >= 0)
            {
                this.mixedCapBulkEsrMin = mixedCapBulkEsrMin;
            }
        }

        public OperationResult CalculateSpecForOutputCapacitor(out ElementSpecification elementSpec, Controller _Controller,
            int targetNumOutCaps, DesignInput inputs, DesignCalculations designCalc, 
            ElementChannels elChannels, int ChannelNum, ElementRoles theRole) 
        {
            // The standard spec is always computed first; the mixed spec only replaces it when
            // that succeeds.
            PartSpecificationOutputCapacitorCurrentModeSWIFT currentModeCapBehavior
                = new PartSpecificationOutputCapacitorCurrentModeSWIFT();
            OperationResult result = currentModeCapBehavior.CalculateSpecForOutputCapacitor(
                out elementSpec, _Controller, targetNumOutCaps, inputs, designCalc,
                elChannels, ChannelNum, theRole);

            if (result.Success)
            {
                if (inputs.OutputCapacitorTypes == Enumerations.ElementTypes.Electrolytic
                    || inputs.OutputCapacitorTypes == Enumerations.ElementTypes.CapAluminum)
                {
                    double capValue = elementSpec.ValueMin;
                    // Compares the total capacitance, per-cap minimum times count. For example, 10
                    // µF × 3 = 30 µF exceeds 20 µF and switches to the mixed design.
                    if (capValue * targetNumOutCaps > maxOutputBulkCapValueNonMixedCapDesign)
                    {
                        result = CalculateMixedOutputCapacitorSpec(out elementSpec, _Controller,
                            targetNumOutCaps, inputs, designCalc, elChannels, ChannelNum, theRole);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Mixed Cap Designs utilize a high frequency ceramic capacitor to pass through the high frequency
        /// ripple current.  This routine calculates the target specification of the bulk output capacitor:
        /// the ESR follows from the output voltage ripple target and the high frequency ripple current,
        /// the capacitance follows from the transient step and is limited by the mixed cap minimum and
        /// by the controller's output capacitance range.
        /// </summary>
        /// <param name="elementSpec"></param>
        /// <param name="_Controller"></param>
        /// <param name="targetNumOutCaps"></param>
        /// <param name="inputs"></param>
        /// <param name="designCalc"></param>
        /// <param name="elChannels"></param>
        /// <param name="ChannelNum"></param>
        /// <param name="theRole"></param>
        /// <returns></returns>
        private OperationResult CalculateMixedOutputCapacitorSpec(out ElementSpecification elementSpec, Controller _Controller,
            int targetNumOutCaps, DesignInput inputs, DesignCalculations designCalc,
            ElementChannels elChannels, int ChannelNum, ElementRoles theRole)
        {    
            elementSpec = null;
            Socket theSocket = elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
            Enumerations.ElementTypes theTargetType = theSocket.Target.TargetType;

            DesignInput theInputsSpec = inputs;
            DesignInputChannel useChannel = theInputsSpec.GetChannel(ChannelNum);

            // Requires an inductor already placed in the socket; inductor selection must run
            // before this.
            Double inductorValue = ((Inductor)elChannels.getSocketComponent(ChannelNum, ElementRoles.Inductor)).Value;

            double vinMax = useChannel.VinMax;
            double vinMin = useChannel.VinMin;
            double vout = useChannel.Vout;
            int switchingFreq = theInputsSpec.FrequencySwitching;

            // Any of these being zero would divide by zero in the ripple formulas below.
            if (inductorValue == 0.0 || vinMax == 0.0 || vinMin == 0.0 || theInputsSpec.FrequencySwitching == 0)
            {
                return new OperationResult(false, string.Format("Unable to calculate ripple current due to zero inductor value, Vin or switching frequency."));
            }
            // ΔI = (Vin − Vout)·Vout/(L·Vin·fsw). For example, (12 − 3.3)·3.3/(10 µH·12·500 kHz) ≈
            // 0.48 A.
            double hfRippleCurrent = (vinMax - vout) * vout / (inductorValue * vinMax * switchingFreq);
            double hfRippleCurrentMin = (vinMin - vout) * vout / (inductorValue * vinMin * switchingFreq);

            // Checked before any division by the capacitor count.
            if (targetNumOutCaps <= 0)
            {
                return new OperationResult(false, string.Format("Invalid Value {0} for TargetNumberOfOutputCaps", targetNumOutCaps));
            }

            double theMinimumResistance;
            if (hfRippleCurrent==0)
            {
                // A zero ripple current would make the ratio below divide by zero, so a 1 Ω ESR is
                // used instead.
                theMinimumResistance = 1.0;
            }
            else
            {
                double rippleRatio = useChannel.VoRipple / hfRippleCurrent;
                // ESR = factor·Vripple/ΔI, not lower than the floor. For example, 6·0.01/0.48 ≈
                // 0.125 Ω, which is above 0.1 Ω.
                theMinimumResistance = Math.Max(mixedCapBulkEsrFactor * rippleRatio, mixedCapBulkEsrMin);
            }
            // Caps in parallel divide the ESR, so each cap may have N times the combined target.
            double theTargetResistance = theMinimumResistance * targetNumOutCaps;

            double stepOutputVoltage = useChannel.TransientStepVoltageMax / 100.0 * useChannel.Vout;
            double maxTransientCurrent = useChannel.WorstCaseTransientStep / 100.0 * useChannel.IoutMax;
            // C = 2·ΔIstep/(fsw·ΔV). For example, 2·1 A/(500 kHz·0.033 V) ≈ 121 µF.
            double maxRippleCurrent = 2 * maxTransientCurrent / (inputs.FrequencySwitching * stepOutputVoltage);

            double tempTargetCapacitorValue = Math.Max(maxRippleCurrent, mixedOutputBulkCapMin);
            // minimum bulk capacitor value
            // - limitation imposed by parameter mixedOutputBulkCapMin
            // -- this is b/c otherwise large HF ripple can force the Bulk Cap to be so small that it cannot function as such
            double targetCapacitorValue1 = tempTargetCapacitorValue;

            double targetCapacitorValue2 = targetCapacitorValue1 / targetNumOutCaps;

            // Aluminum is the default bulk type; the user's chosen type overrides it.
            theTargetType = Enumerations.ElementTypes.CapAluminum;
            theTargetType = OutputCapSelectionUtilities.SetUserSpecifiedTargetOutputCapType(theTargetType, inputs);

            // Clamps the total to the controller range; the minimum is applied last, so it wins if
            // the range is inverted.
            if (_Controller.CapacitanceOutputMax > 0 && _Controller.CapacitanceOutputMax < targetCapacitorValue2 * targetNumOutCaps)
            {
                targetCapacitorValue2 = _Controller.CapacitanceOutputMax / targetNumOutCaps;
            }
            if (_Controller.CapacitanceOutputMin > targetCapacitorValue2 * targetNumOutCaps)
            {
                targetCapacitorValue2 = _Controller.CapacitanceOutputMin / targetNumOutCaps;
            }

            double minESR = mixedCapBulkEsrMin;
            if (theTargetResistance < (mixedCapBulkEsrMin * targetNumOutCaps))
            {
                // When the target is below the floor times the count, the minimum ESR becomes 80%
                // of the target so that ResistanceMin stays below ResistanceMax.
                minESR = theTargetResistance * .8;
            }

            theSocket.Target.TargetType = theTargetType;
            theSocket.Target.ValueMin = targetCapacitorValue2;
            theSocket.Target.QtyMax = targetNumOutCaps;
            theSocket.Target.ResistanceMax = theTargetResistance;
            theSocket.Target.ResistanceMin = Math.Min(theTargetResistance, minESR);
            // RMS current is split evenly across the caps, and the target takes the larger of the
            // Vin-max and Vin-min cases.
            theSocket.ActualCalulatedWithVinMax.RMSCurrent = hfRippleCurrent / targetNumOutCaps;
            theSocket.ActualCalulatedWithVinMin.RMSCurrent = hfRippleCurrentMin / targetNumOutCaps;
            theSocket.Target.CurrentRmsMax = DesignCalculations.GetLarger(theSocket.ActualCalulatedWithVinMax.RMSCurrent,
                theSocket.ActualCalulatedWithVinMin.RMSCurrent);

            // The returned spec is the socket's own Target object, so later edits to either affect
            // both.
            elementSpec = theSocket.Target;
            string userMessage = OutputCapSelectionUtilities.GetCapacitorSelectionUserMessage(
                targetCapacitorValue2, elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.VoltageMax,
                theSocket.Target.CurrentRmsMax,
                targetNumOutCaps, theTargetResistance, theTargetType);
            return new OperationResult(true, userMessage);
        }
    }
}
