/*
 * Works out per-channel conduction figures for a switching-regulator design: the on-resistance and
 * voltage drop of the pass elements, then the power loss and junction temperature of each part in
 * the channel's sockets. Each socket holds two result sets, one for maximum and one for minimum
 * input voltage, and most steps fill both. The Rdson step reads the junction temperatures that the
 * loss step writes, and the loss step reads the resistances that the Rdson step writes, so each
 * pass works from the values the other one left behind. The synchronous flag on the design
 * calculations picks a low-side MOSFET or a rectifier diode as the second pass element in both
 * steps. A static helper answers, through the web runtime cache, whether a stored design sits in
 * an EVM folder, and the remaining virtual members supply base results that topology-specific
 * designs can override.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.OleDb;
using SwitcherPro.BusinessLayer.AnalogCalculations.DiodeLoss;
using System.Web;
using System.Globalization;
using SwitcherPro2008;
using SwitcherPro2008.DataSets;
namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// This is the actual class that gets serialized
    /// to do the save and open.
    /// </summary>
    public partial class Design
    {
        /// <summary>
        /// Calculates the voltage drop and Rdson on the high side, low-ds and rectifier after the peak output voltage has been calculated.
        /// Checks for those resistances being set to 0.0
        /// </summary>
        /// <returns></returns>
        protected OperationResult UpdateRdsonAndVoltageDropOnPassElements(int ChannelNum)
        {
            // Receives the explanatory text from each Rdson or diode calculation so it can be
            // appended to the failure message.
            string calculation;
            // The design input and the channel taken from it supply IoutMax for the rectifier
            // path.
            DesignInput design_input = _DesignSpecToUse;
            DesignInputChannel theInputChannel = design_input.GetChannel(ChannelNum);
            DesignChannelCalculation channelcalc;
            channelcalc = Channels.getCalculation(ChannelNum);
            Socket soc;

            double TempValueDouble;
            //High side Device Rdson
            soc = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);

            // With no part placed, the resistance is set so the switch drops 0.2 V at its RMS
            // current; for example, 2 A RMS gives 0.2 / 2 = 0.1 Ω. Voltage is not written on this
            // path.
            if (soc.Component == null)
            {
                //Sometimes the high side does not have any  component and we just want to populate the resistnace and voltage
                //drop values of the high-side device, note that the implementation of this
                //logic is the EXACT same as what was previously present in the Modeswitch.Low_VO_Design_Calcs.ResitorsPassElements() method.
                //Since this is being required on Feb 24 2009 we do not have the opportunity to make a change there.
                //The only RPROGRAM imposed restriction (error) that prevents calculations from completing
                //is when the rds_on values are zero in the socket_mosfet table (see the properties of the dataset) but is re-implemented
                //here for safety.
                soc.ActualCalulatedWithVinMin.Resistance = (0.2 / this.CalculateRMSCurrentSwitchVinMin(ChannelNum));
                soc.ActualCalulatedWithVinMax.Resistance = (0.2 / this.CalculateRMSCurrentSwitchVinMax(ChannelNum));
            }
            else
            {
                // A socket holding a placeholder with no data ends the whole update with a
                // failure, so no later element is processed.
                if (soc.Component.isEmpty())
                {
                    return new OperationResult(false, "Failed to update design calcs because the high-side MOSFET is not specified.");
                }

                // Rdson is evaluated at the gate drive and junction temperature stored for the
                // VinMax case; the returned value of -1 marks a failed lookup, and the text in
                // calculation explains why.
                TempValueDouble = ((MosFET)soc.Component).CalcMosFETRdson(soc.ActualCalulatedWithVinMax.GateVoltage, soc.ActualCalulatedWithVinMax.JunctionTemperature, out calculation);
                if (TempValueDouble == -1)
                {
                    return new OperationResult(false, "High-side MOSFET Rdson calculation failed.\n" + calculation);
                }
                else
                {
                    soc.ActualCalulatedWithVinMax.Resistance = TempValueDouble;
                }

                // The VinMin case is evaluated second, so a failure here leaves the VinMax
                // resistance already updated and the VinMin resistance at its earlier value.
                TempValueDouble = ((MosFET)soc.Component).CalcMosFETRdson(soc.ActualCalulatedWithVinMin.GateVoltage, soc.ActualCalulatedWithVinMin.JunctionTemperature, out calculation);
                if (TempValueDouble == -1)
                {
                    return new OperationResult(false, "High-side MOSFET Rdson calculation failed.\n" + calculation);
                }
                else
                {
                    soc.ActualCalulatedWithVinMin.Resistance = TempValueDouble;
                }
            }



            // Synchronous designs carry a low-side MOSFET in place of the rectifier diode, so only
            // one of the two branches below ever runs for a channel.
            if (_DesignCalcs.IsSynchronous)
            {

                //Low Side Device Rdson
                soc = Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide) ;

                // Same fallback as the high side: 0.2 V divided by the rectifier RMS current for
                // each input case, with no voltage written.
                if (soc.Component == null)
                { 
                     //Sometimes the low-side does not have any  component and we just want to populate the resistnace and voltage
                     //drop values of the high-side device note that the implementation of this
                     //logic is the EXACT same as what was previously present in the Modeswitch.Low_VO_Design_Calcs.ResitorsPassElements() method.
                     //Since this is being required on Feb 24 2009 we do not have the opportunity to make a change there.
                     //The only RPROGRAM imposed restriction (error) that prevents calculations from completing
                     //is when the rds_on values are zero in the socket_mosfet table (see the properties of the dataset) but is re-implemented
                     //here for safety.
                    soc.ActualCalulatedWithVinMax.Resistance = (0.2 / this.CalculateRMSCurrentRectifierVinMax(ChannelNum));
                    soc.ActualCalulatedWithVinMin.Resistance = (0.2 / this.CalculateRMSCurrentRectifierVinMin(ChannelNum));
                }
                else
                {
                    // An empty low-side part stops the update before any low-side resistance is
                    // written.
                    if (soc.Component.isEmpty())
                    {
                        return new OperationResult(false, "Failed to update design calcs because the low-side MOSFET is not specified.");
                    }
                    // Each input case uses its own gate voltage and junction temperature, so the
                    // two resistances can differ.
                    TempValueDouble = ((MosFET)soc.Component).CalcMosFETRdson(soc.ActualCalulatedWithVinMax.GateVoltage, soc.ActualCalulatedWithVinMax.JunctionTemperature, out calculation);
                    if (TempValueDouble == -1)
                    {
                        return new OperationResult(false, "Low-side MosFEDTt calculation failed.\n" + calculation);
                    }
                    else
                    {
                        soc.ActualCalulatedWithVinMax.Resistance = TempValueDouble;
                    }

                    TempValueDouble = ((MosFET)soc.Component).CalcMosFETRdson(soc.ActualCalulatedWithVinMin.GateVoltage, soc.ActualCalulatedWithVinMin.JunctionTemperature, out calculation);
                    if (TempValueDouble == -1)
                    {
                        return new OperationResult(false, "Low-side MOSFET calculation failed.\n" + calculation);
                    }
                    else
                    {
                        soc.ActualCalulatedWithVinMin.Resistance = TempValueDouble;
                    }
                }

            }
            else
            {
                //Rectifier Diode
                soc = Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
                // A missing socket is reported as a failure before its component is read.
                if (soc == null)
                {
                    // Stopping here keeps the component reads below from running on a missing
                    // socket.
                    return new OperationResult(false, "Failed to update design calcs because the rectifier diode socket is missing.");
                }
                if (soc.Component == null || (soc == null))
                {
                    // With no diode placed, a fixed 0.7 V drop is assumed and turned into an
                    // equivalent resistance at full load current; for example, IoutMax = 2 A gives
                    // 0.7 / 2 = 0.35 Ω for both input cases.
                    double dVoltDrop = 0.7;
                    soc.ActualCalulatedWithVinMax.Resistance = dVoltDrop / theInputChannel.IoutMax;
                    soc.ActualCalulatedWithVinMin.Resistance = dVoltDrop / theInputChannel.IoutMax;

                    soc.ActualCalulatedWithVinMax.Voltage = dVoltDrop;
                    soc.ActualCalulatedWithVinMin.Voltage = dVoltDrop;
                }
                else
                {
                    // A placeholder diode ends the update with a failure instead of using the 0.7
                    // V default.
                    if (soc.Component.isEmpty())
                    {
                        return new OperationResult(false, "Failed to update design calcs because the rectifier diode is not specified.");
                    }
                        OperationResult r;
                        double dvoltvinmax, dvoltvinmin;
                        // The drop is looked up at maximum output current and at each case's
                        // junction temperature, so the two drops differ only through temperature.
                        DiodeLossHelper diodelosshelper = new DiodeLossHelper();
                        r = diodelosshelper.CalcDiodeVoltageDrop(theInputChannel.IoutMax, soc.ActualCalulatedWithVinMax.JunctionTemperature, (Diode)soc.Component, ChannelNum, out dvoltvinmax);
                        if (!r.Success)
                        {
                            // The helper's own result is returned with the reference designator
                            // appended, so its failure state and earlier messages reach the caller
                            // unchanged.
                            r.AddToUserMessage(string.Format("Rectifier diode ({0}) voltage-drop calculation failed!",soc.Component.RefDes));
                            return r;
                        }
                        r = diodelosshelper.CalcDiodeVoltageDrop(theInputChannel.IoutMax, soc.ActualCalulatedWithVinMin.JunctionTemperature, (Diode)soc.Component, ChannelNum, out dvoltvinmin);

                        if (!r.Success)
                        {
                            r.AddToUserMessage(string.Format("Rectifier diode ({0}) voltage-drop calculation failed!", soc.Component.RefDes));
                            return r;
                        }
                        // The looked-up drops are stored before they are turned into resistances
                        // below.
                        soc.ActualCalulatedWithVinMax.Voltage = dvoltvinmax;
                        soc.ActualCalulatedWithVinMin.Voltage = dvoltvinmin;

                        Diode tempDiode = (Diode)soc.Component;
                        if (tempDiode != null)
                        {
                            // The load current is split across Quantity times NumChannels diodes
                            // before dividing. For example, a 0.5 V drop at IoutMax = 3 A with one
                            // diode gives 0.5 / 3 ≈ 0.167 Ω; with Quantity = 2 each diode carries
                            // 1.5 A, giving about 0.333 Ω.
                            soc.ActualCalulatedWithVinMax.Resistance = dvoltvinmax / (theInputChannel.IoutMax / (soc.Component.Quantity * tempDiode.NumChannels));
                            soc.ActualCalulatedWithVinMin.Resistance = dvoltvinmin / (theInputChannel.IoutMax / (soc.Component.Quantity * tempDiode.NumChannels));
                        }
                        else
                        {
                            soc.ActualCalulatedWithVinMax.Resistance = dvoltvinmax / (theInputChannel.IoutMax / soc.Component.Quantity);
                            soc.ActualCalulatedWithVinMin.Resistance = dvoltvinmin / (theInputChannel.IoutMax / soc.Component.Quantity);
                        }
                }

            }

            // Reached only when every pass element on the chosen path was updated for both input
            // cases.
            return new OperationResult(true, "");
        }

        /// <summary>
        /// Reports failure only when the channel has no socket for the role; an empty socket still
        /// passes, and the caller then decides whether to zero the loss or compute it.
        /// </summary>
        private OperationResult CheckForAbilityToCalculateLossOnComponent(int ChannelNum, ElementRoles ElRole)
        {
            OperationResult result = new OperationResult();
            Socket socket = Channels.getSocket(ChannelNum, ElRole);
            if (null == socket)
            {
                result.Success = false;
                result.AddToUserMessage(ElRole.ToString() + " has a null socket.");
            }
            else
            {
                result.Success = true;
            }
            return result;
        }

        /// <summary>
        /// Fills Loss, and for the switching elements JunctionTemperature, in every socket of the
        /// channel. A missing high-side, low-side or rectifier socket aborts with that check's
        /// message, while a missing inductor, capacitor or sense-resistor socket is skipped. Where
        /// a socket exists but its part is null or empty, both input-case losses are set to zero
        /// and other fields are left as they were.
        /// </summary>
        private OperationResult UpdateLossesAndJunctionTemperatures(int ChannelNum)
        {
            Socket soc;
            Capacitor tempCapacitor;
            Resistor tempResistor;
            double dLosses;
            // Ambient is fixed at 25 °C here and is not read from the design input.
            double AmbientTemperature = 25.0;


            DesignInput design_input = _DesignSpecToUse;
            DesignInputChannel theInputChannel = design_input.GetChannel(ChannelNum);
            DesignChannelCalculation DesignCalcToUse = Channels.getCalculation(ChannelNum);

            OperationResult calculationResult;

            ElementRoles CurrentElementRole = ElementRoles.MosFETHighSide;
            calculationResult = CheckForAbilityToCalculateLossOnComponent(ChannelNum, CurrentElementRole);
            if (!calculationResult.Success)
            {
                return calculationResult;
            }

            //high side device
            soc = Channels.getSocket(ChannelNum, CurrentElementRole);

            // An empty high-side socket gets zero loss, and its junction temperature keeps
            // whatever value it had before.
            if (soc.isComponentNullOrEmpty())
            {
                soc.ActualCalulatedWithVinMax.Loss = 0;
                soc.ActualCalulatedWithVinMin.Loss = 0;
            }
            else
            {
                //assuming vin ripple is symmetric (+/-) around vin
                soc.ActualCalulatedWithVinMax.Loss = ((MosFET)soc.Component).CalculateLoss(theInputChannel.VinMax, soc.ActualCalulatedWithVinMax.GateVoltage, soc.ActualCalulatedWithVinMax.RMSCurrent, theInputChannel.IoutMax, DesignCalcToUse.DutyCycleMin, _DesignSpecToUse.FrequencySwitching, soc.ActualCalulatedWithVinMax.Resistance, 0, false);
                // Each input case pairs with its own duty cycle: VinMax with DutyCycleMin above
                // and VinMin with DutyCycleMax here, each using that case's gate voltage, RMS
                // current and the resistance set by the Rdson step. The final argument is false
                // for the high side and true for the low side.
                soc.ActualCalulatedWithVinMin.Loss = ((MosFET)soc.Component).CalculateLoss(theInputChannel.VinMin, soc.ActualCalulatedWithVinMin.GateVoltage, soc.ActualCalulatedWithVinMin.RMSCurrent, theInputChannel.IoutMax, DesignCalcToUse.DutyCycleMax, _DesignSpecToUse.FrequencySwitching, soc.ActualCalulatedWithVinMin.Resistance, 0, false);
                // Junction temperature is ambient plus thermal resistance times the loss per
                // device, scaled by the overridable correction factor. For example, 40 °C/W and
                // 0.5 W on one device gives 25 + 20 = 45 °C.
                soc.ActualCalulatedWithVinMax.JunctionTemperature = (AmbientTemperature + (((MosFET)soc.Component).ResJunctionAmbient * soc.ActualCalulatedWithVinMax.Loss / soc.Component.Quantity))*PercentageCorrectionForHighsideFetTemperature();
                soc.ActualCalulatedWithVinMin.JunctionTemperature = (AmbientTemperature + (((MosFET)soc.Component).ResJunctionAmbient * soc.ActualCalulatedWithVinMin.Loss / soc.Component.Quantity))*PercentageCorrectionForHighsideFetTemperature();
            }

            // This follows the same synchronous choice as the Rdson step, so the socket updated
            // here is the one that step filled.
            if (_DesignCalcs.IsSynchronous)
            {
                CurrentElementRole = ElementRoles.MosFETLowSide;
                calculationResult = CheckForAbilityToCalculateLossOnComponent(ChannelNum, CurrentElementRole);
                if (!calculationResult.Success)
                {
                    return calculationResult;
                }

                //low side device
                soc = Channels.getSocket(ChannelNum, CurrentElementRole);
                // An empty low-side socket gets zero loss, and its temperature is not
                // recalculated.
                if (soc.isComponentNullOrEmpty())
                {
                    soc.ActualCalulatedWithVinMax.Loss = 0;
                    soc.ActualCalulatedWithVinMin.Loss = 0;
                }
                else
                {
                    // The low-side switch sees the output voltage plus half the output ripple, and
                    // conducts for the complement of the duty cycle: 1 − DutyCycleMin in the
                    // VinMax case and 1 − DutyCycleMax in the VinMin case.
                    soc.ActualCalulatedWithVinMax.Loss = ((MosFET)soc.Component).CalculateLoss((theInputChannel.Vout + (theInputChannel.VoRipple / 2)), soc.ActualCalulatedWithVinMax.GateVoltage, soc.ActualCalulatedWithVinMax.RMSCurrent, theInputChannel.IoutMax, (1 - DesignCalcToUse.DutyCycleMin), design_input.FrequencySwitching, soc.ActualCalulatedWithVinMax.Resistance, 0, true);
                    soc.ActualCalulatedWithVinMin.Loss = ((MosFET)soc.Component).CalculateLoss((theInputChannel.Vout + (theInputChannel.VoRipple / 2)), soc.ActualCalulatedWithVinMin.GateVoltage, soc.ActualCalulatedWithVinMin.RMSCurrent, theInputChannel.IoutMax, (1 - DesignCalcToUse.DutyCycleMax), design_input.FrequencySwitching, soc.ActualCalulatedWithVinMin.Resistance, 0, true);
                    soc.ActualCalulatedWithVinMax.JunctionTemperature = (AmbientTemperature + (((MosFET)soc.Component).ResJunctionAmbient * soc.ActualCalulatedWithVinMax.Loss / soc.Component.Quantity))*PercentageCorrectionForLowsideFetTemperature();
                    soc.ActualCalulatedWithVinMin.JunctionTemperature = (AmbientTemperature + (((MosFET)soc.Component).ResJunctionAmbient * soc.ActualCalulatedWithVinMin.Loss / soc.Component.Quantity))*PercentageCorrectionForLowsideFetTemperature();

                    // A multi-channel part can hold both switches in one package; when the
                    // high-side socket carries the part with the same GUID, the two losses are
                    // pooled.
                    if (((MosFET)soc.Component).NumChannels > 1)
                    {
                        Socket soc_high_side = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
                        // A high-side socket with no part is skipped, since no package is shared
                        // with the low-side part.
                        if (soc_high_side.Component != null && soc_high_side.Component.GUID == soc.Component.GUID)
                        {
                            // Both sockets get the combined loss and one shared temperature, with
                            // no division by Quantity and no correction factor. For example, 0.3 W
                            // + 0.2 W = 0.5 W at 50 °C/W gives 25 + 25 = 50 °C for both switches.
                            double total_loss_vinmax = soc_high_side.ActualCalulatedWithVinMax.Loss + soc.ActualCalulatedWithVinMax.Loss;
                            double total_loss_vinmin = soc_high_side.ActualCalulatedWithVinMin.Loss + soc.ActualCalulatedWithVinMin.Loss;

                            soc_high_side.ActualCalulatedWithVinMax.Loss = total_loss_vinmax;
                            soc.ActualCalulatedWithVinMax.Loss = total_loss_vinmax;
                            soc_high_side.ActualCalulatedWithVinMin.Loss = total_loss_vinmin;
                            soc.ActualCalulatedWithVinMin.Loss = total_loss_vinmin;
                            soc.ActualCalulatedWithVinMax.JunctionTemperature = AmbientTemperature + (((MosFET)soc.Component).ResJunctionAmbient * total_loss_vinmax);
                            soc.ActualCalulatedWithVinMin.JunctionTemperature = AmbientTemperature + (((MosFET)soc.Component).ResJunctionAmbient * total_loss_vinmin);
                            soc_high_side.ActualCalulatedWithVinMax.JunctionTemperature = soc.ActualCalulatedWithVinMax.JunctionTemperature;
                            soc_high_side.ActualCalulatedWithVinMin.JunctionTemperature = soc.ActualCalulatedWithVinMin.JunctionTemperature;
                        }
                    }
                }

            }
            else
            {
                //rectifier diode
                CurrentElementRole = ElementRoles.DiodeRectifier;
                // A missing rectifier socket aborts the loss update, as a missing MOSFET socket
                // does.
                calculationResult = CheckForAbilityToCalculateLossOnComponent(ChannelNum, CurrentElementRole);
                if (!calculationResult.Success)
                {
                    return calculationResult;
                }

                soc = Channels.getSocket(ChannelNum, CurrentElementRole);
                if (soc.isComponentNullOrEmpty())
                {
                    soc.ActualCalulatedWithVinMax.Loss = 0;
                    soc.ActualCalulatedWithVinMin.Loss = 0;
                }
                else
                {
                    // The diode loss helper receives the whole design spec, the calculations and
                    // the channel set, plus this case's input voltage, duty cycle and junction
                    // temperature; VinMax again pairs with DutyCycleMin.
                    dLosses = DiodeLosses.CalculateLoss(_DesignSpecToUse, _DesignCalcs, this.Channels, theInputChannel.VinMax, DesignCalcToUse.DutyCycleMin, soc.ActualCalulatedWithVinMax.JunctionTemperature, ChannelNum);
                    soc.ActualCalulatedWithVinMax.Loss = dLosses;
                    dLosses = DiodeLosses.CalculateLoss(_DesignSpecToUse, _DesignCalcs, this.Channels, theInputChannel.VinMin, DesignCalcToUse.DutyCycleMax, soc.ActualCalulatedWithVinMin.JunctionTemperature, ChannelNum);
                    soc.ActualCalulatedWithVinMin.Loss = dLosses;

                    Diode tempDiode = (Diode)soc.Component;

                    if (tempDiode != null)
                    {
                        // The diode temperature multiplies loss by NumChannels instead of dividing
                        // by Quantity. For example, 60 °C/W, 0.4 W and one channel give 25 + 24 =
                        // 49 °C.
                        soc.ActualCalulatedWithVinMax.JunctionTemperature = AmbientTemperature + tempDiode.ResJunctionAmbient * soc.ActualCalulatedWithVinMax.Loss*(tempDiode.NumChannels);
                        soc.ActualCalulatedWithVinMin.JunctionTemperature = AmbientTemperature + tempDiode.ResJunctionAmbient * soc.ActualCalulatedWithVinMin.Loss * (tempDiode.NumChannels);
                    }
                }
            }

            //inductor
            CurrentElementRole = ElementRoles.Inductor;
            // From here on, a missing socket is not an error; the element is simply skipped and
            // the method can still succeed.
            calculationResult = CheckForAbilityToCalculateLossOnComponent(ChannelNum, CurrentElementRole);
            if (calculationResult.Success)
            {
                soc = Channels.getSocket(ChannelNum, CurrentElementRole);

                if (soc.isComponentNullOrEmpty())
                {
                    soc.ActualCalulatedWithVinMax.Loss = 0;
                    soc.ActualCalulatedWithVinMin.Loss = 0;
                }
                else
                {
                    // Inductor loss depends only on its RMS current and DCR, so both input cases
                    // use the same formula with their own currents.
                    soc.ActualCalulatedWithVinMax.Loss = this.CalculateInductorLosses(soc.ActualCalulatedWithVinMax.RMSCurrent, ((Inductor)soc.Component).DCR);
                    soc.ActualCalulatedWithVinMin.Loss = this.CalculateInductorLosses(soc.ActualCalulatedWithVinMin.RMSCurrent, ((Inductor)soc.Component).DCR);
                }
            }

            // high freq caps
            CurrentElementRole = ElementRoles.CapacitorInHighFreq;
            calculationResult = CheckForAbilityToCalculateLossOnComponent(ChannelNum, CurrentElementRole);
            if (calculationResult.Success)
            {
                // Input capacitors also get a loss for the worst-case RMS set, but in the
                // empty-part branch only the two input-case losses are zeroed and the worst-case
                // loss keeps its earlier value.
                soc = Channels.getSocket(ChannelNum, CurrentElementRole);
                if (soc.isComponentNullOrEmpty())
                {
                    soc.ActualCalulatedWithVinMax.Loss = 0;
                    soc.ActualCalulatedWithVinMin.Loss = 0;
                }
                else
                {
                    // The helper splits the ESR over the parallel capacitor count, so adding
                    // capacitors lowers the computed loss.
                    tempCapacitor = (Capacitor)soc.Component;
                    soc.ActualCalulatedWithVinMin.Loss = this.CalculateInputCapacitorLosses(soc.ActualCalulatedWithVinMin.RMSCurrent, tempCapacitor);
                    soc.ActualCalulatedWithVinMax.Loss = this.CalculateInputCapacitorLosses(soc.ActualCalulatedWithVinMax.RMSCurrent, tempCapacitor);
                    soc.WorstCaseRMS.Loss = this.CalculateInputCapacitorLosses(soc.WorstCaseRMS.RMSCurrent, tempCapacitor);
                }
            }

            //bulk caps 
            CurrentElementRole = ElementRoles.CapacitorInBulk;
            calculationResult = CheckForAbilityToCalculateLossOnComponent(ChannelNum, CurrentElementRole);
            if (calculationResult.Success)
            {
                soc = Channels.getSocket(ChannelNum, CurrentElementRole);
                if (soc.isComponentNullOrEmpty())
                {
                    soc.ActualCalulatedWithVinMax.Loss = 0;
                    soc.ActualCalulatedWithVinMin.Loss = 0;
                }
                else
                {
                    // Bulk input capacitors use the same ESR-based helper and the same three
                    // result sets as the high-frequency ones.
                    tempCapacitor = (Capacitor)soc.Component;
                    soc.ActualCalulatedWithVinMin.Loss = this.CalculateInputCapacitorLosses(soc.ActualCalulatedWithVinMin.RMSCurrent, tempCapacitor);
                    soc.ActualCalulatedWithVinMax.Loss = this.CalculateInputCapacitorLosses(soc.ActualCalulatedWithVinMax.RMSCurrent, tempCapacitor);
                    soc.WorstCaseRMS.Loss = this.CalculateInputCapacitorLosses(soc.WorstCaseRMS.RMSCurrent, tempCapacitor);
                }
            }

            CurrentElementRole = ElementRoles.CapacitorOutHighFreq;
            calculationResult = CheckForAbilityToCalculateLossOnComponent(ChannelNum, CurrentElementRole);
            if (calculationResult.Success)
            {
                soc = Channels.getSocket(ChannelNum, CurrentElementRole);
                if (soc.isComponentNullOrEmpty())
                {
                    soc.ActualCalulatedWithVinMax.Loss = 0;
                    soc.ActualCalulatedWithVinMin.Loss = 0;
                }
                else
                {
                    tempCapacitor = (Capacitor)soc.Component;
                    // Output capacitor loss is written inline with the same formula as the input
                    // helper: RMS current squared times ESR over Quantity. For example, 1 A RMS,
                    // 10 mΩ and two capacitors give 1 × 0.005 = 0.005 W.
                    soc.ActualCalulatedWithVinMin.Loss = Math.Pow(soc.ActualCalulatedWithVinMin.RMSCurrent, 2) * (tempCapacitor.MaxESR / tempCapacitor.Quantity);
                    soc.ActualCalulatedWithVinMax.Loss = Math.Pow(soc.ActualCalulatedWithVinMax.RMSCurrent, 2) * (tempCapacitor.MaxESR / tempCapacitor.Quantity);
                    soc.WorstCaseRMS.Loss = Math.Pow(soc.WorstCaseRMS.RMSCurrent, 2) * (tempCapacitor.MaxESR / tempCapacitor.Quantity);
                }
            }

            //output caps
            CurrentElementRole = ElementRoles.CapacitorOutBulk;
            calculationResult = CheckForAbilityToCalculateLossOnComponent(ChannelNum, CurrentElementRole);
            if (calculationResult.Success)
            {
                soc = Channels.getSocket(ChannelNum, CurrentElementRole);
                if (soc.isComponentNullOrEmpty())
                {
                    soc.ActualCalulatedWithVinMax.Loss = 0;
                    soc.ActualCalulatedWithVinMin.Loss = 0;
                }
                else
                {
                    // Output bulk capacitors follow the same inline formula for all three result
                    // sets.
                    tempCapacitor = (Capacitor)soc.Component;
                    soc.ActualCalulatedWithVinMin.Loss = Math.Pow(soc.ActualCalulatedWithVinMin.RMSCurrent, 2) * (tempCapacitor.MaxESR / tempCapacitor.Quantity);
                    soc.ActualCalulatedWithVinMax.Loss = Math.Pow(soc.ActualCalulatedWithVinMax.RMSCurrent, 2) * (tempCapacitor.MaxESR / tempCapacitor.Quantity);
                    soc.WorstCaseRMS.Loss = Math.Pow(soc.WorstCaseRMS.RMSCurrent, 2) * (tempCapacitor.MaxESR / tempCapacitor.Quantity);
                }
            }

            CurrentElementRole = ElementRoles.CapacitorOutBulkExtra;
            calculationResult = CheckForAbilityToCalculateLossOnComponent(ChannelNum, CurrentElementRole);
            if (calculationResult.Success)
            {
                soc = Channels.getSocket(ChannelNum, CurrentElementRole);
                if (soc.isComponentNullOrEmpty())
                {
                    soc.ActualCalulatedWithVinMax.Loss = 0;
                    soc.ActualCalulatedWithVinMin.Loss = 0;
                }
                else
                {
                    // The extra output bulk bank is handled exactly like the main bank, with its
                    // own socket and part.
                    tempCapacitor = (Capacitor)soc.Component;
                    soc.ActualCalulatedWithVinMin.Loss = Math.Pow(soc.ActualCalulatedWithVinMin.RMSCurrent, 2) * (tempCapacitor.MaxESR / tempCapacitor.Quantity);
                    soc.ActualCalulatedWithVinMax.Loss = Math.Pow(soc.ActualCalulatedWithVinMax.RMSCurrent, 2) * (tempCapacitor.MaxESR / tempCapacitor.Quantity);
                    soc.WorstCaseRMS.Loss = Math.Pow(soc.WorstCaseRMS.RMSCurrent, 2) * (tempCapacitor.MaxESR / tempCapacitor.Quantity);
                }
            }

            CurrentElementRole = ElementRoles.ResistorCurrentSense;
            calculationResult = CheckForAbilityToCalculateLossOnComponent(ChannelNum, CurrentElementRole);
            if (calculationResult.Success)
            {
                soc = Channels.getSocket(ChannelNum, CurrentElementRole);
                if (soc.isComponentNullOrEmpty())
                {
                    soc.ActualCalulatedWithVinMax.Loss = 0;
                    soc.ActualCalulatedWithVinMin.Loss = 0;
                }
                else
                {
                    // The current-sense resistor loss is RMS current squared times its resistance
                    // value, with no split across Quantity. For example, 2 A through 25 mΩ gives
                    // 0.1 W.
                    tempResistor = (Resistor)soc.Component;
                    soc.ActualCalulatedWithVinMin.Loss = Math.Pow(soc.ActualCalulatedWithVinMin.RMSCurrent, 2) * tempResistor.Value;
                    soc.ActualCalulatedWithVinMax.Loss = Math.Pow(soc.ActualCalulatedWithVinMax.RMSCurrent, 2) * tempResistor.Value;
                    soc.WorstCaseRMS.Loss = Math.Pow(soc.WorstCaseRMS.RMSCurrent, 2) * tempResistor.Value;
                }
            }

            //internal RSENSE
            soc = this._InternalRsenseResistor;
            // The internal sense resistor is a field of the design and not a channel socket, so
            // the same socket is recalculated whenever this runs for any channel; when the field
            // is null it is skipped.
            if (soc != null)
            {
                if (soc.isComponentNullOrEmpty())
                {
                    soc.ActualCalulatedWithVinMax.Loss = 0;
                    soc.ActualCalulatedWithVinMin.Loss = 0;
                }
                else
                {
                    tempResistor = (Resistor)soc.Component;
                    soc.ActualCalulatedWithVinMin.Loss = Math.Pow(soc.ActualCalulatedWithVinMin.RMSCurrent, 2) * tempResistor.Value;
                    soc.ActualCalulatedWithVinMax.Loss = Math.Pow(soc.ActualCalulatedWithVinMax.RMSCurrent, 2) * tempResistor.Value;
                    soc.WorstCaseRMS.Loss = Math.Pow(soc.WorstCaseRMS.RMSCurrent, 2) * tempResistor.Value;
                }

            }


            // Success is returned even when optional sockets were missing or skipped above.
            return new OperationResult(true, "");
        }

        /// <summary>
        /// Implemented this correction since the RsenseComponent temperature does not get calculated accurately in the workbook.
        /// </summary>
        /// <returns></returns>
        public virtual double PercentageCorrectionForHighsideFetTemperature() 
        {
            // A multiplier on the high-side junction temperature; 1.0 leaves the computed
            // temperature unchanged, and a derived design can return another factor. It is not
            // used on the shared-package path.
            return 1.0;
        }
        /// <summary>
        /// Implemented this correction since the RsenseComponent temperature does not get calculated accurately in the workbook.
        /// </summary>
        /// <returns></returns>
        public virtual double PercentageCorrectionForLowsideFetTemperature()
        {
            // Same multiplier for the low-side switch; it likewise does not apply when the two
            // switches share a package.
            return 1.0;
        }

        /// <summary>
        /// Returns I² × DCR; for example, 3 A RMS through 20 mΩ gives 9 × 0.02 = 0.18 W.
        /// </summary>
        private double CalculateInductorLosses(double rmsCurrent, double dcr)
        {
            //rms current through inductor is delta for Iout
            //switching HS and LS have no impact
            return Math.Pow(rmsCurrent, 2) * dcr;
        }

        /// <summary>
        /// Returns I² × ESR / Quantity, treating the capacitors as identical parts in parallel that
        /// share the ESR.
        /// </summary>
        private double CalculateInputCapacitorLosses(double rmsCurrent, Capacitor TempCap)
        {
            return Math.Pow(rmsCurrent, 2) * (TempCap.MaxESR / TempCap.Quantity);
        }

        /// <summary>
        /// This is used to check for minimum VIN for the design to work
        /// For D-CAP boost, it should be (Vout - (ESR * Max AC Current Ripple)) * Min Duty Cycle
        /// For COT valley & PWM, it should just be Vout
        /// This always passes for boost and returns a message as such - it only fails the buck based desigs.
        /// For bucks, it checks for this minimum VIn for the -specified output capacitor config and max ESR setting
        /// </summary>
        /// <param name="ChannelNum"></param>
        protected virtual OperationResult CheckMinimumVin(int ChannelNum)
        {
            // The base version reports success for every channel; topology-specific designs can
            // override it.
            return new OperationResult(true, "Design passed minimum Vin check");
        }

        /// <summary>
        /// Reads the design's folder type from the database through the table adapter and caches
        /// the yes/no answer per design ID in the web runtime cache.
        /// </summary>
        public static bool isDesignEVM(int DesignID)
        {
            bool isAnEVM = false;
            // The key is built with invariant culture so the number has the same form on every
            // locale; design 42 gives "Design_42_IsEVM".
            string CacheKey = "Design_" + DesignID.ToString(CultureInfo.InvariantCulture) + "_IsEVM";

            #region Run query and results
            // A cached answer, true or false, is returned without querying the database.
            if (System.Web.HttpRuntime.Cache[CacheKey] != null)
            {
                isAnEVM = (bool)System.Web.HttpRuntime.Cache[
                CacheKey];
            }
            else
            {
                SwitcherPro2008.DataSets.DesignDataSetTableAdapters.DesignsTableAdapter design_table_adapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.DesignsTableAdapter();
                object result = design_table_adapter.SelectDesignFolderType(DesignID);
                     
                if (result != null)
                {
                    // The query result is unboxed as a byte, so the adapter must return that exact
                    // type; a design counts as an EVM only when the folder type equals 3.
                    byte FolderType = (byte)result;
                    if (FolderType == 3)
                    {
                        isAnEVM = true;
                    }
                    else
                    {
                        isAnEVM = false;
                    }
                }
                else
                {
                    // A design with no folder-type row is treated as not an EVM, and that answer
                    // is cached too.
                    isAnEVM = false;
                }

                // Insert is called with no expiry arguments, so later calls for this ID read the
                // cached answer until the runtime removes the entry.
                System.Web.HttpRuntime.Cache.Insert(CacheKey, isAnEVM);
            }
            #endregion


            return isAnEVM;
        }

        /// <summary>
        /// Scans every component on every channel and keeps those flagged as not recommended for
        /// new designs; the result is empty when none are flagged, and a part listed more than once
        /// keeps every copy.
        /// </summary>
        private List<Element> GetListOfNRNDDevicesInBOM()
        {
            List<Element> list_of_problematic_devices = new List<Element>();
            List<Element> list_of_devices = this.Channels.getComponents();
            foreach (Element el in list_of_devices)
            {
                if (el.NotRecommendForNewDesign == true)
                {
                    list_of_problematic_devices.Add(el);
                }
            }
            return list_of_problematic_devices;
        }

        /// <summary>
        /// This method is common across all designs for any off-time based designs
        /// Since this is being commmonly used by the COT, PWM and Boost designs.
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        protected virtual OperationResult UpdateDutyCycleAndIlpp(int ChannelNum)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// This method is common across all designs
        /// </summary>
        /// <param name="channelNum"></param>
        /// <param name="analyzingMultipleTimes"></param>
        /// <returns></returns>
        protected virtual OperationResult UpdateRMSCalculations(int channelNum, bool analyzingMultipleTimes)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// This needs to added to the methods that are in the specific topologies since the calculations vary over different topologies.
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        protected virtual OperationResult UpdateVoltageCalculations(int ChannelNum)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Peak output is Vout plus a quarter of the output ripple (0.5 × ripple / 2); for example,
        /// 3.3 V with 40 mV ripple gives 3.31 V.
        /// </summary>
        protected virtual double CalculatePeakOutputVoltage(int ChannelNum)
        {
            DesignInputChannel CurrentChannel = this._DesignSpecToUse.GetChannel(ChannelNum);
            return CurrentChannel.Vout + (((0.5) * CurrentChannel.VoRipple) / 2.0); ;
        }
        /// <summary>
        /// Same quarter-ripple rule on VinMax; for example, 12 V with 0.2 V ripple gives 12.05 V.
        /// </summary>
        protected virtual double CalculatePeakInputVoltage(int ChannelNum)
        {
            DesignInputChannel CurrentChannel = this._DesignSpecToUse.GetChannel(ChannelNum);
            return CurrentChannel.VinMax + (((0.5) * CurrentChannel.VinRipple) / 2.0);
        }
        /// <summary>
        /// Same quarter-ripple rule applied to VinMin for the low-input case.
        /// </summary>
        protected virtual double CalculatePeakInputVoltageVinMin(int ChannelNum)
        {
            DesignInputChannel CurrentChannel = this._DesignSpecToUse.GetChannel(ChannelNum);
            return CurrentChannel.VinMin + (((0.5) * CurrentChannel.VinRipple) / 2.0);
        }
    }

}
