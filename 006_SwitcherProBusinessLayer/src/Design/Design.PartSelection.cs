/*
 * Picks concrete parts for a design's sockets: the bulk and high-frequency output capacitors, the
 * high- and low-side MOSFETs, the rectifier diode and the input capacitors. It also derives the
 * crossover and LC frequency targets. The Calculate...Spec methods write limits into a socket's
 * Target, and the matching Select methods read those limits back and query the parts database
 * through typed table adapters. The Select methods then try candidates by placing each one
 * directly in the Channels socket model and rerunning design calculations or ripple analysis until
 * one passes. The spec and selection methods report through an OperationResult carrying Success
 * and a user message.
 */
using System;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Enumerations;
using System.Data;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.Core;
using CapacitorDataSet = SwitcherPro2008.DataSets.Core.CapacitorDataSet;
using ElementDataSet = SwitcherPro2008.DataSets.Core.ElementDataSet;
using SwitcherPro2008.DataSets.ElementDataSetTableAdapters;
using System.ComponentModel;
using System.Linq;
using System.Globalization;
using MosFETDataSetTableAdapters = SwitcherPro2008.DataSets.MosFETDataSetTableAdapters;
using DiodeDataSetTableAdapters = SwitcherPro2008.DataSets.DiodeDataSetTableAdapters;
using CapacitorDataSetTableAdapters = SwitcherPro2008.DataSets.CapacitorDataSetTableAdapters;

namespace SwitcherPro.BusinessLayer.Design
{
    public partial class Design
    {
        #region Methods

        /// <summary>
        /// Fills the bulk output-capacitor socket of ChannelNum. A part number named in CapSpec
        /// takes precedence and is looked up directly; otherwise DatabaseCapacitorSelector chooses
        /// a part using theInputSpec and CapSpec.
        /// </summary>
        protected virtual OperationResult SelectCapacitorOutput(
            ElementSpecification CapSpec, DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            OperationResult TheOperationResult;
            Capacitor capacitorForOutput;

            // A non-empty PartNumberToChoose bypasses the selector; a null CapSpec or empty part
            // number falls through to the selector path below.
            if (CapSpec != null && !string.IsNullOrEmpty(CapSpec.PartNumberToChoose))
            {
                //Let's load it up.
                ElementsTableAdapter tableAdapter = new ElementsTableAdapter();
                ElementDataSet.ElementsDataTable capDataTable = new ElementDataSet.ElementsDataTable();

                capDataTable = tableAdapter.GetDataByPartNumber(CapSpec.PartNumberToChoose);
                // An unknown part number fails the whole selection and the socket keeps whatever
                // component it already had.
                if (capDataTable.Rows.Count <= 0)
                {
                    return new OperationResult(false, CapSpec.PartNumberToChoose + " is recommended but is not found in Database.");
                }

                TheOperationResult = new OperationResult(true, CapSpec.PartNumberToChoose + " recommended cap, found in the database.");
                capacitorForOutput = new Capacitor();
                // When the part number matches several rows, only the first row's GUID is used.
                capacitorForOutput.PopulateFromElementID(capDataTable[0].GUID);
                capacitorForOutput.Quantity = 1;

                // Quantity stays 1 unless QtyMax asks for more; for example QtyMax 3 gives three
                // parallel capacitors, while QtyMax 0 or 1 leaves one.
                if (CapSpec.QtyMax > 1)
                {
                    capacitorForOutput.Quantity = CapSpec.QtyMax;
                }

                Channels.setSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulk, capacitorForOutput);

                Capacitor result = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulk);
                TheOperationResult.AddToUserMessage(result.PartNumber + " selected.");
                return TheOperationResult;
            }

            theInputSpec.GetChannel(ChannelNum);

            DatabaseCapacitorSelector capSelector = new DatabaseCapacitorSelector(theInputSpec, CapSpec);

            // getCapacitor returns the result and hands the chosen part through the out parameter;
            // its result is passed back unchanged, and the socket is only written when a capacitor
            // came back.
            TheOperationResult = capSelector.getCapacitor(out capacitorForOutput);
            if (capacitorForOutput != null)
            {
                Channels.setSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulk, capacitorForOutput);
                TheOperationResult.AddToUserMessage(capacitorForOutput.PartNumber + " selected.");

