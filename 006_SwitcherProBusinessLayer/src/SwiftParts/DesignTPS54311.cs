/*
 * Describes a TPS54311 switching-regulator design with a single channel. The position enum, the
 * role switch statements and the ref-designator enum translate between socket positions, element
 * roles and default labels. The constructor loads a schematic by base part reference and sets a
 * default design spec. Compensation hooks report success without doing work, because the part is
 * treated as internally compensated. Slow-start and timing-resistor steps fill socket targets, and
 * the timing step sets isSyncPinConnectedToVin. SelectResistorForTimingResistor later reads that
 * flag to show or hide the optional line, and the schematic routine reads the same channel-0
 * sockets to add or remove pictures.
 */
using System;
using SwitcherPro.BusinessLayer.PartSpecification;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using JalroBex.ProTools.Elements;
using Element = SwitcherPro.BusinessLayer.Design.Element;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using JalroBex.ProTools;
using System.Windows;
using System.Globalization;
        
namespace SwitcherPro.BusinessLayer.SwiftParts
{
    public class DesignTPS54311 : DesignSWIFT
    {

        /// <summary>
        /// Starts as internal550Khz in the constructor. Only AnalysisCalculateFreqSwitchingSetting
        /// changes it, choosing from the spec's switching frequency.
        /// </summary>
        public SwitchingFreqSetting FreqSetting;
        /// <summary>
        /// Written by CalculateResistorSpecForTimingResistor and read by
        /// SelectResistorForTimingResistor, so the spec step must run first. Until the spec step
        /// runs, the flag is false, so the optional line would be hidden.
        /// </summary>
        protected bool isSyncPinConnectedToVin;

        public enum SwitchingFreqSetting
        {
            internal550Khz,
            internal350Khz,
            externallyProgrammed
        }

        /// <summary>
        /// The implicit values 0 to 11, in declaration order, are the integer socket positions used
        /// by every method below. DefaultRefDes also borrows these values, so reordering members
        /// renumbers both enums.
        /// </summary>
        public enum ElementPositions
        {
            Controller,
            ResPowerGood,
            CapBoot,
            Inductor,
            CapOutputBulk,
            CapOutputHighFreq,
            ResTiming,
            CapSlowStart,
            CapInputHighFreq,
            CapVBias,
            CapInputBulk,
            OptionSyncPinToVin
        }
        /// <summary>
        /// Each label shares its value with a position, so casting a position integer gives its
        /// default label. For example, position 2 (CapBoot) gives C3 and position 11 gives
        /// LineSyncToVin.
        /// </summary>
        public enum DefaultRefDes
        {
            U1 = (int)ElementPositions.Controller,
            R1 = (int)ElementPositions.ResPowerGood,
            C3 = (int)ElementPositions.CapBoot,
            L1 = (int)ElementPositions.Inductor,
            C2 = (int)ElementPositions.CapOutputBulk,
            C10 = (int)ElementPositions.CapOutputHighFreq,
            R4 = (int)ElementPositions.ResTiming,
            C5 = (int)ElementPositions.CapSlowStart,
            C9 = (int)ElementPositions.CapInputHighFreq,
            C6 = (int)ElementPositions.CapVBias,
            C1 = (int)ElementPositions.CapInputBulk,
            LineSyncToVin = (int)ElementPositions.OptionSyncPinToVin
        }
        #region Constructor: DesignTPS54311()
        public DesignTPS54311()
            : base()
        {
            //Setup Analog Data specific to the Part
            //TPS54311 does not have defined GateVoltageBehaviors. for internal switches it is just the input voltage.
            GateVoltageBehaviorHighSide = new GateVoltageIsVin(0);
            GateVoltageBehaviorLowSide = new GateVoltageIsVin(0);
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorFixedCompTPS5431x();

            //Schematics & Bill Of Materials          
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter theTA = 
                new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // The ref parameter is cast to int below, so a null ID from the lookup would throw
            // here in the constructor.
            int? theID = 0;
            theTA.GetDataByBasePartReference("TPS54311", ref theID);
            _SchematicID = (int)theID;//default schematic ID.
            // Called only after _SchematicID has been assigned from the lookup above.
            LoadSchematicXamlFile();

            //Default Spec
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapPolymerAluminum, false, true,
                true,
                true, 0.003, true, 25, 550000, ControllerApplicationTypes.Simple, 0);
            DesignInputChannel defaultInputChannelSpecMain = new DesignInputChannel(0.9, 4.5, 5.5, 3, 0.1, 6.5, 0.066, 0.3, TRANSIENT_SWIFT_CURRENT_STEP, TRANSIENT_SWIFT_VOLTAGE_STEP, 10, 60, 0.0);
            _DesignSpecDefaults.SetChannel(0, defaultInputChannelSpecMain);
            // The default spec above contains the literal 550000, and the frequency setting starts
            // at the matching internal 550 kHz choice.
            this.FreqSetting = SwitchingFreqSetting.internal550Khz;
        }
        #endregion

