/*
 * Checks whether a catalog part may go into a schematic position of a channel, and applies part,
 * compensation and snubber changes to the design. ValidatePartChangeRequest maps a position to a
 * channel, role and socket, loads the candidate by GUID and compares its ratings with the socket's
 * targets and calculated currents. It returns a ValidationResult that allows or refuses the change
 * and carries messages and a recommended quantity; FETs are handed to
 * ValidatePartChangeRequestMosFET. The inductor and FET checks write the candidate into the socket
 * and rerun Update_Basic_Design_Calculations first, so validation changes design state. The update
 * methods run ordered steps that stop at the first failure.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using JalroBex.ProTools.PartsLibrary;
using JalroBex.ProTools.Elements;

using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;
using System.Globalization;

namespace SwitcherPro.BusinessLayer.Design
{
    public partial class Design
    {
        /// <summary>
        /// The validation for a MosFET is complicated.   It moved to here to simplify
        /// the main routine.
        /// </summary>
        protected ValidationResult ValidatePartChangeRequestMosFET(int ChannelNum, ElementRoles Role, MosFET TempFET)
        {
            // Results is replaced wholesale at several points. Later warnings append to
            // MessageText and raise Icon to warning only when it is not already error, so an error
            // icon set earlier is never downgraded.
            ValidationResult Results;
            OperationResult stepResult;
            string Message = "";

            // ThisSocket is the socket being changed. The high-side and low-side sockets are
            // fetched separately because the multi-channel path and the current search read them
            // whatever Role is.
            Socket ThisSocket = Channels.getSocket(ChannelNum, Role);
            Socket UpperFetSocket = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            Socket LowerFetSocket = Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);

            // Only UpperFET's NType is used below, and it is the reference type for either role,
            // so the N/P check always compares against the high-side part.
            MosFET UpperFET = (MosFET)Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETHighSide);
            MosFET LowerFET = (MosFET)Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETLowSide);

            // Use the same MosFET if it is a MultiChannel Fet.
            if (TempFET.NumChannels > 1)
            {
                // A multi-channel part in the low-side position is refused outright when the
                // controller reports an internal high-side FET. This return happens before
                // anything is written to the socket.
                if (Role == ElementRoles.MosFETLowSide && _Controller.MosFETInternalHighSide)
                {
                    Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange, "It is not recommended to use a multi-channel device for this design.", "Multi-Channel FET not recommended", ValidationResult.IconType.error, -1);
                    return Results;
                }
                // The starting result allows the change with an informational message; the checks
                // below either replace it or append notes to it.
                Results = new ValidationResult(ValidationResult.DialogType.AllowChangeDisplayDialog, "This Multi-Channel FET will be used in the lower and upper FET positions.",
                    "Multi-Channel FET change", ValidationResult.IconType.none, 1);
                // A multi-channel device counts as one part covering both positions, so its
                // quantity is pinned to 1.
                TempFET.Quantity = 1;
                // Warn the user if the device type will not work in this socket.
                if (UpperFET.NType != TempFET.NType)
                    if (UpperFET.NType == true)
                        Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange, "This Multi-Channel MOSFET will not work in this position because it's a P-type and the socket requires a N-type", "Error:", ValidationResult.IconType.error, -1);
                    else
                        Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange, "This Multi-Channel MOSFET will not work in this position because it's a N-type and the socket requires a P-type", "Error:", ValidationResult.IconType.error, -1);

                // The candidate is written into the socket before the remaining checks so that the
                // recalculation uses its figures. Later returns, refusals included, leave it in
                // the socket. The N/P refusal above does not return, so the checks below still run
                // and build on that result.
                Channels.setSocketComponent(ChannelNum, Role, TempFET);
                stepResult = Update_Basic_Design_Calculations(ChannelNum, false, false);

                // If the recalculation fails, the result is a refusal that carries the
                // calculation's own user message on a new line.
                if (!stepResult.Success)
                {
                    Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange, "This Multi-Channel MOSFET caused the basic design calculations to fail!", "Error:", ValidationResult.IconType.error);
                    Results.MessageText = Results.MessageText + "\n" + stepResult.UserMessage;

                    return Results;
                }

                // Run all validations again to show any possible errors
                if (TempFET.BreakdownVoltage < ThisSocket.Target.VoltageMax)
                {
                    Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange, "This Multi-Channel MOSFET will not meet the voltage requirements for this design.  Voltage for this position = " +
                        Formatter.ConvertToUserFriendlyValue(ThisSocket.Target.VoltageMax.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts), "Error:", ValidationResult.IconType.error);
                    return Results;
                }

                // The larger RMS current of the Vin-max and Vin-min calculations is used. Example:
                // 3.2 A at Vin max and 4.1 A at Vin min gives 4.1 A.
                double LargestFetCurrent = DesignCalculations.GetLarger(UpperFetSocket.ActualCalulatedWithVinMax.RMSCurrent, UpperFetSocket.ActualCalulatedWithVinMin.RMSCurrent);
                // One part serves both positions, so its forward current must cover the high-side
                // current and, when a low-side socket exists, the low-side current as well. The
                // message reports only the high-side figure. This check does not return, so the
                // temperature and gate-charge notes are still appended.
                if (TempFET.CurrentForward < LargestFetCurrent || (LowerFetSocket != null && TempFET.CurrentForward < DesignCalculations.GetLarger(LowerFetSocket.ActualCalulatedWithVinMax.RMSCurrent, LowerFetSocket.ActualCalulatedWithVinMin.RMSCurrent)))
                {
                    // A refusal for the device type stays a refusal.
                    Results = new ValidationResult(Results.Type == ValidationResult.DialogType.DontAllowChange ? Results.Type : ValidationResult.DialogType.AllowChangeDisplayDialog, "This Multi-Channel MOSFET will not meet the current requirementsfor this design. " +
                        "Current for this position = " +
                        Formatter.ConvertToUserFriendlyValue(LargestFetCurrent.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps), "Error:", ValidationResult.IconType.error, 1);
                }

                // Junction temperature is read from the high-side socket only. At 125 or above, a
                // note is appended and the icon becomes warning unless it is already error.
                double LargestJunctionTemp = DesignCalculations.GetLarger(UpperFetSocket.ActualCalulatedWithVinMax.JunctionTemperature, UpperFetSocket.ActualCalulatedWithVinMin.JunctionTemperature);

                if (LargestJunctionTemp >= 125)
                {

                    Message = "This Multi-Channel MOSFET will have a Junction Temparture of = " +
                        Formatter.ConvertToUserFriendlyValue(LargestJunctionTemp.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.DegreesC);

                    Results.MessageText = Results.MessageText + "\n" + Message;

                    if (Results.Icon != ValidationResult.IconType.error)
                        Results.Icon = ValidationResult.IconType.warning;
                }

                // The same part drives both gates, so its gate charge is compared with both the
                // upper and the lower spec. Each excess adds its own note.
                if (TempFET.GateCharge > GateChargeUpperFetSpec)
                {
                    Message = "This Multi-Channel MOSFET's gate charge ("
                        + Formatter.ConvertToUserFriendlyValue(TempFET.GateCharge.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Culombs) +
                      ") exceeds the recommended value for the upper FET. " +
                      "The recommended value for this position is "
                      + Formatter.ConvertToUserFriendlyValue(GateChargeUpperFetSpec.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Culombs);

                    Results.MessageText = Results.MessageText + "\n" + Message;

                    if (Results.Icon != ValidationResult.IconType.error)
                        Results.Icon = ValidationResult.IconType.warning;
                }

                if (TempFET.GateCharge > GateChargeLowerFETSpec)
                {
                    Message = "This Multi-Channel MOSFET's gate charge ("
                        + Formatter.ConvertToUserFriendlyValue(TempFET.GateCharge.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Culombs) +
                      ") exceeds the recommended value for the lower FET. " +
                      "The recommended value for this position is " +
                      Formatter.ConvertToUserFriendlyValue(GateChargeLowerFETSpec.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Culombs);

                    Results.MessageText = Results.MessageText + "\n" + Message;

                    if (Results.Icon != ValidationResult.IconType.error)
                        Results.Icon = ValidationResult.IconType.warning;
                }

                // The opposite FET role is resolved so that the caller learns which second
                // position will receive this part.
                ElementRoles OtherRole;
                if (Role == ElementRoles.MosFETLowSide)
                    OtherRole = ElementRoles.MosFETHighSide;
                else
                    OtherRole = ElementRoles.MosFETLowSide;

                // GetPartPositionByRole gives -1 when the other role has no position in this
                // design; the part is then flagged for a single position only.
                Results.SecondPosition = GetPartPositionByRole(ChannelNum, OtherRole);
                if (Results.SecondPosition == -1)
                    Results.usePartInMultiplePositions = false;
                else
                    Results.usePartInMultiplePositions = true;

                return Results;
            }

            // typical situation with non-multichannel devices
            Results = new ValidationResult(ValidationResult.DialogType.AllowChangeDisplayDialog, "The following are the recommended number of FETs for this position.",
                "", ValidationResult.IconType.none, 1);
            // This is the single-channel path. The quantity starts at 1, so the first
            // recalculation rates one device.
            TempFET.Quantity = 1;
            // Warn the user if the device type will not work in this socket.
            if (UpperFET.NType != TempFET.NType)
                if (UpperFET.NType == true)
                    Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange, "This MOSFET will not work in this position because it's a P-type and the socket requires a N-type", "Error:", ValidationResult.IconType.error, -1);
                else
                    Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange, "This MOSFET will not work in this position because it's a N-type and the socket requires a P-type", "Error:", ValidationResult.IconType.error, -1);

            // As in the multi-channel path, the candidate goes into the socket and the design is
            // recalculated before the checks. An N/P mismatch refusal does not stop those checks.
            Channels.setSocketComponent(ChannelNum, Role, TempFET);
            stepResult = Update_Basic_Design_Calculations(ChannelNum, false, false);

            if (!stepResult.Success)
            {
                Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange, "This MOSFET caused the basic design calculations to fail!", "Error:", ValidationResult.IconType.error);
                Results.MessageText = Results.MessageText + "\n" + stepResult.UserMessage;

                return Results;
            }

            // Run all validations again to show any possible errors
            if (TempFET.BreakdownVoltage < ThisSocket.Target.VoltageMax)
            {
                // A breakdown voltage below the socket's maximum target voltage refuses the change
                // and returns before any quantity search.
                Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange, "This MOSFET will not meet the voltage requirements for this design.  Voltage for this position = " +
                    Formatter.ConvertToUserFriendlyValue(ThisSocket.Target.VoltageMax.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts), "Error:", ValidationResult.IconType.error);

                return Results;
            }

            int Qty;

            // This is the upper bound for every parallel-count search below. A search that finds
            // no count within it leaves its counter at this value plus one, which is 5.
            int MaxMOSFETsInParallelAllowed = 4; //Set this value to anything greater than 1, but choose a reasonable number

            // The loop finds the smallest count whose combined forward current reaches the larger
            // Vin-case RMS current of this role's socket. That current comes from the calculation
            // run at quantity 1. Example: 3 A per device against 7 A gives 3, 6, then 9, so Qty is
            // 3.
            double LargestCurrent = 0.0;
            for (Qty = 1; Qty <= MaxMOSFETsInParallelAllowed; ++Qty)
            {
                //We calculate the RMS Current with the quantities that were provided.   
                //I want to see if this component will meet the spec when the quantity is added.
                //Find the largest current and see how many I need in Parallel.
                if (Role == ElementRoles.MosFETLowSide)
                {
                    LargestCurrent = DesignCalculations.GetLarger(LowerFetSocket.ActualCalulatedWithVinMax.RMSCurrent, LowerFetSocket.ActualCalulatedWithVinMin.RMSCurrent);
                    if (TempFET.CurrentForward * Qty >= LargestCurrent)
                        break;
                }
                else
                {
                    LargestCurrent = DesignCalculations.GetLarger(UpperFetSocket.ActualCalulatedWithVinMax.RMSCurrent, UpperFetSocket.ActualCalulatedWithVinMin.RMSCurrent);
                    if (TempFET.CurrentForward * Qty >= LargestCurrent)
                        break;
                }
            }

            //As long as the defined max mosfets qty is higher than one
            //Don't stop ...
            if (Qty > MaxMOSFETsInParallelAllowed)
            {
                // A refusal for the device type stays a refusal.
                Results = new ValidationResult(Results.Type == ValidationResult.DialogType.DontAllowChange ? Results.Type : ValidationResult.DialogType.AllowChangeDisplayDialog, "This MOSFET will not meet the current requirements for this design. " +
                    "Current for this position = " +
                    Formatter.ConvertToUserFriendlyValue(LargestCurrent.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps), "Error:", ValidationResult.IconType.error, 1);

                // Failing the current search ends validation, so no thermal or gate-charge notes
                // are produced.
                return Results;
            }


            // Reaching this point means Qty is between 1 and 4.
            Message = "Minimum qty recommended to meet current requirements = " +
                Qty.ToString(CultureInfo.InvariantCulture); ;

            Results.MessageText = Results.MessageText + "\n" + Message;

            // In the thermal search, each count is set as the socket part's quantity, the design
            // is recalculated, and the larger junction temperature of the two Vin cases is tested.
            // The socket's quantity is left at the last count tried: the found count, or 4.
            int Qty2;

            //Now how many will I need to Meet Thermal requirements
            for (Qty2 = 1; Qty2 <= MaxMOSFETsInParallelAllowed; ++Qty2)
            {
                if (Role == ElementRoles.MosFETLowSide)
                {
                    ((MosFET)Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETLowSide)).Quantity = Qty2;
                    // The recalculation's OperationResult is not examined inside this loop; only
                    // the temperatures it leaves on ThisSocket are read.
                    Update_Basic_Design_Calculations(ChannelNum, false, false);
                }
                else
                {
                    ((MosFET)Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETHighSide)).Quantity = Qty2;
                    Update_Basic_Design_Calculations(ChannelNum, false, false);
                }

                //calc the Junction Temp and see if this is < 125.   We have to use calculated because we need to 
                //factor in shutdown and startup temperatures.
                double LargestJunctionTemp = DesignCalculations.GetLarger(ThisSocket.ActualCalulatedWithVinMax.JunctionTemperature, ThisSocket.ActualCalulatedWithVinMin.JunctionTemperature);
                // The first count below 125 wins. Example: 131 at one device and 118 at two gives
                // Qty2 = 2.
                if (LargestJunctionTemp < 125)
                    break;
            }

            // If no count up to the limit gets below 125, Qty2 is 5 and the FET is advised
            // against, but the change stays allowed.
            if (Qty2 > MaxMOSFETsInParallelAllowed)
            {
                Message = "Minimum qty needed to meet temperature requirements is more than " +
                    Qty2.ToString(CultureInfo.InvariantCulture) + ". It's not recommended to use this FET!";

                Results.MessageText = Results.MessageText + "\n" + Message;
            }
            else
            {
                Message = "Minimum qty recommended to meet temperature requirements = " +
                    Qty2.ToString(CultureInfo.InvariantCulture); ;

                Results.MessageText = Results.MessageText + "\n" + Message;
            }

            // The gate-charge search walks down from the limit and stops at the first count whose
            // total charge is below the role's spec, which gives the largest count that stays
            // under it. Example: 20 nC per device against a 50 nC spec gives 80, 60, then 40, so
            // Qty3 is 2.
            int MaxMosFETParallelToMeetSpec = MaxMOSFETsInParallelAllowed;   //Set this to any number greater than 1

            int Qty3;

            //Now we want to see if the user is exceeding any recommended gate charge spec
            //I need to work from high to low and only stop when the value is <= spec;
            for (Qty3 = MaxMosFETParallelToMeetSpec; Qty3 >= 0; --Qty3)
            {
                if (Role == ElementRoles.MosFETLowSide)
                {
                    if (TempFET.GateCharge * Qty3 < GateChargeLowerFETSpec)
                        break;
                    // A spec of zero or less ends the search at its first count, 4, and is
                    // reported below as an unset spec.
                    if (GateChargeLowerFETSpec <= 0)
                        break;
                }
                else
                {
                    if (TempFET.GateCharge * Qty3 < GateChargeUpperFetSpec)
                        break;
                    if (GateChargeUpperFetSpec <= 0)
                        break;
                }
            }
            // With a positive spec, count 0 gives zero charge and always stops the loop, so Qty3 ≤
            // 0 means even one device exceeds the spec.
            if (Qty3 <= 0)
            {
                if (Role == ElementRoles.MosFETLowSide)
                    Message = "This MOSFET's gate charge ("
                          + Formatter.ConvertToUserFriendlyValue(TempFET.GateCharge.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Culombs) + 
                        ")  exceeds the recommended value for this position. " +
                        "The recommended value for this position is " +
                        Formatter.ConvertToUserFriendlyValue(GateChargeLowerFETSpec.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Culombs) + ".";
                else
                    Message = "This MOSFET's gate charge (" +
                        Formatter.ConvertToUserFriendlyValue(TempFET.GateCharge.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Culombs) +
                        ")  exceeds the recommended value for this position. " +
                        "The recommended value for this position is " +
                        Formatter.ConvertToUserFriendlyValue(GateChargeUpperFetSpec.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Culombs) + ".";
                Results.MessageText = Results.MessageText + "\n" + Message;
            }
            else
                if ((GateChargeUpperFetSpec <= 0 && Role == ElementRoles.MosFETHighSide)
                    || (GateChargeLowerFETSpec <= 0 && Role == ElementRoles.MosFETLowSide))
            {
                // This branch is reached only when the search stopped because the role's spec is
                // zero or less.
                Message = "No gate charge specification is set for this socket.";
                Results.MessageText = Results.MessageText + "\n" + Message;
            }
            else
            {
                Message = "Maximum qty recommended to keep from exceeding gate charge spec = " +
                    Qty3.ToString(CultureInfo.InvariantCulture);

                Results.MessageText = Results.MessageText + "\n" + Message;
            }
            // The recommendation is the larger of the current-based and thermal counts; the
            // gate-charge count is only reported. Example: Qty 2 and Qty2 3 recommend 3.
            if (Qty > Qty2)
                Results.QtyRecommend = Qty;
            else
                Results.QtyRecommend = Qty2;

            // Paralleled single-channel devices occupy only their own position, unlike the
            // multi-channel case.
            Results.usePartInMultiplePositions = false;
            return Results;
            
        }
        /// <summary>
        /// This routine tells the caller if the new part is appropriate for the indicated slot.
        /// </summary>
        /// <param name="PositionToChange"></param>
        /// <param name="NewElementGUID"></param>
        /// <returns></returns>
        public ValidationResult ValidatePartChangeRequest(int PositionToChange, Guid NewElementGUID)
        {
            // Any role that the switch does not handle returns this default warning that allows
            // the change.
            ValidationResult Results = new ValidationResult(ValidationResult.DialogType.AllowChangeDisplayDialog, "No validation has been implemented for this change!", "Proceed with caution!", ValidationResult.IconType.warning);

            // The position maps to a channel and a role. The socket found from them supplies the
            // targets and the last calculated currents used in the checks.
            int ChannelNum = GetChannelNumFromElementPostion(PositionToChange);
            DesignInput ThisDesignSpec = _DesignSpecToUse;
            DesignInputChannel ThisChannelSpec = ThisDesignSpec.GetChannel(ChannelNum);
            ElementRoles RoleToChange = GetRoleByPartPosition(PositionToChange);
            Socket ThisSocket = Channels.getSocket(ChannelNum, RoleToChange);

            switch (RoleToChange)
            {
                case ElementRoles.CapacitorOutBulk:
                case ElementRoles.CapacitorOutBulkExtra:
                case ElementRoles.CapacitorOutHighFreq:
                    // The output bulk capacitor position may not be left empty. Other output
                    // capacitor positions may be emptied, and that is accepted with a default
                    // result and no further checks.
                    if (RoleToChange == ElementRoles.CapacitorOutBulk &&
                        NewElementGUID == EmptyElementGUIDs.EmptyCapacitor)
                    {
                        Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                            "You must have a cap for your bulk output filter.", "Error:", ValidationResult.IconType.error);
                        return Results;
                    }
                    if (NewElementGUID == EmptyElementGUIDs.EmptyCapacitor)
                    {
                        //It's okay to remove a cap from an extra position
                        Results = new ValidationResult();
                        return Results;
                    }
                    {
                        //Create the cap to check it
                        Capacitor TempCap = new Capacitor();
                        // PopulateFromElementID loads the part's ratings by GUID. False means no
                        // such part, and the change is refused.
                        Boolean ElementFound = TempCap.PopulateFromElementID(NewElementGUID);

                        if (!ElementFound)
                            return new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                                "Element not found in database", "Error:", ValidationResult.IconType.error);

                        // The capacitor is refused when its voltage rating is below the socket's
                        // maximum target voltage.
                        if (TempCap.VoltageRating < ThisSocket.Target.VoltageMax)
                        {
                            Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                                "This Capacitor will not meet the voltage Requirements for this design.  " +
                                "Voltage for this position = " +
                                Formatter.ConvertToUserFriendlyValue((ThisChannelSpec.Vout + 0.5 * ThisChannelSpec.VoRipple).ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts), "Error:", ValidationResult.IconType.error);
                            return Results;
                        }

                        // These currents come from the existing calculation. The capacitor is not
                        // placed in the socket and nothing is recalculated, unlike the inductor
                        // and FET paths.
                        double RMSCurrent = DesignCalculations.GetLarger(ThisSocket.ActualCalulatedWithVinMax.RMSCurrent, ThisSocket.ActualCalulatedWithVinMin.RMSCurrent);

                        int ParRmsCurr;
                        // I wants one with a ripple current rating > than rms current
                        // so I'd suggest the user to bring it in parallel
                        for (ParRmsCurr = 1; ParRmsCurr <= 10; ParRmsCurr++) 
                        {
                            if (TempCap.ACCurrentRating > RMSCurrent / ParRmsCurr)
                                break;
                        }
                        if (ParRmsCurr > 10)
                        {
                            // In the output branch this refusal is not returned here. It leaves
                            // through break and is returned after the switch, with the same
                            // outcome.
                            Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                                "This capacitor will not meet the ripple current Requirements for this design."
                                + " Ripple current for this position = "
                                + Formatter.ConvertToUserFriendlyValue(RMSCurrent.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps), "Error:", ValidationResult.IconType.error);
                        }
                        else
                        {
                            // The count that was found is passed on as the recommended quantity.
                            Results = new ValidationResult(ValidationResult.DialogType.AllowChangeDisplayDialog, "Minimum recommended qty (Current Requirement) = " +
                                ParRmsCurr, "Proceed with Change?", ValidationResult.IconType.question, ParRmsCurr);
                        }  
                    }
                    break;
                case ElementRoles.CapacitorInBulk:
                case ElementRoles.CapacitorInHighFreq:

                    // On the input side the rule flips: the high-frequency capacitor is required,
                    // while the bulk capacitor may be removed.
                    if (RoleToChange == ElementRoles.CapacitorInHighFreq &&
                        NewElementGUID == EmptyElementGUIDs.EmptyCapacitor)
                    {
                        Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                            "You must have a capacitor for your high frequency input filter.", "Error:", ValidationResult.IconType.error);
                        return Results;
                    }
                    if (NewElementGUID == EmptyElementGUIDs.EmptyCapacitor)
                    {
                        //It's okay to remove a cap from an extra position
                        Results = new ValidationResult();
                        return Results;
                    }
                    {
                        //Create the cap to check it
                        Capacitor TempCap = new Capacitor();
                        Boolean ElementFound = TempCap.PopulateFromElementID(NewElementGUID);

                        if (!ElementFound)
                            return new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                                "Element not found in database", "Error:", ValidationResult.IconType.error);

                        // The check is the same as on the output side: a voltage rating below the
                        // socket's maximum target voltage is refused.
                        if (TempCap.VoltageRating < ThisSocket.Target.VoltageMax)
                        {
                            Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                                "This Capacitor will not meet the voltage Requirements for this design. " +
                                "Voltage for this position = " +
                                Formatter.ConvertToUserFriendlyValue((ThisChannelSpec.VinRipple + ThisChannelSpec.VinMax).ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts),
                                "Error:", ValidationResult.IconType.error);
                            return Results;
                        }

                        double RMSCurrent = DesignCalculations.GetLarger(ThisSocket.ActualCalulatedWithVinMax.RMSCurrent, ThisSocket.ActualCalulatedWithVinMin.RMSCurrent);

                        int ParRmsCurr;
                        // I wants one with a ripple current rating > than rms current
                        // so I'd suggest the user to bring it in parallel
                        for (ParRmsCurr = 1; ParRmsCurr <= 10; ParRmsCurr++) 
                        {
                            if (TempCap.ACCurrentRating > RMSCurrent / ParRmsCurr)
                                break;
                        }
                        if (ParRmsCurr > 10)
                        {
                            Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                                "This capacitor will not meet the ripple current requirements for this design. " +
                                "Ripple current for this position = "
                                + Formatter.ConvertToUserFriendlyValue(RMSCurrent.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps), "Error:", ValidationResult.IconType.error);
                            return Results;
                        }
                        Results = new ValidationResult(ValidationResult.DialogType.AllowChangeDisplayDialog,
                            "Minimum Recommended Qty (Current Requirement) = " + ParRmsCurr,
                            "Proceed with change?", ValidationResult.IconType.question, ParRmsCurr);
                    }
                    break;

                case ElementRoles.DiodeRectifier:
                    {
                        Diode TempDiode = new Diode();
                        var ElementFound = TempDiode.PopulateFromElementID(NewElementGUID);

                        if (!ElementFound)
                            return new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                                "Element not found in database", "Error:", ValidationResult.IconType.error);

                        // A diode whose breakdown voltage is below the socket's maximum target
                        // voltage is refused.
                        if (TempDiode.BreakdownVoltage < ThisSocket.Target.VoltageMax)
                        {
                            Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                                "This diode will not meet the voltage requirements for this design. " +
                                "Voltage for this position = " +
                                Formatter.ConvertToUserFriendlyValue((ThisChannelSpec.Vout + ThisChannelSpec.VoRipple).ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts),
                                "Error:", ValidationResult.IconType.error);
                            return Results;
                        }

                        // The required current is the quantity of the part already in the socket
                        // times the larger Vin-case RMS current. Example: 2 parts and 1.5 A give 3
                        // A.
                        var MaxCurrent = ThisSocket.Component.Quantity * DesignCalculations.GetLarger(ThisSocket.ActualCalulatedWithVinMax.RMSCurrent, ThisSocket.ActualCalulatedWithVinMin.RMSCurrent);

                        int ParCurrReq;
                        // This finds the smallest count whose per-diode share is below the forward
                        // rating. Example: 3 A against a 1.2 A diode gives 3, 1.5, then 1, so 3
                        // diodes.
                        for (ParCurrReq = 1; ParCurrReq <= 10; ParCurrReq++) 
                        {
                            if (TempDiode.CurrentForward > MaxCurrent / ParCurrReq)
                                break;
                        }
                        if (ParCurrReq > 10)
                        {
                            Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                                "This diode will not meet the current requirementsfor this design. " +
                                "Current for this position = " +
                                Formatter.ConvertToUserFriendlyValue(MaxCurrent.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps),
                                "Error:", ValidationResult.IconType.error);
                            return Results;
                        }
                        Results = new ValidationResult(ValidationResult.DialogType.AllowChangeDisplayDialog,
                            "Minimum recommended Qty (Current Requirement) = " + ParCurrReq,
                            "Proceed with change?", ValidationResult.IconType.question, ParCurrReq);
                    }
                    break;

                case ElementRoles.Inductor:
                    {
                        Inductor TempInductor = new Inductor();
                        var ElementFound = TempInductor.PopulateFromElementID(NewElementGUID);
                        if (!ElementFound)
                            return new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                                "Element not found in database", "Error:", ValidationResult.IconType.error);

                        // The inductor is placed into the socket at quantity 1 and the design is
                        // recalculated, so the ripple and RMS figures below reflect this inductor.
                        // It stays in the socket whatever the outcome.
                        TempInductor.Quantity = 1;
                        ThisSocket.Component = TempInductor;
                        var stepResult = Update_Basic_Design_Calculations(ChannelNum, false, false);
                        if (!stepResult.Success)
                        {
                            Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange, "This inductor caused the basic design calculations to fail!", "Error:", ValidationResult.IconType.error);
                            Results.MessageText = Results.MessageText + "\n" + stepResult.UserMessage;
                            return Results;
                        }

                        var PeakToPeakCurrent = DesignCalculations.GetLarger(ThisSocket.ActualCalulatedWithVinMax.PeakToPeakCurrent, ThisSocket.ActualCalulatedWithVinMin.PeakToPeakCurrent);
                        // Peak current is IoutMax plus half the larger peak-to-peak ripple of the
                        // two Vin cases. Example: IoutMax 5 A and 2 A ripple need a saturation
                        // rating of at least 6 A.
                        if (TempInductor.SatCurrentRating < (_DesignSpecToUse.GetChannel(ChannelNum).IoutMax + PeakToPeakCurrent / 2))
                        {
                            Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                                "This inductor saturation current rating will not meet current requirements for this design. " +
                                "Current for this position = " +
                                Formatter.ConvertToUserFriendlyValue((PeakToPeakCurrent / 2 + _DesignSpecToUse.GetChannel(ChannelNum).IoutMax).ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps),
                                "Error:", ValidationResult.IconType.error);
                            return Results;
                        }


                        // The inductor's RMS rating must cover the larger RMS current of the two
                        // Vin calculations, otherwise the change is refused.
                        var RMSCurrent = DesignCalculations.GetLarger(ThisSocket.ActualCalulatedWithVinMax.RMSCurrent, ThisSocket.ActualCalulatedWithVinMin.RMSCurrent);

                        //Now that we have the spec. sheet current info, we must check against our calculations.
                        if (TempInductor.RMSCurrentRating < RMSCurrent)
                        {
                            //We need to tell the user you must be over...
                            Results = new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                                "This inductor RMS current rating will not meet current requirements for this design. Current for this position = " +
                                Formatter.ConvertToUserFriendlyValue(RMSCurrent.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps), "Error:", ValidationResult.IconType.error);
                            return Results;
                        }

                        //Now that we have the spec. sheet current info, we must check against our calculations.
                        if (TempInductor.Value < _Controller.InductanceMin && _Controller.InductanceMin != 0)
                        {
                            //We need to tell the user you must be over...
                            Results = new ValidationResult(ValidationResult.DialogType.AllowChangeDisplayDialog,
                                "This inductor value is less than the minimum recommended value for this design. " +
                                "Value recommended for this position >= " +
                                Formatter.ConvertToUserFriendlyValue(_Controller.InductanceMin.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Henrys), "Warning:", ValidationResult.IconType.warning);
                            return Results;
                        }


                        // The controller's maximum recommended inductance is checked next, again
                        // skipped when it is zero.
                        if (TempInductor.Value > _Controller.InductanceMax && _Controller.InductanceMax != 0)
                        {
                            //We need to tell the user you must be under...
                            Results = new ValidationResult(ValidationResult.DialogType.AllowChangeDisplayDialog,
                                "This inductor value is greater than the maximum recommended value for this design. Value recommended for this position <= " +
                                Formatter.ConvertToUserFriendlyValue(_Controller.InductanceMax.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Henrys), "Warning:", ValidationResult.IconType.warning);
                            return Results;
                        }

                        // The final check uses the socket's own calculated minimum inductance.
                        if (TempInductor.Value < ThisSocket.Target.ValueMin)
                        {
                            Results = new ValidationResult(ValidationResult.DialogType.AllowChangeDisplayDialog,
                                "This inductor value is less than the minimum calculated value for this design. Minimum calculated value for this position >= " +
                                Formatter.ConvertToUserFriendlyValue(ThisSocket.Target.ValueMin.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Henrys), "Warning:", ValidationResult.IconType.warning);
                            return Results;
                        }
                        // An inductor that passes every check gets a default result.
                        Results = new ValidationResult();

                    }
                    break;
                case ElementRoles.MosFETHighSide:
                case ElementRoles.MosFETLowSide:
                    {
                        MosFET TempFET = new MosFET();
                        var ElementFound = TempFET.PopulateFromElementID(NewElementGUID);

                        if (!ElementFound)
                            return new ValidationResult(ValidationResult.DialogType.DontAllowChange,
                                "Element not found in database", "Error:", ValidationResult.IconType.error);

                        // The helper also writes the FET into the socket and recalculates the
                        // channel.
                        Results = ValidatePartChangeRequestMosFET(ChannelNum, RoleToChange, TempFET);
                    }
                    break;
            }
            return Results;
        }

        public OperationResult ChangeComponent(int SchematicPosition, Element NewElement, bool UpdateDatabase)
        {
            // The part at the schematic position is replaced with no validation. When
            // UpdateDatabase is set, that position is saved through the xref table and the save
            // result is returned; otherwise success is reported.
            UpdateElementByPosition(SchematicPosition, NewElement);

            if (UpdateDatabase)
                return SaveUpdateDesignElementsInDesignElementXRefTable(SchematicPosition);

            return new OperationResult(true, "Element Changed");
        }

        /// <summary>
        /// Provides get access to the part for a particular position
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="theRole"></param>
        /// <returns></returns>
        public Element GetComponet(int channel, ElementRoles theRole)
        {
            // Returns whatever the channel's socket holds for the role.
            return Channels.getSocketComponent(channel, theRole);
        }

        public Element GetComponent(int Position)
        {
            // Null is returned when no socket matches the position.
            Element e = null;
            Socket s = this.Channels.getSocket(Position);

            if (s != null)
                e = s.Component;

            return e;
        }
        /// <summary>
        /// Call this routine to change out a particular component in the design.
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="theRole"></param>
        /// <param name="NewElement"></param>
        /// <param name="UpdateDatabase"></param>
        public OperationResult ChangeComponent(int channel, ElementRoles theRole, Element NewElement, bool UpdateDatabase)
        {
            // The element is replaced by role first, and a failure there is returned unchanged.
            OperationResult stepResult = UpdateElementByRole(channel, theRole, NewElement);

            if (!stepResult.Success)
                return stepResult;

            // The position is resolved after the update, so a -1 here reports failure even though
            // the element change has already been applied.
            var SchematicPosition = GetPartPositionByRole(channel, theRole);

            if (SchematicPosition == -1)
                return new OperationResult(false, "Role not in Design");

            if (UpdateDatabase)
                return SaveUpdateDesignElementsInDesignElementXRefTable(SchematicPosition);

            return new OperationResult(true, "Element Changed");
        }

        /// <summary>
        /// This routine forces a compensation change (User has changed output capacitors
        /// so we have to calculate new compensation parts.
        /// This should only be done if the user has not manually selected the cap.
        /// </summary>
        public OperationResult UpdateCompensation(int ChannelNum)
        {
            OperationResult Results;

            // A channel whose compensation is locked is left untouched, and the call still reports
            // success.
            if (isCompensationLocked(ChannelNum))
            {
                Results = new OperationResult(true, "Didn't update compensation because it is locked by user.");

                return Results;
            }

            // Each step's user message is appended to this result. The first failing step sets
            // Success to false, adds a halt note and returns, so later steps do not run.
            Results = new OperationResult(true, "Started compensation design change");

            /// Calculate compensation based on current design
            OperationResult stepResult = CalculateSpecForCompensationSelection(_DesignSpecToUse, ChannelNum, _DesignPref);

            if (!stepResult.Success)
            {
                Results.AddToUserMessage("Error in compensation calculation.");
                Results.AddToUserMessage(stepResult.UserMessage);
                Results.AddToUserMessage("Design change halted.");
                Results.Success = false;

                return Results;
            }

            Results.AddToUserMessage(stepResult.UserMessage);

            /// Select components for the compensation network
            stepResult = SelectCompensationComponents(_DesignSpecToUse, ChannelNum, _DesignCalcs);

            if (!stepResult.Success)
            {
                Results.AddToUserMessage("Error in selecting compensation components.");
                Results.AddToUserMessage(stepResult.UserMessage);
                Results.AddToUserMessage("Design change halted.");
                Results.Success = false;

                return Results;
            }

            Results.AddToUserMessage(stepResult.UserMessage);

            ///Save the compensation network to the design
            stepResult = SaveUpdateDesignElementsInDesignElementXRefTable();

            if (!stepResult.Success)
            {
                Results.AddToUserMessage("Error in updating parts from Design Element Xref table.");
                Results.AddToUserMessage(stepResult.UserMessage);
                Results.AddToUserMessage("Design change halted.");
                Results.Success = false;

                return Results;
            }

            Results.AddToUserMessage(stepResult.UserMessage);

            return Results;
        }

        /// <summary>
        /// This routine forces a Snubber Circuit RC change (User enables
        /// or disables the Snubber Circuit RC)
        /// </summary>
        /// 
        public OperationResult UpdateSnubberCircuitRC(int ChannelNum, bool Enable, string NewResitorName, string NewCapacitorName)
        {
            // This follows the same step pattern: the snubber spec is calculated for Enable,
            // components are selected, they are renamed, and then they are saved.
            OperationResult Results = new OperationResult(true, "Started Snubber Circuit Design Change");

            //Calculate the Spec for Snubber Circuit
            OperationResult stepResult = CalculateSpecForSnubberRCCircuit(ChannelNum, Enable);

            if (!stepResult.Success)
            {
                Results.AddToUserMessage("Error in Snubber Circuit Calculation.");
                Results.AddToUserMessage(stepResult.UserMessage);
                Results.AddToUserMessage("Design change halted.");
                Results.Success = false;

                return Results;
            }

            Results.AddToUserMessage(stepResult.UserMessage);

            /// Select components for the Snubber Circuit
            stepResult = SelectSnubberRCCircuit(ChannelNum);

            if (!stepResult.Success)
            {
                Results.AddToUserMessage("Error in selecting snubber components.");
                Results.AddToUserMessage(stepResult.UserMessage);
                Results.AddToUserMessage("Design change halted.");
                Results.Success = false;

                return Results;
            }

            Results.AddToUserMessage(stepResult.UserMessage);

            //Select the Name and Value for the Resistor and Capacitor
            this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorSnubber).RefDes = NewResitorName;
            this.Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorSnubber).RefDes = NewCapacitorName;

            //Save the snubber circuit to the design
            stepResult = SaveUpdateDesignElementsInDesignElementXRefTable();

            if (!stepResult.Success)
            {
                Results.AddToUserMessage("Error in updating parts from Design Element Xref table.");
                Results.AddToUserMessage(stepResult.UserMessage);
                Results.AddToUserMessage("Design change halted.");
                Results.Success = false;

                return Results;
            }

            Results.AddToUserMessage(stepResult.UserMessage);

            return Results;
        }
        /// <summary>
        /// This routine is overridden for each design to generate the appropriate netlist of the parts.
        /// </summary>
        /// <param name="NetList"></param>
        /// <returns></returns>
        public virtual OperationResult GetNetList(out string NetList)
        {
            // The base implementation reports failure with an empty netlist; designs that support
            // netlists override it.
            OperationResult Results = new OperationResult(false, "Not yet supported for this device.");
            NetList = "";
            return Results;
        }
    }
}
