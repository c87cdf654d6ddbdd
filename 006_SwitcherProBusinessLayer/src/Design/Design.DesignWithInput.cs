/*
 * Builds a complete switching-regulator design for one controller part. It loads the controller,
 * then for each channel runs a fixed sequence of spec calculations and part selections. Each step
 * returns an OperationResult whose message is appended to the shared _designOutput log. Any failed
 * step adds primary messages and returns that log at once, so the caller gets a partial record and
 * the closing DesignId assignment never runs. Steps pass data through instance fields such as
 * _DesignSpecToUse, _DesignCalcs, _Controller, Channels and _DesignMessages, so their order
 * matters: later calculations read parts and results left by earlier ones. After all channels,
 * extra components are added and collected errors or warnings can still halt the run; otherwise
 * the design is saved and its ID is returned.
 */
using System;
using System.Linq;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.ElementDataSetTableAdapters;
using JalroBex.ProTools;
using SwitcherPro2008.DataSets.Core;
using ElementDataSet = SwitcherPro2008.DataSets.Core.ElementDataSet;
using SwitcherPro.BehaviorErrors;
using JalroBex.ProTools.PartsLibrary;
using JalroBex.ProTools.Elements;

namespace SwitcherPro.BusinessLayer.Design
{
    public partial class Design
    {
        #region Design Entrance Functions
        /// <summary>
        /// Entry point for an automatic design. It returns a DesignOutput holding the running
        /// message log and, only on full success, the saved design's ID. DesignSpec and DesignPref
        /// are passed by ref and copied into fields at the start of every channel iteration, so
        /// each channel starts from the caller's values. Every halting path returns the same
        /// _designOutput instance, except a missing controller, which returns a fresh DesignOutput.
        /// </summary>
        public DesignOutput DesignWithInput(Guid UserID, int FolderID, string NewDesignName, Guid ControllerGUIDToDesignWith, ref DesignInputNullable DesignSpec, ref DesignPreference DesignPref)
        {
            // The start time is kept in t for two uses: the opening message and the total-duration
            // message written after a successful save.
            DateTime t = DateTime.Now;
            // A new log is created on every call, so messages from an earlier run on this instance
            // are not carried into this one.
            _designOutput = new DesignOutput("Design " + NewDesignName + " Started at " + t.ToShortDateString() + ", " + t.ToLongTimeString() + ".");
            // r is reused by every step below and is overwritten each time, so it only ever holds
            // the most recent step's outcome.
            OperationResult r;
            bool tf;
            #region Populate the controller
            // The controller is loaded by element GUID, and its Quantity is forced to 1 before the
            // lookup result is checked.
            Controller c = new Controller();
            tf = c.PopulateFromElementID(ControllerGUIDToDesignWith);
            c.Quantity = 1;
            // If the controller is missing, the method returns a new DesignOutput holding only
            // this text, so the "Started at" message already written to _designOutput is not
            // returned.
            if (!tf)
                return new DesignOutput("Controller not found in the database.");
            // The channel sockets are built from the controller first. Only then is the controller
            // placed in channel 0's Controller socket, and that order must be kept.
            PopulateSocketsInDesignChannels(c);
            Channels.setSocketComponent(0, ElementRoles.Controller, c);
            // This announcement is added after the controller is placed in its socket, ahead of
            // any per-channel work.
            _designOutput.AddUserMessage("\n" + _Controller.PartNumber + " selected for this design.");
            #endregion
            #region Design channels loop
            // Every channel is designed in turn with the same input spec. With zero channels the
            // loop is skipped and flow goes straight to extra components, the error check and
            // saving.
            int DesignChannels = GetDefualtNumberOfChannels();
            for (int i = 0; i < DesignChannels; i++)
            {
                // The channel's status is reset to NotStarted. A halt partway through leaves it at
                // whatever status it last reached.
                Channels.getCalculation(i).ChangeDesignStatus(DesignStatus.NotStarted);
                _designOutput.AddUserMessage(String.Format("\nStarting design for Channel {0}...", i));
                // These fields are reassigned on every iteration, so each channel reads the
                // caller's values, not anything a previous channel changed through them.
                _DesignPref = DesignPref;
                _DesignSpecUserInput = DesignSpec;
                // Channel-specific adjustments are applied to the user input before defaults fill
                // in the gaps, so they take effect wherever the user left a value null.
                DesignInputAdjustments(i, _DesignSpecUserInput);
                // Any field still null is taken from _DesignSpecDefaults. The resulting
                // _DesignSpecToUse is the spec every calculation and selection below reads.
                _DesignSpecToUse = _DesignSpecUserInput.GetNonNullVersion(_DesignSpecDefaults);
                // The effective inputs are recorded before validation, so they are kept even if
                // the checks below halt the design.
                RecordDesignInputs();
                #region Basic input checks
                //////////////////////////////////////////////////////////
                ///////// BASIC INPUT CHECKS//////////////
                ///////////////////////////////////////////////////////////
                r = DesignInputChecks();
                // This is the pattern for every step: on failure, a header, the step's own message
                // and "Design halted." go in as PrimaryMessage and the log is returned; on
                // success, the step's message is added with the default type.
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Design inputs failed basic checks.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region Basic precalcs
                // Basic per-channel figures needed for part selection are computed here, before
                // any part is chosen.
                r = PreCalculate_Basic_Design_Information_For_Part_Selection(_DesignSpecToUse, i);
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Unable to precalculate basic information for this design. ", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region Mosfet Select
                //////////////////////////////////////////////////////////	
                ///////		MOSFET SELECT  /////////////
                ///////////////////////////////////////////////////////////	
                Channels.getCalculation(i).ChangeDesignStatus(DesignStatus.StartedComponentSelection);
                // Parts built into the controller are placed straight from the database, before
                // the inductor is sized. External MOSFETs are instead specified and selected
                // later, after the capacitors.
                if (_Controller.MosFETInternalHighSide)
                {
                    MosFET mf1 = GetInternalMosfetByChannelAndRole(i, ElementRoles.MosFETHighSide);
                    // A null result means the controller declares an internal high-side device
                    // that cannot be found, and the design stops.
                    if (mf1 == null)
                    {
                        _designOutput.AddUserMessage("The controller specifies an internal high-side MOSFET that is not available in the database. ", DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                        return _designOutput;
                    }
                    Channels.getSocket(i, ElementRoles.MosFETHighSide).Component = mf1;
                }
                // IsSynchronous is read after the precalculation step. An internal low-side MOSFET
                // is placed only when the channel is synchronous and the controller declares one.
                if ((_DesignCalcs.IsSynchronous) && (_Controller.MosFETInternalLowSide))
                {
                    MosFET mf2 = GetInternalMosfetByChannelAndRole(i, ElementRoles.MosFETLowSide);
                    if (mf2 == null)
                    {
                        _designOutput.AddUserMessage("The controller specifies an internal low-side MOSFET that is not available in the database. ", DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                        return _designOutput;
                    }
                    Channels.getSocket(i, ElementRoles.MosFETLowSide).Component = mf2;
                }
                #endregion
                #region Inductor Select
                //////////////////////////////////////////////////////////	
                ///////		INDUCTOR SELECT  /////////////
                ///////////////////////////////////////////////////////////	
                r = CalculateInductorSpecsForInductorSelection(_DesignSpecToUse, i, _DesignPref);
                // Inductor sizing happens in two phases: compute the spec from the effective input
                // and preferences, then select a part from it using _DesignCalcs.
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Unable to calculate inductor spec for this design. ", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                // Selection receives _DesignCalcs as it stands after the precalculation and spec
                // steps, so those two steps must run first.
                r = SelectInductor(_DesignSpecToUse, i, _DesignCalcs);
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Unable to select an inductor for this design. ", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region Basic Design Calculations
                //////////////////////////////////////////////////////////	
                ///////   BASIC DESIGN CALCULATIONS  /////////////
                ///////   (0-DC RESISTANCE, 1-D, 2-PEAK DUTY, 3-CEIL D)   ///////
                ///////////////////////////////////////////////////////////	
                r = Update_Basic_Design_Calculations(i, false, false);
                // The basic calculations are rerun with the chosen inductor so later capacitor and
                // switch specs see its effect. A failure here is blamed on the inductor choice.
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Selected inductor caused design calculations to fail.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region Bulk Capacitor Select
                //////////////////////////////////////////////////////////	
                ///////	   BULK CAPACITORS SELECT	/////////////
                ///////////////////////////////////////////////////////////	
                ElementSpecification Targ_CODM1;
                // Up to ten attempts are made at the bulk output capacitor. Each passes its
                // attempt number j into the spec calculation. A spec failure halts at once, while
                // a selection failure is only logged as a GeneralMessage and the next j is tried.
                // For example, if selections 1 and 2 fail and 3 succeeds, two general messages are
                // logged and the loop breaks with attempt 3's target in place.
                for (int j = 1; j <= 10; j++)
                {
                    r = PartSpecificationCapacitorOutputBulk.CalculateSpecForOutputCapacitor(out Targ_CODM1, _Controller, j,
                                     _DesignSpecToUse, _DesignCalcs, Channels, i, ElementRoles.CapacitorOutBulk);
                    if (!r.Success)
                    {
                        _designOutput.AddUserMessage("Unable to calculate output capacitor spec for this design. ", DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                        return _designOutput;
                    }
                    _designOutput.AddUserMessage(r.UserMessage);
                    // The target is stored on the socket before selection is tried. If all ten
                    // attempts fail, the socket is left holding the tenth target.
                    Channels.getSocket(i, ElementRoles.CapacitorOutBulk).Target = Targ_CODM1;
                    r = SelectCapacitorOutput(Targ_CODM1, _DesignSpecToUse, i, _DesignCalcs);
                    if (!r.Success)
                        _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.GeneralMessage);
                    else
                    {
                        _designOutput.AddUserMessage(r.UserMessage);
                        break;
                    }
                }
                // Success after the loop is judged by whether the socket received a component, not
                // by r, so a part placed in that socket before the loop would also pass this
                // check.
                if (Channels.getSocketComponent(i, ElementRoles.CapacitorOutBulk) == null)
                {
                    _designOutput.AddUserMessage("Unable to select a bulk output cap for this design.");
                    // The type hint uses the raw user input, not the defaulted spec. It appears
                    // only when the user actually named capacitor types.
                    if (_DesignSpecUserInput.OutputCapacitorTypes != null)
                        _designOutput.AddUserMessage("The capacitor selected is of type : " + _DesignSpecUserInput.OutputCapacitorTypes + ". Please try some other capacitor types from Advanced Input option for better results. ",
                            DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted because no capacitors could be found to meet the design specifications. ",
                            DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                #endregion
                #region High Freq Cap Select
                //////////////////////////////////////////////////////////	
                ///////	   HIGH FREQUENCY CAPACITORS	/////////////
                ///////////////////////////////////////////////////////////	
                r = CalculateCapacitorSpecForOutputCapacitorHighFreqSelection(_DesignSpecToUse, i, _DesignPref);
                // A failure in the high-frequency output capacitor spec halts with just the step's
                // own message, with no header or "Design halted." line.
                if (!r.Success)
                {
                    //Not having a high-freq cap may be a problem, but there aren't enough cases yet to make a definite determination.
                    //For now, I'm going to leave it as if this should be raised as an error.
                    _designOutput.AddUserMessage(r.UserMessage,DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);

                // The high-frequency output capacitor is chosen after the bulk capacitor, so its
                // selection can take the bulk part into account.
                r = SelectCapacitorOutputHighFreq(_DesignSpecToUse, i, _DesignCalcs);
                if (!r.Success)
                {
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region bulk select revisit
                //REVISIT BULK CAPACITOR DECISION IF LOW ESR WAS NEEDED

                if (ReselectLowESRBulkCap())
                {
                    // When ReselectLowESRBulkCap reports that a low-ESR bulk part is needed, the
                    // existing target is read, a respecified target is stored on the socket, and
                    // selection is run again.
                    ElementSpecification TargOut = Channels.getSocket(i, ElementRoles.CapacitorOutBulk).Target;
                    Channels.getSocket(i, ElementRoles.CapacitorOutBulk).Target = RespecifyBulkCap(TargOut);
                    r = SelectCapacitorOutput(TargOut, _DesignSpecToUse, i, _DesignCalcs);
                    if (!r.Success)
                    {
                        // A failed reselection is reported through
                        // ReportUnsuccessfulOutputCapSelection, which receives the log by ref.
                        ReportUnsuccessfulOutputCapSelection(ref _designOutput);
                        return _designOutput;
                    }
                }
                #endregion
                #region Upper Mosfet Select
                //////////////////////////////////////////////////////////	
                ///////		UPPER MOSFET SELECT  /////////////
                ///////////////////////////////////////////////////////////	
                //Calculate the MOSFET spec
                if (!_Controller.MosFETInternalHighSide)
                {
                    // Both external MOSFET specs are calculated before either one is selected. A
                    // device inside the controller skips its spec and selection, because it was
                    // placed earlier.
                    r = CalculateMosFETSpecForUpperFETSelection(_DesignSpecToUse, i, _DesignPref);
                    if (!r.Success)
                    {
                        _designOutput.AddUserMessage("Unable to calculate high-side MOSFET spec for this design. ", DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                        return _designOutput;
                    }
                    _designOutput.AddUserMessage(r.UserMessage);
                }
                // A low-side spec is needed only for a synchronous channel whose controller has no
                // internal low-side switch.
                if ((_DesignCalcs.IsSynchronous) && (!_Controller.MosFETInternalLowSide))
                {
                    r = CalculateMosFETSpecForLowerFETSelection(_DesignSpecToUse, i, _DesignPref);
                    if (!r.Success)
                    {
                        _designOutput.AddUserMessage("Unable to calculate low-side MOSFET spec for this design. ", DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                        return _designOutput;
                    }
                    _designOutput.AddUserMessage(r.UserMessage);
                }
                //Now try to select the MOSFET
                if (!_Controller.MosFETInternalHighSide)
                {
                    // High-side selection runs only for an external switch. It reads the spec
                    // stored by the calculation step above.
                    r = SelectMosFETUpper(_DesignSpecToUse, i, _DesignCalcs);
                    if (!r.Success)
                    {
                        _designOutput.AddUserMessage("Unable to select a high-side MOSFET for this design. ", DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                        return _designOutput;
                    }
                    _designOutput.AddUserMessage(r.UserMessage);
                }
                #endregion
                #region Lower Mosfet Select
                //////////////////////////////////////////////////////////	
                ///////		LOWER MOSFET SELECT  /////////////
                ///////////////////////////////////////////////////////////	
                if (_DesignCalcs.IsSynchronous)
                {
                    //We only need to select a low-side MOSFET if we are told that the controller
                    //doesn't integrate that.
                    if (!_Controller.MosFETInternalLowSide)
                    {
                        // This selects an external low-side switch for a synchronous channel.
                        r = SelectMosFETLower(_DesignSpecToUse, i, _DesignCalcs);
                        if (!r.Success)
                        {
                            _designOutput.AddUserMessage("Unable to select a low-side MOSFET for this design. ", DesignMessageTypes.PrimaryMessage);
                            _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                            _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                            return _designOutput;
                        }
                        _designOutput.AddUserMessage(r.UserMessage);
                    }
                }
                else
                {
                    // On a non-synchronous channel that still has a low-side socket (position not
                    // -1), the socket is filled with the database part numbered "EmptyMosFET".
                    // This keeps the socket from being left without a component.
                    if (GetPartPositionByRole(i, ElementRoles.MosFETLowSide) != -1)
                    {
                        ElementsTableAdapter taEmptyMosFET = new ElementsTableAdapter();
                        ElementDataSet.ElementsDataTable dtEmptyMosFET = taEmptyMosFET.GetDataByPartNumber("EmptyMosFET");
                        // If several rows match the part number, the first one is used. If none
                        // match, the design halts.
                        if (dtEmptyMosFET.Rows.Count > 0)
                        {
                            MosFET l = new MosFET();
                            // The placeholder gets quantity 1, and the result of
                            // PopulateFromElementID is not checked here.
                            l.PopulateFromElementID(dtEmptyMosFET[0].GUID);
                            l.Quantity = 1;
                            Channels.getSocket(i, ElementRoles.MosFETLowSide).Component = l;
                        }
                        else
                        {
                            _designOutput.AddUserMessage("Empty MOSFET not found in the database.", DesignMessageTypes.PrimaryMessage);
                            _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                            return _designOutput;
                        }
                    }
                }
                #endregion
                #region Diode Rectifier Select
                //////////////////////////////////////////////////////////	
                ///////		DIODE RECTIFIER SELECT  /////////////
                ///////////////////////////////////////////////////////////	
                //If we are non-synchronous, we should select a rectifier diode.
                if (!_DesignCalcs.IsSynchronous)
                {
                    // A non-synchronous channel needs a rectifier diode in place of the low-side
                    // switch. It follows the same spec-then-select pattern.
                    r = CalculateDiodeSpecForRectifierDiodeSelection(_DesignSpecToUse, i, _DesignPref);
                    if (!r.Success)
                    {
                        _designOutput.AddUserMessage("Unable to dalculate rectifierd diode spec for this design. ", DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                        return _designOutput;
                    }
                    _designOutput.AddUserMessage(r.UserMessage);
                    // Diode selection reads the spec stored by the calculation just above.
                    r = SelectDiodeRectifier(_DesignSpecToUse, i, _DesignCalcs);
                    if (!r.Success)
                    {
                        _designOutput.AddUserMessage("Unable to select a rectifier diode for this design. ", DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                        return _designOutput;
                    }
                    _designOutput.AddUserMessage(r.UserMessage);
                }
                else
                {
                    // On a synchronous channel that has a rectifier socket, an "EmptyDiode"
                    // placeholder is loaded in the same way as the empty MOSFET.
                    if (GetPartPositionByRole(i, ElementRoles.DiodeRectifier) != -1)
                    {
                        ElementsTableAdapter taEmptyDiode = new ElementsTableAdapter();
                        ElementDataSet.ElementsDataTable dtEmptyDiode = taEmptyDiode.GetDataByPartNumber("EmptyDiode");
                        if (dtEmptyDiode.Rows.Count > 0)
                        {
                            Diode l = new Diode();
                            l.PopulateFromElementID(dtEmptyDiode[0].GUID);
                            l.Quantity = 1;
                            Channels.getSocket(i, ElementRoles.DiodeRectifier).Component = l;
                        }
                        else
                        {
                            // A missing placeholder part halts the design, just as a missing empty
                            // MOSFET does.
                            _designOutput.AddUserMessage("Empty diode not found in the database.", DesignMessageTypes.PrimaryMessage);
                            _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                            return _designOutput;
                        }
                    }
                }
                #endregion
                #region Basic Design Calculations
                //////////////////////////////////////////////////////////	
                ///////	   FULL-BRIDGE CALCULATIONS  /////////////
                ///////   (0-DC RESISTANCE, 1-D, 2-PEAK DUTY, 3-CEIL D)   ///////
                /////// (PART SELECTIONS CAN CHANGE THE PREVIOUS ONES) ///////
                ///////////////////////////////////////////////////////////	
                r = Update_Basic_Design_Calculations(i, false, false);
                // This is the third recalculation. It accounts for the chosen switches or
                // rectifier, which change the values worked out after the inductor was selected.
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Selected switches/rectifiers caused design calculations to fail.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region Input Capacitor Select
                //////////////////////////////////////////////////////////	
                ///////		INPUT CAPACITOR SELECT  /////////////
                ///////////////////////////////////////////////////////////	
                r = SelectCapacitorInputBulk(_DesignSpecToUse, _DesignCalcs);
                // The bulk input capacitor is selected directly, with no separate spec step before
                // it.
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Unable to select a bulk input capacitor for this design. ", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region High Freq Cap Select
                //////////////////////////////////////////////////////////	
                ///////	   HIGH FREQUENCY CAPACITORS	/////////////
                ///////////////////////////////////////////////////////////	
                for (int j = 1; j <= 20; j++)
                {
                    // Up to twenty attempts are made at the high-frequency input capacitor, each
                    // passing its attempt number j to the spec calculation. A spec failure halts
                    // at once. A selection failure logs the message with the default type (not
                    // GeneralMessage, as in the output loop) and moves on to the next j.
                    r = CalculateCapacitorSpecForInputCapacitorHighFreqSelection(_DesignSpecToUse, i, _DesignPref, j);
                    if (!r.Success)
                    {
                        _designOutput.AddUserMessage("Unable to Calculate High Freq Input Capacitor Spec for this design. ", DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                        _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                        return _designOutput;
                    }
                    _designOutput.AddUserMessage(r.UserMessage);
                    r = SelectCapacitorInputHighFreq(_DesignSpecToUse, i, _DesignCalcs);
                    if (!r.Success)
                        _designOutput.AddUserMessage(r.UserMessage);
                    else
                    {
                        _designOutput.AddUserMessage(r.UserMessage);
                        break;
                    }
                }
                // As with the output bulk loop, success is judged by whether the socket holds a
                // component once the attempts are used up.
                if (Channels.getSocketComponent(i, ElementRoles.CapacitorInHighFreq) == null)
                {
                    _designOutput.AddUserMessage("Unable to select a high-freq input cap for this Design.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                #endregion
                #region Timing Resistor Select
                //////////////////////////////////////////////////////////	
                ///////     TIMING RESISTOR CALCULATION  /////////////
                ///////////////////////////////////////////////////////////	
                r = CalculateResistorSpecForTimingResistor(i);
                // The timing resistor is specified and then selected for this channel, using only
                // the channel index and state already held in fields.
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to calculate a timing-resistor specificaiton.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                // Selection reads the spec produced by the preceding calculation, so the two calls
                // stay in this order.
                r = SelectResistorForTimingResistor(i);
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select a timing-resistor from the database.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region Sync Resistor Calculation
                //////////////////////////////////////////////////////////	
                ///////     SYNC RESISTOR CALCULATION  /////////////
                ///////////////////////////////////////////////////////////	
                r = CalculateResistorSpecForSyncResistor(i);
                // The sync resistor follows the same spec-then-select pattern, keyed only by
                // channel index.
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to calculate a sync resistor specificaiton.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                // Selection runs only after a successful spec calculation, because a failed spec
                // halts before this point.
                r = SelectResistorForSyncResistor(i);
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select a sync resistor from the database.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region Current Limit Resistor Select
                //////////////////////////////////////////////////////////	
                ///////     CURRENT LIMIT RESISTOR CALCULATION  /////////////
                ///////////////////////////////////////////////////////////	
                r = CalculateResistorSpecForCurrentLimitResistor(i);
                // The current-limit resistor spec and selection come after the switches and
                // sense-related calculations, which are already fixed by this point.
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to calculate a current limit resistor specificaiton.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                // This selects the current-limit resistor from the database, using the spec just
                // computed.
                r = SelectResistorForCurrentLimitResistor(i);
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select a current limit resistor from the database.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region RC Snubber Circuit Calculation
                //////////////////////////////////////////////////////////	
                ///////     RC SNUBBER CIRCUIT SELECTION	            /////////////
                ///////////////////////////////////////////////////////////	
                r = CalculateSpecForSnubberRCCircuit(i, false);
                // The RC snubber spec is calculated with the second argument set to false, then
                // its components are selected.
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to calculate an RC snubber circuit specificaiton.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                // Selecting the snubber circuit reads the spec stored by the preceding call.
                r = SelectSnubberRCCircuit(i);
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select an RC snubber circuit from the database.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region Slow Start Calculation
                //////////////////////////////////////////////////////////	
                ///////     SLOW START COMPONENT SELECTION	      /////////////
                ///////////////////////////////////////////////////////////	
                r = CalculateSpecForSlowStartComponentSelection(i);
                // Slow-start components are specified and then selected for this channel.
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to calculate a slow-start component specificaiton.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                // Slow-start selection uses the spec just calculated. Any failure halts the whole
                // design, not just this channel.
                r = SelectSlowStartComponents(i);
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select a slow-start component from the database.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region UVLO Component Selection
                //////////////////////////////////////////////////////////	
                ///////     UVLO COMPONENT SELECTION                /////////////
                ///////////////////////////////////////////////////////////	
                r = CalculateSpecForUVLOComponentSelection(i);
                // UVLO components follow the same two-phase pattern.
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to calculate a UVLO component specificaiton.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                // UVLO part selection reads the UVLO spec stored by the calculation above.
                r = SelectUVLOComponents(i);
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select UVLO components from the database.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion 
                #region Current Sense Resistor Calculation
                //////////////////////////////////////////////////////////	
                ///////     CURRENT SENSE RESISTOR SELECTION	/////////////
                ///////////////////////////////////////////////////////////	
                r = CalculateSpecForResistorCurrentSense(i);
                // The current-sense resistor is specified and then selected for this channel.
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to calculate a current sense resistor specificaiton.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                // Selecting the sense resistor reads the spec stored by the preceding calculation.
                r = SelectResistorCurrentSense(i);
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select current sense resistor from the database.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region Compensation Components Selection
                //////////////////////////////////////////////////////////	
                ///////  COMPENSATION COMPONENTS SELECTION	/////////////
                ///////////////////////////////////////////////////////////	
                r = CalculateSpecForCompensationSelection(_DesignSpecToUse, i, DesignPref);
                // The compensation spec is passed the DesignPref parameter directly; it was copied
                // to _DesignPref at the top of this iteration. Compensation comes late because it
                // depends on the power-stage parts already chosen.
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Error in compensation calculation.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                // Compensation parts are selected from the spec computed just above, using
                // _DesignCalcs.
                r = SelectCompensationComponents(_DesignSpecToUse, i, _DesignCalcs);
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Error in selecting compensation components.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region Decoupling Calculations
                //////////////////////////////////////////////////////////	
                ///////     DECOUPLING COMPONENTS SELECTION	/////////////
                ///////////////////////////////////////////////////////////	
                r = Decouple(i);
                // Decouple places standard decoupling parts for the channel. Its failure message
                // refers to standard parts.
                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select sandard parts in Decouple. ", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion
                #region Final Recalculations
                //.........................................
                //		FINAL RECALCULATIONS	
                //.........................................
                Channels.getCalculation(i).ChangeDesignStatus(DesignStatus.FinishedComponentSelection);
                // The messages held for channel i are cleared before the final recalculation. The
                // error and warning check after the loop therefore sees what this last pass
                // produces for the channel, not what earlier intermediate passes logged.
                _DesignMessages.ClearAll(i);
                // This is the final basic recalculation, run with every part in place. Its
                // messages feed _DesignMessages for the checks after the loop.
                r = Update_Basic_Design_Calculations(i, false, false);

                if (!r.Success)
                {
                    _designOutput.AddUserMessage("Final component selections caused the design to fail the basic design calculations.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }
                _designOutput.AddUserMessage(r.UserMessage);
                #endregion //End of Final Recalculations

                // DesignComplete is set only when every step for the channel succeeded. Any halt
                // returns before reaching here.
                Channels.getCalculation(i).ChangeDesignStatus(DesignStatus.DesignComplete);
            }//End of for(int i=0;i<DesignChannels;i++)
            #endregion
            #region Extra Components and Check Design Errors

            // Extra components are added once, after all channels are designed and before errors
            // are checked.
            SetExtraComponents();
            // The DesignErrors instance supplies the FailOnError and FailOnWarning switches that
            // decide whether collected messages block saving.
            DesignErrors del = new DesignErrors();
            bool showErrorFlag = false;

            // The wording defaults to the warning case and is changed to "an error-" only when
            // errors trigger the halt. For example, with FailOnError on and errors present, the
            // message reads "...could not successfully build an error-free design...".
            string showErrorFlagString = "a warning-";
            _DesignMessages.DesignHasErrors();
            _DesignMessages.DesignHasWarnings();
            // Errors are checked first. If FailOnError is off but errors exist, and FailOnWarning
            // is on with warnings present, the halt still happens, using the warning wording.
            if (del.FailOnError && _DesignMessages.DesignHasErrors())
            {
                showErrorFlag = true; showErrorFlagString = "an error-";
            }
            else if (del.FailOnWarning && _DesignMessages.DesignHasWarnings())
            {
                showErrorFlag = true;
            }
            else
            {
                // If neither switch applies, the design goes on to be saved even when errors or
                // warnings were recorded.
                showErrorFlag = false;
            }

            if (showErrorFlag)
            {
                _designOutput.AddUserMessage("Error building the design. The designer could not successfully build "
                    + showErrorFlagString + "free design with this device and these inputs.",
                    DesignMessageTypes.PrimaryMessage);
                // Only messages of type Error or Warning are copied to the log, each prefixed with
                // its type name, for example "Warning: " followed by the text.
                foreach (DesignMessage m in _DesignMessages.GetAll())
                {
                    if (m.Type == DesignMessage.DesignMessageTypes.Error || m.Type == DesignMessage.DesignMessageTypes.Warning)
                        _designOutput.AddUserMessage(m.Type + ": " + m.Text, DesignMessageTypes.PrimaryMessage);
                }

                _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                return _designOutput;
            }

            #endregion
            #region Update Database
            // The design is saved only after every channel succeeded and the error check passed,
            // so the database never receives a design that halted earlier in this method.
            r = SaveNewDesignToDatabase(UserID, FolderID, NewDesignName);
            if (!r.Success)
            {
                _designOutput.AddUserMessage("Designer failed to update the database with the design.", DesignMessageTypes.PrimaryMessage);
                _designOutput.AddUserMessage(r.UserMessage, DesignMessageTypes.PrimaryMessage);
                _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                return _designOutput;
            }
            _designOutput.AddUserMessage(r.UserMessage);
            #endregion

            DateTime te = DateTime.Now;
            _designOutput.AddUserMessage("Design " + NewDesignName + " finished at " + te.ToShortDateString() + ", " + te.ToLongTimeString() + ".");
            // Subtracting the two times gives a TimeSpan, printed in its default format. For
            // example, a run of 1.5 seconds appears as "00:00:01.5000000".
            _designOutput.AddUserMessage("Total design time = " + te.Subtract(t));
            // DesignID is read only after the save succeeded, and it is the only place the
            // output's DesignId is set in this method.
            _designOutput.DesignId = (int)this.DesignID;
            return _designOutput;
        }
        #endregion
    }
}
