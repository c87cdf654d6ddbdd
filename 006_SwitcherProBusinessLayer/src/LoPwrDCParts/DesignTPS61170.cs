/*
 * Sets up a boost converter design for the TPS61170. The constructor installs the gate-voltage and
 * inductor RMS-current strategies, looks up the schematic, and builds a default spec with one
 * channel. Two nested enums define eleven design-table positions, and the role,
 * reference-designator, read-only and socket-type lookups all translate through that shared index
 * order. An extra input check rejects specs whose estimated switch peak current exceeds 0.96 A.
 * Compensation works in two directions: a new design derives R3, C6 and C7 from the gain-phase
 * calculator, and a frequency table can be filled from placed parts or written back to recompute
 * the divider and compensation targets and reselect parts.
 */
using System;
using System.Globalization;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInductor;
using SwitcherPro.BusinessLayer.Design;
using static SwitcherPro.BusinessLayer.Design.DesignEngine;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.LoopResponse;
using SwitcherPro.BusinessLayer.LoPwrDCParts;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// Boost design specialised for one controller: the constructor fixes defaults, and the
    /// overrides below replace the base class's part-position mapping, input validation, soft-start
    /// time, decoupling and Type II compensation steps.
    /// </summary>
    public class DesignTPS61170 : DesignBoost
    {
        /// <summary>
        /// Sets up the design object to behave like a TPS61170
        /// </summary>
        public DesignTPS61170()
        {
            //common values
            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 3.6, 0, 1);
            GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 3.6, 0, 1);
            // Both RMS inductor current overrides below delegate to this calculation object.
            RMSCurrentInductorCalculation = new RMSCurrentInductorCalculation40210();
            
            //Values for new design:
            int? schematicId = 0;
            // The table adapter returns the schematic ID through the ref argument; the 0 assigned
            // above is only its starting value.
            new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter().GetDataByBasePartReference("TPS61170", ref schematicId);
            // Reading .Value throws InvalidOperationException if the lookup leaves the ID null, so
            // construction fails in that case.
            _SchematicID = schematicId.Value;
            // Runs only after _SchematicID holds the ID that was just looked up.
            LoadSchematicXamlFile();

            // default Design Spex!
            _DesignSpecDefaults = new DesignInput(1, //1=VoltageFeedback                   
                DesignPriorities.Efficiency, // DesignPriority 
                ElementTypes.CapCeramic, // RequiredShortestCapType 
                 false, // UseDirectFeedthrough 
                true,
                true, // AutopopulateOutputCaps 
                true, // ApplyValueDerating 
                0.01238, //DerateValue 
                true, // UseUVLO 
                25, //UnderVoltageLockOutValue 
                1200000, //FrequencySwitching 
                ControllerApplicationTypes.Simple, // ControllerApplication 
                0 //CapsVoltageMaxOverrideTargetValue;
                );

            //                 targetVIn, targetIOut, targetVOut, targetVoRippleProcent,
            //                 targetVOutRipplePP, targetPriorityEfficiency,
            //                 targetFrequencyCrossOver, targetPhaseMargin, 
            //                 targetVinMax, targetVinMin, TARGETVINAVG,
            //                 TARGETVOutMax, SelectedPower 
            DesignInputChannel tempChannelA = new DesignInputChannel(38,
                9, 18, 1.2, .001,
                1.2, 1.353, 1.57, 10, 4, 10, 60, 0);
            // The default spec fills only channel 0, which is also the only channel
            // DesignInputChecks validates.
            _DesignSpecDefaults.SetChannel(0, tempChannelA);

            //Setup parts that may be used by a controller
            _InternalRsenseResistor = new Socket();
            // The controller's sense resistor gets its own socket with a fixed value and has no
            // slot in ElementPositions, so the role and position lookups never return it.
            _InternalRsenseResistor.Component = new Resistor();
            ((Resistor)_InternalRsenseResistor.Component).Value = 0.046; // this is set by controller.
        }

        //----------------------------------

        /// <summary>
        /// calculate the inductor RMs current using the appropriate Calculation object
        /// </summary>
        /// <param name="channelNum"></param>
        /// <returns></returns>
        protected override double CalculateRMSCurrentForInductorVinMax(int channelNum)
        {
            DesignInput aDesignInputsSpec = _DesignSpecToUse;
            DesignInputChannel aChannel = aDesignInputsSpec.GetChannel(channelNum);
            // Passes the whole spec, the shared _DesignCalcs and Channels together with the index
            // to the strategy set in the constructor; the Vin-min override below works the same
            // way.
            return RMSCurrentInductorCalculation.CalculateRMSCurrentForInductorVinMax(aDesignInputsSpec, _DesignCalcs,
                Channels, channelNum);
        }

        /// <summary>
        /// calculate the inductor RMs current using the appropriate Calculation object
        /// </summary>
        /// <param name="channelNum"></param>
        /// <returns></returns>
        protected override double CalculateRMSCurrentForInductorVinMin(int channelNum)
        {
            DesignInput aDesignInputsSpec = _DesignSpecToUse;
            DesignInputChannel aChannel = aDesignInputsSpec.GetChannel(channelNum);
            return RMSCurrentInductorCalculation.CalculateRMSCurrentForInductorVinMin(aDesignInputsSpec, _DesignCalcs,
                Channels, channelNum);
        }

        // THis section defines the mapping of component role to part position in the design.
        #region definition for fast access into a part list
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            // Any role not listed in the switch keeps -1, which means the role has no position in
            // this design.
            int retval = -1;

            // Each number equals the matching ElementPositions value. For example, Inductor gives
            // 3, which is ElementPositions.Inductor, so this switch and GetRoleByPartPosition
            // invert each other over the eleven roles listed.
            switch (Role)
            {
                case ElementRoles.Controller:
                    retval = 0;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    retval = 2;
                    break;
                case ElementRoles.Inductor:
                    retval = 3;
                    break;
                case ElementRoles.DiodeRectifier:
                    retval = 4;
                    break;
                case ElementRoles.CapacitorCompC6:
                    retval = 1;
                    break;
                case ElementRoles.ResistorCompR3:
                    retval = 7;
                    break;
                case ElementRoles.CapacitorCompC7:
                    retval = 5;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    retval = 9;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    retval = 10;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    retval = 6;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    retval = 8;
                    break;
                default:
                    retval = -1;
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Get element's role by its position on the DesignTable
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions aElPos;
            try
            {
                // Casting an int to an enum succeeds for any value; a Pos outside 0–10 reaches the
                // default branch and yields RoleNotDefined.
                aElPos = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }

            ElementRoles role = ElementRoles.RoleNotDefined;

            // Position to role is the exact reverse of GetPartPositionByRole. For example,
            // position 7 (ResCompR3) gives ResistorCompR3, which maps back to 7.
            switch (aElPos)
            {
                case ElementPositions.Controller:
                    role = ElementRoles.Controller;
                    break;
                case ElementPositions.CapInputHighFreq:
                    role = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutHighFreq:
                    role = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.Inductor:
                    role = ElementRoles.Inductor;
                    break;
                case ElementPositions.DiodeRectifier:
                    role = ElementRoles.DiodeRectifier;
                    break;
                case ElementPositions.CapCompC6:
                    role = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.ResCompR3:
                    role = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.CapCompC7:
                    role = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    role = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    role = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.CapOutBulk:
                    role = ElementRoles.CapacitorOutBulk;
                    break;
                default:
                    role = ElementRoles.RoleNotDefined;
                    break;
            }

            return role;
        }

        /// <summary>
        /// Get the default RefDes associated with each Position
        /// </summary>
        /// <param name="Position"></param>
        /// <returns></returns>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // DefaultRefDes is declared in the same order as ElementPositions, so a position picks
            // the designator at the same index: 3 gives L1, 7 gives R3, 9 gives R1.
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                return ((DefaultRefDes) Position).ToString(CultureInfo.InvariantCulture);
            }

            // Negative or too-large positions return this fixed text instead of throwing.
            return "NoRefDes";
        }

        /// <summary>
        /// Return array of elements list enum in that specific order
        /// </summary>
        /// <returns></returns>
        public override Array GetElementPositionsEnumerationArray()
        {
            // Enum.GetValues lists the members sorted by numeric value, which here is 0 through 10
            // in declaration order.
            return Enum.GetValues(typeof (ElementPositions));
        }

        /// <summary>
        /// returns if the controller part should be read only in the UI.
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool retValue = false;
            var aPos = (ElementPositions)Pos;

            // Only position 0 is read-only; every other value, including one outside the enum,
            // returns false.
            if (aPos == ElementPositions.Controller)//this it the "primary" part in the schematic
            {
                retValue = true;
            }
            else
            {
                retValue = false;
            }

            return retValue;
        }

        /// <summary>
        /// Get the type for this socket (editable, leader, etc)
        /// position argument may be the enum int.
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions aElPos;
            try
            {
                // As in GetRoleByPartPosition, any int casts without error.
                aElPos = (ElementPositions) Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }

            SocketTypes retvalue = SocketTypes.NotDefined;

            // The bottom divider resistor is the socket tied to output voltage, C6, C7 and R3 form
            // the compensation group, and the top divider only allows a label change. Every other
            // value, including one outside the enum, falls to default and returns Normal.
            switch (aElPos)
            {
                case ElementPositions.ResDividerOutputBottom:
                    retvalue = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.CapCompC6:
                case ElementPositions.CapCompC7:
                case ElementPositions.ResCompR3:
                    retvalue = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    retvalue = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                default:
                    retvalue = SocketTypes.Normal;
                    break;
            }

            return retvalue;
        }
        #endregion
        //-------------

        /// <summary>
        /// SPECIAL, DS design constraint:
        /// Within normal operating conditions, a high-frequency switch current exceeds
        /// 1.2 amps. However, at transient start-up, the maximum switch current is pulsed and up to
        /// 2 amps. The TPS61170 has built-in, pulse-by-pulse current limiting to prevent the external FET switch from exceeding the 2-A maximum rating.
        /// </summary>
        /// <returns></returns>
        protected override SwitcherPro.BusinessLayer.Design.OperationResult DesignInputChecks()
        {
            var aMSG = new OperationResult(true, "");

            // Base validation runs first, and its failure result is returned unchanged, so the
            // device-specific check below only sees specs that already passed.
            var result = base.DesignInputChecks();
            if (!result.Success)
                return result;

            // BEGIN user input validation
            double SW_peak;
            DesignInput aLocalInputSpec = _DesignSpecToUse;
            DesignInputChannel aChannel = aLocalInputSpec.GetChannel(0);
            // Estimated switch peak current is output power over minimum input, raised by 10%. For
            // example, IoutMax 0.1 A, Vout 24 V and VinMin 3 V give 1.1 × 0.1 × 24 / 3 = 0.88 A,
            // which passes; VinMin 2.5 V gives 1.056 A, which fails. A VinMin of zero with
            // positive Iout and Vout gives infinity and also fails.
            SW_peak = 1.1 * aChannel.IoutMax * aChannel.Vout / aChannel.VinMin; //derated higher side switch peak

            if (SW_peak > 0.96)
            {
                aMSG.Success = false;
                // The value is joined unrounded, so the message can show many decimal places.
                aMSG.UserMessage = "Switch current " + SW_peak +
                                   "A is higher than datasheet specification (0.96A) for the device. Please lower your Iout and VoutMax or increase VinMin";
                return aMSG;
            }
                // END user input validation
            else
            {
                return aMSG;
            }
        }

        /// <summary>
        /// This controller does Type II compensation, so we need to find the ideal R and C
        /// to place a third pole and two zeroes in the loop to give us the desired transfer
        /// function.
        /// </summary>
        protected override OperationResult CalculateSpecForCompensationSelection(SwitcherPro.BusinessLayer.Design.DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            DesignInput localInputs = theInputsSpec;
            DesignInputChannel localInputChannel = localInputs.GetChannel(ChannelNum);

            // The direct cast throws InvalidCastException if the calculator returned for this
            // controller is not the TPS61170 type.
            var GainPhaseCalculator40210 = (SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculatorTPS61170)RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
            // This call fills R3, C6 and C7 on the calculator; the three sockets below copy them
            // as upper-bound targets.
            GainPhaseCalculator40210.CalcType2CompensationValuesForNewDesign();

            // Retrieve frequency calculations
            Socket SocketR3 = null;
            double theRValue;
            // R3 is rounded down to a standard value, so the target never exceeds the calculated
            // resistance.
            theRValue = DesignCalculations.FindStandardValueResistor(GainPhaseCalculator40210.R3, StandardValueOptions.FindSmaller);
            SocketR3 = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            SocketR3.Target.ValueMax = theRValue;
            SocketR3.Target.WattageMax = Resistor.SixteenthWatt;

            // Copy in the new C6 and C7 values for compensation
            Socket SocketC6 = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            // The raw C6 value is written first and then replaced by the next smaller standard
            // capacitor; C7 follows the same two steps.
            SocketC6.Target.ValueMax = GainPhaseCalculator40210.C6;
            SocketC6.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(SocketC6.Target.ValueMax, StandardValueOptions.FindSmaller);
            // Both compensation capacitors are given a 16 V maximum voltage target.
            SocketC6.Target.VoltageMax = 16;

            Socket SocketC7 = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            SocketC7.Target.ValueMax = GainPhaseCalculator40210.C7;
            SocketC7.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(SocketC7.Target.ValueMax, StandardValueOptions.FindSmaller);
            SocketC7.Target.VoltageMax = 16;

            return new OperationResult(true, "\nCompensation Calculation Complete.");
        }

        protected override SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculator RetrievePopulatedGainPhaseCalculator(ControllerTypes ContType, int ChannelNum)
        {
            // The override only narrows the base result to the TPS61170 calculator type; the cast
            // throws if the base returns any other type.
            SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculatorTPS61170 aTheGainCalcs =
                (SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculatorTPS61170)
                base.RetrievePopulatedGainPhaseCalculator(ContType, ChannelNum);

            return aTheGainCalcs;
        }

        /// <summary>
        ///  start-up ramp dur = 4ms.
        /// </summary>
        /// <returns></returns>
        protected override double AnalysisCalculateSoftStartNom()
        {
            // Fixed 4 ms start-up ramp in seconds (4 × 10⁻³ = 0.004), independent of the design
            // inputs.
            return 4 * Math.Pow(10, -3);
        }

        /// <summary>
        /// customize to fit TPS61170
        /// </summary>
        /// <param name="ChannelNum"></param>
        protected override SwitcherPro.BusinessLayer.Design.OperationResult Decouple(int ChannelNum)
        {
            // This override changes no sockets and only returns a success result that carries two
            // messages.
            var aResult = new OperationResult(true, "\nDecouple Routine Started.");

            aResult.AddToUserMessage("Standard Parts Selection Complete.");
            return aResult;
        }

        /// <summary>
        /// Copies Power stage frequencies from a freq table into the control loop design
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <param name="FreqTable"></param>
        /// <returns></returns>
        public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum, FrequencyTable FreqTable)
        {
            // get first table row and determine values to use...
            FrequencyTypes aFreqRowType;
            double aFreqinHertz;
            // The calculator is populated first, so rows missing from the table keep whatever Fp1,
            // Fz1 and Fint it already holds.
            var LocalLoopResponses =
                this.RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);

            // Rows are applied in order, so if a frequency type appears twice the later row wins.
            for (int i = 0; i < FreqTable.Rows.Count; i++)
            {
                // FrequencyType is stored as its integer code; int.Parse throws FormatException if
                // the cell is not an integer.
                aFreqRowType = (FrequencyTypes)
                               int.Parse(FreqTable.Rows[i]["FrequencyType"].ToString(), CultureInfo.InvariantCulture);

                // Formatting the cell with the invariant culture before parsing with it means a
                // numeric cell round-trips with '.' as the decimal separator whatever the UI
                // culture is.
                aFreqinHertz = double.Parse(Convert.ToString(FreqTable.Rows[i]["Value"], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

                // Rows of NotDefined type and any type other than the three handled here are
                // skipped.
                if (aFreqRowType != FrequencyTypes.NotDefined)
                {
                    if (aFreqRowType == FrequencyTypes.FirstPole)
                    {
                        LocalLoopResponses.Fp1 = aFreqinHertz;
                    }
                    else if (aFreqRowType == FrequencyTypes.FirstZero)
                    {
                        LocalLoopResponses.Fz1 = aFreqinHertz;
                    }
                    else if (aFreqRowType == FrequencyTypes.FreqIntCrossOver)
                    {
                        LocalLoopResponses.Fint = aFreqinHertz;
                    }
                }
            }

            // Recomputes R1, R2, R3, C6 and C7 from the edited frequencies; the sockets below copy
            // these results.
            LocalLoopResponses.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();

            // Set the dependent values
            Socket SocketR1 = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            // R1 is written as calculated with no standard-value rounding, unlike the four parts
            // after it.
            SocketR1.Target.ValueMax = LocalLoopResponses.R1;
            SocketR1.Target.WattageMax = Resistor.SixteenthWatt;

            Socket SocketR2 = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            SocketR2.Target.ValueMax = LocalLoopResponses.R2;
            // R2 rounds to the largest standard value not above the calculated one; R3, C6 and C7
            // below round to the closest value instead.
            SocketR2.Target.ValueMax = DesignCalculations.FindStandardValueResistor(SocketR2.Target.ValueMax, StandardValueOptions.FindSmallerOrEqual);
            SocketR2.Target.WattageMax = Resistor.SixteenthWatt;

            Socket SocketR3 = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            SocketR3.Target.ValueMax = LocalLoopResponses.R3;
            SocketR3.Target.ValueMax = DesignCalculations.FindStandardValueResistor(SocketR3.Target.ValueMax, StandardValueOptions.FindClosest);
            SocketR3.Target.WattageMax = Resistor.SixteenthWatt;

            // Copy in the new C6 and C7 values for compensation
            Socket SocketC6 = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            SocketC6.Target.ValueMax = LocalLoopResponses.C6;
            SocketC6.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(SocketC6.Target.ValueMax, StandardValueOptions.FindClosest);
            SocketC6.Target.VoltageMax = 16;

            Socket SocketC7 = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            SocketC7.Target.ValueMax = LocalLoopResponses.C7;
            SocketC7.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(SocketC7.Target.ValueMax, StandardValueOptions.FindClosest);
            SocketC7.Target.VoltageMax = 16;

            // Part selection runs only after all five targets are written.
            SelectCompensationComponents(_DesignSpecToUse, ChannelNum, _DesignCalcs);
            return new OperationResult(true, "Frequency Values Loaded into design.");
        }

        /// <summary>
        /// Retrieves power stage frequency calculations into a FreqTable
        ///</summary>
        public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref FrequencyTable FreqTable)
        {
            // Clearing first means repeated calls replace the rows instead of appending to them.
            FreqTable.Rows.Clear();

            var LocalLoopResponses = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);

            // Where a part is already placed, its real value replaces the calculator's value. An
            // empty socket leaves the calculated value, so the frequencies below show the parts as
            // actually built wherever they exist.
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider) != null) LocalLoopResponses.R1 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value;
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider) != null) LocalLoopResponses.R2 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value;
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3) != null) LocalLoopResponses.R3 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3)).Value;
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6) != null) LocalLoopResponses.C6 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6)).Value;
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7) != null) LocalLoopResponses.C7 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7)).Value;

            // Derives Fz1 and Fp1 from the five component values set above.
            LocalLoopResponses.CalcPolesNZeroesType2BasedOnComponents();

            //type2 zeroes
            var aDataRow = FreqTable.NewRow();
            aDataRow["FrequencyType"] = (int)FrequencyTypes.FirstZero;
            aDataRow["Name"] = "First Zero";
            // Math.Round rounds to the nearest whole hertz, with midpoints going to the even
            // number.
            aDataRow["Value"] = Math.Round(LocalLoopResponses.Fz1);
            aDataRow["Units"] = "Hz";
            FreqTable.Rows.Add(aDataRow);

            aDataRow = FreqTable.NewRow();
            aDataRow["FrequencyType"] = (int)FrequencyTypes.FirstPole;
            aDataRow["Name"] = "First Pole";
            aDataRow["Value"] = Math.Round(LocalLoopResponses.Fp1);
            aDataRow["Units"] = "Hz";
            FreqTable.Rows.Add(aDataRow);

            // Locking these columns after the rows are added leaves Value as the only column a
            // user can edit in the table.
            FreqTable.Columns["FrequencyType"].ReadOnly = true;
            FreqTable.Columns["Name"].ReadOnly = true;
            FreqTable.Columns["Units"].ReadOnly = true;

            return new OperationResult(true, "Compensation Frequencies Loaded.");
        }

        /// <summary>
        /// Element Positions on the Design Table
        /// </summary>
        public enum ElementPositions : int
        {
            /// <summary>
            /// Members take the values 0 to 10 in this order. GetPartPositionByRole,
            /// GetRoleByPartPosition, the socket lookups and DefaultRefDes all depend on these
            /// numbers, so reordering the members changes every mapping.
            /// </summary>
            Controller,
            CapCompC6,
            CapInputHighFreq,
            Inductor,
            DiodeRectifier,
            CapCompC7,
            CapOutBulk,
            ResCompR3,
            CapOutHighFreq,
            ResDividerOutputTop,
            ResDividerOutputBottom
        }

        /// <summary>
        /// Default designators for each position
        /// </summary>
        public enum DefaultRefDes : int
        {
            /// <summary>
            /// Each designator sits at the same index as its ElementPositions member; for example,
            /// CapOutHighFreq (8) is C5 and ResDividerOutputBottom (10) is R2.
            /// </summary>
            U1,
            C1,
            C2,
            L1,
            D1,
            C3,
            C4,
            R3,
            C5,
            R1,
            R2
        }
    }
}
