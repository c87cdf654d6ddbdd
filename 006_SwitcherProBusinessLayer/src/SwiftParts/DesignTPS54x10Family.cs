/*
 * Describes the TPS54x10 SWIFT schematic to the shared buck design flow. Each ElementRoles value
 * maps to a fixed socket position and back, and each position maps to a default reference
 * designator, a read-only flag and a socket type. The constructor loads the 20-pin schematic and a
 * 3.3 V single-channel default spec. The overrides then size the boot and bias capacitors,
 * slow-start capacitor, timing resistor, crossover frequency and controller loss. Timing-resistor
 * spec calculation records whether the sync pin is tied to Vin. Timing-resistor selection reads
 * that flag, and the schematic pass draws from the stored option element. The spec step must
 * therefore run before selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using System.Globalization;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.Core;
using JalroBex.ProTools.PartsLibrary;
using System.Diagnostics.CodeAnalysis;
using JalroBex.ProTools.Elements;
using Capacitor = SwitcherPro.BusinessLayer.Design.Capacitor;
using Element = SwitcherPro.BusinessLayer.Design.Element;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// DesignTPS54x10Family design, supports TPS54x10 (20-pin) and TPS54x10 (28-pin)
    /// parts - they share the same schematic net list
    /// </summary>
    public class DesignTPS54x10Family : DesignSWIFT
    {
        #region EnumerationsSpecificToClass

        /// <summary>
        /// The ordinal of each entry is the socket position number that the position, role, ref-des
        /// and socket-type methods exchange. Reordering changes what every stored position means.
        /// </summary>
        public enum ElementPositions
        {
            //Don't change the ordering of this enum list
            //Don't insert an entry in the middle of the list
            //If new positions are needed, add them to the END of the list
            Controller,
            CapInputBulk,
            CapInputHighFreq,
            Inductor,
            CapBoot,
            CapOutputHighFreq,
            CapOutputBulk,
            ResTiming,
            CapSlowStart,
            CapVBias,
            CapCompC7,
            ResCompR3,
            CapCompC6,
            ResCompR5,
            ResDividerOutputBottom,
            ResDividerOutputTop,
            CapCompC8,
            OptionSyncPinToVin
        }

        /// <summary>
        /// Default reference designators of the schematic, indexed by element position
        /// </summary>
        public enum DefaultRefDes
        {
            /// <summary>
            /// Read by ordinal, in parallel with ElementPositions. Position 2 (CapInputHighFreq)
            /// gives "C9", and position 17 (OptionSyncPinToVin) gives "LineSyncToVin", so both
            /// enums must keep the same order and length.
            /// </summary>
            U1,
            C1,
            C9,
            L1,
            C3,
            C10,
            C2,
            R4,
            C5,
            C4,
            C7,
            R3,
            C6,
            R5,
            R2,
            R1,
            C8,
            LineSyncToVin
        }

        /// <summary>
        /// Explicit values 0 to 2. Only 350 kHz and 550 kHz count as internal. Any other frequency
        /// is treated as externally programmed.
        /// </summary>
        public enum SwitchingFreqSetting
        {
            internal550Khz = 0,
            internal350Khz = 1,
            externallyProgrammed = 2
        }

        #endregion
        
        /// <summary>
        /// Set to internal550Khz by the constructor to match the 550000 Hz default.
        /// AnalysisCalculateFreqSwitchingSetting updates it later from the spec in use.
        /// </summary>
        public DesignTPS54x10Family.SwitchingFreqSetting FreqSetting;
        /// <summary>
        /// Written only by CalculateResistorSpecForTimingResistor and read by
        /// SelectResistorForTimingResistor. Its value is stale until the spec calculation has run
        /// for the current design.
        /// </summary>
        protected bool isSyncPinConnectedToVin;
        

        public DesignTPS54x10Family()
            : base()
        {
            // Both gate-drive behaviours report Vin, so gate-voltage calculations use the input
            // voltage for the high-side and low-side switches alike.
            GateVoltageBehaviorHighSide = new GateVoltageIsVin(0);   //SW may dip, so is Vin is best return value
            GateVoltageBehaviorLowSide = new GateVoltageIsVin(0);   //BP comes from Vin


            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter SchematicsAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // The adapter returns the schematic id through the ref argument. If the lookup leaves
            // id null, reading id.Value throws InvalidOperationException.
            int? id = 0;
            SchematicsAdapter.GetDataByBasePartReference("TPS54x10-20pin", ref id); //either 20 or 28 pin can be used
            _SchematicID = id.Value;
            LoadSchematicXamlFile();


            //Set the desing input information for no control option main page
            _DesignSpecDefaults = new DesignInput(
                1,                                  //Number of Channels
                DesignPriorities.Efficiency,        //DesignPriorities
                ElementTypes.CapPolymerAluminum,    //CapType
                false,                              //DCM
                true,                               //ControlOptimized
                false,                              //CurrentLimit
                false,                              //SoftStart
                0.003,                              //SoftStart Time
                true,                               //Internal Softstart
                25,                                 //Operating Ambient Temp
                550000,                             //Frequency Switching
                ControllerApplicationTypes.Simple,  //ControllerApplicationTypes
                0                                   //Frequency Crossover Target, when 0 then the selection process is used
                );

            //Set the design input information for transient channels
            DesignInputChannel tempChannel = new DesignInputChannel(
                3.3,                                //Output Voltage
                4.5,              //Minimum Input Voltage 
                5.5,              //Maximum Input Voltage
                3.0,              //Maximum Output Current
                0.1,              //Minimum Output Current
                6.5,              //Maximum Input Current
                0.066,                              //Output Ripple (Peak to Peak) as % of Vout
                0.3,                              //Allowable Transient Voltage (if zero, then transient criteria ignored)
                TRANSIENT_SWIFT_CURRENT_STEP,       //Load Step as % of Output Current
                TRANSIENT_SWIFT_VOLTAGE_STEP,       //Percent Vout voltage step change allowed per division in scope (Probe Setting)
                10,                                 //Maximum Power Estimate in Watts
                45,                                 //Minimum Estimated Efficiency
                0                                   //Actual Efficiency (secondary output)
                );
            // Only channel 0 is filled, which matches the channel count of 1 given in the
            // DesignInput above.
            _DesignSpecDefaults.SetChannel(0, tempChannel);

            FreqSetting =
                                DesignTPS54x10Family.SwitchingFreqSetting.internal550Khz;

        }

        /// <summary>
        /// Turns a design role into the socket index used by this schematic. Roles that this part
        /// has no socket for, such as any role not listed, return -1, so callers must check for it
        /// before indexing.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int Pos = -1;

            switch (Role)
            {
                case ElementRoles.Controller:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.Inductor:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.Inductor;
                    break;
                case ElementRoles.CapacitorBoot:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.CapBoot;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.CapOutputHighFreq;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.CapOutputBulk;
                    break;
                case ElementRoles.ResistorTiming:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.ResTiming;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.CapSlowStart;
                    break;
                case ElementRoles.CapacitorVBias:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.CapVBias;
                    break;
                case ElementRoles.CapacitorCompC7:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.CapCompC7;
                    break;
                case ElementRoles.ResistorCompR3:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.ResCompR3;
                    break;
                case ElementRoles.CapacitorCompC6:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.CapCompC6;
                    break;
                case ElementRoles.ResistorCompR5:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.ResCompR5;
                    break;
                // Top and bottom divider roles go to positions 15 and 14. This is the inverse of
                // the mapping in GetRoleByPartPosition.
                case ElementRoles.ResistorCompTopDivider:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.CapacitorCompC8:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.CapCompC8;
                    break;
                case ElementRoles.Option1:
                    Pos = (int)DesignTPS54x10Family.ElementPositions.OptionSyncPinToVin;
                    break;
                default:
                    Pos = -1;
                    break;
            }

            return Pos;
        }

        public override SwitcherPro.BusinessLayer.Design.ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementRoles Role;
            // Casting an int to an enum does not check the range, so an out-of-range value such as
            // 18 or -1 reaches the switch. There it falls to default and gives RoleNotDefined.
            try
            {
                ElementPositions PartPos = (ElementPositions)Pos;
            }
            catch (System.Exception)
            {
                return ElementRoles.RoleNotDefined;
            }

            switch ((ElementPositions)Pos)
            {
                case ElementPositions.Controller:
                    Role = ElementRoles.Controller;
                    break;
                case ElementPositions.CapInputBulk:
                    Role = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    Role = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.Inductor:
                    Role = ElementRoles.Inductor;
                    break;
                case ElementPositions.CapBoot:
                    Role = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    Role = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    Role = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.ResTiming:
                    Role = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.CapSlowStart:
                    Role = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapVBias:
                    Role = ElementRoles.CapacitorVBias;
                    break;
                case ElementPositions.CapCompC7:
                    Role = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.ResCompR3:
                    Role = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.CapCompC6:
                    Role = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.ResCompR5:
                    Role = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    Role = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    Role = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.CapCompC8:
                    Role = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.OptionSyncPinToVin:
                    Role = ElementRoles.Option1;
                    break;
                default:
                    Role = ElementRoles.RoleNotDefined;
                    break;
            }

            return Role;
        }

        /// <summary>
        /// Works by converting the position straight to DefaultRefDes. For example, 4 gives "C3"
        /// (the boot cap). Undefined numbers such as 18 give "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            if (Enum.IsDefined(typeof(DesignTPS54x10Family.DefaultRefDes), Position))
            {
                return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                return "NoRefDes";
            }
        }

        /// <summary>
        /// Returns all 18 positions in declared order. Callers that loop over sockets get 0 through
        /// 17.
        /// </summary>
        public override System.Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(DesignTPS54x10Family.ElementPositions));
        }

        /// <summary>
        /// Only the controller and the sync-to-Vin option cannot be edited. Every other position,
        /// including undefined numbers, is editable.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool ReadOnly = false;

            switch ((ElementPositions)Pos)
            {
                case ElementPositions.Controller:
                    ReadOnly = true;
                    break;
                case ElementPositions.OptionSyncPinToVin:
                    ReadOnly = true;
                    break;
                default:
                    ReadOnly = false;
                    break;
            }

            return ReadOnly;
        }

        public override SwitcherPro.BusinessLayer.Enumerations.SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions PartPos;
            SwitcherPro.BusinessLayer.Enumerations.SocketTypes SocketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.NotDefined;
            try
            {
                PartPos = (ElementPositions)Pos;
            }
            catch (System.Exception)
            {
                return SocketTypes.NotDefined;
            }

            // The boot, timing, slow-start and VBias parts allow only a label change. The
            // compensation parts, including the top divider resistor, are typed Compensation, and
            // only the bottom divider is typed OuputVoltageDivider. The controller, power parts,
            // option line and undefined numbers all get Normal.
            switch ((ElementPositions)Pos)
            {
                case ElementPositions.CapBoot:
                    SocketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResTiming:
                    SocketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapSlowStart:
                    SocketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapVBias:
                    SocketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapCompC7:
                    SocketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.Compensation;
                    break;
                case ElementPositions.ResCompR3:
                    SocketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCompC6:
                    SocketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.Compensation;
                    break;
                case ElementPositions.ResCompR5:
                    SocketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.Compensation;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    SocketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    SocketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCompC8:
                    SocketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.Compensation;
                    break;
                default:
                    SocketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.Normal;
                    break;
            }

            return SocketType;
        }

        /// <summary>
        /// The PWM gain is taken as the maximum input voltage alone, and VinMin plays no part. For
        /// example, a 4.5 V to 5.5 V spec gives 5.5.
        /// </summary>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            return VinMax;
        }

        /// <summary>
        /// Selects the boot capacitor and the VBias capacitor of the controller
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult Op = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult OpResult;

            // Boost Cap  - required for bootstrap supply to HS FET driver
            // The output voltage of the device will drop if the boost cap is too large
            // A 47nF cap will not effect the output voltage after soft start
            double BootCapVoltageRating = 16; // Voltage rating of the boot cap
            // 4.7 * 10^-8 F is 47 nF, requested with 10% tolerance and a 16 V rating.
            double BootCapCapacitanceRating = 4.7 * Math.Pow(10,-8);
            ToleranceSpecifications BootCapTolerance = ToleranceSpecifications.TenPercent;

            OpResult = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, BootCapCapacitanceRating, BootCapVoltageRating, BootCapTolerance);
            if (!OpResult.Success)
            {
                // Stops at the first failed selection. The merged result carries the failure, and
                // the VBias cap is then not attempted.
                return Op = Op + OpResult;
            }
            Op.AddToUserMessage("Boot Cap Selected.");

            // Bias Cap 
            double BiasCapVoltageRating = 16; // Voltage rating of the bias cap
            // 0.1 * 10^-6 F is 0.1 µF for the VBias capacitor, at 16 V and 10%.
            double BiasCapValueMin = .1 * Math.Pow(10, -6);
            ToleranceSpecifications BiasCapTolerance = ToleranceSpecifications.TenPercent;

            OpResult = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVBias, BiasCapValueMin, BiasCapVoltageRating, BiasCapTolerance);
            if (!OpResult.Success)
            {
                return Op = Op + OpResult;
            }
            Op.AddToUserMessage("VBias Cap Selected.");

            Op.AddToUserMessage("Standard Parts Selection Complete.");
            return Op;
        }

        /// <summary>
        /// Controller loss is bias current times input voltage. For example, 0.01 A at 5 V gives
        /// 0.05.
        /// </summary>
        protected override double AnalysisCalculateControllerLoss(double Vin)
        {
            return this._Controller.BiasCurrent * Vin;
        }
        /// <summary>
        /// Marks the slow-start socket as not needed, or sizes it. A missing socket is the only
        /// failure result.
        /// </summary>
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            Socket TempSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
            if (TempSocket == null)
            {
                return new OperationResult(false, "No Slow Start Cap Socket Available.");
            }

            // Internal soft start takes priority, so the time is not checked at all when it is
            // set.
            if (_DesignSpecToUse.InternalSoftStart)
            {
                TempSocket.Target.IsNeeded = false;
                return new OperationResult(true, "No Slow Start Cap Needed.");
            }

            // Times up to 3.35 ms need no capacitor. The default 0.003 s falls here even when
            // internal soft start is off.
            if (_DesignSpecToUse.SoftStartTime <= .00335)
            {
                TempSocket.Target.IsNeeded = false;
                return new OperationResult(true, "No Slow Start Cap Needed.");
            }

            // The minimum is computed as time × 5 µA / 1.2 V. For example, 0.006 s gives 0.006 ×
            // 5e-6 / 1.2 = 2.5e-8 F (25 nF) before rounding.
            TempSocket.Target.IsNeeded = true;

            //Css = SStime * (5 uA) / 1.2
            //SStime in (sec)
            //Css in Farads
            TempSocket.Target.ValueMin = _DesignSpecToUse.SoftStartTime * (5 * Math.Pow(10, -6)) / 1.2;
            // After rounding to the closest standard capacitor, ValueMax is set equal to it, so
            // the selection targets one exact value.
            TempSocket.Target.ValueMin = DesignCalculations.FindStandardValueCapacitor(
                TempSocket.Target.ValueMin, StandardValueOptions.FindClosest);
            TempSocket.Target.ValueMax = TempSocket.Target.ValueMin;
            // The capacitor sees at most 1.2 V, and the voltage rating target is derived from
            // that.
            TempSocket.Target.VoltageMax = 1.2;
            TempSocket.Target.VoltageRatingTarget = Capacitor.FindReasonableVoltageRatingForVoltage(
                TempSocket.Target.VoltageMax);
            return new OperationResult(true, "Slow Start Cap Value Calculated.");
        }

        /// <summary>
        /// Besides building the timing resistor spec, this records the sync-pin state that
        /// SelectResistorForTimingResistor needs later.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            Socket TempSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);
            if (TempSocket == null)
            {
                return new OperationResult(false, "No Timing Resistor Socket found.");
            }

            // Only 550 kHz ties the sync pin to Vin. 350 kHz is internal too, but it leaves the
            // pin untied.
            if (_DesignSpecToUse.FrequencySwitching == 550000)
            {
                isSyncPinConnectedToVin = true;
            }
            else
            {
                isSyncPinConnectedToVin = false;
            }

            // Both internal frequencies need no resistor. The frequency is compared for exact
            // equality, so 550001 Hz counts as external.
            if (_DesignSpecToUse.FrequencySwitching == 550000 || _DesignSpecToUse.FrequencySwitching == 350000)
            {
                TempSocket.Target.IsNeeded = false;
                return new OperationResult(true, "No Timing Resistor Needed.");
            }

            TempSocket.Target.IsNeeded = true;

            // 10^5 × 5 × 10^5 / f is 5e10 / f ohms. For example, 400 kHz gives 125000 Ω and 250
            // kHz gives 200000 Ω before rounding to a standard value.
            TempSocket.Target.ValueMin = Math.Pow(10, 5) * 5 * Math.Pow(10, 5) / _DesignSpecToUse.FrequencySwitching;

            TempSocket.Target.ValueMin = DesignCalculations.FindStandardValueResistor(TempSocket.Target.ValueMin, StandardValueOptions.FindClosest);
            // The clamps apply after rounding. A 250 kHz request whose standard value lands above
            // 180000 is cut to 180000.
            if (TempSocket.Target.ValueMin > 180000)
            {
                TempSocket.Target.ValueMin = 180000;   //If to high, frequency drops, and nominal frequency is wrong
            }

            // For example, 800 kHz gives 62500 Ω, and a standard value below 68000 is raised to
            // 68000. The clamps can move the real frequency away from the request.
            if (TempSocket.Target.ValueMin < 68000)
            {
                TempSocket.Target.ValueMin = 68000;   //if to low, devices could blow up
            }
            // The resistor is set to one exact value, and its power limit is BiasVoltage² / R. For
            // example, 5 V across 100000 Ω gives 0.00025 W.
            TempSocket.Target.ValueMax = TempSocket.Target.ValueMin;
            //Bias voltage across the resistor gives the max wattage required for resistor
            TempSocket.Target.WattageMax = Math.Pow(_Controller.BiasVoltage, 2) / TempSocket.Target.ValueMin;

            return new OperationResult(true, "Timing Resistor Spec Calculated.");
        }

        /// <summary>
        /// The base selection runs first. If it fails, its result is replaced by a plain failure
        /// and the sync line is not stored.
        /// </summary>
        protected override OperationResult SelectResistorForTimingResistor(int ChannelNum)
        {
            // Success here means the timing resistor step passed, and the sync-pin element is then
            // placed in the Option1 socket for every frequency.
            OperationResult Op = base.SelectResistorForTimingResistor(ChannelNum);
            if (!Op.Success)
            {
                return new OperationResult(false, "Timing Res Could not be selected.");
            }

            OperationResult OpResult;
            Element TempElement;

            //Store the sync pin to Vin line as the Option1 socket component
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter elementsAdapter = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable elementsData = new SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable();
            // Looks up the element row for the optional-line GUID. With no row, the failure is
            // merged into the base result and returned.
            elementsData = elementsAdapter.GetData(EmptyElementGUIDs.OptionalLine);
            if (elementsData.Rows.Count < 1)
            {
                OpResult = new OperationResult(false, "Couldn't Connect Sync Pin to Vin");
                Op = Op + OpResult;
                return Op;
            }
            TempElement = new Element();
            TempElement.GUID = elementsData[0].GUID;
            // The element is stored even when the pin is not tied to Vin, but marked invisible.
            // The schematic pass draws "SyncTrace" only for a visible element.
            if (isSyncPinConnectedToVin) TempElement.isVisible = true; else TempElement.isVisible = false;
            Channels.setSocketComponent(ChannelNum, ElementRoles.Option1, TempElement);


            return Op;
        }

        /// <summary>
        /// Frequency crossover (0 dB) is not allowed to be more than 70kHz
        /// </summary>
        /// <param name="SwitchingFreq"></param>
        /// <returns></returns>
        protected override double CalculateFrequencyCrossOverTarget(double SwitchingFreq)
        {
            double targetCrossOverFreq;

            // Starts from the switching frequency times the crossover ratio KagrSpec.
            targetCrossOverFreq = SwitchingFreq * KagrSpec;

            // The crossover is capped at 70 kHz. For example, 550000 × 0.2 = 110000 is cut to
            // 70000.
            if (targetCrossOverFreq > 70000)
            {
                targetCrossOverFreq = 70000;
            }

            // The ratio is written back into _KagrSpec so later use agrees with the capped value.
            // In the example it becomes 70000 / 550000 ≈ 0.127.
            _KagrSpec = targetCrossOverFreq / SwitchingFreq;

            return targetCrossOverFreq;
        }

        /// <summary>
        /// Sets FreqSetting from the switching frequency of the design spec
        /// </summary>
        protected void AnalysisCalculateFreqSwitchingSetting()
        {
            // Exact matches only. 350000 and 550000 pick the internal settings, and anything else,
            // including 0, is externallyProgrammed.
            if (_DesignSpecToUse.FrequencySwitching == 350000)
            {
                FreqSetting = DesignTPS54x10Family.SwitchingFreqSetting.internal350Khz;
                return;
            }

            if (_DesignSpecToUse.FrequencySwitching == 550000)
            {
                FreqSetting = DesignTPS54x10Family.SwitchingFreqSetting.internal550Khz;
                return;
            }

            FreqSetting = DesignTPS54x10Family.SwitchingFreqSetting.externallyProgrammed;
        }

        /// <summary>
        /// Works on channel 0 only. It adds schematic pictures and removes labels and pictures for
        /// the parts that were or were not placed.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            //Compensation
            Socket CompResDividerTop = Channels.getSocket(0, ElementRoles.ResistorCompTopDivider);
            // An empty top divider component is taken to mean compensation is off. All seven
            // compensation labels and pictures are then removed and the "CompOff" picture is used.
            if (CompResDividerTop.Component.isEmpty())
            {
                //Comp Resistor Values
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompBotDivider);
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompTopDivider);
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompR3);
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompR5);

                //Comp Capacitor Values
                SchematicNameValueLabelRemove(0, ElementRoles.CapacitorCompC6);
                SchematicNameValueLabelRemove(0, ElementRoles.CapacitorCompC7);
                SchematicNameValueLabelRemove(0, ElementRoles.CapacitorCompC8);

                //Comp Capacitor Pictures
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorCompC8);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorCompC6);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorCompC7);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompBotDivider);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompTopDivider);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompR3);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompR5);

                SchematicElementsAddNewPicture("CompOff");
            }
            else
            {
                SchematicElementsAddNewPicture("CompOn");
            }

            // The trace is drawn only when the Option1 component exists and is visible, that is,
            // when the timing step found 550 kHz.
            Socket SyncPin = Channels.getSocket(0, ElementRoles.Option1);
            if (SyncPin != null && SyncPin.Component != null && SyncPin.Component.isVisible)
            {
                SchematicElementsAddNewPicture("SyncTrace");
            }
            Element TempElement;
            bool RTPresent = false;
            bool SSPresent = false;
            bool VBiasPresent = false;
            // A null component leaves the part's presence flag false and changes nothing. An empty
            // one removes its label and pictures.
            TempElement = Channels.getSocketComponent(0, ElementRoles.CapacitorSlowStart);
            if (TempElement != null)
            {
                if (TempElement.isEmpty())
                {
                    SSPresent = false;
                    SchematicNameValueLabelRemove(0, ElementRoles.CapacitorSlowStart);
                    SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorSlowStart);
                }
                else
                {
                    SSPresent = true;
                    SchematicElementsAddNewPicture("SSTrace");
                }
            }

            TempElement = Channels.getSocketComponent(0, ElementRoles.CapacitorVBias);
            if (TempElement != null)
            {
                if (TempElement.isEmpty())
                {
                    VBiasPresent = false;
                    SchematicNameValueLabelRemove(0, ElementRoles.CapacitorVBias);
                    SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorVBias);
                }
                else
                {
                    VBiasPresent = true;
                    SchematicElementsAddNewPicture("VbiasTrace");
                }
            }                

            TempElement = Channels.getSocketComponent(0, ElementRoles.ResistorTiming);
            if (TempElement != null)
            {
                // An empty timing resistor removes only its name/value label. Unlike the
                // slow-start and VBias parts, its pictures are not removed here.
                if (TempElement.isEmpty())
                {
                    RTPresent = false;
                    SchematicNameValueLabelRemove(0, ElementRoles.ResistorTiming);
                }
                else
                {
                    RTPresent = true;
                    SchematicElementsAddNewPicture("RTResistorOn");
                }
            }
            // Junction pictures depend on the mix of parts present. Timing resistor plus
            // slow-start, and timing resistor plus VBias, each add a junction.
            if (RTPresent && SSPresent) SchematicElementsAddNewPicture("JunctionRT_SS");
            if (RTPresent && VBiasPresent) SchematicElementsAddNewPicture("JunctionRT_VBias");
            // Without the timing resistor, having both slow-start and VBias also adds the
            // "JunctionRT_VBias" picture.
            if (!RTPresent && VBiasPresent && SSPresent) SchematicElementsAddNewPicture("JunctionRT_VBias");
        }

        /// <summary>
        /// Removes the schematic handles of the slow-start cap, VBias cap and timing resistor on
        /// channel 0 when their component is empty. Null components are skipped and their handles
        /// stay.
        /// </summary>
        protected override void SchematicAddRemoveSpecialHandles()
        {
            List<ElementRoles> TestRoles = new List<ElementRoles>();
            TestRoles.Add(ElementRoles.CapacitorSlowStart);
            TestRoles.Add(ElementRoles.CapacitorVBias);
            TestRoles.Add(ElementRoles.ResistorTiming);

            Element TempElement;
            foreach (ElementRoles TempRole in TestRoles)
            {
                TempElement = Channels.getSocketComponent(0, TempRole);
                if (TempElement != null)
                {
                    if (TempElement.isEmpty())
                    {
                        SchematicHandleRemoveBasedOnElementRole(0, TempRole);
                    }
                }
            }
        }

    }
}
