using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.LoopResponse;

namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec
{
    /// <summary>
    /// Output bulk capacitor spec for the fixed-compensation family. It merges an ESR/ripple rule
    /// with a load-step rule, then clamps the total capacitance to the controller's window and
    /// picks a capacitor technology.
    /// </summary>
    public class PartSpecificationOutputCapacitorFixedCompTPS5431x : IPartSpecificationCapacitor
    {
        /// <summary>
        /// For any parts for which there are specific design constraints beyond the basemost use of the
        /// spec class design, the behavior of the design may be augmented by this class.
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
        public OperationResult CalculateSpecForOutputCapacitor(out ElementSpecification elementSpec, Controller _Controller, 
            int targetNumOutCaps, DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum, 
            ElementRoles theRole)
        {
            // Assigned first so every early return leaves the out parameter null.
            elementSpec = null;
            //copy the original method' values at first
            Socket aSocket = elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
            ElementTypes targetTypeToUse = aSocket.Target.TargetType;
            DesignInput aDesignInputsSpec = inputs;
            DesignInputChannel aChannel = aDesignInputsSpec.GetChannel(ChannelNum);
            double rippleCurrentPeakToPeak = elChannels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent;
            double inductance = ((Inductor)(elChannels.getSocketComponent(ChannelNum, ElementRoles.Inductor))).Value;

            // Every per-capacitor value below divides by this count, so zero or a negative count
            // is rejected before any division.
            if (targetNumOutCaps <= 0)
            {
                return new OperationResult(false, string.Format("Invalid Value {0} for TargetNumberOfOutputCaps", targetNumOutCaps));
            }

            // new behavior to select different kind of caps if we need more of them:
            if (targetNumOutCaps > 4 && targetTypeToUse != ElementTypes.CapPolymerAluminum)
                targetTypeToUse = ElementTypes.CapPolymerAluminum; // force poly caps
            
            // BEGIN TAKEN FROM PS604T
            double maxESRtoUse = aChannel.VoRipple / rippleCurrentPeakToPeak;
            // Parallel capacitors divide ESR, so each part may have N times the total limit. For
            // example, 10 mV ripple over 1 A gives 0.01 ohm total, and with 3 caps each may have
            // 0.03 ohm.
            double cumulativeESRMax = maxESRtoUse * targetNumOutCaps;

            // minimum required capacitance for control loop stability
            double capacitanceMinIdeal = rippleCurrentPeakToPeak / (8 * aDesignInputsSpec.FrequencySwitching * aChannel.VoRipple);
            // LC corner frequency with the ideal capacitance, f = 1/(2*pi*sqrt(L*C)).
            double newFreq = (1.0 / (2 * Math.PI * Math.Sqrt(inductance * capacitanceMinIdeal)));

            // corner frequency limits are controlled by the Control Loop Design Settings in the Preferences dialog
            // if corner frequency is lower than min, then just set to min
            if ((newFreq < _Controller.FreqCornerMin) && (0.0 != _Controller.FreqCornerMin))
            {
                // Inverts the corner formula, C = 1/((2*pi*f)^2 * L), so the corner lands exactly
                // on the limit. A zero limit means the limit is disabled.
                capacitanceMinIdeal = Math.Pow(1 / (2 * Math.PI * _Controller.FreqCornerMin), 2) * (1 / inductance);
            }

            // if corner frequency is higher than max, then just set to max
            if ((newFreq > _Controller.FreqCornerMax) && (0.0 != _Controller.FreqCornerMax))
            {
                // The max clamp runs after the min clamp, so it wins if both apply. Both checks
                // compare against the unclamped newFreq.
                capacitanceMinIdeal = Math.Pow(1 / (2 * Math.PI * _Controller.FreqCornerMax), 2) * (1 / inductance);
            }

            DesignChannelCalculation aChCalc = elChannels.getCalculation(ChannelNum);

            // minimum required capacitance to keep the LC corner at or below its target.
            if (aChCalc.FreqLCTarget < newFreq)
            {
                // This also compares against the original newFreq, not the clamped one, so it can
                // override either preference clamp.
                capacitanceMinIdeal = Math.Pow(1 / (2 * Math.PI * aChCalc.FreqLCTarget), 2) * (1 / inductance);
            }

            // per-capacitor requirement
            double capacitanceMinPerCap = capacitanceMinIdeal / targetNumOutCaps;

            // round up.
            capacitanceMinPerCap = DesignCalculations.FindStandardValueCapacitor(capacitanceMinPerCap, StandardValueOptions.FindLarger);

            // END TAKEN FROM ps604t

            // decide if we want to use a different type of cap
            if (targetTypeToUse != ElementTypes.CapPolymerAluminum)
            {
                // The thresholds are 0.05 ohm total ESR and 100 uF per cap. A low-ESR or
                // high-count case that fails both branches keeps the socket's type.
                if (cumulativeESRMax >= 0.05 && capacitanceMinPerCap > 0.0001 && targetNumOutCaps <= 2)
                {
                    targetTypeToUse = ElementTypes.CapAluminum;
                }
                else if (targetNumOutCaps <= 4)
                {
                    targetTypeToUse = ElementTypes.CapCeramic;
                }
            }

            // BEGIN TAKE FROM TPS40210
            double TSM = aChannel.TransientStepVoltageMax / 100.0 * aChannel.Vout;
            // Both inputs are percentages. TSM is the allowed deviation in volts and WCTS is the
            // load step in amps, so TSMOV is the ESR in ohms that meets the step.
            double WCTS = aChannel.WorstCaseTransientStep / 100.0 * aChannel.IoutMax;
            double TSMOV = TSM / WCTS;
            // Capacitance needed to hold the step at the crossover frequency, C = 1/(2*pi*fc*R).
            // It is split across the caps and rounded up to a standard value.
            double VCFMOV = 1 / (2 * Math.PI * aChCalc.FreqCrossOverTarget * TSMOV);
            double CABOV = VCFMOV / targetNumOutCaps;
            CABOV = DesignCalculations.FindStandardValueCapacitor(CABOV, StandardValueOptions.FindLarger);

            // When the transient ESR is looser than the ripple ESR, the ripple-based limits apply
            // unchanged.
            if (TSMOV > maxESRtoUse)
            {
                // use original calculations
                aSocket.Target.ResistanceMax = cumulativeESRMax;
                aSocket.Target.ValueMin = capacitanceMinPerCap;

                aSocket.Target.QtyMax = targetNumOutCaps;
            }
            else
            {
                // Scaled by the cap count for the same parallel-ESR reason as cumulativeESRMax.
                aSocket.Target.ResistanceMax = TSMOV * targetNumOutCaps;

                if (CABOV > capacitanceMinPerCap)
                {
                    aSocket.Target.ValueMin = CABOV;
                }
                else
                {
                    aSocket.Target.ValueMin = capacitanceMinPerCap;
                }

                if (targetTypeToUse != ElementTypes.CapPolymerAluminum)
                {
                    // Large capacitance with a tight total ESR pushes the choice to polymer
                    // aluminum.
                    if (aSocket.Target.ValueMin > 0.0001 && aSocket.Target.ResistanceMax < 0.05)
                    {
                        targetTypeToUse = ElementTypes.CapPolymerAluminum;
                    }
                    else if (aSocket.Target.ResistanceMax <= 0.5)
                    {
                        targetTypeToUse = ElementTypes.CapCeramic;
                    }
                }
            }
            // END TAKE FROM TPS40210

            double maxOverSwValue = _Controller.CapacitanceOutputMax / targetNumOutCaps;

            // A controller with no maximum (zero) gets a ceiling of three times the per-cap
            // minimum.
            if (maxOverSwValue <= 0)
                maxOverSwValue = capacitanceMinPerCap * 3;

            // The total capacitance is clamped into [CapacitanceOutputMin, CapacitanceOutputMax].
            // The minimum is applied second, so it wins if the two conflict.
            if (_Controller.CapacitanceOutputMax > 0 && _Controller.CapacitanceOutputMax < capacitanceMinPerCap * targetNumOutCaps)
            {
                capacitanceMinPerCap = _Controller.CapacitanceOutputMax / targetNumOutCaps;
            }

            if (_Controller.CapacitanceOutputMin > capacitanceMinPerCap * targetNumOutCaps)
            {
                capacitanceMinPerCap = _Controller.CapacitanceOutputMin / targetNumOutCaps;
            }

            // decide if we want to use a different type of cap
            if (targetTypeToUse == ElementTypes.CapCeramic)
            {
                // if lots of cap, go for aluminum, else stay ceramic

                if (capacitanceMinPerCap > 200E-6)
                {
                    targetTypeToUse = ElementTypes.CapPolymerAluminum;
                }
                else if ((capacitanceMinPerCap > 100E-6) && (aDesignInputsSpec.DesignPriority == DesignPriorities.Cost))
                {
                    targetTypeToUse = ElementTypes.CapPolymerAluminum;
                }
            }
            else if ((targetTypeToUse == ElementTypes.CapAluminum) && (capacitanceMinPerCap > 100E-6) && (aDesignInputsSpec.DesignPriority != DesignPriorities.Size))
            {
                targetTypeToUse = ElementTypes.CapPolymerAluminum;
            }

            //transferring values to calls.
            aSocket.Target.TargetType = targetTypeToUse;
            // These assignments overwrite the ValueMin and ResistanceMax set in the transient
            // branch. Only its type choice carries through.
            aSocket.Target.ValueMin = capacitanceMinPerCap;
            aSocket.Target.ValueMax = maxOverSwValue;
            aSocket.Target.QtyMax = targetNumOutCaps;
            aSocket.Target.ResistanceMax = cumulativeESRMax;
            // The ESR floor is 60% of the ceiling.
            aSocket.Target.ResistanceMin = cumulativeESRMax * .6;

            // The worst of the two input-voltage corners is shared equally by the parallel caps.
            double worstIrms =
                DesignCalculations.GetLarger(
                    aSocket.ActualCalulatedWithVinMax.RMSCurrent,
                    aSocket.ActualCalulatedWithVinMin.RMSCurrent)
                /
                targetNumOutCaps;

            aSocket.Target.CurrentRmsMax = worstIrms;

            elementSpec = aSocket.Target;
            
            string UserMsg = OutputCapSelectionUtilities.GetCapacitorSelectionUserMessage(
                capacitanceMinPerCap, elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.VoltageMax,
                elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.CurrentRmsMax, targetNumOutCaps,
                cumulativeESRMax, aSocket.Target.TargetType);

            return new OperationResult(true, UserMsg);
        }
    }
}