                // When the layout also has an extra bulk output socket, it is set to the empty
                // capacitor; the named-part path above leaves that socket untouched.
                if (GetPartPositionByRole(ChannelNum, ElementRoles.CapacitorOutBulkExtra) != -1)
                {
                    capacitorForOutput = new Capacitor();
                    capacitorForOutput.PopulateFromElementID(EmptyElementGUIDs.EmptyCapacitor);
                    Channels.setSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulkExtra, capacitorForOutput);
                }
            }

            return TheOperationResult;
        }

        /// <summary>
        /// Fills the high-frequency output-capacitor socket according to the TargetType already
        /// stored in its Target: a virtual capacitor, a ceramic part from the database, or the
        /// empty part. A layout without this socket returns success with an empty message.
        /// </summary>
        protected virtual OperationResult SelectCapacitorOutputHighFreq(
            DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            Socket HighFreqOutputCapacitorSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutHighFreq);
            OperationResult TheOperationResult = new OperationResult(true, string.Empty);

            if (HighFreqOutputCapacitorSocket != null)
            {
                //By now, the Target must have been determined.
                if (HighFreqOutputCapacitorSocket.Target.TargetType == ElementTypes.VirtualCapacitor)
                {
                    double HighFreqOutputCapacitanceMin = HighFreqOutputCapacitorSocket.Target.ValueMin;
                    double HighFreqOutputCapacitorVRatingMax = HighFreqOutputCapacitorSocket.Target.VoltageRatingTarget;

                    // The voltage rating used is the smaller of VoltageRatingTarget and
                    // VoltageMax; for example a target of 25 with VoltageMax 16 gives 16.
                    if (HighFreqOutputCapacitorVRatingMax > HighFreqOutputCapacitorSocket.Target.VoltageMax)
                    {
                        HighFreqOutputCapacitorVRatingMax = HighFreqOutputCapacitorSocket.Target.VoltageMax;
                    }

                    int HighFreqOutputCapacitorQtyMax = HighFreqOutputCapacitorSocket.Target.QtyMax;

                    // The virtual part is specified by the minimum capacitance and the capped
                    // rating, with a ten percent tolerance.
                    TheOperationResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorOutHighFreq, HighFreqOutputCapacitanceMin, HighFreqOutputCapacitorVRatingMax, ToleranceSpecifications.TenPercent);
                }
                else if (HighFreqOutputCapacitorSocket.Target.TargetType == ElementTypes.CapCeramic)
                {
                    //A capacitor was chosen as target spec.
                    ElementSpecification specCapacitorInHighFreq = HighFreqOutputCapacitorSocket.Target;
                    DatabaseCapacitorSelector capSelector = new DatabaseCapacitorSelector(theInputSpec, specCapacitorInHighFreq);
                    Capacitor capSelected;
                    TheOperationResult = capSelector.getCapacitor(out capSelected);
                    // The socket is only updated when the selector succeeds; on failure the
                    // selector's result is returned and the socket is left as it was.
                    if (TheOperationResult.Success)
                    {
                        TheOperationResult = UpdateElementByRole(ChannelNum, ElementRoles.CapacitorOutHighFreq, capSelected);
                    }
                }
                else
                {
                    // Any other target type puts the empty capacitor, quantity one, in the socket
                    // and still reports success.
                    Capacitor capacitor_out_High_Freq = new Capacitor();
                    capacitor_out_High_Freq.PopulateFromElementID(EmptyElementGUIDs.EmptyCapacitor);
                    capacitor_out_High_Freq.Quantity = 1;
                    HighFreqOutputCapacitorSocket.Component = capacitor_out_High_Freq;
                    TheOperationResult = new OperationResult(true, "\nHigh-frequency output capacitor has been left open.");
                }
            }

            return TheOperationResult;
        }

        /// <summary>
        /// Writes fixed upper-FET limits into the high-side socket's Target: N-type only, gate
        /// charge at most 40e-9, and one to four devices in parallel. SelectMosFETByRole reads
        /// UseNTypeFET and QtyMax from this Target, so this must run before the upper FET is
        /// selected.
        /// </summary>
        protected virtual OperationResult CalculateMosFETSpecForUpperFETSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            Socket UpperFETSocket = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            UpperFETSocket.Target.UseNTypeFET = true;
            UpperFETSocket.Target.GateChargeMax = 40 * Math.Pow(10, -9);
            UpperFETSocket.Target.QtyMin = 1;
            UpperFETSocket.Target.QtyMax = 4;

            return new OperationResult(true, "\nMosFET specifications calculated successfully.");
        }

        /// <summary>
        /// Chooses a MOSFET for the high- or low-side socket by trial. Each database candidate is
        /// placed in the socket at an increasing parallel quantity, design calculations are rerun,
        /// and candidates within the thermal and current limits are shortlisted. At most five
        /// shortlisted parts are compared, and the winner, with its approved quantity, is left in
        /// the socket. Any other role returns a failure.
        /// </summary>
        protected OperationResult SelectMosFETByRole(DesignInput theInputsSpec, int ChannelNum, DesignCalculations CalculationsForSelection, ElementRoles FETRole)
        {
            Socket FETSocket = Channels.getSocket(ChannelNum, FETRole);

            if(FETRole != ElementRoles.MosFETHighSide && FETRole != ElementRoles.MosFETLowSide)
                return new OperationResult(false, "SelectMosFETByRole failed because and invalide role was chosen.");

            theInputsSpec.GetChannel(ChannelNum);

            // The voltage, FET type and quantity limits come from the socket's Target, so the spec
            // method for this role must have run first; HeightMax is cast to short before it is
            // passed.
            double VinMax = FETSocket.Target.VoltageMax;
            bool NType = FETSocket.Target.UseNTypeFET;
            short ? MaxHeight = (short)theInputsSpec.HeightMax;
            int QtyMax = FETSocket.Target.QtyMax;

            MosFETDataSet.MosFETViewDataTable FETsFoundInDatabase = new MosFETDataSet.MosFETViewDataTable();
            MosFETDataSet.MosFETViewDataTable FETsSelected = new MosFETDataSet.MosFETViewDataTable();

            MosFETDataSetTableAdapters.MosFETViewTableAdapter FETTableAdapter = new MosFETDataSetTableAdapters.MosFETViewTableAdapter();

            // QuantityApproved is added without a type, so it holds text and is parsed back with
            // int.Parse at the end; CombinedArea is an int, so it sorts numerically.
            FETsSelected.Columns.Add("QuantityApproved");
            FETsSelected.Columns.Add("CombinedArea", typeof(int));

            // Only type, voltage and height are supplied to the query; the other filter arguments
            // are passed as null.
            FETsFoundInDatabase = FETTableAdapter.GetDataByTypeAndVoltageAndGateChargeAndForwardCurrentAndHeightAndMount(NType, Convert.ToDecimal(VinMax), null, null, MaxHeight, null);

            if (FETsFoundInDatabase.Count < 1)
            {
                return new OperationResult(false, "\nMosFET selection failed. For Role =" + FETRole.ToString(CultureInfo.InvariantCulture) + " No compatible MosFETs met voltage rating, max height, mount type and FET type.");
            }

            // Candidates are tried in manufacturer ID then part number order, which also decides
            // which parts fill the five shortlist places first.
            FETsFoundInDatabase.DefaultView.Sort = FETsFoundInDatabase.ElementManufacturerIDColumn.ColumnName + ",ElementPartNumber";
            Guid? FETIDSelected = null;
            int qty, i = 0;
            // The outer loop raises the parallel count, so a part is shortlisted at the smallest
            // quantity that passes; for example with QtyMax 4, a part failing with one device but
            // passing with two is recorded with QuantityApproved 2.
            for (qty = 1; qty <= QtyMax; qty++)
            {
                for (i = 0; i < FETsFoundInDatabase.DefaultView.Count; i++)
                {
                    DataRowView Row_Test = FETsFoundInDatabase.DefaultView[i];

                    // Parts with more than one channel per package are skipped.
                    if (Convert.ToInt16(Row_Test.Row[FETsFoundInDatabase.MosFETNumChannelsColumn.ColumnName]) <= 1)
                    {
                        // The GUID is written in D form so the DataTable.Select filter can compare
                        // it as a string literal against the shortlist.
                        string SelectFilter = "GUID = '" + ((Guid)Row_Test.Row[FETsFoundInDatabase.GUIDColumn.ColumnName]).ToString("D", CultureInfo.InvariantCulture) + "'";
                        DataRow[] FETCurrent = FETsSelected.Select(SelectFilter);

                        // A part already shortlisted at a lower quantity is not retried at a
                        // higher one.
                        if (FETCurrent.Length <= 0)
                        {
                            //checking it to see if it works fine.
                            MosFET MosFETInSocket = new MosFET();
                            MosFETInSocket.PopulateFromElementID((Guid)Row_Test.Row[FETsFoundInDatabase.GUIDColumn.ColumnName], FETsFoundInDatabase);
                            MosFETInSocket.Quantity = qty;

                            // The trial part is placed in the socket before
                            // Update_Basic_Design_Calculations runs, and its results are then read
                            // from the socket's ActualCalulatedWithVinMax and
                            // ActualCalulatedWithVinMin.
                            FETSocket.Component = MosFETInSocket;
                            OperationResult o = Update_Basic_Design_Calculations(ChannelNum,false,false);
                            if (o.Success == true)
                            {
                                // A candidate passes only if junction temperature is at most 125
                                // and RMS current stays below the part's CurrentForward, at both
                                // minimum and maximum input voltage.
                                if (FETSocket.ActualCalulatedWithVinMax.JunctionTemperature <= 125)
                                {
                                    if (FETSocket.ActualCalulatedWithVinMin.JunctionTemperature <= 125)
                                    {
                                        if( FETSocket.ActualCalulatedWithVinMax.RMSCurrent < MosFETInSocket.CurrentForward)
                                        {
                                            if( FETSocket.ActualCalulatedWithVinMin.RMSCurrent < MosFETInSocket.CurrentForward)
                                            {
                                                // Area is parsed from the row's text and rounded to
                                                // an int by Convert.ToInt32, which rounds halves to
                                                // even; for example area 6.5 at quantity 2 gives
                                                // CombinedArea 6 × 2 = 12.
                                                decimal SingleFETArea = decimal.Parse(FETsFoundInDatabase.DefaultView[i]["Area"].ToString(), CultureInfo.InvariantCulture);
                                                int SingleFETAreaInt = Convert.ToInt32(SingleFETArea);

                                                FETsSelected.ImportRow(FETsFoundInDatabase.DefaultView[i].Row);
                                                FETsSelected[FETsSelected.Count - 1]["QuantityApproved"] = qty;
                                                FETsSelected[FETsSelected.Count - 1]["CombinedArea"] = qty * SingleFETAreaInt;

                                                // Five shortlisted parts stop the inner scan, and
                                                // the matching check after it stops the quantity
                                                // loop as well.
                                                if (FETsSelected.Count >= 5)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }

                    }
                }
                if (FETsSelected.Count >= 5)
                {
                    break;
                }
            }

            if (FETsSelected.Count > 0)
            {
                // Size priority picks the smallest CombinedArea, with ties broken by manufacturer
                // ID; any other priority takes the lowest manufacturer ID in the shortlist,
                // regardless of area.
                if (theInputsSpec.DesignPriority == DesignPriorities.Size)
                {
                    FETIDSelected = (Guid)FETsSelected.Select("true", "CombinedArea," + FETsSelected.ElementManufacturerIDColumn.ColumnName)[0][FETsSelected.GUIDColumn.ColumnName];
                }
                else
                {
                    FETIDSelected = (Guid)FETsSelected.Select("true", FETsSelected.ElementManufacturerIDColumn.ColumnName)[0][FETsSelected.GUIDColumn.ColumnName];
                }

                MosFET SelectedFET = new MosFET();
                SelectedFET.PopulateFromElementID(FETIDSelected.Value, FETsSelected);
                // The quantity comes from the shortlist row of the chosen GUID, so the part is
                // installed at the count that passed, not at QtyMax.
                SelectedFET.Quantity = int.Parse(FETsSelected.Select(FETsSelected.GUIDColumn.ColumnName + " = '" + FETIDSelected.ToString() + "'")[0]["QuantityApproved"].ToString(), CultureInfo.InvariantCulture);

                // This replaces whichever trial part was left in the socket by the search loop.
                FETSocket.Component = SelectedFET;

                OperationResult o = new OperationResult(true, string.Format("\nMosFET selection for role = {0} was successful.", FETRole.ToString(CultureInfo.InvariantCulture)));
                // The message lists per-device ratings; voltage, current and gate charge go
                // through Formatter.ConvertToUserFriendlyValue with their unit types, and Area is
                // printed as stored.
                o.AddToUserMessage(string.Format("PN: {0}\nQty: {1}\nRatedVoltage: {2}\nCurrent Rating(individual): {3}\nGateCharge(individual): {4}\nArea(individual): {5}mm²",
                    SelectedFET.PartNumber,
                    (SelectedFET.Quantity).ToString(CultureInfo.InvariantCulture),
                    Formatter.ConvertToUserFriendlyValue(SelectedFET.BreakdownVoltage.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts),
                    Formatter.ConvertToUserFriendlyValue(SelectedFET.CurrentForward.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps),
                    Formatter.ConvertToUserFriendlyValue(SelectedFET.GateCharge.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Culombs),
                    SelectedFET.Area.ToString(CultureInfo.InvariantCulture)));
                return o;
            }
            else
            {
                // An empty shortlist means no candidate passed at any quantity up to QtyMax; the
                // socket then keeps whatever trial part was placed last, if any.
                return new OperationResult(false, string.Format("\nMosFET Selection for role = {0} failed.", FETRole.ToString(CultureInfo.InvariantCulture)));
            }
        }

        protected virtual OperationResult SelectMosFETUpper(DesignInput theInputsSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            return SelectMosFETByRole(theInputsSpec, ChannelNum, CalculationsForSelection, ElementRoles.MosFETHighSide);
        }

        /// <summary>
        /// Writes the same fixed limits as for the upper FET into the low-side socket's Target,
        /// which SelectMosFETLower reads.
        /// </summary>
        protected virtual OperationResult CalculateMosFETSpecForLowerFETSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            Socket LowerFETSocket = Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
            LowerFETSocket.Target.UseNTypeFET = true;
            LowerFETSocket.Target.GateChargeMax = 40 * Math.Pow(10, -9);
            LowerFETSocket.Target.QtyMin = 1;
            LowerFETSocket.Target.QtyMax = 4;

            return new OperationResult(true, "\nMosFET specifications calculated successfully.");
        }

        protected virtual OperationResult SelectMosFETLower(DesignInput theInputsSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            return SelectMosFETByRole(theInputsSpec, ChannelNum, CalculationsForSelection, ElementRoles.MosFETLowSide);
        }

        /// <summary>
        /// Sets the rectifier socket's CurrentRmsMax to the channel's IoutMax and reports the
        /// breakdown voltage, current and diode type to look for. VoltageMax is only read here, so
        /// it must already be set on the Target.
        /// </summary>
        protected virtual OperationResult CalculateDiodeSpecForRectifierDiodeSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {

            Socket DiodeRectifierSocket = Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);

            double VoltageMax = DiodeRectifierSocket.Target.VoltageMax;
            double CurrentMax = theInputsSpec.GetChannel(ChannelNum).IoutMax;
            DiodeRectifierSocket.Target.CurrentRmsMax = CurrentMax;
            DiodeTypes DiodeTypeToUse = DiodeTypes.Schottky; //Because the diode type selection is not implemented.

            return new OperationResult(true, string.Format("\nCalculated spec for rectifier diode. \nBreakDown voltage >= {0}." + "\nForward Current Rating >= {1}" + "\nType={2}.", Formatter.ConvertToUserFriendlyValue(VoltageMax.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts), Formatter.ConvertToUserFriendlyValue(CurrentMax.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps), DiodeTypeToUse));
        }

        /// <summary>
        /// Chooses a surface-mount Schottky rectifier. The database is queried for parts meeting
        /// the Target's voltage and CurrentRmsMax, and candidates are placed in the socket one by
        /// one while the design is recalculated. The first candidate whose junction temperature
        /// stays at or below 125 at both input-voltage extremes is kept.
        /// </summary>
        protected virtual OperationResult SelectDiodeRectifier(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            Socket DiodeRectifierSocket = Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);

            DiodeTypes DiodeTypeToUse = DiodeTypes.Schottky; //Because the diode type selection is not implemented.
            int DiodeQuantityInParallel = 1;

            DesignInputChannel ch = theInputSpec.GetChannel(ChannelNum);

            DiodeDataSetTableAdapters.DiodeViewTableAdapter tableAdapter = new DiodeDataSetTableAdapters.DiodeViewTableAdapter();
            DiodeDataSet.DiodeViewDataTable diodeViewTable = new DiodeDataSet.DiodeViewDataTable();
            double VoltageMax = DiodeRectifierSocket.Target.VoltageMax;
            double CurrentMax = DiodeRectifierSocket.Target.CurrentRmsMax;

            diodeViewTable = tableAdapter.GetDataByVinCurrentMountAndPriority(Convert.ToDecimal(VoltageMax), Convert.ToDecimal(CurrentMax), Convert.ToByte(DiodeTypeToUse), Convert.ToByte(MountTypes.SurfaceMount), Convert.ToByte(theInputSpec.DesignPriority));

            // With no single part rated for the full current, two diodes in parallel are tried,
            // each needing half; for example CurrentMax 6 queries again with 3 and installs
            // quantity 2.
            if (diodeViewTable.Rows.Count == 0)
            {
                DiodeQuantityInParallel = 2;
                diodeViewTable = tableAdapter.GetDataByVinCurrentMountAndPriority(Convert.ToDecimal(VoltageMax), Convert.ToDecimal(CurrentMax) / DiodeQuantityInParallel, Convert.ToByte(DiodeTypeToUse), Convert.ToByte(MountTypes.SurfaceMount), Convert.ToByte(theInputSpec.DesignPriority));

                if (diodeViewTable.Rows.Count == 0)
                {
                    return new OperationResult(false, "No diode met the requirements for this design.");
                }
            }

            // Candidates are ordered by channel count, then area, so parts with fewer channels and
            // smaller area are tried first.
            DataRow[] DiodeElementsFound = diodeViewTable.Select("", "DiodeNumChannels, Area", DataViewRowState.CurrentRows);

            Diode selectedRectifierDiode = new Diode();

            Guid guidSelected;

            // The same Diode object is repopulated on each pass, and a failed recalculation just
            // moves on to the next candidate.
            for (int i = 0; i < DiodeElementsFound.Length; i++)
            {
                // After 21 candidates without a pass, the first candidate in sort order is
                // installed instead and the search stops.
                if (i > 20)
                {
                    guidSelected = (Guid)DiodeElementsFound[0]["GUID"];
                    selectedRectifierDiode.PopulateFromElementID(guidSelected);
                    selectedRectifierDiode.Quantity = DiodeQuantityInParallel;
                    DiodeRectifierSocket.Component = selectedRectifierDiode;
                    break;
                }

                guidSelected = (Guid)DiodeElementsFound[i]["GUID"];
                selectedRectifierDiode.PopulateFromElementID(guidSelected);
                selectedRectifierDiode.Quantity = DiodeQuantityInParallel;
                DiodeRectifierSocket.Component = selectedRectifierDiode;

                OperationResult r = Update_Basic_Design_Calculations(ChannelNum, false,false);
                if (!r.Success)
                {
                    continue;
                }

                // Both junction-temperature limits must hold; a diode that passes ends the loop
                // and stays in the socket.
                if (DiodeRectifierSocket.ActualCalulatedWithVinMax.JunctionTemperature <= 125 &&
                    DiodeRectifierSocket.ActualCalulatedWithVinMin.JunctionTemperature <= 125)
                {
                    break;//This is the diode.
                }
            }

            // Success is reported once any rows were found, including when the loop ends without a
            // passing candidate; the socket then holds the last part tried, and the count covers
            // all rows returned.
            OperationResult o = new OperationResult(true, string.Format("{0} Diodes Found,", diodeViewTable.Rows.Count));

            // This wording reflects the priority passed to the query; the in-memory sort above
            // does not depend on it.
            if (theInputSpec.DesignPriority == DesignPriorities.Efficiency)
            {
                o.AddToUserMessage("sorted by Efficiency.");
            }
            else
            {
                o.AddToUserMessage("sorted by Size.");
            }

            o.AddToUserMessage(string.Format("PN {0} Selected.", selectedRectifierDiode.PartNumber));
            return o;
        }



        /// <summary>
        /// Derives the high-frequency input-capacitor Target for ChannelNum from ripple current, an
        /// ESR budget and the input ripple spec, split across TargetNumberOfInputCaps parts.
        /// SelectCapacitorInputHighFreq reads every field written here. Rejecting a zero or
        /// negative count keeps its per-part current division, CurrentRmsMax / QtyMax, away from
        /// zero.
        /// </summary>
        protected virtual OperationResult CalculateCapacitorSpecForInputCapacitorHighFreqSelection(DesignInput theInputSpec, int ChannelNum, DesignPreference thePrefs, int TargetNumberOfInputCaps)
        {
            Socket HighFreqInputCapacitorSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorInHighFreq);
            if (HighFreqInputCapacitorSocket == null)
                return new OperationResult(true, "Input high-frequency cap not needed for this design.");

            if (TargetNumberOfInputCaps <= 0)
                return new OperationResult(false, string.Format("Invalid value {0} for TargetNumberOfInputCaps",TargetNumberOfInputCaps));

            DesignInput thisDesign = theInputSpec;
            DesignInputChannel thisChannel = thisDesign.GetChannel(ChannelNum);

            //Calculate Irms for capacitors for VinMax and VinMin and get the larger
            double CapReffIrmsVinMax = CalculateRMSCurrentForInputCapVinMax(ChannelNum);
            double CapReffIrmsVinMin = CalculateRMSCurrentForInputCapVinMin(ChannelNum);

            // The capacitors are sized for the worse of the two RMS currents.
            double IrmsCap = DesignCalculations.GetLarger(CapReffIrmsVinMax, CapReffIrmsVinMin);

            //ESR max to use.
            double ESRMaxToUse = 5 / 1000.0;
            // The 5e-3 total ESR budget is split evenly; with two caps each may have 2.5e-3.
            double ESRMaxOfOneCap = ESRMaxToUse / TargetNumberOfInputCaps;

            //We have to make sure that the given ESR meets the ripple requirement too.
            double RippleRequiredByESRMaxOfOneCap = ESRMaxOfOneCap * IrmsCap;
            // The ripple left for capacitance is VinRipple minus the drop across one part's ESR at
            // the full RMS current.
            double MaxRippleLeftByCaps = thisChannel.VinRipple - RippleRequiredByESRMaxOfOneCap;

            // For example, FrequencySwitching 500e3, VinRipple 0.1, IrmsCap 2 and two caps give
            // 0.0025 ESR each, 0.005 ESR ripple and 0.095 remaining, so capaceMin = 500e3 × 0.095
            // × 4 = 190000.
            double capaceMin = thisDesign.FrequencySwitching * MaxRippleLeftByCaps * 4; 

            // A ripple budget used up by the ESR drop, or a zero frequency, makes this zero or
            // negative and the spec fails.
            if (capaceMin <= 0)
            {
                return new OperationResult(false, "Error in calculating value for input cap.");
            }

            // Continuing the example with IoutMax 4 gives 4 / 190000 / 2 ≈ 10.5e-6 per part. The
            // total is then clamped into the controller's CapacitanceInputMin to
            // CapacitanceInputMax range and divided back per part.
            double capacitanceEach = (thisChannel.IoutMax) / capaceMin / TargetNumberOfInputCaps;
            if (capacitanceEach * TargetNumberOfInputCaps < _Controller.CapacitanceInputMin)
            {
                capacitanceEach = _Controller.CapacitanceInputMin / TargetNumberOfInputCaps;
            }
            else if (capacitanceEach * TargetNumberOfInputCaps > _Controller.CapacitanceInputMax)
            {
                capacitanceEach = _Controller.CapacitanceInputMax / TargetNumberOfInputCaps;
            }


            // The per-part value is moved to the standard value closest to it before it becomes
            // ValueMin.
            capacitanceEach = DesignCalculations.FindStandardValueCapacitor(capacitanceEach, StandardValueOptions.FindClosest);

            // ResistanceMax holds the total budget, not the per-part share computed above.
            HighFreqInputCapacitorSocket.Target.ResistanceMax = ESRMaxToUse;

            // QtyMax is exactly the requested count, and the selector installs that many of each
            // candidate.
            HighFreqInputCapacitorSocket.Target.QtyMax = TargetNumberOfInputCaps;
            HighFreqInputCapacitorSocket.Target.ValueMin = capacitanceEach;
            // ValueMax allows up to ten times the standard per-part value and caps the raised
            // value bound used by the selector.
            HighFreqInputCapacitorSocket.Target.ValueMax = capacitanceEach * 10;
            HighFreqInputCapacitorSocket.Target.TargetType = ElementTypes.CapCeramic;
            // CurrentRmsMax is the total RMS current; the selector divides it by QtyMax to get the
            // rating each part needs.
            HighFreqInputCapacitorSocket.Target.CurrentRmsMax = IrmsCap;

            return new OperationResult(true, string.Format("\nCalculated specification for HF input capacitor(s).\nQty= {0}, Value= {1}, ESR= {2} and Type={3}", TargetNumberOfInputCaps, Formatter.ConvertToUserFriendlyValue(capacitanceEach.ToString(CultureInfo.InvariantCulture), ElementTypes.CapCeramic), Formatter.ConvertToUserFriendlyValue(ESRMaxToUse.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Ohms), HighFreqInputCapacitorSocket.Target.TargetType));
        }

        /// <summary>
        /// The crossover target is the switching frequency scaled by KagrSpec; for example, with
        /// KagrSpec 0.1 a 500e3 switching frequency gives 50e3.
        /// </summary>
        protected virtual double CalculateFrequencyCrossOverTarget(double SwitchingFreq)
        {
            return SwitchingFreq * KagrSpec;
        }

        /// <summary>
        /// Uses the crossover target already stored in the channel's calculation, so that value
        /// must be set first; a 50e3 crossover gives an LC target of 5e3.
        /// </summary>
        protected virtual double CalculateFrequencyLCTarget(int ChannelNum)
        {
            DesignChannelCalculation cCH = Channels.getCalculation(ChannelNum);
            return cCH.FreqCrossOverTarget * 0.1;
        }

        /// <summary>
        /// Always works on channel 0: when the layout has the bulk input socket, it is filled with
        /// the empty capacitor, quantity one. Either way the result is success.
        /// </summary>
        protected virtual OperationResult SelectCapacitorInputBulk(DesignInput theInputSpec, DesignCalculations CalculationsForSelection)
        {
            //As it is right now, it is like there is only a single input cap socket.

            if (GetPartPositionByRole(0, ElementRoles.CapacitorInBulk) != -1)
            {
                Capacitor pickedBulkInputCapacitor = new Capacitor();
                pickedBulkInputCapacitor.PopulateFromElementID(EmptyElementGUIDs.EmptyCapacitor);
                pickedBulkInputCapacitor.Quantity = 1;
                Channels.setSocketComponent(0, ElementRoles.CapacitorInBulk, pickedBulkInputCapacitor);

                return new OperationResult(true, "\nBulk input-capacitor has been left open.");
            }

            return new OperationResult(true, "\nNo Bulk input-cap socket in this design.");
        }

        /// <summary>
        /// Picks ceramic high-frequency input capacitors for the Target written by
        /// CalculateCapacitorSpecForInputCapacitorHighFreqSelection. It queries the database up to
        /// four times, loosening the ESR limit and raising a value bound each round, and sorts the
        /// matches by design priority. It then installs QtyMax of each candidate in turn and keeps
        /// the first that brings the worst-case input ripple below the channel 0 limit.
        /// </summary>
        protected virtual OperationResult SelectCapacitorInputHighFreq(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            Socket HighFreqOutCapacitorSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorInHighFreq);

            Double CapVoltageMax, CapVoltageMin;


            // The voltage rating is the larger of VoltageRatingTarget and VoltageMax; for example
            // 16 and 20 give 20. The high-frequency output path takes the smaller instead.
            CapVoltageMax = HighFreqOutCapacitorSocket.Target.VoltageRatingTarget;
            if (CapVoltageMax < HighFreqOutCapacitorSocket.Target.VoltageMax)
            {
                CapVoltageMax = HighFreqOutCapacitorSocket.Target.VoltageMax;
            }

            theInputSpec.GetChannel(ChannelNum);
            CapacitorDataSet.CapacitorViewDataTable CapsFound = new CapacitorDataSet.CapacitorViewDataTable();

            CapacitorDataSetTableAdapters.CapacitorViewTableAdapter capacitorViewTableAdapter = new CapacitorDataSetTableAdapters.CapacitorViewTableAdapter();

            // CapVoltageMin holds a capacitance here: ValueMin passed twice through
            // FindStandardValueCapacitor with FindLarger, then capped at ValueMax. It is the first
            // query argument and is shown as the upper value bound in the failure message.
            CapVoltageMin = DesignCalculations.FindStandardValueCapacitor(HighFreqOutCapacitorSocket.Target.ValueMin, StandardValueOptions.FindLarger);
            CapVoltageMin = DesignCalculations.FindStandardValueCapacitor(CapVoltageMin, StandardValueOptions.FindLarger);

            if (CapVoltageMin > HighFreqOutCapacitorSocket.Target.ValueMax)
            {
                CapVoltageMin = HighFreqOutCapacitorSocket.Target.ValueMax;
            }

            // Each query also passes ValueMin, the target type, the voltage rating, the per-part
            // RMS current and an ESR limit; for example CurrentRmsMax 2 with QtyMax 2 asks for 1
            // per part.
            CapsFound = capacitorViewTableAdapter.GetDataBySelectCapacitorOutput(
                Convert.ToDecimal(CapVoltageMin),
                Convert.ToDecimal(HighFreqOutCapacitorSocket.Target.ValueMin),
                Convert.ToInt32(HighFreqOutCapacitorSocket.Target.TargetType),
                Convert.ToDecimal(CapVoltageMax),
                Convert.ToDecimal(HighFreqOutCapacitorSocket.Target.CurrentRmsMax / HighFreqOutCapacitorSocket.Target.QtyMax),
                0,
                Convert.ToDecimal(HighFreqOutCapacitorSocket.Target.ResistanceMax),
                null, null, null);

            // Each retry raises the value bound by two more FindLarger steps, still capped at
            // ValueMax, and loosens the ESR limit: ResistanceMax times 1, then 2, 5 and 20 across
            // the four queries.
            if (CapsFound.Rows.Count == 0)
            {
                CapVoltageMin = DesignCalculations.FindStandardValueCapacitor(CapVoltageMin, StandardValueOptions.FindLarger);
                CapVoltageMin = DesignCalculations.FindStandardValueCapacitor(CapVoltageMin, StandardValueOptions.FindLarger);

                if (CapVoltageMin > HighFreqOutCapacitorSocket.Target.ValueMax)
                {
                    CapVoltageMin = HighFreqOutCapacitorSocket.Target.ValueMax;
                }

                CapsFound = capacitorViewTableAdapter.GetDataBySelectCapacitorOutput(
                Convert.ToDecimal(CapVoltageMin),
                Convert.ToDecimal(HighFreqOutCapacitorSocket.Target.ValueMin),
                Convert.ToInt32(HighFreqOutCapacitorSocket.Target.TargetType),
                Convert.ToDecimal(CapVoltageMax),
                Convert.ToDecimal(HighFreqOutCapacitorSocket.Target.CurrentRmsMax / HighFreqOutCapacitorSocket.Target.QtyMax),
                0,
                Convert.ToDecimal(HighFreqOutCapacitorSocket.Target.ResistanceMax * 2),
                null, null, null);
                if (CapsFound.Rows.Count == 0)
                {
                    CapVoltageMin = DesignCalculations.FindStandardValueCapacitor(CapVoltageMin, StandardValueOptions.FindLarger);
                    CapVoltageMin = DesignCalculations.FindStandardValueCapacitor(CapVoltageMin, StandardValueOptions.FindLarger);

                    if (CapVoltageMin > HighFreqOutCapacitorSocket.Target.ValueMax)
                    {
                        CapVoltageMin = HighFreqOutCapacitorSocket.Target.ValueMax;
                    }

                    CapsFound = capacitorViewTableAdapter.GetDataBySelectCapacitorOutput(
                    Convert.ToDecimal(CapVoltageMin),
                    Convert.ToDecimal(HighFreqOutCapacitorSocket.Target.ValueMin),
                    Convert.ToInt32(HighFreqOutCapacitorSocket.Target.TargetType),
                    Convert.ToDecimal(CapVoltageMax),
                    Convert.ToDecimal(HighFreqOutCapacitorSocket.Target.CurrentRmsMax / HighFreqOutCapacitorSocket.Target.QtyMax),
                    0,
                    Convert.ToDecimal(HighFreqOutCapacitorSocket.Target.ResistanceMax * 5),
                    null, null, null);
                    if (CapsFound.Rows.Count == 0)
                    {

                        CapVoltageMin = DesignCalculations.FindStandardValueCapacitor(CapVoltageMin, StandardValueOptions.FindLarger);
                        CapVoltageMin = DesignCalculations.FindStandardValueCapacitor(CapVoltageMin, StandardValueOptions.FindLarger);

                        if (CapVoltageMin > HighFreqOutCapacitorSocket.Target.ValueMax)
                        {
                            CapVoltageMin = HighFreqOutCapacitorSocket.Target.ValueMax;
                        }

                        CapsFound = capacitorViewTableAdapter.GetDataBySelectCapacitorOutput(
                        Convert.ToDecimal(CapVoltageMin),
                        Convert.ToDecimal(HighFreqOutCapacitorSocket.Target.ValueMin),
                        Convert.ToInt32(HighFreqOutCapacitorSocket.Target.TargetType),
                        Convert.ToDecimal(CapVoltageMax),
                        Convert.ToDecimal(HighFreqOutCapacitorSocket.Target.CurrentRmsMax / HighFreqOutCapacitorSocket.Target.QtyMax),
                        0,
                        Convert.ToDecimal(HighFreqOutCapacitorSocket.Target.ResistanceMax * 20),
                        null, null, null);
                        // After the fourth empty query the method fails, reporting the last value
                        // bound and the ESR limit at twenty times ResistanceMax.
                        if (CapsFound.Rows.Count == 0)
                        {
                            OperationResult i = new OperationResult(false, "No capacitors found in the database that have the following parameters:");
                            i.AddToUserMessage(string.Format("{0} <=Value<= {1}, ESR<= {2}, and Voltage Rating >= {3}.",
                                Formatter.ConvertToUserFriendlyValue(HighFreqOutCapacitorSocket.Target.ValueMin.ToString(CultureInfo.InvariantCulture), ElementTypes.CapCeramic),
                                Formatter.ConvertToUserFriendlyValue(CapVoltageMin.ToString(CultureInfo.InvariantCulture), ElementTypes.CapCeramic),
                                Formatter.ConvertToUserFriendlyValue(Convert.ToString(HighFreqOutCapacitorSocket.Target.ResistanceMax * 20), ElectricalUnitTypes.Ohms),
                                Formatter.ConvertToUserFriendlyValue(CapVoltageMax.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts)));
                            return i;
                        }

                    }
                }
            }


            OperationResult o = new OperationResult(true, CapsFound.Rows.Count + " capacitors found in the database.");

            // Priority and the ripple limit below come from _DesignSpecToUse and its channel 0,
            // not from theInputSpec or ChannelNum. Size sorts by package area first; every other
            // priority sorts by ESR first, with part number as the last tie-breaker.
            if (_DesignSpecToUse.DesignPriority == DesignPriorities.Size)
            {
                CapsFound.DefaultView.Sort = "PackageArea,CapacitorMaxESR,ElementPartNumber";
            }
            else if (_DesignSpecToUse.DesignPriority == DesignPriorities.Efficiency)
            {
                CapsFound.DefaultView.Sort = "CapacitorMaxESR,PackageArea,ElementPartNumber";
            }
            else
            {
                CapsFound.DefaultView.Sort = "CapacitorMaxESR,PackageArea,ElementPartNumber";
            }

            Guid guidToUse = (Guid)CapsFound.DefaultView[0][CapsFound.GUIDColumn.ColumnName];
            Capacitor capSelected;
            double rippleMax;

            // Each candidate is placed in the socket at QtyMax before
            // AnalysisCalculateVinRippleMax runs, and the first whose ripple is strictly below
            // VinRipple stays in the socket.
            for (int i = 0; i < CapsFound.Rows.Count; i++)
            {
                guidToUse = (Guid)CapsFound.DefaultView[i][CapsFound.GUIDColumn.ColumnName];
                capSelected = new Capacitor();
                capSelected.PopulateFromElementID(guidToUse);
                capSelected.Quantity = HighFreqOutCapacitorSocket.Target.QtyMax;
                HighFreqOutCapacitorSocket.Component = capSelected;

                rippleMax = AnalysisCalculateVinRippleMax();

                if (rippleMax < _DesignSpecToUse.GetChannel(0).VinRipple)
                {
                    o.AddToUserMessage(capSelected.PartNumber + " selected.");
                    return o;
                }
            }

            // When no candidate meets the ripple limit, the result is switched to failure and the
            // socket holds the last capacitor tried.
            o.Success = false;
            return o;
        }
        #endregion
    }
}
