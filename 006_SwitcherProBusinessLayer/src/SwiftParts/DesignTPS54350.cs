/*
 * Describes the TPS54350 SWIFT converter design to the shared DesignSWIFT pipeline. It sets
 * default specs, maps component roles to socket positions and reference designators, and overrides
 * the steps that size the slow-start, UVLO, timing, sync and decoupling parts. Each
 * Calculate...Spec method writes a Target (IsNeeded, ValueMax, WattageMax, voltage) into a socket.
 * The matching Select... override runs the base selection and then hides any component whose
 * target is not needed. The timing spec sets isRTpinShortedToGround, which timing selection turns
 * into a shown or hidden trace in the Option1 socket, and the schematic methods read these socket
 * components to add or remove pictures, labels and handles.
 */
using System;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;

namespace SwitcherPro.BusinessLayer.SwiftParts {
    public class DesignTPS54350 : DesignSWIFT {
        /// <summary>
        /// Set by CalculateResistorSpecForSyncResistor: false when the switching frequency is
        /// exactly 250 kHz or 500 kHz, true for any other frequency.
        /// </summary>
        protected bool isSyncPinGrounded;
        /// <summary>
        /// Set by CalculateResistorSpecForTimingResistor and true only at exactly 250 kHz.
        /// SelectResistorForTimingResistor reads it to show or hide the shorted RT trace, so the
        /// spec step has to run first or the flag keeps its earlier value (false on a new design).
        /// </summary>
        protected bool isRTpinShortedToGround;
        /// <summary>
        /// Internal UVLO divider resistors in ohms. With internal UVLO they set the start and stop
        /// input voltages directly; with external resistors, each one is taken in parallel with its
        /// external partner.
        /// </summary>
        private double RUvloTop = 320000;
        private double RUvloBot = 125000;
        /// <summary>
        /// Nominal UVLO pin thresholds in volts for start and stop. Both analysis methods scale
        /// them by the same divider ratio.
        /// </summary>
        private double UVLOStartThresholdNom = 1.2;
        private double UVLOStopThresholdNom = 1.1;
        public DesignTPS54350()
            : base()
        {
            // High and low side get identical clamped gate-voltage models built from the same four
            // arguments.
            this.GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 8, 0, 1);
            this.GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 8, 0, 1);
            // Looks up the schematic record for base part "TPS54350". The id comes back through
            // the ref argument and is stored before LoadSchematicXamlFile is called.
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter schematicsAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? _id = 0;
           
            schematicsAdapter.GetDataByBasePartReference("TPS54350", ref _id);
            this._SchematicID = (int)_id; //this number is from the _SchematicID qbe query
            LoadSchematicXamlFile();

