/*
 * Specializes the SWIFT design flow for one buck controller part. The constructor loads the part's
 * schematic, sets default design inputs, builds the power-stage controller properties and
 * registers the loop-model blocks, in that order. Two enums tie the sixteen socket positions to
 * element roles and default reference designators, and the position methods translate between
 * them. The calculation overrides turn the active design spec into socket targets, and the
 * Analysis methods run the UVLO and soft-start formulas backwards from the parts placed on channel
 * 0. A frequency table lets the compensation network be read out as poles and zeros and then set
 * from edited frequencies.
 */
using System;
using System.Data;
using System.Globalization;

using SwitcherPro.BusinessLayer.Design;
using static SwitcherPro.BusinessLayer.Design.DesignEngine;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using SwitcherPro.BusinessLayer.LoopResponse;
using SwitcherPro.BusinessLayer.LoopResponse.LoopModelingDataObjects;

using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;

namespace SwitcherPro.BusinessLayer.SwiftParts {
    /// <summary>
    /// Per-part design class: it supplies this part's schematic, defaults and formulas, and the
    /// shared SWIFT design engine calls the overrides below.
    /// </summary>
    public class
                DesignTPS54319
        : DesignSWIFT {
        #region Constructor
        /// <summary>
        /// Each step writes state on this instance. The schematic id is loaded first, then the
        /// defaults. Kfactor and the controller properties are written before the CMT blocks are
        /// registered.
        /// </summary>
        public DesignTPS54319() {
            // Output bulk capacitors for this part are specified with the current-mode SWIFT
            // capacitor rules.
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorCurrentModeSWIFT();

            // Only the bottom output-divider resistor gets a default of 10 kΩ; the top default is
            // left null.
            ResistorDividerTopValueDefault = null;
            ResistorDividerBotValueDefault = 10000;

            // Both gate-drive behaviors are the same GateVoltageIsVin object type, built with a
            // 0.0 argument.
            GateVoltageBehaviorHighSide = new GateVoltageIsVin(0.0);
            GateVoltageBehaviorLowSide = new GateVoltageIsVin(0.0);

            CustomMessagesBehavior = new CustomMessagesTPS54620();

            // Runs before the design defaults are set, so the schematic id is already known when
            // the rest of the constructor runs.
            LoadSchematicFromDataBase();

            //
            // Design Defaults
            //
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true,
                false, false, 0.004, false, 25, 1000000,
                ControllerApplicationTypes.Simple, 2.6);

            // Default values for channel 0; the transient step sizes come from the SWIFT constants
            // imported from DesignEngine.
            DesignInputChannel theChannel = new DesignInputChannel(
                1.8, 3.0, 6.0, 3.0, 0.1, 6.6, 0.036, 0.6,
                TRANSIENT_SWIFT_CURRENT_STEP, TRANSIENT_SWIFT_VOLTAGE_STEP,
                10, 60, 0.0);
            _DesignSpecDefaults.SetChannel(0, theChannel);

            _NetListSupported = false;

            // The 0.3 ripple ratio set here is the Kfactor that CalculateInductorTargetValue
            // multiplies by the output current.
            Channels.getCalculation(0).Kfactor = 0.3;

            // Must follow the defaults above because it also sets _KagrSpec, which is passed into
            // the properties object it builds.
            PopulatePowerStageControllerProperties();

            ConfigureCmtBehaviors();
        }

        /// <summary>
        /// This method loads the schematic based on the part using the new 2008 SwitcherPro DB
        /// </summary>
        private void LoadSchematicFromDataBase()
        {
            // Looks up this part's schematic row by its base part reference string and receives
            // the schematic id through a ref parameter.
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter schematicTa = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            
            // Starts at 0 and is overwritten by the query. The cast below throws
            // InvalidOperationException if the query leaves the value null.
            int? schematicIdTemp = 0;
            schematicTa.GetDataByBasePartReference("TPS54319", ref schematicIdTemp);
            // The id is stored before LoadSchematicXamlFile is called.
            _SchematicID = (int)schematicIdTemp; //Set the schematic id
            LoadSchematicXamlFile();
        }

