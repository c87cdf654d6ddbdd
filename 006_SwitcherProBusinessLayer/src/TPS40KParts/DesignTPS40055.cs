/*
 * Specialises the shared TPS40K design flow for one controller. It maps the part's element
 * positions to roles, default reference designators and socket kinds. It also supplies
 * part-specific sizing for the timing, UVLO, current-limit and slow-start parts, the snubber, the
 * sync resistor and fixed-value decoupling parts, and the part's UVLO, soft-start and loss
 * figures. The constructor must run first. It sets the schematic id, the default design spec and
 * the gate-charge limits that later steps read. The sizing overrides read and write sockets
 * through `Channels` and values from `_DesignSpecToUse`. This means parts sized earlier, such as
 * the timing resistor and high-side FET, must already be in place when later formulas read them.
 */
using System;
using System.Diagnostics;

using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;


namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    /// <summary>
    /// The base design flow calls these overrides. This class keeps no state of its own beyond the
    /// enums, and it sets inherited fields only in the constructor.
    /// </summary>
    public class DesignTPS40055 : DesignTPS40K
    {

        #region ElementPosition and Default RefDes Enumerations
        //keep the Controller at the first position all the time.
        public enum ElementPositions
        {
            /// <summary>
            /// Each value's integer is the position index used by every mapping method below.
            /// Reordering these values shifts all of those mappings, and `DefaultRefDes` must be
            /// reordered to match.
            /// </summary>
            Controller, CapInputBulk, ResUVLOTopDivider, ResTiming, CapByPass, CapSlowStart, ResCompR3, CapCompC6, CapCompC7, ResCompR5, CapCompC8,
            ResDividerOutputBottom, ResDividerOutputTop, CapCurrentLimit, ResCurrentLimit, CapVdd, CapBoost, MosFetTop, MosFetBottom,
            CapByPassExtra, CapInputHighFreq, Inductor, CapOutputHighFreq, CapOutputBulk, CapOutputExtra, ResSwitchNode, ResBoost, DioHysteresis,
            CapHysteresis, ResHysteresis, ResSnubber, CapSnubber, ResSync,CapLowFETdVdT
        }
        /// <summary>
        /// This enum is matched to `ElementPositions` by index only: 34 entries each, so position 0
        /// (`Controller`) is U1, 3 (`ResTiming`) is R4 and 33 (`CapLowFETdVdT`) is C33.
        /// </summary>
        public enum DefaultRefDes
        {
            U1, C1, R7, R4, C4, C5, R3, C6, C7, R5, C8, R2, R1, C14, R6, C12, C3, Q1, Q2, C13,
            C9, L1, C10, C2, D2, R25, R26, D1, C28, R29, R30, C31, R32, C33
        }
        #endregion ElementPosition and Default RefDes Enumerations
        public DesignTPS40055()
            : base()
        {

            // Both FETs get the same clamped gate-voltage behaviour, so any change to the drive
            // model must be made on both lines.
            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 9.5, -0.5, 1);
            GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 9.5, -0.5, 1);

            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter tadapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? tempSchematicID = 0;
            // The schematic id comes back through the ref argument. It starts at 0 so the call
            // receives a non-null value.
            tadapter.GetDataByBasePartReference("TPS40055", ref tempSchematicID); // if multiple match wrong data could be assigned
            // If the lookup leaves the id null, `.Value` throws `InvalidOperationException` and
            // construction fails.
            _SchematicID = tempSchematicID.Value;
            // This runs only after `_SchematicID` has been assigned, so the id is already set when
            // the schematic file is loaded.
            LoadSchematicXamlFile();

            //create default design spec here
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, false, 0.004, false, 25, 300e3, ControllerApplicationTypes.Simple, 0);
            //
            DesignInputChannel inputChannelSpec = new DesignInputChannel(1.8, 10, 14, 15, 0.1, 16, 0.036, 0.3, 10, 4, 10, 60, 0);
            // The defaults describe a single channel at index 0, which is why later methods read
            // channel 0 directly.
            _DesignSpecDefaults.SetChannel(0, inputChannelSpec);


            //User Change max gatecharge spec for the mosets
            this._GateChargeLowerFETSpec = 30 * Math.Pow(10, -9);
            // Both limits are 30 × 10^-9 = 3e-8 C (30 nC).
            this._GateChargeUpperFETSpec = 30 * Math.Pow(10, -9);
            //

        }


        #region PWM and Controller loss related


        /// <summary>
        /// Overriden because the range for this is not what is used for other parts. PWM is not divided by two because range is +-Vin/2
        /// </summary>
        /// <param name="VinMax"></param>
        /// <param name="VinMin"></param>
        /// <returns></returns>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin) //virtual
        {
            // The result comes from channel 0's `VinMin` in the active spec, not from the
            // arguments. For example, a `VinMin` of 10 V gives 10 × 0.8 / 2 = 4.
            return _DesignSpecToUse.GetChannel(0).VinMin * 0.8 / 2;
        }

        protected override void DesignInputAdjustments(int ChannelNum, DesignInputNullable UsersInputSpec)
        {
            // The base adjustments run first, so the current-limit value set below replaces
            // whatever the base wrote.
            base.DesignInputAdjustments(ChannelNum, UsersInputSpec);

            //User OverCurrentResponse is 1.2 for 55

            if (UsersInputSpec.GetChannel(ChannelNum).IoutMax != null)
                _DesignSpecDefaults.GetChannel(ChannelNum).IoutCurrentLimit = UsersInputSpec.GetChannel(ChannelNum).IoutMax.Value * 1.2;

        }


        #endregion PWM and Controller loss related

        #region Components Selection

        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            Socket timingResSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);
            // The socket is forced to needed before sizing, because
            // `CalculateSpecForUVLOComponentSelection` later reads this resistor's value.
            timingResSocket.Target.IsNeeded = true; //user might say not needed, design might need, so make needed always
            double timingResistance;
            // The result is in ohms. At 300 kHz: 1 / (300e3 × 17.82e-9) = 187.05, minus 17 gives
            // 170.05, times 1000 gives about 170,050 Ω, which is then snapped to the nearest
            // standard value.
            timingResistance = (1 / (_DesignSpecToUse.FrequencySwitching * 17.82 * Math.Pow(10, -9)) - 17) * 1000;

            timingResSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(timingResistance, StandardValueOptions.FindClosest);
            timingResSocket.Target.WattageMax = Resistor.SixteenthWatt;
            return new OperationResult(true, "Timing Resistor is selected.");//empty string if success
        }

        #endregion Components Selection
        #region Reports/Properties

        /// <summary>
        /// Gets the element position for a given role depending upon which controller is being used.
        /// </summary>
        /// <returns></returns>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            // The position does not depend on `ChannelNum`. Roles with no case return -1, so
            // callers must check for a negative result before using it as an index.
            int pos = -1;

            // Each case here must agree with the reverse switch in `GetRoleByPartPosition`, or a
            // round trip from role to position and back changes the role.
            switch ((int)Role)
            {
                case (int)ElementRoles.Controller:
                    pos = (int)ElementPositions.Controller;
                    break;
                case (int)ElementRoles.CapacitorInBulk:
                    pos = (int)ElementPositions.CapInputBulk;
                    break;
                case (int)ElementRoles.ResistorUVLOTopDivider:
                    pos = (int)ElementPositions.ResUVLOTopDivider;
                    break;
                case (int)ElementRoles.ResistorTiming:
                    pos = (int)ElementPositions.ResTiming;
                    break;
                case (int)ElementRoles.CapacitorByPass:
                    pos = (int)ElementPositions.CapByPass;
                    break;
                case (int)ElementRoles.CapacitorBoost:
                    pos = (int)ElementPositions.CapBoost;
                    break;
                case (int)ElementRoles.ResistorBoost:
                    pos = (int)ElementPositions.ResBoost;
                    break;
                case (int)ElementRoles.CapacitorByPassExtra:
                    pos = (int)ElementPositions.CapByPassExtra;
                    break;
                case (int)ElementRoles.CapacitorInHighFreq:
                    pos = (int)ElementPositions.CapInputHighFreq;
                    break;
                case (int)ElementRoles.CapacitorHysteresis:
                    pos = (int)ElementPositions.CapHysteresis;
                    break;
                case (int)ElementRoles.DiodeHysteresis:
                    pos = (int)ElementPositions.DioHysteresis;
                    break;
                case (int)ElementRoles.CapacitorCompC6:
                    pos = (int)ElementPositions.CapCompC6;
                    break;
                case (int)ElementRoles.CapacitorCompC7:
                    pos = (int)ElementPositions.CapCompC7;
                    break;
                case (int)ElementRoles.CapacitorCompC8:
                    pos = (int)ElementPositions.CapCompC8;
                    break;
                case (int)ElementRoles.ResistorHysteresis:
                    pos = (int)ElementPositions.ResHysteresis;
                    break;
                case (int)ElementRoles.CapacitorSlowStart:
                    pos = (int)ElementPositions.CapSlowStart;
                    break;
                case (int)ElementRoles.CapacitorVdd:
                    pos = (int)ElementPositions.CapVdd;
                    break;
                case (int)ElementRoles.CapacitorSnubber:
                    pos = (int)ElementPositions.CapSnubber;
                    break;
                case (int)ElementRoles.CapacitorOutHighFreq:
                    pos = (int)ElementPositions.CapOutputHighFreq;
                    break;
                case (int)ElementRoles.CapacitorOutBulk:
                    pos = (int)ElementPositions.CapOutputBulk;
                    break;
                case (int)ElementRoles.Inductor:
                    pos = (int)ElementPositions.Inductor;
                    break;
                case (int)ElementRoles.ResistorCurrentLimit:
                    pos = (int)ElementPositions.ResCurrentLimit;
                    break;
                case (int)ElementRoles.ResistorCompR3:
                    pos = (int)ElementPositions.ResCompR3;
                    break;
                case (int)ElementRoles.ResistorCompR5:
                    pos = (int)ElementPositions.ResCompR5;
                    break;
                case (int)ElementRoles.ResistorCompTopDivider:
                    pos = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case (int)ElementRoles.ResistorCompBotDivider:
                    pos = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                case (int)ElementRoles.ResistorSwitchNode:
                    pos = (int)ElementPositions.ResSwitchNode;
                    break;
                case (int)ElementRoles.ResistorSnubber:
                    pos = (int)ElementPositions.ResSnubber;
                    break;
                case (int)ElementRoles.CapacitorCurrentLimit:
                    pos = (int)ElementPositions.CapCurrentLimit;
                    break;
                case (int)ElementRoles.MosFETHighSide:
                    pos = (int)ElementPositions.MosFetTop;
                    break;
                case (int)ElementRoles.MosFETLowSide:
                    pos = (int)ElementPositions.MosFetBottom;
                    break;
                case (int)ElementRoles.ResistorSYNC:
                    pos = (int)ElementPositions.ResSync;
                    break;
                case (int)ElementRoles.CapacitorOptional5:
                    pos = (int)ElementPositions.CapLowFETdVdT;
                    break;
                default:
                    pos = -1;
                    break;
            }
            return pos;
        }
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions Position;
            try
            {
                // Casting an int to an enum never throws in C#, so an out-of-range `Pos` reaches
                // the default case and yields `RoleNotDefined`, not the catch.
                Position = (ElementPositions)Pos;
            }
            catch (Exception )
            {
                return ElementRoles.RoleNotDefined;
            }

            ElementRoles Role = ElementRoles.RoleNotDefined;
            // Positions with no case, such as `CapOutputExtra`, map to `RoleNotDefined`.
            switch (Position)
            {
                case ElementPositions.ResTiming:
                    Role = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.ResHysteresis:
                    Role = ElementRoles.ResistorHysteresis;
                    break;
                case ElementPositions.CapByPass:
                    Role = ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.ResBoost:
                    Role = ElementRoles.ResistorBoost;
                    break;
                case ElementPositions.CapBoost:
                    Role = ElementRoles.CapacitorBoost;
                    break;
                case ElementPositions.CapByPassExtra:
                    Role = ElementRoles.CapacitorByPassExtra;
                    break;
                case ElementPositions.CapHysteresis:
                    Role = ElementRoles.CapacitorHysteresis;
                    break;
                case ElementPositions.ResSwitchNode:
                    Role = ElementRoles.ResistorSwitchNode;
                    break;
                case ElementPositions.DioHysteresis:
                    Role = ElementRoles.DiodeHysteresis;
                    break;
                case ElementPositions.CapCurrentLimit:
                    Role = ElementRoles.CapacitorCurrentLimit;
                    break;
                case ElementPositions.ResUVLOTopDivider:
                    Role = ElementRoles.ResistorUVLOTopDivider;
                    break;
                case ElementPositions.CapInputBulk:
                    Role = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    Role = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    Role = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    Role = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.Controller:
                    Role = ElementRoles.Controller;
                    break;
                case ElementPositions.CapSnubber:
                    Role = ElementRoles.CapacitorSnubber;
                    break;
                case ElementPositions.CapVdd:
                    Role = ElementRoles.CapacitorVdd;
                    break;
                case ElementPositions.CapSlowStart:
                    Role = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapCompC6:
                    Role = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapCompC7:
                    Role = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapCompC8:
                    Role = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.Inductor:
                    Role = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResCurrentLimit:
                    Role = ElementRoles.ResistorCurrentLimit;
                    break;
                case ElementPositions.ResSnubber:
                    Role = ElementRoles.ResistorSnubber;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    Role = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    Role = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResCompR3:
                    Role = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResCompR5:
                    Role = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.MosFetTop:
                    Role = ElementRoles.MosFETHighSide;
                    break;
                case ElementPositions.MosFetBottom:
                    Role = ElementRoles.MosFETLowSide;
                    break;
                case ElementPositions.ResSync:
                    Role =  ElementRoles.ResistorSYNC;
                    break;
                case ElementPositions.CapLowFETdVdT:
                    Role = ElementRoles.CapacitorOptional5;
                    break;
                default:
                    Role = ElementRoles.RoleNotDefined;
                    break;
            }
            return Role;
        }
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // `IsDefined` guards the cast, so positions outside 0–33 return the literal `NoRefDes`
            // instead of a bare number string.
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
                return ((DefaultRefDes)Position).ToString();
            return @"NoRefDes";
        }
        public override Array GetElementPositionsEnumerationArray()
        {
            // This returns every position in declared order, so its length (34) and order follow
            // the `ElementPositions` enum exactly.
            return Enum.GetValues(typeof(ElementPositions));
        }

        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool readOnlyFlag = false;
            // This cast is not range-checked, but any int outside the two matched values simply
            // returns false.
            ElementPositions Position = (ElementPositions)Pos;
            if (Position == ElementPositions.Controller || Position == ElementPositions.ResTiming)//make them read only, user should not change, only assign if required.
            { readOnlyFlag = true; }
            else { readOnlyFlag = false; }

            return readOnlyFlag;
        }
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions Position;
            try
            {
                Position = (ElementPositions)Pos;
            }
            catch (Exception )
            {
                return SocketTypes.NotDefined;
            }
            SocketTypes retValue = SocketTypes.NotDefined;
            // `ResDividerOutputTop` is grouped with the compensation parts, while only the bottom
            // divider gets the output-divider type. Positions left unlisted, such as the
            // controller, FETs, inductor, bulk caps and hysteresis diode, are `Normal`.
            switch (Position)
            {
                case ElementPositions.ResUVLOTopDivider:
                case ElementPositions.ResTiming:
                case ElementPositions.CapByPass:
                case ElementPositions.CapSlowStart:
                case ElementPositions.CapCurrentLimit:
                case ElementPositions.ResCurrentLimit:
                case ElementPositions.CapVdd:
                case ElementPositions.CapBoost:
                case ElementPositions.CapByPassExtra:
                case ElementPositions.ResSwitchNode:
                case ElementPositions.ResBoost:
                case ElementPositions.CapHysteresis:
                case ElementPositions.ResHysteresis:
                case ElementPositions.ResSnubber:
                case ElementPositions.CapSnubber:
                case ElementPositions.ResSync:
                    retValue = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResCompR3:
                case ElementPositions.CapCompC6:
                case ElementPositions.CapCompC7:
                case ElementPositions.ResCompR5:
                case ElementPositions.CapCompC8:
                case ElementPositions.ResDividerOutputTop:
                    retValue = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    retValue = SocketTypes.OuputVoltageDivider;
                    break;
                default: retValue = SocketTypes.Normal; break;
            }//end switch
            return retValue;
        }
        #endregion Reports/Properties
        #region Calculations for Shifter
        protected override OperationResult CalculateSpecForUVLOComponentSelection(int ChannelNum)
        {
            Socket tempSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider);
            tempSocket.Target.IsNeeded = true; //user might say not needed, design might need, so make needed always
            double ResKff = 0;


            // This reads the timing resistor's actual component, cast to `Resistor`, so timing
            // selection must finish first. The value is divided by 1000 to give kΩ. With a
            // `VinMin` of 10 V and 170 kΩ: 6.5 × (58.14 × 170 + 1340) ≈ 72,956 Ω before snapping.
            ResKff = (_DesignSpecToUse.GetChannel(ChannelNum).VinMin - 3.5) * (58.14 * ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorTiming)).Value / 1000 + 1340);
            tempSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(ResKff, StandardValueOptions.FindClosest);

            tempSocket.Target.WattageMax = Resistor.SixteenthWatt;
            return new OperationResult(true, "R kff is selected.");
        }
        protected override OperationResult CalculateSpecForSnubberRCCircuit(int ChannelNum, bool Enable)
        {

            // The capacitor voltage is the output plus half the ripple. For example, 1.8 V out
            // with 0.036 V ripple gives 1.818 V.
            double vCapSnubberVoltage = _DesignSpecToUse.GetChannel(ChannelNum).Vout + _DesignSpecToUse.GetChannel(ChannelNum).VoRipple / 2;

            double vVinMax = _DesignSpecToUse.GetChannel(ChannelNum).VinMax;
            ElementRoles role = ElementRoles.CapacitorSnubber;
            // Both snubber sockets are fetched from channel 0, whatever `ChannelNum` is passed in.
            Socket tempSocket = Channels.getSocket(0, role);
            if (tempSocket != null)
            {
                tempSocket.Target.IsNeeded = true;
                tempSocket.Target.ValueMax = 2.2 * Math.Pow(10, -9);
                tempSocket.Target.VoltageMax = vCapSnubberVoltage;
            }
            double vCapSnubber = tempSocket.Target.ValueMax;
            tempSocket = Channels.getSocket(0, ElementRoles.ResistorSnubber);
            if (tempSocket != null)
            {
                tempSocket.Target.IsNeeded = true;
                tempSocket.Target.ValueMax = 4.7;
                // Power is taken as VinMax² × C × f. With 14 V, 2.2 nF and 300 kHz this gives 196
                // × 2.2e-9 × 3e5 ≈ 0.129 W, which falls in the 0.125–0.25 band and becomes 0.25 W.
                double RsnubberPower = vVinMax * vVinMax * vCapSnubber * _DesignSpecToUse.FrequencySwitching;
                // The ladder rounds the computed power up to a rating step (0.063, 0.1, 0.125 or
                // 0.25 W). Values above 0.25 W pass through unchanged.
                if (RsnubberPower <= 0.05) { RsnubberPower = 0.063; }
                else if (RsnubberPower > 0.05 && RsnubberPower <= 0.063) { RsnubberPower = 0.1; }
                else if (RsnubberPower > 0.063 && RsnubberPower <= 0.125) { RsnubberPower = 0.125; }
                else if (RsnubberPower > 0.125 && RsnubberPower <= 0.25) { RsnubberPower = 0.25; }
                tempSocket.Target.WattageMax = RsnubberPower;

                tempSocket.Target.Tolerance = ToleranceSpecifications.FivePercent;
            }
            return new OperationResult(true, "success");
        }

        protected override OperationResult CalculateResistorSpecForSyncResistor(int ChannelNum)
        {

            Socket tempSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorSYNC);
            if (tempSocket != null)
            {
                tempSocket.Target.QtyMax = 1;
                tempSocket.Target.Tolerance = ToleranceSpecifications.TenPercent;
                // `ValueMin` and `ValueMax` are both 1000, which pins the resistor to exactly 1 kΩ
                // with a single part.
                tempSocket.Target.ValueMax = 1000;//no redesign, just set rsync; the red line will not be shown if value is given.
                tempSocket.Target.ValueMin = 1000;
                tempSocket.Target.WattageMax = Resistor.SixteenthWatt;
                tempSocket.Target.IsNeeded = true;
            }

            return new OperationResult(true, "Sync Resistor set to 1K.");
        }

        protected override OperationResult Decouple(int ChannelNum)
        {
            // `finalresult` collects messages from each step. Every mandatory step that fails
            // returns at once, combined with that step's result through `+=`, so the later parts
            // are left unselected.
            OperationResult result, finalresult = new OperationResult(true, "\nDecouple Routine Started.");

            double capValue = Math.Pow(10, -7);
            // For these selections the fourth argument is the capacitor's voltage figure: 100 nF
            // at 5 V here, then 1 µF at 10 V and 100 pF at 40 V.
            result = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPass, capValue, 5, ToleranceSpecifications.OnePercent);//shifter final
            if (!result.Success) { return (finalresult += result); }
            finalresult.AddToUserMessage(@"Capacitor ByPass  Selected.");


            capValue = Math.Pow(10, -6);
            result = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPassExtra, capValue, 10, ToleranceSpecifications.OnePercent);//shfiter final
            if (!result.Success) { return (finalresult += result); }
            finalresult.AddToUserMessage(@"Capacitor ByPass 10 (CapacitorByPassExtra)  Selected.");

            capValue = Math.Pow(10, -10);
            result = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorCurrentLimit, capValue, 40, ToleranceSpecifications.OnePercent);//get final selection
            if (!result.Success) { return (finalresult += result); }
            finalresult.AddToUserMessage("Current Limit Capacitor is Selected.");



            capValue = Math.Pow(10, -7);
            // The boost capacitor's voltage tracks channel 0's `VinMax` plus 9. For example, a 14
            // V maximum input needs 23 V.
            result = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoost, capValue, _DesignSpecToUse.GetChannel(0).VinMax + 9, ToleranceSpecifications.OnePercent);//shifter final
            if (!result.Success) { return (finalresult += result); }
            finalresult.AddToUserMessage("Boost Capacitor is Selected.");

            capValue = 0.1 * Math.Pow(10, -6);
            result = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, capValue, 25, ToleranceSpecifications.TenPercent);//shifter final
            if (!result.Success) { return (finalresult += result); }
            finalresult.AddToUserMessage("VDD Cap Selected.");
            double resValue = 0;

            // For resistor selections the fourth argument is a wattage. A 0 Ω, 0 W pick is made
            // here, and this role is selected again further down.
            result = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorSwitchNode, resValue, 0, ToleranceSpecifications.OnePercent);//shifter final
            if (!result.Success) { return (finalresult += result); }
            finalresult.AddToUserMessage("Switch Node Res Selected.");

            resValue = 0;

            result = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorBoost, resValue, 0, ToleranceSpecifications.OnePercent);//shifter final
            if (!result.Success) { return (finalresult += result); }
            finalresult.AddToUserMessage("Boost Res Selected.");

            capValue = 470 * Math.Pow(10, -12);
            result = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorHysteresis, capValue, 20, ToleranceSpecifications.OnePercent);
            if (!result.Success) { return (finalresult += result); }
            finalresult.AddToUserMessage("Capacitor Hysteresis  Selected.");

            resValue = 243000;

            // This step uses a 243 kΩ, 1/16 W resistor together with the 470 pF hysteresis
            // capacitor above.
            result = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorHysteresis, resValue, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            if (!result.Success) { return (finalresult += result); }
            finalresult.AddToUserMessage("Hysteresis Res Selected.");

            SwitcherPro2008.DataSets.DiodeDataSetTableAdapters.DiodeViewTableAdapter ta = new SwitcherPro2008.DataSets.DiodeDataSetTableAdapters.DiodeViewTableAdapter();
            Diode hyDiode = new Diode();
            SwitcherPro2008.DataSets.DiodeDataSet.DiodeViewDataTable dt = new SwitcherPro2008.DataSets.DiodeDataSet.DiodeViewDataTable();
            // The diode is looked up by a fixed part number. An empty result stops the routine
            // with a failure, before any FET gate work.
            dt = ta.GetDataByPartNumber("1N4148W");
            if(dt.Rows.Count<1) 
            {
                finalresult.AddToUserMessage("\nHysterisis Diode not found in the datbase.");
                return new OperationResult(false, "\nHysterisis Diode not found in the datbase.");
            }
            // The first matching row's GUID is used to fill the diode's data. If it cannot be
            // filled, the routine returns the accumulated failure.
            bool popHyp = hyDiode.PopulateFromElementID(dt[0].GUID);
            if (popHyp)
            {
                
                Channels.setSocketComponent(ChannelNum, ElementRoles.DiodeHysteresis, hyDiode);
                finalresult.AddToUserMessage("\nHysteresis Diode Selection Complete.");
            }
            else
            {
                finalresult += new OperationResult(false, "\nHysteresis Diode Selection Failed," +
                    " couldn't populate the Hysteresis Diode from the database.");
                return finalresult;
            }

            // This re-selects the boost resistor at 8.2 Ω and the switch-node resistor at 0 Ω,
            // 1/16 W. Unlike the earlier steps, a failure here only adds its message and does not
            // stop the routine.
            result = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorBoost, 8.2, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            finalresult.AddToUserMessage(result.UserMessage);
            result = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorSwitchNode, 0, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            finalresult.AddToUserMessage(result.UserMessage);




            //Extra Cap on LowerFET Gate

            bool bApplicationNeedsThis = false;
            Socket LowFetSocket = Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
            // The extra gate capacitor is considered only when a low-side FET component is already
            // present. Otherwise the flag stays false and the socket is cleared below.
            if (LowFetSocket != null && !LowFetSocket.isComponentNullOrEmpty())
            {
                MosFET LowFet = (MosFET)LowFetSocket.Component;
                // A 30 V breakdown gives a 15 V bias estimate and a 5 V clamp estimate, which is
                // one third of the bias.
                double HighSideBiasVoltageEstimate = LowFet.BreakdownVoltage * 0.5;
                double clampedGateVoltageEstimate = HighSideBiasVoltageEstimate / 3;
                // This guard rules out division by zero in the scaling below, in the charge ratio
                // and in the division by threshold voltage.
                if (HighSideBiasVoltageEstimate + clampedGateVoltageEstimate != 0 && LowFet.GateSourceCharge != 0 && LowFet.ThresholdVoltage != 0)
                {
                    double vin = _DesignSpecToUse.GetChannel(ChannelNum).VinMax;
                    double GateDrainCharge = LowFet.GateDrainCharge;
                    // This scales the gate-drain charge linearly from the estimated bias to
                    // `VinMax`. For example, 2 nC × (14 + 5) / (15 + 5) = 1.9 nC.
                    double GateDrainChargeAtVinMax = GateDrainCharge * (vin + clampedGateVoltageEstimate) / (HighSideBiasVoltageEstimate + clampedGateVoltageEstimate);
                    double GateSourceCharge = LowFet.GateSourceCharge;
                    // The capacitor is added only when the scaled charge exceeds the gate-source
                    // charge. For example, 1.9 nC against 1.5 nC gives a ratio of 1.27, so it is
                    // added.
                    if (GateDrainChargeAtVinMax / GateSourceCharge > 1.0)
                    {
                        // Continuing the example: 1.25 × 1.9 − 1.5 = 0.875 nC, divided by a 1.5 V
                        // threshold gives about 583 pF, which is rounded up to the next standard
                        // value and rated at `VinMax`.
                        double Qoss = 1.25 * GateDrainChargeAtVinMax - GateSourceCharge;
                        double gateCapacitance = Qoss / LowFet.ThresholdVoltage;
                        gateCapacitance = DesignCalculations.FindStandardValueCapacitor(gateCapacitance, StandardValueOptions.FindLargerOrEqual);
                        result = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorOptional5, gateCapacitance, vin, ToleranceSpecifications.TwentyPercent);
                        finalresult.AddToUserMessage(result.UserMessage);
                        if (result.Success)
                        {
                            bApplicationNeedsThis = true;
                        }
                        else
                        {
                            // A failed selection marks the whole routine as failed but still lets
                            // the cleanup and the final message run.
                            finalresult.Success = false;
                        }
                    }
                }

            }
            // When no capacitor was chosen, channel 0's component is cleared.
            // `SchematicAddRemoveSpecialPicturesAndNameValueLabels` reads that empty socket to
            // drop the label and picture.
            if (!bApplicationNeedsThis)
            {
                Socket tempSocket = Channels.getSocket(0, ElementRoles.CapacitorOptional5);
                if (tempSocket != null) { tempSocket.Component = null; }
            }

            finalresult.AddToUserMessage("Standard Parts Selection Complete.");

            return finalresult;
        }


        #endregion Calculations for Shifter
        #region Analysis Calculations
        protected override double AnalysisCalculateUVLOVinStartNom()//UVLO Start Vin Nominal Inc Hysteresis
        {
            // For example, a `VinMin` of 10 V gives 8 V. The result is never below the
            // controller's internal start threshold.
            double VinStarthys = _DesignSpecToUse.GetChannel(0).VinMin * 0.8;
            if (VinStarthys < _Controller.UVLOInternalNomStart) { VinStarthys = _Controller.UVLOInternalNomStart; }
            return VinStarthys;
        }
        protected override double AnalysisCalculateUVLOVinStopNom()
        {
            // This uses the same 0.8 × `VinMin` as the start point, floored at the internal stop
            // threshold instead. The two results differ only when a floor applies.
            double VinStophys = _DesignSpecToUse.GetChannel(0).VinMin * 0.8;
            if (VinStophys < _Controller.UVLOInternalNomStop) { VinStophys = _Controller.UVLOInternalNomStop; }
            return VinStophys;
        }

        protected override double AnalysisCalculateSoftStartMin()
        {
            return _Controller.SoftStartInternalTimeMin;
        }
        protected override double AnalysisCalculateSoftStartMax()
        {
            return _Controller.SoftStartInternalTimeMax;
        }
        /// <summary>
        /// The loss is bias current times input voltage. For example, 1.5 mA at 12 V gives 18 mW.
        /// </summary>
        protected override double AnalysisCalculateControllerLoss(double Vin)//shifter
        {
            return (_Controller.BiasCurrent * Vin);
        }
        #endregion Analysis Calculations
        #region Special Calculations
        //#1 This is the Slow start cap on the schematic
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            Socket tempSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
            tempSocket.Target.IsNeeded = true;//user might say not needed, design might need, so make needed always
            double SSCapVoltageMax;


            SSCapVoltageMax = 0.7;
            // C = t × I / V with a fixed 0.7 V swing. For example, 1 ms × 5 µA / 0.7 ≈ 7.1 nF
            // before snapping to the nearest standard value.
            tempSocket.Target.ValueMax = _DesignSpecToUse.SoftStartTime * _Controller.SoftStartChargeCurrentNominal / SSCapVoltageMax;

            tempSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(tempSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            tempSocket.Target.VoltageMax = SSCapVoltageMax;
            // The voltage rating is derived from the fixed 0.7 V maximum, not from the input or
            // output rails.
            tempSocket.Target.VoltageRatingTarget = Capacitor.FindReasonableVoltageRatingForVoltage(tempSocket.Target.VoltageMax);
            return new OperationResult(true, "Slow Start Cap Value Calculated.");
        }
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            // This checks only channel 0, matching `Decouple`, which clears this socket when the
            // gate capacitor is not needed.
            Socket tempSocket = Channels.getSocket(0, ElementRoles.CapacitorOptional5);
            if (tempSocket == null || tempSocket.isComponentNullOrEmpty())
            {
                SchematicNameValueLabelRemove(0, ElementRoles.CapacitorOptional5);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorOptional5);
            }
            else
            {
                SchematicElementsAddNewPicture("Image33");
            }
        }
        protected override OperationResult CalculateResistorSpecForCurrentLimitResistor(int ChannelNum)//H23 =IF(F23=0,1000,(F24*E26-0.02)/(1.12*0.0000085)+(0.04286/0.0000085))
        {
            // This takes the worse (larger) high-side FET on-resistance of the two input-voltage
            // corners. Both FET corners must already be calculated.
            double TurnonResistancePeak = DesignCalculations.GetLarger(this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMax.Resistance, this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMin.Resistance);
            // The limit is channel 0's `IoutMax` plus half the larger of two peak-to-peak
            // currents: the inductor's at `VinMax` and the high-side FET's at `VinMin`.
            double CurrentLimitMax = _DesignSpecToUse.GetChannel(0).IoutMax + DesignCalculations.GetLarger(this.Channels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent, this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMin.PeakToPeakCurrent) / 2;
            double TimingResistance;
            double VirtualConstant = 8.5e-6;
            // For example, with 12 A and 0.01 Ω: (0.12 − 0.02) / (1.12 × 8.5e-6) ≈ 10,504, plus
            // 0.04286 / 8.5e-6 ≈ 5,042, gives about 15,546 Ω.
            TimingResistance = ((CurrentLimitMax*TurnonResistancePeak) - 0.02) / (1.12*VirtualConstant) + (0.04286 / VirtualConstant);
            //

            if (TimingResistance <= 0) { TimingResistance = 1000; }           //in such case use 1K ohm.
            // Unlike the other sizing methods here, this socket is not forced to needed. Only its
            // wattage and standard value are set.
            Socket CurResSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCurrentLimit);
            CurResSocket.Target.WattageMax = Resistor.SixteenthWatt;
            CurResSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(TimingResistance, StandardValueOptions.FindClosest);
            return new OperationResult(true, "Current Limit Resistor Spec Calculated.");
        }
        #endregion Special Calculations
    }
}