        #region Required Overrides

        #region System Configuration: Positions, Roles, RefDes, Socket Positions, Socket Types, Physical Placement

        /// <summary>
        /// ChannelNum is not consulted, because every role maps to one fixed position. Twelve roles
        /// are mapped; any other role returns -1, which is not a valid position.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int result = -1;
            switch (Role)
            {
                case ElementRoles.Controller:
                    result = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    result = (int)ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    result = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.Inductor:
                    result = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.CapacitorBoot:
                    result = (int)ElementPositions.CapBoot;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    result = (int)ElementPositions.CapOutputHighFreq;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    result = (int)ElementPositions.CapOutputBulk;
                    break;
                case ElementRoles.ResistorTiming:
                    result = (int)ElementPositions.ResTiming;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    result = (int)ElementPositions.CapSlowStart;
                    break;
                case ElementRoles.CapacitorVBias:
                    result = (int)ElementPositions.CapVBias;
                    break;
                case ElementRoles.Option1:
                    result = (int)ElementPositions.OptionSyncPinToVin;
                    break;
                case ElementRoles.ResistorPowerGood:
                    result = (int)ElementPositions.ResPowerGood;
                    break;
                default:
                    result = -1;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Inverse of GetPartPositionByRole. Casting an int to an enum does not validate it, so an
        /// out-of-range value such as 12 reaches the default branch and returns RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions thePosition;
            try
            {
                thePosition = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;//this position doesn't exist in this parts enumeration of Spots.
            }

            ElementRoles theRole = ElementRoles.RoleNotDefined;
            switch (thePosition)
            {
                case ElementPositions.Controller:
                    theRole = ElementRoles.Controller;
                    break;
                case ElementPositions.CapInputBulk:
                    theRole = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    theRole = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.Inductor:
                    theRole = ElementRoles.Inductor;
                    break;
                case ElementPositions.CapBoot:
                    theRole = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    theRole = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    theRole = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.ResTiming:
                    theRole = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.CapSlowStart:
                    theRole = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapVBias:
                    theRole = ElementRoles.CapacitorVBias;
                    break;
                case ElementPositions.OptionSyncPinToVin:
                    theRole = ElementRoles.Option1;
                    break;
                case ElementPositions.ResPowerGood:
                    theRole = ElementRoles.ResistorPowerGood;
                    break;
                default:
                    theRole = ElementRoles.RoleNotDefined;
                    break;
            }
            return theRole;
        }
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // For example, 3 gives "L1", while 12 or -1 is not defined and gives "NoRefDes".
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture); ;
            }
            else
            {
                return "NoRefDes";
            }
        }
        public override Array GetElementPositionsEnumerationArray()
        {
            // Returns all twelve positions in ascending value order, Controller first.
            return Enum.GetValues(typeof(ElementPositions));           
        }
        /// <summary>
        /// Only the controller and the sync-pin option are read-only. Every other position,
        /// including integers outside the enum, returns false.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool result = false;
            ElementPositions thePosition = (ElementPositions)Pos;
            switch (thePosition)
            {
                case ElementPositions.Controller:
                    result = true;
                    break;
                case ElementPositions.OptionSyncPinToVin:
                    result = true;
                    break;
                default:
                    result = false;
                    break;
            }
            return result; ;
        }
        /// <summary>
        /// Five positions allow only label changes, and other defined positions are Normal. An
        /// undefined integer also ends up Normal, because the cast succeeds and falls into the
        /// default branch.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions thePosition;
            try
            {
                thePosition = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;//this position doesn't exist in this parts enumeration of Spots.
            }

            SocketTypes Result = SocketTypes.NotDefined;
            switch (thePosition)
            {
                case ElementPositions.CapBoot:
                    Result = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResTiming:
                    Result = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapSlowStart:
                    Result = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapVBias:
                    Result = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResPowerGood:
                    Result = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                default:
                    Result = SocketTypes.Normal;
                    break;
            }
            return Result;
        }
       
        #endregion
        #region Core Calcs(Selection Spec, Selection, VirtualSelection, Analysis)

        //Design: Compensation
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            // Produces no compensation spec; the caller only receives a success result with a
            // message.
            return new OperationResult(true, "Internally Compensated Part.");
        }
        protected override OperationResult SelectCompensationComponents(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            return new OperationResult(true, "");
        }
        /// <summary>
        /// The PWM gain is taken as the maximum input voltage; for example, VinMax 5.5 and VinMin
        /// 4.5 give 5.5.
        /// </summary>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            return VinMax;
        }

        //Design:Decouple
        protected override SwitcherPro.BusinessLayer.Design.OperationResult Decouple(int ChannelNum)
        {
            // Fills three support roles with fixed virtual parts. The boot capacitor gets 4.7e-8 F
            // (47 nF) and the VBias capacitor 1e-7 F (100 nF), both with a second argument of 16
            // and ten percent tolerance. The power-good resistor gets 10000 Ω with a second
            // argument of 0.001 and one percent tolerance.
            SwitcherPro.BusinessLayer.Design.OperationResult result = new SwitcherPro.BusinessLayer.Design.OperationResult(true, "\nDecouple Routine Started.");
            //here we gather a bunch of parts of known values to do some decoupling work.
            SelectVirtualCapacitorForRole(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorBoot,
                 4.7 * Math.Pow(10, -8), 16, SwitcherPro.BusinessLayer.Enumerations.ToleranceSpecifications.TenPercent);
            SelectVirtualCapacitorForRole(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorVBias,
                 0.0000001, 16, SwitcherPro.BusinessLayer.Enumerations.ToleranceSpecifications.TenPercent);
            SelectVirtualResistorForRole(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorPowerGood,
                 10000, 1 * Math.Pow(10, -3), SwitcherPro.BusinessLayer.Enumerations.ToleranceSpecifications.OnePercent);
            result.AddToUserMessage("Standard Parts Selection Complete.");
            return result;
        }

        //Design: Core
        public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref DesignEngine.FrequencyTable FreqTable)
        {
            // These three table methods report success without reading or changing the tables; the
            // ref FreqTable comes back as passed in.
            return new OperationResult(true, "not needed for internally compensated parts.");
        }
        public override OperationResult SetDesignCompensationComponentsFromComponentTable(int ChannelNum, DesignEngine.ComponentTable CompTable)
        {
            return new OperationResult(true, "not needed for internally compensated parts.");
        }
        public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum, DesignEngine.FrequencyTable FreqTable)
        {
            return new OperationResult(true, "not needed for internally compensated parts.");
        }

        //Analysis:
        protected override double AnalysisCalculateControllerLoss(double Vin)
        {
            // Controller loss is bias current times input voltage; for example, 0.002 × 5.5 gives
            // 0.011.
            return _Controller.BiasCurrent * Vin;
        }

        #endregion
        #region Extra Calculations: Slow-Start, Oscillator
        //Electrically Mandatory Elements With Designer choices:
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            //Slow Start Capacitor
            Socket socSlowStart = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
            // A missing socket stops the step with a failure, and no target values are touched.
            if (socSlowStart == null)
            {
                return new OperationResult(false, "no Slow Start Cap Socket found in the design.");
            }
            //Cases where slowstart cap is not needed:
            if (_DesignSpecToUse.InternalSoftStart)
            {
                // Internal soft start makes the external capacitor unnecessary, whatever
                // SoftStartTime says.
                socSlowStart.Target.IsNeeded = false;
                return new OperationResult(true, "No Slow Start Cap Needed.");
            }
            // Requested times of 3.35e-3 or less also need no capacitor. The comparison is
            // inclusive, so exactly 3.35e-3 skips the capacitor.
            if (_DesignSpecToUse.SoftStartTime <= 3.35 * Math.Pow(10, -3))
            {
                socSlowStart.Target.IsNeeded = false;
                return new OperationResult(true, "No Slow Start Cap Needed.");
            }

            //Cases Where the slowstart cap is needed
            socSlowStart.Target.IsNeeded = true;
            //Slow start time is equal to Css * Ic/Vc where Vc = 1.2V  and Ic = 5uA
            socSlowStart.Target.ValueMin = _DesignSpecToUse.SoftStartTime * (5 * Math.Pow(10, -6)) / 1.2;
            // Worked example: a 10 ms request gives 0.01 × 5e-6 / 1.2 ≈ 4.17e-8 F before rounding.
            // It is then snapped to the closest standard capacitor value.
            socSlowStart.Target.ValueMin = DesignCalculations.FindStandardValueCapacitor(socSlowStart.Target.ValueMin, StandardValueOptions.FindClosest);//set to an industry standard value
            socSlowStart.Target.ValueMax = socSlowStart.Target.ValueMin;//min and max are the same currently.
            socSlowStart.Target.VoltageMax = 1.2; //SlowStart Cap has 1.2V on it maximu

            return new OperationResult(true, "Slow Start Cap Value Calculated.");
        }

        //Timing Resistor
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            Socket socTimingResistor = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);
            if (socTimingResistor == null)
            {
                return new OperationResult(false, "no Timing Resistor Socket found in the design.");
            }
            // The flag is set before the early return below, so it is recorded for every
            // frequency. Only an exact 550000 gives true; 350000 and all other values give false.
            if (_DesignSpecToUse.FrequencySwitching == 550000)
            {
                this.isSyncPinConnectedToVin = true;
            }
            else
            {
                this.isSyncPinConnectedToVin = false;
            }
            //Only True for 350 or 550 setup.
            if (_DesignSpecToUse.FrequencySwitching == 550000 || _DesignSpecToUse.FrequencySwitching == 350000)
            {
                // The two built-in frequencies need no resistor. The comparison uses exact double
                // equality, so 549999.9 is treated as externally programmed.
                socTimingResistor.Target.IsNeeded = false;
                return new OperationResult(true, "No Timing Resistor Needed.");
            }
            socTimingResistor.Target.IsNeeded = true;

            // R = 5e10 / f. For example, 700 kHz gives about 71428.6 Ω before standard-value
            // rounding, and 250 kHz gives 200000 Ω.
            socTimingResistor.Target.ValueMin = (Math.Pow(10, 5) * 5 * Math.Pow(10, 5)) / _DesignSpecToUse.FrequencySwitching;
            socTimingResistor.Target.ValueMin = DesignCalculations.FindStandardValueResistor(socTimingResistor.Target.ValueMin, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            //cap at 180k, 68k
            if (socTimingResistor.Target.ValueMin > 180000)
                socTimingResistor.Target.ValueMin = 180000;
            // Clamping happens after rounding, so the result can be exactly 68000 or 180000 even
            // when that is not the rounded value. For example, the value near 200 kΩ for 250 kHz
            // becomes 180000.
            if (socTimingResistor.Target.ValueMin < 68000)
                socTimingResistor.Target.ValueMin = 68000;

            // Power limit is BiasVoltage squared over the clamped resistance; a 5 V bias with
            // 100000 Ω gives 2.5e-4.
            socTimingResistor.Target.WattageMax = Math.Pow(_Controller.BiasVoltage, 2) / socTimingResistor.Target.ValueMin;
            return new OperationResult(true, "Timing Resistor Spec Calculated.");

        }
        protected override OperationResult SelectResistorForTimingResistor(int ChannelNum)
        {
            // The base selection is always run on channel 0, whatever ChannelNum is. On failure,
            // only a new failure message is returned and the base result's message is dropped.
            OperationResult theResult = base.SelectResistorForTimingResistor(0);
            if (!theResult.Success)
                return new OperationResult(false, "Timing Res Could not be selected.");

            OperationResult result;

            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter DA = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable ElementsTable = new SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable();
            
            ElementsTable = DA.GetData(EmptyElementGUIDs.OptionalLine);
            // With no optional-line element in the table, the failure is appended to the base
            // result with += and returned.
            if (ElementsTable.Rows.Count < 1)
            {
                result = new OperationResult(false, "Couldn't Connect FSEL Pin to Vin");
                theResult += result;
                return theResult;
            }
            // A new element takes the GUID of the first returned row. Its visibility follows the
            // flag set during the timing-resistor spec step, so only a 550 kHz design shows it.
            Element theOptionalLine = new Element();
            theOptionalLine.GUID = ElementsTable[0].GUID;
            if (this.isSyncPinConnectedToVin == true)
            {
                theOptionalLine.isVisible = true;        
            }
            else
            {
                theOptionalLine.isVisible = false;
            }
            // Option1 maps to the OptionSyncPinToVin position. The returned result is the base
            // selection's, without the optional-line outcome.
            Channels.setSocketComponent(0, ElementRoles.Option1, theOptionalLine);
            return theResult;
        }
        protected override double CalculateFrequencyCrossOverTarget(double SwitchingFreq)
        {
            // The target is the switching frequency times KagrSpec, capped at 70000. For example,
            // 550000 × 0.2 = 110000 is capped to 70000, and _KagrSpec is then rewritten to 70000 /
            // 550000 ≈ 0.127.
            double Target = SwitchingFreq * KagrSpec;
            if (Target > 70000)
                Target = 70000; //according to the datasheet, does not want locked loop.
            //here we adjust it to the circumstances
            this._KagrSpec = Target / SwitchingFreq;
           
            return Target;
        }
        protected void AnalysisCalculateFreqSwitchingSetting()
        {
            // Only exact 350000 or 550000 select an internal setting; any other value, including
            // near misses, selects externallyProgrammed.
            if (_DesignSpecToUse.FrequencySwitching == 350000)
            {
                FreqSetting = SwitchingFreqSetting.internal350Khz;
            }
            else if (_DesignSpecToUse.FrequencySwitching == 550000)
            {
                FreqSetting = SwitchingFreqSetting.internal550Khz;
            }
            else
            {
                FreqSetting = SwitchingFreqSetting.externallyProgrammed;
            }

        }
        #endregion
        #region PartSpecificSchematicPictureAddRemove()
        /// <summary>
        /// Runs on channel 0 sockets after components are chosen. A null socket or component skips
        /// that block.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            Socket soc;
            //sync pin elements:
            soc = Channels.getSocket(0, ElementRoles.Option1);
            // The FSEL trace is drawn only when the optional line was made visible, which happens
            // for a 550 kHz design.
            if (soc != null && soc.Component != null && soc.Component.isVisible == true)
            {
                this.SchematicElementsAddNewPicture("FSELTrace");
            }

            //slow start
            soc = Channels.getSocket(0, ElementRoles.CapacitorSlowStart);
            if (soc != null && soc.Component != null)
            {
                // An empty slow-start component loses both its label and its pictures; otherwise
                // the SSTrace picture is added.
                if (soc.Component.isEmpty())
                {
                    this.SchematicNameValueLabelRemove(0, ElementRoles.CapacitorSlowStart);
                    this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorSlowStart);
                }
                else
                {
                    this.SchematicElementsAddNewPicture("SSTrace");
                }
            }

            //timing resistor, may always be there.
            soc = Channels.getSocket(0, ElementRoles.ResistorTiming);
            if (soc != null && soc.Component != null)
            {
                // An empty timing resistor loses only its label; its pictures are left in place.
                // Otherwise the RTResistorOn picture is added.
                if (soc.Component.isEmpty())
                {
                    this.SchematicNameValueLabelRemove(0, ElementRoles.ResistorTiming);
                }
                else
                {
                    this.SchematicElementsAddNewPicture("RTResistorOn");
                }
            }
        }
        #endregion
        #endregion       
    }
}
