/*
 * Sizes the bulk output capacitor for one channel of a boost design and writes the result into
 * that channel's CapacitorOutBulk socket target. It reads the inductor ripple current, the
 * inductance, the maximum duty cycle and the load current. From these it estimates an ESR limit
 * from the ripple budget and a bulk capacitance from ripple and LC-corner limits, then tightens
 * both against a transient load-step estimate. The capacitor technology is picked by thresholds on
 * per-unit value, ESR and count, and the user's type choice is reapplied after each automatic
 * pick. Controller capacitance limits then clamp the per-unit value before the target is filled
 * and returned with a summary message.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec
{
    public class PartSpecificationOutputCapacitorBoost : IPartSpecificationCapacitor
    {

        /// <summary>
        /// The socket target is changed in place, and on success elementSpec refers to that same
        /// object. A failed count check returns false with elementSpec still null.
        /// </summary>
        public OperationResult CalculateSpecForOutputCapacitor(out ElementSpecification elementSpec, Controller _Controller, int targetNumOutCaps, DesignInput inputs, DesignCalculations  designCalc,  ElementChannels elChannels, int ChannelNum, ElementRoles theRole)
        {
            elementSpec = null;

            Socket outCapsBulk = elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);

            ElementTypes targetType = outCapsBulk.Target.TargetType;

            DesignInput currentinputs = inputs;
            DesignInputChannel inputsChannel = currentinputs.GetChannel(ChannelNum);

            double peakToPeakInductorCurrent = elChannels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMin.PeakToPeakCurrent;
            // The inductor socket's component must be an Inductor, or this cast throws
            // InvalidCastException.
            double inductorValue = ((Inductor)elChannels.getSocketComponent(ChannelNum, ElementRoles.Inductor)).Value;
            double inputsChannelIoutMax = inputsChannel.IoutMax;
            double dutyCycleMax = elChannels.getCalculation(ChannelNum).DutyCycleMax;

            // This check runs before any division by targetNumOutCaps.
            if (targetNumOutCaps <= 0)
                return new OperationResult(false, string.Format("Invalid Value {0} for TargetNumberOfOutputCaps", targetNumOutCaps));

            // More than four capacitors forces polymer aluminum, though a user-specified type
            // applied later can still replace it.
            if (targetNumOutCaps > 4 && targetType != ElementTypes.CapPolymerAluminum)
                targetType = ElementTypes.CapPolymerAluminum;

            //Rough initial estimate of the ESR
            double outCapIavg = (inputsChannelIoutMax / (1 - dutyCycleMax)) + 0.5 * peakToPeakInductorCurrent;
            // outCapIavg is the peak inductor current, Iout/(1-D) plus half the ripple.
            // Subtracting Iout gives the current used for the ESR budget. Example: Iout 2 A, D
            // 0.5, ripple 1 A gives 4.5 A, then 2.5 A.
            double outCapIrms = outCapIavg - inputsChannelIoutMax;

            // This floor keeps the ESR division below finite and positive.
            if (outCapIrms <= 0)
                outCapIrms = 0.001;

            // 87.5% of the ripple voltage over that current; 0.05 V / 2.5 A gives 17.5 mΩ in
            // total. N parallel units each may have N times this ESR.
            double OutuputCapacitorESR = (0.875 * inputsChannel.VoRipple) / outCapIrms;

            //ESR Meets RIPPLE
            double OutuputCapacitorESRPerCap = OutuputCapacitorESR * targetNumOutCaps;

            // The user's preferred type is reapplied after every automatic choice, so it overrides
            // the thresholds.
            targetType = OutputCapSelectionUtilities.SetUserSpecifiedTargetOutputCapType(targetType, currentinputs);

            //Rough estimate for Frequency Corner
            double capBulkDenominator = currentinputs.FrequencySwitching * inputsChannel.VoRipple;

            // This guards against a zero switching frequency or zero ripple spec.
            if (capBulkDenominator <= 0)
                capBulkDenominator = 0.001;

            // Example: 8 × 2 A × 0.5 / (500 kHz × 0.05 V) = 320 µF.
            double capbulk = (8 * inputsChannelIoutMax * dutyCycleMax) / capBulkDenominator;

            //LC Curve FC meets ESR
            double CapValueLCCurve = 1 / (2 * Math.PI * Math.Sqrt(inductorValue * capbulk));

            // CapValueLCCurve is the LC resonant frequency in Hz. If it falls outside a non-zero
            // controller corner limit, capbulk is recomputed as 1/((2πf)²L) so that resonance
            // lands on the limit. Every check uses the original frequency, so a later matching
            // check overwrites an earlier capbulk.
            if (CapValueLCCurve < _Controller.FreqCornerMin && _Controller.FreqCornerMin != 0)
            {
                capbulk = Math.Pow(1 / (2 * Math.PI * _Controller.FreqCornerMin), 2) * (1 / inductorValue);
            }

            if (CapValueLCCurve > _Controller.FreqCornerMax && _Controller.FreqCornerMax != 0)
            {
                capbulk = Math.Pow(1 / (2 * Math.PI * _Controller.FreqCornerMax), 2) * (1 / inductorValue);
            }

            DesignChannelCalculation channelCalc = elChannels.getCalculation(ChannelNum);

            // A lower LC target than the resonance means more capacitance, so capbulk is raised to
            // meet the target.
            if (channelCalc.FreqLCTarget < CapValueLCCurve)
            {
                capbulk = Math.Pow(1 / (2 * Math.PI * channelCalc.FreqLCTarget), 2) * (1 / inductorValue);
            }

            //Number of Units Approach
            double singleCap = capbulk / targetNumOutCaps;

            //Finds Standard Value of Target Output Cap
            singleCap = DesignCalculations.FindStandardValueCapacitor(singleCap, StandardValueOptions.FindLarger);

            // An automatic pick happens only when the type is not already polymer. Values are in
            // farads and ohms: aluminum needs at least 50 mΩ per unit, more than 100 µF and at
            // most two units, otherwise up to four units are ceramic.
            if (targetType != ElementTypes.CapPolymerAluminum)
            {
                if (OutuputCapacitorESRPerCap >= 0.05 && singleCap > 100.0 / 1000000 && targetNumOutCaps <= 2)
                {
                    targetType = ElementTypes.CapAluminum;
                }
                else if (targetNumOutCaps <= 4)
                {
                    targetType = ElementTypes.CapCeramic;
                }
            }

            targetType = OutputCapSelectionUtilities.SetUserSpecifiedTargetOutputCapType(targetType, currentinputs);

            //Transient Response Assessment 1
            bool resetRegionBasedOnTransient = true;

            if (resetRegionBasedOnTransient)
            {
                // Both specs are percentages. Example: 5% of 12 V is 0.6 V, and 50% of 2 A is 1 A,
                // giving an estimated ESR of 0.6 Ω.
                double predefinedSpecCriticalVoMax = inputsChannel.TransientStepVoltageMax / 100.0 * inputsChannel.Vout;
                double predefinedSpecCriticalIoMax = inputsChannel.WorstCaseTransientStep / 100.0 * inputsChannel.IoutMax;

                double predefinedSpecCriticalestimatedESR = predefinedSpecCriticalVoMax / predefinedSpecCriticalIoMax;

                // This is the capacitance for which 1/(2π·C·ESR) equals the crossover target
                // frequency.
                double capLoadStep = 1 / (2 * Math.PI * channelCalc.FreqCrossOverTarget * predefinedSpecCriticalestimatedESR);
                //'''''Add Number of Output Caps Back
                double capLoadStepPerUnit = capLoadStep / targetNumOutCaps;

                //Finds Standard Value of Target Output Cap
                capLoadStepPerUnit = DesignCalculations.FindStandardValueCapacitor(capLoadStepPerUnit, StandardValueOptions.FindLarger);

                // A larger transient ESR means the ripple limit is tighter, so the ripple-based
                // values stand. Otherwise the transient ESR sets the per-unit ESR, and the value
                // rises to the load-step value if that is larger.
                if (predefinedSpecCriticalestimatedESR > OutuputCapacitorESR)
                {
                    outCapsBulk.Target.ResistanceMax = OutuputCapacitorESRPerCap;
                    outCapsBulk.Target.ValueMin = singleCap;
                    outCapsBulk.Target.QtyMax = targetNumOutCaps;

                }
                else
                {
                    outCapsBulk.Target.ResistanceMax = OutuputCapacitorESRPerCap = predefinedSpecCriticalestimatedESR * targetNumOutCaps;

                    if (capLoadStepPerUnit > singleCap)
                    {
                        outCapsBulk.Target.ValueMin = singleCap = capLoadStepPerUnit;
                    }
                    else
                    {
                        outCapsBulk.Target.ValueMin = singleCap;
                    }

                    if (targetType != ElementTypes.CapPolymerAluminum)
                    {
                        // Polymer is chosen above 100 µF with under 50 mΩ, and ceramic at 500 mΩ
                        // or less.
                        if (outCapsBulk.Target.ValueMin > 100.0 / 1000000 && outCapsBulk.Target.ResistanceMax < 50.0 / 1000)
                        {
                            targetType = ElementTypes.CapPolymerAluminum;
                        }
                        else if (outCapsBulk.Target.ResistanceMax <= 500.0 / 1000)
                        {
                            targetType = ElementTypes.CapCeramic;
                        }
                    }

                    targetType = OutputCapSelectionUtilities.SetUserSpecifiedTargetOutputCapType(targetType, inputs);
                }

            }

            // This per-unit figure becomes ValueMax. When the controller gives no maximum, it
            // falls back to three times the current per-unit value.
            double minCapRequired = _Controller.CapacitanceOutputMax / targetNumOutCaps;
            if (minCapRequired <= 0)
                minCapRequired = singleCap * 3;

            // The total is clamped to the controller maximum and then the minimum, so the minimum
            // wins if both apply.
            if (_Controller.CapacitanceOutputMax > 0 && _Controller.CapacitanceOutputMax < (singleCap * targetNumOutCaps))
            {
                singleCap = _Controller.CapacitanceOutputMax / targetNumOutCaps;
            }

            if (_Controller.CapacitanceOutputMin > (singleCap * targetNumOutCaps))
            {
                singleCap = _Controller.CapacitanceOutputMin / targetNumOutCaps;
            }

            // Size priority moves ceramic above 100 µF to polymer, and any ceramic above 200 µF
            // moves to polymer regardless. Aluminum above 100 µF moves to polymer unless cost is
            // the priority.
            if(targetType == ElementTypes.CapCeramic)
            {
                //If Cvalue > 200uF
                if(singleCap > 200.0 / 1000 / 1000)
                {
                    //Use Polymer ; increased cost if cap is ceramic
                    targetType = ElementTypes.CapPolymerAluminum;
                }
                else if(singleCap > 100.0 / 1000000 && (short) currentinputs.DesignPriority == (short) DesignPriorities.Size)
                {
                    //Use Polymer ; increased cost if cap is ceramic
                    targetType = ElementTypes.CapPolymerAluminum;
                }
            }
            else if(targetType == ElementTypes.CapAluminum)
            {
                //If Cvalue > 100uF
                if(singleCap > 100.0 / 1000000 && (short) currentinputs.DesignPriority != (short)DesignPriorities.Cost) 
                {
                    //Use Polymer
                    targetType = ElementTypes.CapPolymerAluminum;
                }
            }

            // This is the last point where the user's type can override the automatic choice.
            targetType = OutputCapSelectionUtilities.SetUserSpecifiedTargetOutputCapType(targetType, inputs); 
            
            // singleCap and OutuputCapacitorESRPerCap carry the transient block's values, with the
            // controller limits applied to singleCap since.
            outCapsBulk.Target.TargetType = targetType;
            outCapsBulk.Target.ValueMin = singleCap;
            outCapsBulk.Target.ValueMax = minCapRequired;
            outCapsBulk.Target.QtyMax = targetNumOutCaps;
            outCapsBulk.Target.ResistanceMax = OutuputCapacitorESRPerCap;
            // The lower ESR bound is fixed at 1 mΩ.
            outCapsBulk.Target.ResistanceMin = 0.001;


            //Base this on what happens to the capacitor over the entire operating range
            outCapsBulk.Target.CurrentRmsMax = DesignCalculations.GetLarger(outCapsBulk.ActualCalulatedWithVinMax.RMSCurrent, outCapsBulk.ActualCalulatedWithVinMin.RMSCurrent) / targetNumOutCaps;

            // The per-unit RMS current comes from the worse of the Vin extremes and gets margin:
            // ×2 below 1 A and ×1.5 otherwise. For example, 0.6 A becomes 1.2 A, while 1.2 A
            // becomes 1.8 A.
            if (outCapsBulk.Target.CurrentRmsMax < 1)
                outCapsBulk.Target.CurrentRmsMax = outCapsBulk.Target.CurrentRmsMax * 2;
            else
                outCapsBulk.Target.CurrentRmsMax = outCapsBulk.Target.CurrentRmsMax * 1.5;

            // This hands back the socket's own target, not a copy.
            elementSpec = outCapsBulk.Target;

            // The message uses the final per-unit value, the adjusted RMS current and the socket's
            // existing VoltageMax, which this method does not set.
            string User_Message = OutputCapSelectionUtilities.GetCapacitorSelectionUserMessage(singleCap, elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.VoltageMax,
                elChannels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.CurrentRmsMax, targetNumOutCaps, OutuputCapacitorESRPerCap, targetType);

            return new OperationResult(true, User_Message);

        }

    }
}