        /// <summary>
        /// This method populates the power stage controller properties
        /// </summary>
        private void PopulatePowerStageControllerProperties() {
            // Builds the fixed controller description used by the loop model; all values here are
            // constants for this part.
            double controllerGM = 1.0;

            // A 1e19 Ω resistor behaves as an open circuit. It is reused for three resistor slots,
            // and the 1e-17 F capacitor for two capacitor slots.
            Resistor r0 = new Resistor(1e19, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
            Capacitor c0 = new Capacitor(1e-17, 1);

            double feedforwardCapacitor = 0.0;
            double riseFallFraction = 0.1;
            double csPinRiseFallTime = 11.0;
            bool feedBackFromOutPutCap = true;
            double capCurrentSense = 0.0;

            // Current-sense resistance of 40 mΩ passed as the rsa argument.
            Resistor rsa = new Resistor(0.040, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);

            // Also stored in the field, not just passed in, so other code on this instance can
            // read the same value.
            _KagrSpec = 0.1;

            _powerStageControllerProperties = new PowerStageControllerProperties(
                controllerGM, r0, r0, c0, feedforwardCapacitor, riseFallFraction, csPinRiseFallTime, feedBackFromOutPutCap, capCurrentSense, rsa, r0, c0, _KagrSpec);
        }
        #endregion Constructor

        #region New CMT Behaviors

        /// <summary>
        /// Registers one block choice per loop-model behavior type: eight entries, each used by the
        /// CMT loop model when UseCmtBlocks is true.
        /// </summary>
        private void ConfigureCmtBehaviors() {
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Gv, CmtBehaviorFactory.CmtBlockName.GVBuckVinOverVramp);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Xlc, CmtBehaviorFactory.CmtBlockName.XLCBuck);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Gi, CmtBehaviorFactory.CmtBlockName.GiBuck);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Ri, CmtBehaviorFactory.CmtBlockName.RiStandard);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.He, CmtBehaviorFactory.CmtBlockName.HeRidley);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Fm, CmtBehaviorFactory.CmtBlockName.FmCurrentTrailingEdge);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Ge, CmtBehaviorFactory.CmtBlockName.GeTransAmp);
            // The artificial-pole entry is registered explicitly with the "not present" block
            // rather than left out of the configuration.
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.GeArtificialPole, CmtBehaviorFactory.CmtBlockName.GeArtificialPoleNotPresent);
        }

        #endregion

        #region Element Positions

        /// <summary>
        /// Socket indexes 0–15 for this part's schematic; the numbers are the positions that the
        /// int-based methods below receive and return.
        /// </summary>
        public enum ElementPositions {
            Controller = 0,
            CapInputBulk = 1,
            CapInputHighFreq = 2,
            ResUVLOTop = 3,
            ResUVLOBottom = 4,
            CapCompC7 = 5,
            ResCompR3 = 6,
            CapCompC6 = 7,
            ResistorTiming = 8,
            CapSlowStart = 9,
            CapBoot = 10,
            Inductor = 11,
            ResDividerOutputTop = 12,
            ResDividerOutputBottom = 13,
            CapOutputHighFreq = 14,
            CapOutputBulk = 15
        }

        /// <summary>
        /// Each reference designator shares its value with a position, so casting a position to
        /// this enum yields its label: position 5 gives C7 and 12 gives R1.
        /// </summary>
        public enum DefaultRefDes {
            U1 = (int)ElementPositions.Controller,
            C1 = (int)ElementPositions.CapInputBulk,
            C2 = (int)ElementPositions.CapInputHighFreq,
            R5 = (int)ElementPositions.ResUVLOTop,
            R6 = (int)ElementPositions.ResUVLOBottom,
            C7 = (int)ElementPositions.CapCompC7,
            R3 = (int)ElementPositions.ResCompR3,
            C6 = (int)ElementPositions.CapCompC6,
            R4 = (int)ElementPositions.ResistorTiming,
            C8 = (int)ElementPositions.CapSlowStart,
            C3 = (int)ElementPositions.CapBoot,
            L1 = (int)ElementPositions.Inductor,
            R1 = (int)ElementPositions.ResDividerOutputTop,
            R2 = (int)ElementPositions.ResDividerOutputBottom,
            C4 = (int)ElementPositions.CapOutputHighFreq,
            C5 = (int)ElementPositions.CapOutputBulk

        }

        /// <summary>
        /// Maps a role to its socket index. ChannelNum does not affect the result, and a role with
        /// no socket here, such as MosFETHighSide, returns -1.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum,
                ElementRoles Role) {
            int returnValue = -1;

            switch (Role) {
            case ElementRoles.Controller:
                returnValue = (int)ElementPositions.Controller;
                break;

            case
            ElementRoles.CapacitorInBulk:
                returnValue = (int)ElementPositions.CapInputBulk;
                break;

            case ElementRoles.CapacitorInHighFreq:
                returnValue = (int)ElementPositions.CapInputHighFreq;
                break;

            case
            // UVLO:
            ElementRoles.ResistorUVLOTopDivider:
                returnValue = (int)ElementPositions.ResUVLOTop;
                break;

            case ElementRoles.ResistorUVLOBotDivider:
                returnValue = (int)ElementPositions.ResUVLOBottom;
                break;

            case
            // Boost
            ElementRoles.CapacitorBoot:
                returnValue = (int)ElementPositions.CapBoot;
                break;

            case
            // Soft Start
            ElementRoles.CapacitorSlowStart:
                returnValue = (int)ElementPositions.CapSlowStart;
                break;

            case ElementRoles.Inductor:
                returnValue = (int)ElementPositions.Inductor;
                break;

            case
            // Timing
            ElementRoles.ResistorTiming:
                returnValue = (int)ElementPositions.ResistorTiming;
                break;

            case ElementRoles.CapacitorOutBulk:
                returnValue = (int)ElementPositions.CapOutputBulk;
                break;

            case ElementRoles.CapacitorCompC7:
                returnValue = (int)ElementPositions.CapCompC7;
                break;

            case ElementRoles.CapacitorCompC6:
                returnValue = (int)ElementPositions.CapCompC6;
                break;

            case ElementRoles.ResistorCompR3:
                returnValue = (int)ElementPositions.ResCompR3;
                break;

            case
            // Divider
            ElementRoles.ResistorCompTopDivider:
                returnValue = (int)ElementPositions.ResDividerOutputTop;
                break;

            case ElementRoles.ResistorCompBotDivider:
                returnValue = (int)ElementPositions.ResDividerOutputBottom;
                break;

            case ElementRoles.CapacitorOutHighFreq:
                returnValue = (int)ElementPositions.CapOutputHighFreq;
                break;

            default:
                returnValue = -1;
                break;
            }

            return returnValue;
        }

        /// <summary>
        /// Inverse of GetPartPositionByRole for the sixteen positions. Casting an int to an enum in
        /// C# does not throw, so an out-of-range value such as 16 reaches the default case and
        /// gives RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos) {
            ElementRoles retValue = ElementRoles.RoleNotDefined;

            ElementPositions CarefulPosition;

            try {
                CarefulPosition = (ElementPositions)Pos;
            } catch (Exception) {
                return ElementRoles.RoleNotDefined;
            }

            retValue = ElementRoles.RoleNotDefined;

            switch (CarefulPosition) {
            case ElementPositions.Controller:
                retValue = ElementRoles.Controller;
                break;

            case ElementPositions.CapInputBulk:
                retValue = ElementRoles.CapacitorInBulk;
                break;

            case ElementPositions.CapInputHighFreq:
                retValue = ElementRoles.CapacitorInHighFreq;
                break;

            case
            // UVLO:
            ElementPositions.ResUVLOTop:
                retValue = ElementRoles.ResistorUVLOTopDivider;
                break;

            case ElementPositions.ResUVLOBottom:
                retValue = ElementRoles.ResistorUVLOBotDivider;
                break;

            case
            // Boost
            ElementPositions.CapBoot:
                retValue = ElementRoles.CapacitorBoot;
                break;

            case
            // Soft Start
            ElementPositions.CapSlowStart:
                retValue = ElementRoles.CapacitorSlowStart;
                break;

            case ElementPositions.Inductor:
                retValue = ElementRoles.Inductor;
                break;

            case ElementPositions.ResistorTiming:
                retValue = ElementRoles.ResistorTiming;
                break;

            case ElementPositions.CapOutputBulk:
                retValue = ElementRoles.CapacitorOutBulk;
                break;

            case ElementPositions.CapCompC7:
                retValue = ElementRoles.CapacitorCompC7;
                break;

            case ElementPositions.CapCompC6:
                retValue = ElementRoles.CapacitorCompC6;
                break;

            case ElementPositions.ResCompR3:
                retValue = ElementRoles.ResistorCompR3;
                break;

            case
            // Divider
            ElementPositions.ResDividerOutputTop:
                retValue = ElementRoles.ResistorCompTopDivider;
                break;

            case ElementPositions.ResDividerOutputBottom:
                retValue = ElementRoles.ResistorCompBotDivider;
                break;

            case ElementPositions.CapOutputHighFreq:
                retValue = ElementRoles.CapacitorOutHighFreq;
                break;

            default:
                retValue = ElementRoles.RoleNotDefined;
                break;

            }

            return retValue;
        }

        /// <summary>
        /// Enum.IsDefined guards the cast, so 5 returns "C7" while 16 or -1 returns "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position) {
            if (Enum.IsDefined(typeof(DefaultRefDes), Position)) {
                return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
            }
            return "NoRefDes";
        }

        /// <summary>
        /// Returns all sixteen ElementPositions values, in value order.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray() {
            return Enum.GetValues(typeof(ElementPositions));
        }

        // This routine returns true if the socket is preassigned to be the controller, and cannot be changed
        public override bool GetSocketReadOnlyInfoByPosition(int Pos) {
            // Only position 0, the controller, is read-only; every other int returns false.
            bool ReturnValue = false;

            ElementPositions CarefulPosition = (ElementPositions)Pos;
            if (CarefulPosition == ElementPositions.Controller) {
                ReturnValue = true;
            } else {
                ReturnValue = false;
            }

            return ReturnValue;
        }

        /// <summary>
        /// Groups sockets by what the user may change. UVLO, timing, soft-start and boot parts
        /// allow only label edits. R1 is the output-voltage divider, and R2 is grouped with the
        /// compensation parts. Positions 0, 1, 2, 11, 14 and 15 fall to Normal.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos) {
            SocketTypes ReturnValue = SocketTypes.NotDefined;

            ElementPositions CarefulPosition;

            try {
                CarefulPosition = (ElementPositions)Pos;
            } catch (Exception) {
                return SocketTypes.NotDefined;
            }

            ReturnValue = SocketTypes.NotDefined;

            switch (CarefulPosition) {
            case ElementPositions.ResUVLOTop:
            case ElementPositions.ResUVLOBottom:
            case ElementPositions.ResistorTiming:
            case ElementPositions.CapSlowStart:
            case ElementPositions.CapBoot:
                ReturnValue = SocketTypes.OnlyLabelCanBeChanged;
                break;

            case ElementPositions.ResDividerOutputTop:
                ReturnValue = SocketTypes.OuputVoltageDivider;
                break;

            case ElementPositions.CapCompC7:
            case ElementPositions.ResCompR3:
            case ElementPositions.CapCompC6:
            case ElementPositions.ResDividerOutputBottom:
                ReturnValue = SocketTypes.Compensation;
                break;

            default:
                ReturnValue = SocketTypes.Normal;
                break;
            }

            return ReturnValue;
        }

        #endregion Element Positions

        #region Calculations 
        /// <summary>
        /// The slope is written into the placed high-side MOSFET before the base calculation runs,
        /// so the base uses 0.00193 instead of the part's own value. It is rewritten on every call.
        /// </summary>
        protected override OperationResult UpdateVoltageCalculations(int ChannelNum) {
            // Override the Rdson slope of the high side MosFET for this part.
            Socket highSideSocket = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            // Both checks are needed: a socket may exist with no component, and the cast below
            // needs a real component.
            if (highSideSocket != null &&
                highSideSocket.Component != null) {
                MosFET mosFET = (MosFET)Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETHighSide);
                mosFET.RdsonSlope25to125degC = 0.00193;
            }

            return base.UpdateVoltageCalculations(ChannelNum);
        }

        /// <summary>
        /// Sizes the switching-frequency resistor from a power-law fit in kHz. For example, 500 kHz
        /// gives 311890 × 500^-1.0793 ≈ 381, which is scaled to about 381,000 Ω and rounded to the
        /// closest standard value.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum) {
            Socket socket = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);

            // The target is marked needed unconditionally, since this part always uses the timing
            // resistor.
            socket.Target.IsNeeded = true;

            double targetValue = 311890 * Math.Pow(_DesignSpecToUse.FrequencySwitching / 1e3, -1.0793);
            targetValue = targetValue * 1e3;  //the formulae above assume freq in kHz, and resistance in Ohms, thus need to convert the Hz to kHz, but then need Ohms which means multiply by 1e3

            socket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(targetValue, StandardValueOptions.FindClosest);
            socket.Target.WattageMax = Resistor.SixteenthWatt;
            socket.Target.Tolerance = ToleranceSpecifications.OnePercent;

            return new OperationResult(true, "Timing Resistor is selected.");
        }

        /// <summary>
        /// Buck ripple formula L = Vout·(VinMax − Vout)/(VinMax·fsw_min·ΔI), where ΔI =
        /// Iout·Kfactor. Example: Vout 1.8 V, VinMax 6 V, Iout 3 A, Kfactor 0.3 gives ΔI 0.9 A; at
        /// 1 MHz that is 7.56/5.4e6 ≈ 1.4 µH.
        /// </summary>
        protected override double CalculateInductorTargetValue(int ChannelNum, double IoutToUse) {
            double retValue;
            DesignInputChannel theDesignSpecChannel = _DesignSpecToUse.GetChannel(ChannelNum);

            // K is the ratio of the peak to peak ripple current to nominal value of the current
            double actualKValue = IoutToUse * Channels.getCalculation(ChannelNum).Kfactor;

            // Force Kfactor to be at least half an Amp of ripple current
            if (actualKValue < 0.5) {
                // With Kfactor 0.3, any output current below about 1.67 A is raised to 0.5 A of
                // ripple, giving a smaller inductance than the plain product would.
                actualKValue = 0.5;
            }

            retValue = theDesignSpecChannel.Vout *
                       (theDesignSpecChannel.VinMax - theDesignSpecChannel.Vout) /
                       (theDesignSpecChannel.VinMax *
                        _DesignCalcs.FrequencySwitchingMin * actualKValue);

            // Clamps to the controller's allowed inductance range before rounding, so the result
            // never exceeds InductanceMax.
            if (_Controller.InductanceMin > retValue) {
                retValue = _Controller.InductanceMin;
            }

            if (_Controller.InductanceMax < retValue) {
                retValue = _Controller.InductanceMax;
            }

            // Round the target value down to an available part, set that part as the target:
            retValue = DesignCalculations.FindStandardValueInductor(retValue, StandardValueOptions.FindSmallerOrEqual);

            return retValue;
        }

        /// <summary>
        /// Copies edited pole, zero and crossover frequencies into the gain/phase calculator,
        /// recomputes the Type 2 network from them, writes the resulting R and C values as socket
        /// targets, and then selects real parts.
        /// </summary>
        public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum, FrequencyTable FreqTable) {
            FrequencyTypes theType;
            double theValue;

            GainPhaseCalculator gpCalc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);

            // Compensation capacitors are specified for the peak output voltage, and their rating
            // target is derived from it.
            double VoltageMaxForCompCaps = CalculatePeakOutputVoltage(ChannelNum);

            double RatingTargetForCompCaps = Capacitor.FindReasonableVoltageRatingForVoltage(VoltageMaxForCompCaps);
            // Rows whose type is not one of the four handled types are ignored. A later row of the
            // same type overwrites an earlier one.
            for (int i = 0; i < FreqTable.Rows.Count; i++) {
                // The type is parsed with the invariant culture and the value with the current
                // culture, matching how the cell text is produced. A non-numeric cell throws here.
                theType = (FrequencyTypes)(Int32.Parse(FreqTable.Rows[i]["FrequencyType"].ToString(), CultureInfo.InvariantCulture));
                theValue = Double.Parse(FreqTable.Rows[i]["Value"].ToString(), CultureInfo.CurrentCulture);

                // Skipped only after both cells have parsed, so a NotDefined row with a bad value
                // still throws.
                if (theType == FrequencyTypes.NotDefined) continue;

                if (theType == FrequencyTypes.FirstPole) {
                    gpCalc.Fp1 = theValue;
                } else if (theType == FrequencyTypes.FirstZero) {
                    gpCalc.Fz1 = theValue;
                } else if (theType == FrequencyTypes.SecondPole) {
                    gpCalc.Fp2 = theValue;
                } else if (theType == FrequencyTypes.FreqCrossOver) {
                    gpCalc.FcrossOver = theValue;
                }
            }

            // Must run after all rows are applied, because it reads Fp1, Fz1, Fp2 and FcrossOver
            // together.
            gpCalc.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();

            Socket socketOutR1 = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            // R1 is taken as computed, without rounding, while R2 is rounded down and R3, C6 and
            // C7 are rounded to the closest standard value.
            socketOutR1.Target.ValueMax = gpCalc.R1;
            socketOutR1.Target.WattageMax = Resistor.SixteenthWatt;

            Socket socketOutR2 = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            socketOutR2.Target.ValueMax = gpCalc.R2;
            socketOutR2.Target.ValueMax = DesignCalculations.FindStandardValueResistor(socketOutR2.Target.ValueMax, StandardValueOptions.FindSmallerOrEqual);
            socketOutR2.Target.WattageMax = Resistor.SixteenthWatt;

            Socket socketR3 = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            socketR3.Target.ValueMax = gpCalc.R3;
            socketR3.Target.ValueMax = DesignCalculations.FindStandardValueResistor(socketR3.Target.ValueMax, StandardValueOptions.FindClosest);
            socketR3.Target.WattageMax = Resistor.SixteenthWatt;

            Socket socketC6 = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            socketC6.Target.ValueMax = gpCalc.C6;
            socketC6.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(socketC6.Target.ValueMax, StandardValueOptions.FindClosest);
            socketC6.Target.VoltageMax = VoltageMaxForCompCaps;
            socketC6.Target.VoltageRatingTarget = RatingTargetForCompCaps;

            Socket socketC7 = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            socketC7.Target.ValueMax = gpCalc.C7;
            socketC7.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(socketC7.Target.ValueMax, StandardValueOptions.FindClosest);
            socketC7.Target.VoltageMax = VoltageMaxForCompCaps;
            socketC7.Target.VoltageRatingTarget = RatingTargetForCompCaps;

            // Replaces the placed compensation parts using the new targets just written.
            SelectCompensationComponents(_DesignSpecToUse, ChannelNum, _DesignCalcs);

            return new OperationResult(true,
                                       "Frequency Values Loaded into design.");
        }

        /// <summary>
        /// Fills the caller's table with three rows computed from the parts placed now, for the
        /// user to edit and pass back to SetDesignCompensationComponentsFromFrequenciesTable.
        /// </summary>
        public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref FrequencyTable FreqTable) {
            // Existing rows are cleared, so repeated calls never accumulate rows.
            FreqTable.Rows.Clear();
            DataRow theRow;

            GainPhaseCalculator gpCalc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);

            // Any empty socket leaves that calculator value as
            // RetrievePopulatedGainPhaseCalculator populated it.
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider) != null)
                gpCalc.R1 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value;

            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider) != null)
                gpCalc.R2 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value;

            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3) != null)
                gpCalc.R3 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3)).Value;

            if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6) != null)
                gpCalc.C6 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6)).Value;

            if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7) != null)
                gpCalc.C7 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7)).Value;

            gpCalc.CalcPolesNZeroesType2BasedOnComponents();

            double MinimumOfSecondElement;
            // The row typed FreqCrossOver carries Fp1, raised to 1 Hz when below it. An Fp1 of 0.3
            // Hz shows as 1, while 250.4 Hz shows as 250.
            if (gpCalc.Fp1 < 1) {
                MinimumOfSecondElement = 1;
            } else {
                MinimumOfSecondElement = gpCalc.Fp1;
            }
            theRow = FreqTable.NewRow();
            theRow["FrequencyType"] = (int)FrequencyTypes.FreqCrossOver;
            theRow["Name"] = "Int Pole Crossover";
            theRow["Value"] = Math.Round(MinimumOfSecondElement);
            theRow["Units"] = "Hz";
            FreqTable.Rows.Add(theRow);

            theRow = FreqTable.NewRow();
            theRow["FrequencyType"] = (int)FrequencyTypes.FirstZero;
            theRow["Name"] = "First Zero";
            theRow["Value"] = Math.Round(gpCalc.Fz1);
            theRow["Units"] = "Hz";
            FreqTable.Rows.Add(theRow);

            theRow = FreqTable.NewRow();
            theRow["FrequencyType"] = (int)FrequencyTypes.SecondPole;
            theRow["Name"] = "First Pole";
            theRow["Value"] = Math.Round(gpCalc.Fp2);
            theRow["Units"] = "Hz";
            FreqTable.Rows.Add(theRow);

            // With these three columns read-only, only the Value column stays editable for the
            // user.
            FreqTable.Columns["FrequencyType"].ReadOnly = true;
            FreqTable.Columns["Name"].ReadOnly = true;
            FreqTable.Columns["Units"].ReadOnly = true;

            return new OperationResult(true, "Compensation Frequencies Loaded.");
        }

        /* The soft start will be controlled by C8 = 2.2 uA*tss/Vref1 where Vref1 = 0.8V Vrefss is the voltage level to which the soft-start
         * capacitor has been charged.During start up the error amplifier will be released once the voltage on the SS/ENA capacitor has reached
         * 0.8 V.After the SS/ENA capacitor, further charging the voltage in these capacitors will stop. This voltage however is not constant,
         * since it is loaded by an internal pull-up resistor to VI.The higher V, the higher the voltage to which the capacitors are charged.
         * For this reason the capacitor value is specified taking into account the lowest VI */
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum) {
            // Priority: a positive user entry, scaled by 1e3; otherwise a positive previously used
            // value; otherwise the default spec value.
            double userSlowStartProposed = _DesignSpecDefaults.SoftStartTime;
            if ((_DesignSpecUserInput.SoftStartTime != null) && (_DesignSpecUserInput.SoftStartTime > 0)) {
                userSlowStartProposed = (double)_DesignSpecUserInput.SoftStartTime * Math.Pow(10, 3.0);  // Units are milliseconds
            } else {
                // if there is not a user proposal for a ss, we will give a ss time that is the max of the defaults and a previously calculated value
                if (_DesignSpecToUse.SoftStartTime > 0) {
                    userSlowStartProposed = _DesignSpecToUse.SoftStartTime;
                }
            }

            const double tempCoeffOfSoftStartCapacitor = 2.2;

            Socket socketCss = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);

            // Target is 1e-8 × 2.2 × t / Vref. For example, a proposed value of 2.0 with Vref 0.8
            // gives 5.5e-8 F before rounding to the closest standard value.
            socketCss.Target.ValueMax = 1e-8 * (tempCoeffOfSoftStartCapacitor * userSlowStartProposed / _Controller.Vref);  // Vref = 0.8
            double userCapacitanceProposal = socketCss.Target.ValueMax;
            socketCss.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(userCapacitanceProposal, StandardValueOptions.FindClosest);

            // These were set to DOESNOT APPLY, but the CSS and CBOOT should be rated at least 6.3v, so we'll take a 100% derated
            // approach and state that the ratings are equal to around 2X whatever the maximum sees across them
            socketCss.Target.VoltageMax = 3.0;
            // Specified for 3 V across the part with a 6.3 V rating target.
            socketCss.Target.VoltageRatingTarget = 6.3;

            socketCss.Target.Tolerance = ToleranceSpecifications.TwentyPercent;
            socketCss.Target.IsNeeded = true;

            return new OperationResult(true, "Slow Start Component values Calculated.");
        }

        /// <summary>
        /// Inverse of the soft-start relation: tss = Css·Vref/2.2 µA. Example: 10 nF with Vref 0.8
        /// V gives 10e-9 × 0.8 / 2.2e-6 ≈ 3.6 ms. Reads channel 0 only.
        /// </summary>
        protected override double AnalysisCalculateSoftStartNom() {
            // solving for tss
            // [Css * Vref1] / 2.2 uA = tss
            //  Vref1 = 0.8V
            double tempCoefficentOfSoftStartTime = 2.2;
            // Casts the placed slow-start component to Capacitor; the socket is expected to hold
            // one.
            double cSoftStart = ((Capacitor)Channels.getSocketComponent(0, ElementRoles.CapacitorSlowStart)).Value;
            return (cSoftStart * _Controller.Vref / (tempCoefficentOfSoftStartTime * Math.Pow(10, -6)));
        }

        /// <summary>
        /// Sizes the enable-pin UVLO divider unless the requested start threshold is at or below
        /// 2.6 V, in which case both resistors are marked not needed and nothing is sized.
        /// </summary>
        protected override OperationResult CalculateSpecForUVLOComponentSelection(int ChannelNum) {
            DesignInputChannel inputChannelSpec = _DesignSpecToUse.GetChannel(ChannelNum);

            if (_DesignSpecToUse.UVLOVinStartThreshold <= 2.6) {
                Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.IsNeeded = false;
                Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider).Target.IsNeeded = false;

                return new OperationResult(true, "UVLO Components not needed for this design.");
            }

            // Start threshold is Vout/0.9, floored at 2.8 V, with 0.3 V of hysteresis added.
            // Example: Vout 1.8 V gives 2.0 V, which is raised to 2.8 V, so the start level is 3.1
            // V.
            double vinForVout = (inputChannelSpec.Vout / 0.9);

            //sizing for UVL Start Up, 2.8 V Minimum for VI

            double min_uvlo = vinForVout;
            if (min_uvlo < 2.8) {
                min_uvlo = 2.8;
            }
            double min_uvlo_plus_hyst = min_uvlo + 0.3;
            // With 2.8 V: (3.1 × 0.944 − 2.8)/2.59e-6 ≈ 48.8 kΩ before rounding to the closest
            // standard value.
            double targetUVLOTopDivider = (min_uvlo_plus_hyst * 0.944 - min_uvlo) / .00000259;
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.ValueMax = DesignCalculations.FindStandardValueResistor(targetUVLOTopDivider, StandardValueOptions.FindClosest);
            // The bottom resistor is computed from the rounded top value, so the pair stays
            // consistent after rounding.
            targetUVLOTopDivider = Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.ValueMax; //refresh var with the standard value;
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.WattageMax = Resistor.SixteenthWatt;
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.Tolerance = ToleranceSpecifications.OnePercent;

            // For a top of 48.8 kΩ: 48800 × 1.18 / (2.8 − 1.18 + 0.156) ≈ 32.4 kΩ. This is the
            // same relation that AnalysisCalculateUVLOVinStopNom solves for the stop voltage.
            double targetUVLOBottomDivider = targetUVLOTopDivider * 1.18 / (min_uvlo - 1.18 + targetUVLOTopDivider * .0000032);
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider).Target.ValueMax = DesignCalculations.FindStandardValueResistor(targetUVLOBottomDivider, StandardValueOptions.FindClosest);
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider).Target.WattageMax = Resistor.SixteenthWatt;
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider).Target.Tolerance = ToleranceSpecifications.OnePercent;

            return new OperationResult(true, "UVLO Component values Calculated.");
        }

        /// <summary>
        /// Returns 2.6 V when the top UVLO socket holds the empty resistor. Otherwise it computes
        /// Rtop·1.18/Rbot + 1.18 − Rtop·3.2e-6; for 48.8 kΩ and 32.4 kΩ this gives about 2.8 V,
        /// recovering the design value.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStopNom() {
            if (Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider).GUID == EmptyElementGUIDs.EmptyResistor) {
                return 2.6;
            }

            double UVLOTopDivider = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider)).Value;
            double UVLOGndDivider = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorUVLOBotDivider)).Value;

            return (UVLOTopDivider * 1.18) / (UVLOGndDivider) + 1.18 - UVLOTopDivider * .0000032;
        }

        /// <summary>
        /// Builds on the stop voltage: (2.59e-6·Rtop + Vstop)/0.944. With 48.8 kΩ and 2.8 V this
        /// gives 3.1 V, the start level used in sizing. Channel 0 only.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStartNom() {
            if (Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider).GUID == EmptyElementGUIDs.EmptyResistor) {
                return 2.6;
            }

            double UVLOTopDivider = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider)).Value;
            _ = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorUVLOBotDivider)).Value;
            double UVLOVinStopNom = AnalysisCalculateUVLOVinStopNom();
            return ((.00000259 * UVLOTopDivider) + UVLOVinStopNom) / 0.944;
        }
        #endregion Calculations

        #region Design Engine

        /// <summary>
        /// Picks a virtual 100 nF boot capacitor at 1% tolerance. Its voltage rating target is
        /// derived from the peak output voltage.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum) {
            OperationResult retValue = new OperationResult(true, "\nDecouple Routine Started.");

            double voltageMaxForCompCaps = CalculatePeakOutputVoltage(ChannelNum);
            CalculatePeakInputVoltage(ChannelNum);

            double ratingTargetForBootCompCaps = Capacitor.FindReasonableVoltageRatingForVoltage(voltageMaxForCompCaps);
            SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, Math.Pow(10, -7), ratingTargetForBootCompCaps, ToleranceSpecifications.OnePercent);

            retValue.AddToUserMessage("Standard Parts Selection Complete.");

            return retValue;
        }

        // Calculate a Spec for Compensation Components
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs) {
            bool theHasFeedForwardCapacitance = false;
            double VoltageMaxForCompCaps = CalculatePeakOutputVoltage(ChannelNum);

            double theTargetVoltageRating = Capacitor.FindReasonableVoltageRatingForVoltage(VoltageMaxForCompCaps);


            GainPhaseCalculator gpCalc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);

            // A null calculator ends the step with a failed result, and no compensation targets
            // are written.
            if (gpCalc == null) {
                return new OperationResult(false, "Failed to Calculate a spec for compensation selection, Vout = Vref");
            }

            //calculate compensation values
            gpCalc.CalcType2CompensationValuesForNewDesign();

            double valueToUse = DesignCalculations.FindStandardValueResistor(gpCalc.R3, StandardValueOptions.FindSmaller);
            Socket socketR3 = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            socketR3.Target.ValueMax = valueToUse;
            socketR3.Target.WattageMax = Resistor.SixteenthWatt;

            Socket socketC6 = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            socketC6.Target.ValueMax = gpCalc.C6;
            socketC6.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(socketC6.Target.ValueMax, StandardValueOptions.FindSmaller);
            socketC6.Target.VoltageMax = VoltageMaxForCompCaps;
            socketC6.Target.VoltageRatingTarget = theTargetVoltageRating;


            Socket socketC7 = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            socketC7.Target.ValueMax = gpCalc.C7;
            socketC7.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(socketC7.Target.ValueMax, StandardValueOptions.FindSmaller);
            socketC7.Target.VoltageMax = VoltageMaxForCompCaps;
            socketC7.Target.VoltageRatingTarget = theTargetVoltageRating;

            if (theHasFeedForwardCapacitance) {
                valueToUse = DesignCalculations.FindStandardValueCapacitor(gpCalc.C8, StandardValueOptions.FindClosest);
                Socket socketC8 = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC8);
                socketC8.Target.ValueMax = valueToUse;
                socketC8.Target.VoltageMax = VoltageMaxForCompCaps;
                socketC8.Target.VoltageRatingTarget = theTargetVoltageRating;

                valueToUse = DesignCalculations.FindStandardValueResistor(gpCalc.R5, StandardValueOptions.FindSmaller);
                Socket socketR5 = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR5);
                socketR5.Target.ValueMax = valueToUse;
                socketR5.Target.WattageMax = Resistor.SixteenthWatt;
            } else {
                // Sockets for C8 and R5 may not exist on this part, hence the null checks before
                // zeroing their targets.
                Socket socketC8 = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC8);
                if (socketC8 != null) {
                    socketC8.Target.ValueMax = 0.0;
                }

                Socket socketR5 = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR5);
                if (socketR5 != null) {
                    socketR5.Target.ValueMax = 0.0;
                }
            }

            return new OperationResult(true, "\nCompensation Calculation Complete.");
        }

        /// <summary>
        /// When the top UVLO socket holds the empty resistor, handles for both UVLO resistors are
        /// removed, matching the not-needed case in CalculateSpecForUVLOComponentSelection.
        /// </summary>
        protected override void SchematicAddRemoveSpecialHandles() {
            // Change schematic for When there is need for a UVLO divider:
            Element elementThere = Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider);

            if ((elementThere != null) && (elementThere.ElementType == ElementTypes.EmptyResistor)) {
                SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorUVLOTopDivider);
                SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorUVLOBotDivider);
            }
        }

        /// <summary>
        /// Removes both UVLO labels and shows the "UvloOff" picture when the divider is empty. Any
        /// other part shows "UvloOn". An empty socket with no element adds no picture.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels() {
            // Change schematic for Minimum part count
            Element elementThere = Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider);

            if (elementThere != null) {
                if (elementThere.ElementType == ElementTypes.EmptyResistor) {
                    SchematicNameValueLabelRemove(0, ElementRoles.ResistorUVLOTopDivider);
                    SchematicNameValueLabelRemove(0, ElementRoles.ResistorUVLOBotDivider);

                    // Tell the user about the UVLO status:
                    SchematicElementsAddNewPicture("UvloOff");
                } else {
                    // Tell the user about the UVLO status:
                    SchematicElementsAddNewPicture("UvloOn");
                }
            }
        }
        #endregion Design Engine

        #region Utilities

        /// <summary>
        /// Fixed to true for this part, alongside the block choices registered in
        /// ConfigureCmtBehaviors.
        /// </summary>
        public override bool UseCmtBlocks {
            get { return true; }
        }
        #endregion
    }
}
