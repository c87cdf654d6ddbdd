/*
 * Holds the single-channel buck design for the TPS40021 controller. The constructor sets custom
 * gate-voltage behaviour for both FETs, finds and loads the part's schematic, builds one default
 * channel and sets fixed gate-charge specs. The protected overrides compute target values for the
 * timing, current-limit, soft-start, snubber and standard support parts, mostly by rounding to a
 * standard value. The current-limit step reads the value of the timing resistor already placed in
 * its socket, and decoupling copies parts out of the compensation divider sockets, so those parts
 * must be chosen first. The public methods translate between element roles, integer schematic
 * positions, ElementPositions members and default reference designators, and all of them rely on
 * the two enums keeping the same order.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    public class DesignTPS40021 : DesignBuck
    {

        /// <summary>
        /// Each part has been given its position in the schematic.
        /// The advantage is that is becomes easy to set user input.
        /// This is because the schematics and part selection is changed with user input.
        /// </summary>
        
        public enum ElementPositions
        {
            /// <summary>
            /// Each member's ordinal (Controller = 0 through ResistorGateBot = 28) is the integer
            /// position used by GetPartPositionByRole, GetRoleByPartPosition and the socket-type
            /// lookups, so adding or reordering members shifts every mapping.
            /// </summary>
            Controller,
            CapacitorInBulk,
            CapacitorInHighFreq,
            ResistorCurrentLimit,
            ResistorOutputSenseBottom,
            ResistorOutputSenseTop,
            CapacitorCompC7,
            ResistorCompR3,
            CapacitorCompC6,
            CapacitorCompC8,
            ResistorCompR5,
            CapacitorSlowStart,
            ResistorTiming,
            ResistorCompBotDivider,
            ResistorCompTopDivider,
            CapacitorBoot,
            MosFETHighSide,
            CapacitorByPass,
            Inductor,
            CapacitorVdd,
            MosFETLowSide,
            ResistorSnubber,
            CapacitorSnubber,
            CapacitorOutBulk,
            CapacitorOutHighFreq,
            ResistorPowerGood,
            ResistorGateTop,
            ResistorSwitchNode,
            ResistorGateBot
        }

        /// <summary>
        /// Reference designators are matched to ElementPositions by ordinal, so position 3
        /// (ResistorCurrentLimit) gets R3 and position 12 (ResistorTiming) gets R4. Both enums have
        /// 29 members.
        /// </summary>
        public enum DefaultRefDes
        {
            //All variables have to be in the same order as above.
            U1,
            C8,
            C12,
            R3,
            R5,
            R6,
            C15,
            R7,
            C14,
            C16,
            R8,
            C13,
            R4,
            R1,
            R2,
            C11,
            Q1,
            C2,
            L1,
            C3,
            Q2,
            R10,
            C17,
            C6,
            C7,
            R9,
            R13,
            R14,
            R12
        }

        /// <summary>
        /// Runs in a fixed order: gate behaviour, schematic lookup, default inputs, then the
        /// channel. SetDefaultInputs replaces _DesignSpecDefaults, so if the channel were set
        /// before it, the replacement would drop that channel.
        /// </summary>
        public DesignTPS40021()
        {
            // Determine the calculation needed by controller


            GateVoltageBehaviorHighSide = new SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage.GateVoltageCustomTPS40021();
            // The low side uses its own instance of the same custom TPS40021 gate-voltage
            // calculation as the high side.
            GateVoltageBehaviorLowSide = new SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage.GateVoltageCustomTPS40021();

            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter Adapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? FoundID = 0;

            Adapter.GetDataByBasePartReference("TPS40021", ref FoundID);
            // If the lookup leaves FoundID null, .Value throws InvalidOperationException and
            // construction fails.
            _SchematicID = FoundID.Value;

            LoadSchematicXamlFile();//Load schematics for the specific part

            SetDefaultInputs();

            DesignInputChannel _Channel = SetDesignInputForChannel();

            _DesignSpecDefaults.SetChannel(0, _Channel);

            // Both FET gate-charge specs are fixed at 30 × 10^-9, which is 3e-8.
            _GateChargeLowerFETSpec = 30 * Math.Pow(10, -9);
            _GateChargeUpperFETSpec = 30 * Math.Pow(10, -9);

        }

        /// <summary>
        /// Builds the only default channel, with a 1.5 V output and ripple of 0.1 percent of Vout.
        /// </summary>
        private DesignInputChannel SetDesignInputForChannel()
        {
            return new DesignInputChannel(1.5,//Vout (V)
                                                2.5,
                                                5,
                                                20,
                                                0.1,//Ripple (% of Vout)
                                                28,
                                                0.01,
                                                0.03,
                                                10,
                                                4,
                                                10,
                                                60,
                                                0);
        }
        /// <summary>
        /// Creates a one-channel default input with ceramic capacitors, a 300000 Hz switching
        /// frequency, 25 ambient and zero input ripple. This replaces any earlier default object.
        /// </summary>
        private void SetDefaultInputs()
        {
            //Set default 
            _DesignSpecDefaults = new DesignInput(1,                                     //Num of channels
                                                DesignPriorities.Efficiency,                            //Priorities
                                                ElementTypes.CapCeramic,
                                                false, true, false, false,
                                                0.0046d,          //Max Resistor value
                                                true,               //Opr.freq locked
                                                25,                 //Ambient temp
                                                300000,             //Freq switching
                                                ControllerApplicationTypes.Simple,
                                                0d);                //Vin Ripple
        }


        /// <summary>
        /// Picks the standard support parts at fixed values: 10 µF at 6.3 for Vdd, 1 µF at 16.5 for
        /// bypass and boot, all at ten percent. It then mirrors the divider, sets a 10000 Ω one
        /// percent power-good resistor and zero-value five percent gate and switch-node resistors.
        /// Only the user message of each step is gathered into the result.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult _ReturnValue = new OperationResult(true, "\nDecouple Routine Started.");

            // Update the spec based on the response
            OperationResult myOR = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, Math.Pow(10, -5), 6.3, ToleranceSpecifications.TenPercent);
            _ReturnValue.AddToUserMessage(myOR.UserMessage);

            myOR = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPass, Math.Pow(10, -6), 16.5, ToleranceSpecifications.TenPercent);
            _ReturnValue.AddToUserMessage(myOR.UserMessage);

            myOR = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, Math.Pow(10, -6), 16.5, ToleranceSpecifications.TenPercent);
            _ReturnValue.AddToUserMessage(myOR.UserMessage);

            #region OutputSenseResistors

            // The output-sense sockets receive the very Element objects already chosen for the
            // compensation divider, so the divider must be populated before this runs.
            Element _Element = Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider);
            UpdateElementByRole(ChannelNum, ElementRoles.ResistorOutputSenseTop, _Element);

            _Element = Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider);
            UpdateElementByRole(ChannelNum, ElementRoles.ResistorOutputSenseBottom, _Element);

            #endregion

            myOR = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorPowerGood, 10000, 0.01, ToleranceSpecifications.OnePercent);
            _ReturnValue.AddToUserMessage(myOR.UserMessage);

            myOR = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorGateBot, 0, 0, ToleranceSpecifications.FivePercent);
            _ReturnValue.AddToUserMessage(myOR.UserMessage);

            myOR = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorGateTop, 0, 0, ToleranceSpecifications.FivePercent);
            _ReturnValue.AddToUserMessage(myOR.UserMessage);

            myOR = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorSwitchNode, 0, 0, ToleranceSpecifications.FivePercent);
            _ReturnValue.AddToUserMessage(myOR.UserMessage);

            _ReturnValue.AddToUserMessage("Standard Parts Selection Complete.");


            return _ReturnValue;
        }
        /// <summary>
        /// Targets Rt = (37.736 / fsw_MHz − 5.9) × 1000 Ω, rounded to the closest standard resistor
        /// and then limited to 35.4 kΩ–118 kΩ.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            OperationResult _ReturnValue = new OperationResult(true, "\nTiming resistor calculation started.");

            Socket _Socket = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);
            _Socket.Target.IsNeeded = true;

            // At the default 300000 Hz this is 0.3 MHz, giving 37.736 / 0.3 − 5.9 = 119.887, or
            // 119887 Ω before rounding.
            float _SwitchingFrequency_MHz = _DesignSpecToUse.FrequencySwitching / 1000000f;
            _Socket.Target.ValueMax = (37.736 / _SwitchingFrequency_MHz - 5.9) * 1000;
            _Socket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(_Socket.Target.ValueMax,
                                                                                        StandardValueOptions.FindClosest);

            // Wattage is the bias voltage squared over the rounded resistance, and it is computed
            // before the range limits below are applied.
            _Socket.Target.WattageMax = Math.Pow(_Controller.BiasVoltage, 2) / _Socket.Target.ValueMax;
            // By the same formula, the 118000 Ω ceiling corresponds to about 0.3046 MHz and the
            // 35.4 kΩ floor to about 0.914 MHz. For the 300 kHz default, 119887 Ω ends at 118000 Ω
            // unless rounding brings it below the ceiling.
            if (_Socket.Target.ValueMax > 118000) _Socket.Target.ValueMax = 118000;
            if (_Socket.Target.ValueMax < 35.4 * 1000) _Socket.Target.ValueMax = 35.4 * 1000;

            _ReturnValue.AddToUserMessage("Timing Resistor Spec Calculated.");

            return _ReturnValue;
        }
        /// <summary>
        /// Sizes the current-limit resistor as 1.5 × Rds × Ilim / (20 × Vref / Rt), using the
        /// worst-case high-side Rds and the timing resistor already placed in its socket.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForCurrentLimitResistor(int ChannelNum)
        {
            double Rds;
            double VoutSenseThreshold = _Controller.Vref;
            double Storage = 1.5;

            // Find Rds from Mosfet Calulation
            Socket _SocketMosfet = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            // The larger of the high-side FET resistances at maximum and minimum input is used, so
            // the limit covers the worse case.
            Rds = DesignCalculations.GetLarger(_SocketMosfet.ActualCalulatedWithVinMax.Resistance, _SocketMosfet.ActualCalulatedWithVinMin.Resistance);

            double Ilim;

            bool ILimLocked = true;

            // A null user current limit means none was entered, so Ilim is derived from the load
            // instead.
            if (_DesignSpecUserInput.GetChannel(ChannelNum).IoutCurrentLimit == null)
            {
                ILimLocked = false;
            }


            if (ILimLocked == false)
            {
                Socket _InductorSocket = Channels.getSocket(ChannelNum, ElementRoles.Inductor);
                double Ir;
                Ir = DesignCalculations.GetLarger(_InductorSocket.ActualCalulatedWithVinMax.PeakToPeakCurrent,
                    _InductorSocket.ActualCalulatedWithVinMin.PeakToPeakCurrent);
                // For example, a 20 A IoutMax with a 6 A worst-case ripple gives 1.4 × 20 + 6 / 2
                // = 31 A.
                Ilim = 1.4 * _DesignSpecToUse.GetChannel(ChannelNum).IoutMax + Ir / 2;
            }
            else
            {
                // A user-entered limit is read from channel 0 whatever ChannelNum is, which
                // matches this part's single channel.
                Ilim = (double)_DesignSpecUserInput.GetChannel(0).IoutCurrentLimit;
            }
            



            // Find Resistance Resistor Selection.
            double _Rt;
            // This casts the placed timing component to Resistor, so ResistorTiming must already
            // hold a Resistor by this point.
            _Rt = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorTiming)).Value;

            double ActualIlim;
            double _Tus2;
            // For example, with Vref 0.7 and Rt 118000, _Tus2 = 14 / 118000 ≈ 1.186e-4.
            _Tus2 = 20 * VoutSenseThreshold / _Rt;
            // Continuing the example with Rds 0.01 and Ilim 10: 1.5 × 0.01 × 10 / 1.186e-4 ≈ 1264
            // Ω before standard rounding.
            ActualIlim = Storage * Rds * Ilim / _Tus2;

            Socket _RsocketCurrentLimit = Channels.getSocket(ChannelNum, ElementRoles.ResistorCurrentLimit);
            _RsocketCurrentLimit.Target.ValueMax = DesignCalculations.FindStandardValueResistor(ActualIlim,
                                                                                                StandardValueOptions.FindClosest);
            // The wattage target is _Tus2 squared times the rounded resistance.
            _RsocketCurrentLimit.Target.WattageMax = _Tus2 * _Tus2 * _RsocketCurrentLimit.Target.ValueMax;

            return new OperationResult(true, "Current Limit Resistor Spec Calculated.");
        }
        /// <summary>
        /// Soft-start capacitance is SoftStartTime × 3.3e-6 / Vref, rounded to the closest standard
        /// capacitor; its working voltage is taken as Vref.
        /// </summary>
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            double tINTERNAL = 3.3e-6; // Sec
            Socket _Socket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
            _Socket.Target.IsNeeded = true;
            // For example, a 0.002 s soft-start with Vref 0.7 gives 0.002 × 3.3e-6 / 0.7 ≈ 9.43e-9
            // F before rounding.
            _Socket.Target.ValueMax = _DesignSpecToUse.SoftStartTime * tINTERNAL / _Controller.Vref;
            _Socket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(_Socket.Target.ValueMax,
                                                                                StandardValueOptions.FindClosest);
            _Socket.Target.VoltageMax = _Controller.Vref;
            _Socket.Target.VoltageRatingTarget = Capacitor.FindReasonableVoltageRatingForVoltage(_Socket.Target.VoltageMax);

            return new OperationResult(true, "Slow Start Cap Value Calculated.");

        }
        /// <summary>
        /// Fixes the snubber at 15 nF and 2.2 Ω. The voltage is Vout plus half of VoRipple, and the
        /// resistor wattage is that voltage squared over 2.2. The sockets written are those of
        /// channel 0.
        /// </summary>
        protected override OperationResult CalculateSpecForSnubberRCCircuit(int ChannelNum, bool Enable)
        {
            double VinmaxPlusVindiff;
            // For example, Vout 1.5 with VoRipple 0.03 gives 1.515; the resistor wattage is then
            // 1.515² / 2.2 ≈ 1.043.
            VinmaxPlusVindiff = _DesignSpecToUse.GetChannel(ChannelNum).Vout + _DesignSpecToUse.GetChannel(ChannelNum).VoRipple / 2;

            Channels.getSocket(0, ElementRoles.CapacitorSnubber).Target.IsNeeded = true;
            Channels.getSocket(0, ElementRoles.CapacitorSnubber).Target.ValueMax = 15 * Math.Pow(10, -9);
            Channels.getSocket(0, ElementRoles.CapacitorSnubber).Target.VoltageMax = VinmaxPlusVindiff;

            Channels.getSocket(0, ElementRoles.ResistorSnubber).Target.IsNeeded = true;
            Channels.getSocket(0, ElementRoles.ResistorSnubber).Target.ValueMax = 2.2;
            Channels.getSocket(0, ElementRoles.ResistorSnubber).Target.WattageMax = VinmaxPlusVindiff * VinmaxPlusVindiff / Channels.getSocket(0, ElementRoles.ResistorSnubber).Target.ValueMax;

            return new OperationResult(true, "Snubber Resistor & Capacitor are selected.");
        }
        /// <summary>
        /// The gain is channel 0's VinMax divided by 1.25, so a VinMax of 5 gives 4; the VinMax and
        /// VinMin arguments are not read.
        /// </summary>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            return _DesignSpecToUse.GetChannel(0).VinMax / 1.25; // for full voltage range
        }
        /// <summary>
        /// Each returned number equals the ordinal of the ElementPositions member of the same name;
        /// a role not listed returns -1.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int _Position = -1;

            switch (Role)
            {
                case ElementRoles.Controller:
                    _Position = 0;
                    break;
                case ElementRoles.CapacitorInBulk:
                    _Position = 1;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    _Position = 2;
                    break;
                case ElementRoles.ResistorCurrentLimit:
                    _Position = 3;
                    break;
                case ElementRoles.ResistorOutputSenseBottom:
                    _Position = 4;
                    break;
                case ElementRoles.ResistorOutputSenseTop:
                    _Position = 5;
                    break;
                case ElementRoles.CapacitorCompC7:
                    _Position = 6;
                    break;
                case ElementRoles.ResistorCompR3:
                    _Position = 7;
                    break;
                case ElementRoles.CapacitorCompC6:
                    _Position = 8;
                    break;
                case ElementRoles.CapacitorCompC8:
                    _Position = 9;
                    break;
                case ElementRoles.ResistorCompR5:
                    _Position = 10;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    _Position = 11;
                    break;
                case ElementRoles.ResistorTiming:
                    _Position = 12;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    _Position = 13;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    _Position = 14;
                    break;
                case ElementRoles.CapacitorBoot:
                    _Position = 15;
                    break;
                case ElementRoles.MosFETHighSide:
                    _Position = 16;
                    break;
                case ElementRoles.CapacitorByPass:
                    _Position = 17;
                    break;
                case ElementRoles.Inductor:
                    _Position = 18;
                    break;
                case ElementRoles.CapacitorVdd:
                    _Position = 19;
                    break;
                case ElementRoles.MosFETLowSide:
                    _Position = 20;
                    break;
                case ElementRoles.ResistorSnubber:
                    _Position = 21;
                    break;
                case ElementRoles.CapacitorSnubber:
                    _Position = 22;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    _Position = 23;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    _Position = 24;
                    break;
                case ElementRoles.ResistorPowerGood:
                    _Position = 25;
                    break;
                case ElementRoles.ResistorGateTop:
                    _Position = 26;
                    break;
                case ElementRoles.ResistorSwitchNode:
                    _Position = 27;
                    break;
                case ElementRoles.ResistorGateBot:
                        _Position = 28;
                    break;
                default:
                    _Position = -1;
                    break;
            }
            return _Position;
        }
        /// <summary>
        /// Casting an int to an enum in C# does not check its range, so a position outside 0–28
        /// reaches the default branch and returns RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions _Position;
            try
            {
                _Position = (ElementPositions)Pos;
            }
            catch (Exception e)
            {
                return ElementRoles.RoleNotDefined;
            }

            ElementRoles _Role = ElementRoles.RoleNotDefined;

            switch (_Position)
            {
                case ElementPositions.Controller:
                    _Role = ElementRoles.Controller;
                    break;
                case ElementPositions.CapacitorInBulk:
                    _Role = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapacitorInHighFreq:
                    _Role = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.ResistorCurrentLimit:
                    _Role = ElementRoles.ResistorCurrentLimit;
                    break;
                case ElementPositions.ResistorOutputSenseBottom:
                    _Role = ElementRoles.ResistorOutputSenseBottom;
                    break;
                case ElementPositions.ResistorOutputSenseTop:
                    _Role = ElementRoles.ResistorOutputSenseTop;
                    break;
                case ElementPositions.CapacitorCompC7:
                    _Role = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.ResistorCompR3:
                    _Role = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.CapacitorCompC6:
                    _Role = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapacitorCompC8:
                    _Role = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.ResistorCompR5:
                    _Role = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.CapacitorSlowStart:
                    _Role = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.ResistorTiming:
                    _Role = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.ResistorCompBotDivider:
                    _Role = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResistorCompTopDivider:
                    _Role = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.CapacitorBoot:
                    _Role = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.MosFETHighSide:
                    _Role = ElementRoles.MosFETHighSide;
                    break;
                case ElementPositions.CapacitorByPass:
                    _Role = ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.Inductor:
                    _Role = ElementRoles.Inductor;
                    break;
                case ElementPositions.CapacitorVdd:
                    _Role = ElementRoles.CapacitorVdd;
                    break;
                case ElementPositions.MosFETLowSide:
                    _Role = ElementRoles.MosFETLowSide;
                    break;
                case ElementPositions.ResistorSnubber:
                    _Role = ElementRoles.ResistorSnubber;
                    break;
                case ElementPositions.CapacitorSnubber:
                    _Role = ElementRoles.CapacitorSnubber;
                    break;
                case ElementPositions.CapacitorOutBulk:
                    _Role = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapacitorOutHighFreq:
                    _Role = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.ResistorPowerGood:
                    _Role = ElementRoles.ResistorPowerGood;
                    break;
                case ElementPositions.ResistorGateTop:
                    _Role = ElementRoles.ResistorGateTop;
                    break;
                case ElementPositions.ResistorSwitchNode:
                    _Role = ElementRoles.ResistorSwitchNode;
                    break;
                case ElementPositions.ResistorGateBot:
                    _Role = ElementRoles.ResistorGateBot;
                    break;
                default:
                    _Role = ElementRoles.RoleNotDefined;
                    break;
            }
            return _Role;
        }
        /// <summary>
        /// Returns the designator name for a defined position, for example 0 gives "U1"; any
        /// position outside the enum gives "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                return ((DefaultRefDes)Position).ToString();
            }
            else
            {
                return "NoRefDes";
            }
        }
        /// <summary>
        /// The returned array lists the 29 ElementPositions members in ordinal order.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }
        /// <summary>
        /// Only position 0, the controller, is reported read-only; every other integer, including
        /// out-of-range values, returns false.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool blnResult = false;
            ElementPositions Role;
            Role = (ElementPositions)Pos;
            if (Role == ElementPositions.Controller)
            {
                blnResult = true;
            }
            else
            {
                blnResult = false;
            }

            return blnResult;
        }
        /// <summary>
        /// Sorts the 29 positions into four groups. Fourteen support parts allow only label
        /// changes, six compensation parts including the top divider form one group, and the bottom
        /// divider is the output-voltage divider. The remaining eight, which are the controller,
        /// the FETs, the inductor and the input and output capacitors, are Normal.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions Role;
            SocketTypes _SocketType;
            try
            {
                Role = (ElementPositions)Pos;
            }
            catch (Exception e)
            {
                return SocketTypes.NotDefined;
            }

            // Out-of-range positions fall to the default branch, so they come back as Normal
            // rather than NotDefined.
            _SocketType = SocketTypes.NotDefined;

            switch (Role)
            {
                case ElementPositions.ResistorCurrentLimit:
                case ElementPositions.ResistorOutputSenseBottom:
                case ElementPositions.ResistorOutputSenseTop:
                case ElementPositions.CapacitorSlowStart:
                case ElementPositions.ResistorTiming:
                case ElementPositions.CapacitorBoot:
                case ElementPositions.CapacitorByPass:
                case ElementPositions.CapacitorVdd:
                case ElementPositions.ResistorSnubber:
                case ElementPositions.CapacitorSnubber:
                case ElementPositions.ResistorPowerGood:
                case ElementPositions.ResistorGateTop:
                case ElementPositions.ResistorSwitchNode:
                case ElementPositions.ResistorGateBot:
                    _SocketType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapacitorCompC7:
                case ElementPositions.ResistorCompR3:
                case ElementPositions.CapacitorCompC6:
                case ElementPositions.CapacitorCompC8:
                case ElementPositions.ResistorCompR5:
                case ElementPositions.ResistorCompTopDivider:
                    _SocketType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResistorCompBotDivider:
                    _SocketType = SocketTypes.OuputVoltageDivider;
                    break;
                default:
                    _SocketType = SocketTypes.Normal;
                    break;
            }
            return _SocketType;
        }

    }
}