            // Default spec for one channel; the channel defaults are installed at index 0, the
            // only channel the methods below address.
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapPolymerAluminum, false, false, false, true, 0.004, true, 25, 500000, ControllerApplicationTypes.Simple, 0);

            DesignInputChannel FirstChannel = new DesignInputChannel(3.3, 6.0, 18.0, 3.0, 0.1, 4.5, 0.066, 0.3, TRANSIENT_SWIFT_CURRENT_STEP, TRANSIENT_SWIFT_VOLTAGE_STEP, 10, 60, 0);
            _DesignSpecDefaults.SetChannel(0, FirstChannel);

            // Netlist export is turned off for this part.
            this._NetListSupported = false;

            // Fixed specs: _KagrSpec of 0.1 and a gate charge of 15 nC (15 × 10^-9) for both the
            // lower and the upper FET.
            this._KagrSpec = 0.1;
            this._GateChargeLowerFETSpec = 15.0 * Math.Pow(10.0, -9.0);
            this._GateChargeUpperFETSpec = 15.0 * Math.Pow(10.0,-9.0);
        }
        /// <summary>
        /// Socket order for this design. Each member's integer value is the position used by the
        /// role lookup methods, and DefaultRefDes repeats the same integers. Adding or moving a
        /// member here needs the same change in DefaultRefDes and in both switch statements.
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0, 
            CapInputBulk, 
            CapInputHighFreq, 
            CapBoot, 
            DiodeRectifier,
            Inductor,
            CapOutBulkExtra,
            CapOutputBulk,
            ResDividerOutputBottom,
            ResDividerOutputTop,
            ResUVLOTop,
            ResUVLOBottom,
            ResTiming,
            CapCompC6,
            ResCompR3,
            CapCompC7,
            ResCompR5,
            CapSlowStart,
            ResSlowStart,
            ResSYNC,
            CapCompC8,
            MosFETLowSide,
            CapVBias,
            /// <summary>
            /// Holds the shorted RT-to-ground trace element, which is reached through the Option1
            /// role.
            /// </summary>
            ShortedRTTrace,
            ResBoot
        }
        
        /// <summary>
        /// Reference designator for each position, matched by integer value. For example, position
        /// 12 (ResTiming) gives R4 and position 0 (Controller) gives U1, while ShortedRTTrace keeps
        /// its own name.
        /// </summary>
        public enum DefaultRefDes
        {
            U1 = 0,
            C1 = 1,
            C9 = 2,
            C3 = 3,
            D1 = 4,
            L1 = 5,
            C10 = 6,
            C2 = 7,
            R2 = 8,
            R1 = 9,
            R6 = 10,
            R7 = 11,
            R4 = 12,
            C6 = 13,
            R3 = 14,
            C7 = 15,
            R5 = 16,
            C5 = 17,
            R15 = 18,
            R18 = 19,
            C8 = 20,
            Q1 = 21,
            C4 = 22,
            ShortedRTTrace = 23,
            R10 = 24
        }
        /// <summary>
        /// Maps a role to its socket position. ChannelNum is not read because every role has
        /// exactly one position in this layout, and a role with no socket here yields -1.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int returnVal = -1;
            switch (Role)
            {
                case ElementRoles.Controller:
                    returnVal = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    returnVal = (int)ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    returnVal = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.CapacitorBoot:
                    returnVal = (int)ElementPositions.CapBoot;
                    break;
                case ElementRoles.DiodeRectifier:
                    returnVal = (int)ElementPositions.DiodeRectifier;
                    break;
                case ElementRoles.Inductor:
                    returnVal = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.CapacitorOutBulkExtra:
                    returnVal = (int)ElementPositions.CapOutBulkExtra;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    returnVal = (int)ElementPositions.CapOutputBulk;
                    break;
                // The compensation top and bottom divider roles land on the output divider
                // positions.
                case ElementRoles.ResistorCompTopDivider:
                    returnVal = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    returnVal = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.ResistorUVLOTopDivider:
                    returnVal = (int)ElementPositions.ResUVLOTop;
                    break;
                case ElementRoles.ResistorUVLOBotDivider:
                    returnVal = (int)ElementPositions.ResUVLOBottom;
                    break;
                case ElementRoles.ResistorTiming:
                    returnVal = (int)ElementPositions.ResTiming;
                    break;
                case ElementRoles.CapacitorCompC6:
                    returnVal = (int)ElementPositions.CapCompC6;
                    break;
                case ElementRoles.ResistorCompR3:
                    returnVal = (int)ElementPositions.ResCompR3;
                    break;
                case ElementRoles.CapacitorCompC7:
                    returnVal = (int)ElementPositions.CapCompC7;
                    break;
                case ElementRoles.ResistorCompR5:
                    returnVal = (int)ElementPositions.ResCompR5;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    returnVal = (int)ElementPositions.CapSlowStart;
                    break;
                case ElementRoles.ResistorSlowStart:
                    returnVal = (int)ElementPositions.ResSlowStart;
                    break;
                case ElementRoles.ResistorSYNC:
                    returnVal = (int)ElementPositions.ResSYNC;
                    break;
                case ElementRoles.CapacitorCompC8:
                    returnVal = (int)ElementPositions.CapCompC8;
                    break;
                case ElementRoles.MosFETLowSide:
                    returnVal = (int)ElementPositions.MosFETLowSide;
                    break;
                case ElementRoles.CapacitorVBias:
                    returnVal = (int)ElementPositions.CapVBias;
                    break;
                // Option1 is the role through which the shorted RT trace is placed and read.
                case ElementRoles.Option1:
                    returnVal = (int)ElementPositions.ShortedRTTrace;
                    break;
                case ElementRoles.ResistorBoost:
                    returnVal = (int)ElementPositions.ResBoot;
                    break;
                default:
                    returnVal = -1;
                    break;
            }
            return returnVal;
        }
        /// <summary>
        /// Inverse of GetPartPositionByRole: each of the 25 positions (0 to 24) maps back to the
        /// role that points to it. Any integer outside the enum falls to the default and returns
        /// RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions Position;
            try
            {
                Position = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }
            ElementRoles ReturnRole = ElementRoles.RoleNotDefined;
            switch (Position)
            {
                case ElementPositions.CapBoot:
                    ReturnRole = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapCompC6:
                    ReturnRole = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapCompC7:
                    ReturnRole = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapCompC8:
                    ReturnRole = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.CapInputBulk:
                    ReturnRole = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    ReturnRole = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutBulkExtra:
                    ReturnRole = ElementRoles.CapacitorOutBulkExtra;
                    break;
                case ElementPositions.CapOutputBulk:
                    ReturnRole = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapSlowStart:
                    ReturnRole = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapVBias:
                    ReturnRole = ElementRoles.CapacitorVBias;
                    break;
                case ElementPositions.Controller:
                    ReturnRole = ElementRoles.Controller;
                    break;
                case ElementPositions.DiodeRectifier:
                    ReturnRole = ElementRoles.DiodeRectifier;
                    break;
                case ElementPositions.Inductor:
                    ReturnRole = ElementRoles.Inductor;
                    break;
                case ElementPositions.MosFETLowSide:
                    ReturnRole = ElementRoles.MosFETLowSide;
                    break;
                case ElementPositions.ResCompR3:
                    ReturnRole = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResCompR5:
                    ReturnRole = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    ReturnRole = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    ReturnRole = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResSlowStart:
                    ReturnRole = ElementRoles.ResistorSlowStart;
                    break;
                case ElementPositions.ResSYNC:
                    ReturnRole = ElementRoles.ResistorSYNC;
                    break;
                case ElementPositions.ResTiming:
                    ReturnRole = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.ResUVLOBottom:
                    ReturnRole = ElementRoles.ResistorUVLOBotDivider;
                    break;
                case ElementPositions.ResUVLOTop:
                    ReturnRole = ElementRoles.ResistorUVLOTopDivider;
                    break;
                case ElementPositions.ShortedRTTrace:
                    ReturnRole = ElementRoles.Option1;
                    break;
                case ElementPositions.ResBoot:
                    ReturnRole = ElementRoles.ResistorBoost;
                    break;
                default:
                    ReturnRole = ElementRoles.RoleNotDefined;
                    break;
            }
            return ReturnRole;
        }
        /// <summary>
        /// Enum.IsDefined guards the cast, so a position such as 25 or -1 returns "NoRefDes" rather
        /// than a bare number string.
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            if (Enum.IsDefined(typeof(DefaultRefDes), Position) == true)
            {
                return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                return "NoRefDes";
            }
        }
        /// <summary>
        /// Returns all 25 ElementPositions values, in ascending order from 0 to 24, so callers can
        /// enumerate every socket of this design.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }
        /// <summary>
        /// Only the controller socket is read only; every other position, including undefined
        /// integers, returns false.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool returnBool = false;
            ElementPositions Position = (ElementPositions)Pos;
            if (Position == ElementPositions.Controller)
            {
                returnBool = true;
            }
            else
            {
                returnBool = false;
            }
            return returnBool;
        }
        /// <summary>
        /// Classifies sockets by what may be edited. Boot, boot resistor, UVLO, timing, sync,
        /// slow-start and VBias sockets allow only label changes. The top output divider and R3,
        /// R5, C6, C7, C8 are Compensation, and the bottom output divider is OuputVoltageDivider.
        /// Every remaining or out-of-range position falls to Normal.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions Position;
            try
            {
                Position = (ElementPositions)Pos;
            }
            catch(Exception)
            {
                return SocketTypes.NotDefined;
            }
            SocketTypes ReturnType = SocketTypes.NotDefined;
            switch (Position)
            {
                case ElementPositions.CapBoot:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    ReturnType = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    ReturnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResUVLOBottom:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResUVLOTop:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResTiming:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResSYNC:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResSlowStart:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapSlowStart:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapVBias:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapCompC6:
                    ReturnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCompC7:
                    ReturnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCompC8:
                    ReturnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResCompR3:
                    ReturnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResCompR5:
                    ReturnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResBoot:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                default:
                    ReturnType = SocketTypes.Normal;
                    break;
            }
            return ReturnType;
        }
        /// <summary>
        /// Returns a fixed PWM gain of 8 whatever the input voltage range.
        /// </summary>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            return 8;
        }
        /// <summary>
        /// Soft-start limits come straight from the controller's internal soft-start times; the
        /// external slow-start parts play no part here.
        /// </summary>
        protected override double AnalysisCalculateSoftStartMin()
        {
            return _Controller.SoftStartInternalTimeMin;
        }
        protected override double AnalysisCalculateSoftStartMax()
        {
            return _Controller.SoftStartInternalTimeMax;
        }
        /// <summary>
        /// With internal UVLO, the start voltage is the pin threshold scaled by the internal
        /// divider: 1.2 × (320000 + 125000) / 125000 = 4.272 V. Otherwise each external resistor is
        /// paralleled with its internal one before the same ratio is applied. For example, an
        /// external 320 kΩ top and 125 kΩ bottom halve both legs to 160 kΩ and 62.5 kΩ, giving the
        /// same 4.272 V.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStartNom()
        {
            double returnVal;
            if (_DesignSpecToUse.InternalUVLO)
                returnVal = UVLOStartThresholdNom * (RUvloTop + RUvloBot) / RUvloBot;
            else
            {
                double valRbot = 0;
                double valRtop = 0;
                // Always reads channel 0. A missing socket, a missing component or an empty
                // component leaves that resistor value at 0.
                Socket sock = Channels.getSocket(0, ElementRoles.ResistorUVLOBotDivider);
                if (sock != null && sock.Component != null && !sock.Component.isEmpty())
                {
                    valRbot = ((Resistor)sock.Component).Value;
                }
                sock = Channels.getSocket(0, ElementRoles.ResistorUVLOTopDivider);
                if (sock != null && sock.Component != null && !sock.Component.isEmpty())
                {
                    valRtop = ((Resistor)sock.Component).Value;
                }
                // Both external resistors must be nonzero; otherwise the result is 0, which also
                // keeps the bottom-leg divisor from being zero.
                if (valRbot != 0 && valRtop != 0)
                    returnVal = UVLOStartThresholdNom * (RUvloTop * valRtop / (RUvloTop + valRtop) + RUvloBot * valRbot / (RUvloBot + valRbot)) / (RUvloBot * valRbot / (RUvloBot + valRbot));
                else
                    returnVal = 0;
            }
            return returnVal;
        }
        /// <summary>
        /// Same calculation as the start voltage but with the 1.1 V stop threshold. Internal UVLO
        /// gives 1.1 × 445000 / 125000 = 3.916 V, so for the same resistors the stop voltage is
        /// always the start voltage times 1.1/1.2.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStopNom()
        {
            double returnVal;
            if (_DesignSpecToUse.InternalUVLO)
                returnVal = UVLOStopThresholdNom * (RUvloTop + RUvloBot) / RUvloBot;
            else
            {
                double valRbot = 0;
                double valRtop = 0;
                Socket sock = Channels.getSocket(0, ElementRoles.ResistorUVLOBotDivider);
                if (sock != null && sock.Component != null && !sock.Component.isEmpty())
                {
                    valRbot = ((Resistor)sock.Component).Value;
                }
                sock = Channels.getSocket(0, ElementRoles.ResistorUVLOTopDivider);
                if (sock != null && sock.Component != null && !sock.Component.isEmpty())
                {
                    valRtop = ((Resistor)sock.Component).Value;
                }
                if (valRbot != 0 && valRtop != 0)
                    returnVal = UVLOStopThresholdNom * (RUvloTop * valRtop / (RUvloTop + valRtop) + RUvloBot * valRbot / (RUvloBot + valRbot)) / (RUvloBot * valRbot / (RUvloBot + valRbot));
                else
                    returnVal = 0;
            }
            return returnVal;
        }
        /// <summary>
        /// Controller loss is bias current times input voltage; for example, a bias current of
        /// 0.005 at a 12 V input gives 0.06.
        /// </summary>
        protected override double AnalysisCalculateControllerLoss(double Vin)
        {
            return _Controller.BiasCurrent * Vin;
        }
        /// <summary>
        /// Fills the fixed decoupling parts on channel 0: a 100 nF (10^-7) 16 V 1% boot capacitor,
        /// the boot resistor, and a 1 µF 16 V 1% VBias capacitor. If a capacitor selection fails,
        /// its result is appended to the running message and the method returns at once, so no
        /// later part is chosen.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult RetVal = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult returnResult;
            double Value = Math.Pow(10, -7);
            ToleranceSpecifications ToleranceType = ToleranceSpecifications.OnePercent;
            double Voltage = 16;
            returnResult = SelectVirtualCapacitorForRole(0, ElementRoles.CapacitorBoot, Value, Voltage, ToleranceType);
            if (returnResult.Success == false)
            {
                return RetVal += returnResult;
            }
            // Only a DesignTPS54550 instance gets a real 24 Ω, 1/16 W boot resistor. This part
            // gets an empty resistor, which the schematic step treats as no boot resistor and
            // draws as "ImageBootResOff".
            if (this is DesignTPS54550)
            {
                SelectVirtualResistorForRole(0, ElementRoles.ResistorBoost, 24, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            }
            else
            {
                SelectEmptyResitorForRole(0, ElementRoles.ResistorBoost);
            }
            Value = Math.Pow(10, -6);
            ToleranceType = ToleranceSpecifications.OnePercent;
            Voltage = 16;
            returnResult = SelectVirtualCapacitorForRole(0, ElementRoles.CapacitorVBias, Value, Voltage, ToleranceType);
            if (returnResult.Success == false)
            {
                return RetVal += returnResult;
            }
            RetVal.AddToUserMessage("Standard Parts Selection Complete.");
            return RetVal;
        }
        /// <summary>
        /// Decides the slow-start parts. With internal soft start, neither the capacitor nor the
        /// resistor is needed. Otherwise any soft-start time of 4.6 ms or less needs no capacitor;
        /// the 250 kHz and 500 kHz checks give that same result within this range. In those cases
        /// only the capacitor target is marked not needed, and the resistor target is left
        /// unchanged.
        /// </summary>
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            Socket sock_cap = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
            Socket sock_res = Channels.getSocket(ChannelNum, ElementRoles.ResistorSlowStart);
            if (_DesignSpecToUse.InternalSoftStart)
            {
                sock_cap.Target.IsNeeded = false;
                sock_res.Target.IsNeeded = false;
                return new OperationResult(true, "No Slow Start Components Needed.");
            }

            if (this._DesignCalcs.FrequencySwitchingNom == 250.0e3 && this._DesignSpecToUse.SoftStartTime <= 4.6e-3)
            {
                sock_cap.Target.IsNeeded = false;
                return new OperationResult(true, "No Slow Start Components Needed.");
            }

            if (this._DesignCalcs.FrequencySwitchingNom == 500.0e3 && this._DesignSpecToUse.SoftStartTime <= 2.3e-3)
            {
                sock_cap.Target.IsNeeded = false;
                return new OperationResult(true, "No Slow Start Components Needed.");
            }

            if (_DesignSpecToUse.SoftStartTime <= 4.6e-3)
            {
                sock_cap.Target.IsNeeded = false;
                return new OperationResult(true, "No Slow Start Components Needed.");
            }
            sock_cap.Target.IsNeeded = true;
            // Capacitor value is 5.55 × 10^-6 F per second of soft start, so 10 ms gives 55.5 nF
            // before snapping to the closest standard value. The result is then clamped to 30
            // nF–470 nF: times from 4.6 ms to about 5.4 ms end at 30 nF, and times above about 85
            // ms end at 470 nF.
            sock_cap.Target.ValueMax = 5.55 * _DesignSpecToUse.SoftStartTime / 1000000;
            sock_cap.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(sock_cap.Target.ValueMax, StandardValueOptions.FindClosest);
            if (sock_cap.Target.ValueMax > 0.47 * Math.Pow(10, -6))
            {
                sock_cap.Target.ValueMax = 0.47 * Math.Pow(10, -6);
            }
            if (sock_cap.Target.ValueMax < 0.03 * Math.Pow(10, -6))
            {
                sock_cap.Target.ValueMax = 0.03 * Math.Pow(10, -6);
            }

            // The capacitor is specified for 1.2 V and gets a voltage rating derived from that.
            // The paired resistor is a fixed 2 kΩ at 1/16 W.
            sock_cap.Target.VoltageMax = 1.2;
            sock_cap.Target.VoltageRatingTarget = Design.Capacitor.FindReasonableVoltageRatingForVoltage(sock_cap.Target.VoltageMax);

            sock_res.Target.IsNeeded = true;
            sock_res.Target.ValueMax = 2 * 1000.0;
            sock_res.Target.WattageMax = Resistor.SixteenthWatt;
            return new OperationResult(true, "Slow Start Component values Calculated.");
        }
        /// <summary>
        /// Runs the base selection first, then hides any placed slow-start capacitor or resistor
        /// whose target was marked not needed. The part stays in its socket but is not shown.
        /// </summary>
        protected override OperationResult SelectSlowStartComponents(int ChannelNum)
        {
            OperationResult RetVal = base.SelectSlowStartComponents(ChannelNum);
            Design.Capacitor cap = (Design.Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorSlowStart);
            Socket sock_cap = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
            if (cap != null)
            {
                if (sock_cap.Target.IsNeeded == false)
                {
                    cap.isVisible = false;
                }
            }
            Design.Resistor res = (Design.Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorSlowStart);
            Socket sock_res = Channels.getSocket(ChannelNum, ElementRoles.ResistorSlowStart);
            if (res != null)
            {
                if (sock_res.Target.IsNeeded == false)
                {
                    res.isVisible = false;
                }
            }
            return RetVal;
        }
        /// <summary>
        /// UVLO parts are skipped with internal UVLO or when the start threshold is at or below
        /// 4.49 V. Otherwise the bottom resistor is fixed at 1 kΩ and the top is sized for a 1.24 V
        /// pin threshold. For example, a 10 V start gives 10000 / 1.24 − 1000 ≈ 7065 Ω before
        /// snapping to the closest standard value.
        /// </summary>
        protected override OperationResult CalculateSpecForUVLOComponentSelection(int ChannelNum)
        {
            Socket sock_top = Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider);
            if (_DesignSpecToUse.InternalUVLO)
            {
                sock_top.Target.IsNeeded = false;
                return new OperationResult(true, "No UVLO Components Needed.");
            }
            if (_DesignSpecToUse.UVLOVinStartThreshold <= 4.49)
            {
                sock_top.Target.IsNeeded = false;
                return new OperationResult(true, "No UVLO Components Needed.");
            }
            // IsNeeded is written on the top socket only; the bottom socket's value and wattage
            // are set here, but its IsNeeded flag is left as it was.
            sock_top.Target.IsNeeded = true;
            sock_top.Target.ValueMax = (_DesignSpecToUse.UVLOVinStartThreshold * 1000.0 / 1.24) - 1000.0;
            sock_top.Target.ValueMax = DesignCalculations.FindStandardValueResistor(sock_top.Target.ValueMax, StandardValueOptions.FindClosest);
            sock_top.Target.WattageMax = Resistor.SixteenthWatt;
            Socket sock_bot = Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider);
            sock_bot.Target.ValueMax = 1000;
            sock_bot.Target.WattageMax = Resistor.SixteenthWatt;
            return new OperationResult(true, "UVLO Component values Calculated.");
        }
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            // Only an exact 250000 Hz match sets the shorted-RT flag, which
            // SelectResistorForTimingResistor reads later.
            if (_DesignSpecToUse.FrequencySwitching == 250 * 1000)
            {
                isRTpinShortedToGround = true;
            }
            else
            {
                isRTpinShortedToGround = false;
            }
            Socket sock = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);
            // At 250 kHz or 500 kHz the timing socket is marked not needed and no value is
            // computed.
            if (_DesignSpecToUse.FrequencySwitching == 500 * 1000 || _DesignSpecToUse.FrequencySwitching == 250 * 1000)
            {
                sock.Target.IsNeeded = false;
                return new OperationResult(true, "No Timing Resistor Needed.");
            }
            sock.Target.IsNeeded = true;
            // R = 46000 / (f in kHz − 35.9) in kΩ, scaled to ohms on the next line. For example,
            // 400 kHz gives 46000 / 364.1 ≈ 126.3 kΩ before snapping to the closest standard
            // value.
            sock.Target.ValueMax = 46000.0 / ((_DesignSpecToUse.FrequencySwitching / 1000) - 35.9);
            sock.Target.ValueMax *= 1000;
            sock.Target.ValueMax = DesignCalculations.FindStandardValueResistor(sock.Target.ValueMax, StandardValueOptions.FindClosest);
            // The clamp applies after snapping. At 100 kHz, 46000 / 64.1 ≈ 717.6 kΩ ends at 215
            // kΩ, and a frequency below 35.9 kHz gives a negative value that the lower clamp
            // raises to 69 kΩ.
            if (sock.Target.ValueMax >= 215.000 * 1000)
            {
                sock.Target.ValueMax = 215.000 * 1000;
            }
            if (sock.Target.ValueMax < 69.000 * 1000)
            {
                sock.Target.ValueMax = 69.000 * 1000;
            }
            // Wattage target is bias voltage squared over the final, clamped resistance.
            sock.Target.WattageMax = Math.Pow(_Controller.BiasVoltage, 2) / sock.Target.ValueMax;
            return new OperationResult(true, "Timing Resistor Spec Calculated.");
        }
        /// <summary>
        /// Runs the base timing-resistor selection and hides the timing resistor when it is not
        /// needed. It then places the shorted-trace element in the Option1 socket, shown only when
        /// the RT pin is shorted. The schematic step later reads that visibility to draw "RTShort".
        /// </summary>
        protected override OperationResult SelectResistorForTimingResistor(int ChannelNum)
        {
            OperationResult RetVal = base.SelectResistorForTimingResistor(ChannelNum);
            OperationResult returnResult;
            //returns the type of element which has been placed there
            Design.Element sock_comp = Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorTiming);
            //sets the element to be visible or invisible
            if (sock_comp != null)
            {
                if (Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming).Target.IsNeeded == false)
                {
                    sock_comp.isVisible = false;
                }
            }

            ////////////////////////// shorted RT pin trace to ground //////////////////////////////////

            Design.Element elem;
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter elemAdapter = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable eDT = new SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable();
            // Loads the element row for the OptionalLine empty-element GUID. With no row, a
            // failure result is added to the returned result and the Option1 socket is left
            // untouched.
            eDT = elemAdapter.GetData(EmptyElementGUIDs.OptionalLine);

            if (eDT.Rows.Count < 1)
            {
                returnResult = new OperationResult(false, "Couldn't Find the RT to Ground element in the database");
                RetVal += returnResult;
            }
            else
            {
                // A new element carrying only that GUID; its visibility follows
                // isRTpinShortedToGround as set by the earlier spec step.
                elem = new Design.Element();
                //this element is read only i.e. shorted trace to connect RT to ground
                elem.GUID = eDT[0].GUID;
                
                if (isRTpinShortedToGround)
                {
                    elem.isVisible = true;
                }
                else
                {
                    elem.isVisible = false;
                }
                Channels.setSocketComponent(ChannelNum, ElementRoles.Option1, elem);
            }
            return RetVal;
        }
        /// <summary>
        /// Adjusts the channel 0 schematic block by block, each test reading its own socket. An
        /// absent or empty part has its name/value labels, and for most blocks its pictures,
        /// removed. A placed part adds a named overlay picture.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            //if result element is an empty resistor we are not using external compensation components
            Element resultCompTop = Channels.getSocketComponent(0, ElementRoles.ResistorCompTopDivider);
            // With no component at all in the top divider socket, neither "CompOff" nor "CompOn"
            // is added.
            if (resultCompTop != null)
            {
                // An empty top divider stands for the whole external compensation network. All
                // seven compensation labels and pictures are removed and "CompOff" is drawn
                // instead.
                if (resultCompTop.ElementType == ElementTypes.EmptyResistor)
                {
                    SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompBotDivider);
                    SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompTopDivider);
                    SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompR3);
                    SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompR5);
                    SchematicNameValueLabelRemove(0, ElementRoles.CapacitorCompC6);
                    SchematicNameValueLabelRemove(0, ElementRoles.CapacitorCompC7);
                    SchematicNameValueLabelRemove(0, ElementRoles.CapacitorCompC8);

                    this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorCompC8);
                    this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorCompC6);
                    this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorCompC7);
                    this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompBotDivider);
                    this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompTopDivider);
                    this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompR3);
                    this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompR5);
                    
                    this.SchematicElementsAddNewPicture("CompOff");
                }
                else
                {
                    this.SchematicElementsAddNewPicture("CompOn");
                }
            }
            //if result diodeElement is an empty diode we are not using a schottky diode
            Element diodeElement = Channels.getSocketComponent(0, ElementRoles.DiodeRectifier);
            // Diode and low-side FET are tested by element type only, so these sockets must
            // already hold a component, possibly an empty one. A placed part adds its image
            // picture.
            if(diodeElement.ElementType == ElementTypes.EmptyDiode)
            {
                SchematicNameValueLabelRemove(0, ElementRoles.DiodeRectifier);
                this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.DiodeRectifier);
            }
            else
            {
                this.SchematicElementsAddNewPicture("ImageDiode");
            }

            //if result mosElement is an empty mosfet we are not using a NFET
            Element mosElement = Channels.getSocketComponent(0, ElementRoles.MosFETLowSide);
            if(mosElement.ElementType == ElementTypes.EmptyMosFET)
            {
                SchematicNameValueLabelRemove(0, ElementRoles.MosFETLowSide);
                this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.MosFETLowSide);
            }
            else
            {
                this.SchematicElementsAddNewPicture("ImageMosfet");
            }

            //if result BootResistor is null or empty means we are not using a boot resistor
            Element resistorBoostElement = Channels.getSocketComponent(0, ElementRoles.ResistorBoost);
            // The boot resistor counts as absent when null or isEmpty(); both cases draw
            // "ImageBootResOff", matching the empty resistor Decouple places for this part.
            if (resistorBoostElement == null || resistorBoostElement.isEmpty())
            {
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorBoost);
                this.SchematicElementsAddNewPicture("ImageBootResOff");
            }
            else
            {
                this.SchematicElementsAddNewPicture("ImageBootResOn");
            }
            Element UVLOElement = Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider);
            // For UVLO, only the two labels are removed when the top resistor is absent; the
            // bottom resistor's own presence is not checked.
            if (UVLOElement == null || UVLOElement.ElementType == ElementTypes.EmptyResistor)
            {
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorUVLOTopDivider);
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorUVLOBotDivider);
            }
            else
            {
                this.SchematicElementsAddNewPicture("UVLOTrace");
            }
            Element softElement = Channels.getSocketComponent(0, ElementRoles.CapacitorSlowStart);
            // The slow-start decision rests on the capacitor alone. Its absence removes the
            // capacitor picture plus both the capacitor and resistor labels, while a placed
            // capacitor adds "Enable".
            if (softElement == null || softElement.ElementType == ElementTypes.EmptyCapacitor)
            {
                SchematicNameValueLabelRemove(0, ElementRoles.CapacitorSlowStart);
                this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorSlowStart);

                SchematicNameValueLabelRemove(0, ElementRoles.ResistorSlowStart);
            }
            else
            {
                this.SchematicElementsAddNewPicture("Enable");
            }

            // RT handling is three separate tests rather than one either/or. The timing label goes
            // when no real resistor is placed, "RTShort" is added when the Option1 trace is
            // visible, and "RTResistor" is added when a real timing resistor is placed.
            Element RTpinElement = Channels.getSocketComponent(0, ElementRoles.ResistorTiming);

            if (RTpinElement == null || RTpinElement.ElementType == ElementTypes.EmptyResistor)
            {
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorTiming);
            }
            // Option1 is read without a null check, so SelectResistorForTimingResistor must
            // already have placed the trace element.
            if (Channels.getSocketComponent(0, ElementRoles.Option1).isVisible)
            {
                this.SchematicElementsAddNewPicture("RTShort");
            }
            if (RTpinElement != null && RTpinElement.ElementType != ElementTypes.EmptyResistor)
            {
                this.SchematicElementsAddNewPicture("RTResistor");
            }
            // Removes the ResistorSYNC label or adds the "Sync" picture, depending on the element
            // read into syncElement.
            Element syncElement = Channels.getSocketComponent(0, ElementRoles.ResistorTiming);

            if (syncElement == null || syncElement.ElementType == ElementTypes.EmptyResistor)
            {
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorSYNC);
            }
            else
            {
                this.SchematicElementsAddNewPicture("Sync");
            }
        }
        /// <summary>
        /// Removes schematic handles for the same optional blocks as the picture method, using
        /// matching emptiness tests. Placed parts keep their handles, and nothing is added here.
        /// </summary>
        protected override void SchematicAddRemoveSpecialHandles()
        {
            //if result element is an empty resistor we are not using external compensation components
            Element resultCompTop = Channels.getSocketComponent(0, ElementRoles.ResistorCompTopDivider);
            // An empty top divider removes the handles of the top divider, R3, R5, C6, C7 and C8.
            if (resultCompTop != null && resultCompTop.ElementType == ElementTypes.EmptyResistor)
            {
                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorCompTopDivider);

                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorCompTopDivider);
                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorCompR3);
                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorCompR5);
                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.CapacitorCompC6);
                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.CapacitorCompC7);
                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.CapacitorCompC8);
            }

            Element diodeElement = Channels.getSocketComponent(0, ElementRoles.DiodeRectifier);
            // As in the picture method, the diode and low-side FET sockets must hold a component,
            // because their type is read directly.
            if (diodeElement.ElementType == ElementTypes.EmptyDiode)
            {
                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.DiodeRectifier);
            }

            Element mosElement = Channels.getSocketComponent(0, ElementRoles.MosFETLowSide);
            if (mosElement.ElementType == ElementTypes.EmptyMosFET)
            {
                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.MosFETLowSide);
            }

            // The UVLO and slow-start blocks each drop both partner handles when the top resistor
            // or the capacitor is absent.
            Element resultTopDivider = Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider);
            if (resultTopDivider == null || resultTopDivider.ElementType == ElementTypes.EmptyResistor)
            {
                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorUVLOTopDivider);
                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorUVLOBotDivider);
            }
            Element resultSoftStart = Channels.getSocketComponent(0, ElementRoles.CapacitorSlowStart);
            if (resultSoftStart == null || resultSoftStart.ElementType == ElementTypes.EmptyCapacitor)
            {
                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.CapacitorSlowStart);
                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorSlowStart);
            }
            Element RTpinElement = Channels.getSocketComponent(0, ElementRoles.ResistorTiming);

            if (RTpinElement == null || RTpinElement.ElementType == ElementTypes.EmptyResistor)
            {
                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorTiming);
            }
            // The sync handle is removed when no real resistor sits in the ResistorSYNC socket.
            Element syncElement = Channels.getSocketComponent(0, ElementRoles.ResistorSYNC);
            if (syncElement == null || syncElement.ElementType == ElementTypes.EmptyResistor)
            {
                this.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorSYNC);
            }

        }
        /// <summary>
        /// A sync resistor is needed at every switching frequency except exactly 250 kHz and 500
        /// kHz. When needed it is a fixed 10 kΩ, with a wattage target of bias voltage squared over
        /// 10 kΩ; for example, a bias voltage of 5 gives 25 / 10000 = 0.0025.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForSyncResistor(int ChannelNum)
        {
            if (_DesignSpecToUse.FrequencySwitching == 500 * 1000 || _DesignSpecToUse.FrequencySwitching == 250 * 1000)
            {
                isSyncPinGrounded = false;
            }
            else
            {
                isSyncPinGrounded = true;
            }
            Socket sock = Channels.getSocket(ChannelNum, ElementRoles.ResistorSYNC);
            if (!isSyncPinGrounded)
            {
                sock.Target.IsNeeded = false;
                return new OperationResult(true, "No Sync Resistor Needed.");
            }
            sock.Target.IsNeeded = true;

            sock.Target.ValueMax = 10000;
            sock.Target.WattageMax = Math.Pow(_Controller.BiasVoltage, 2) / sock.Target.ValueMax;
            return new OperationResult(true, "Timing Resistor Spec Calculated.");
        }
    }
}
