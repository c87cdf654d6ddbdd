/*
 * Sets up a two-channel buck design for one controller family, picks its standard support parts
 * and sizes its compensation network. PopulateSocketsInDesignChannels walks every ElementPositions
 * value, turns each into a role with GetRoleByPartPosition, and files a Socket for it under
 * channel 0 or 1. Decouple and the compensation methods later fetch those sockets by channel and
 * role through Channels, then either place a component or write Target limits for part selection.
 * Both compensation paths share RetrievePopulatedGainPhaseCalculator. It reads the top divider
 * resistor and the output capacitors already in the sockets, so those parts must be chosen before
 * compensation runs.
 */
using System;
using System.Reflection;

using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using static SwitcherPro.BusinessLayer.Design.DesignEngine;
namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    /// <summary>
    /// Buck design variant whose board slots are fixed integer positions. Two channels share one
    /// controller, one input bulk capacitor and one bypass capacitor, and every other part exists
    /// once per channel.
    /// </summary>
    public class DesignTPS5538xFamily : DesignBuck
    {
        /// <summary>
        /// Socket positions of the design. The values run without gaps from 0 to 30.
        /// PopulateSocketsInDesignChannels relies on that because it uses a plain loop index as the
        /// position. Each value also pairs with the DefaultRefDes member that has the same integer.
        /// </summary>
        public enum ElementPositions
        {
            //ChannelOne
            Controller = 0,
            /// <summary>
            /// Only one input bulk capacitor exists. It is filed under channel 0, and a channel 1
            /// lookup for CapacitorInBulk returns -1.
            /// </summary>
            CapInputBulk = 1,
            CapInputHighFreq0 = 2,
            //ChannelTwo
            CapInputHighFreq1 = 3,
            Inductor0 = 4,
            CapOutputHighFreq0 = 5,
            CapOutputBulk0 = 6,
            DiodeRectifier0 = 7,
            CapBoot0 = 8,
            ResBoot0 = 9,
            CapSwitchNode0 = 10,
            ResSwitchNode0 = 11,
            ResDividerOutputTop0 = 12,
            ResDividerOutputBottom0 = 13,
            CapCompC60 = 14,
            ResCompR30 = 15,
            //ChannelTwo
            ResBoot1 = 16,
            CapBoot1 = 17,
            Inductor1 = 18,
            CapSwitchNode1 = 19,
            /// <summary>
            /// This value sits among the channel-two numbers, but PopulateSocketsInDesignChannels
            /// files it under channel 0, and only the channel 0 branch of GetPartPositionByRole
            /// returns it.
            /// </summary>
            CapByPass = 20,
            ResSwitchNode1 = 21,
            DiodeRectifier1 = 22,
            CapOutputBulk1 = 23,
            CapOutputHighFreq1 = 24,
            ResDividerOutputTop1 = 25,
            ResDividerOutputBottom1 = 26,
            CapCompC61 = 27,
            ResCompR31 = 28,
            //ChannelOne
            CapCompC70 = 29,
            //ChannelTwo
            CapCompC71 = 30,
        };
        /// <summary>
        /// Default reference designators, matched to ElementPositions by integer value rather than
        /// by name. For example, value 4 is Inductor0 and L1, and value 12 is ResDividerOutputTop0
        /// and R2. Reordering either enum without the other changes every label.
        /// </summary>
        public enum DefaultRefDes
        {
            U1 = 0,
            C1 = 1,
            C10 = 2,
            C11 = 3,
            L1 = 4,
            C3 = 5,
            C4 = 6,
            D1 = 7,
            C9 = 8,
            R5 = 9,
            C7 = 10,
            R3 = 11,
            R2 = 12,
            R4 = 13,
            C8 = 14,
            R12 = 15,
            //ChannelTwo
            R6 = 16,
            C13 = 17,
            L2 = 18,
            C14 = 19,
            C12 = 20,
            R8 = 21,
            D2 = 22,
            C18 = 23,
            C19 = 24,
            R1 = 25,
            R7 = 26,
            C15 = 27,
            R11 = 28,
            //ChannelOne
            C20 = 29,
            //ChannelTwo
            C21 = 30
        };

        private double R1DefaultValue = 20000;
        /// <summary>
        /// Both gate drives get a fixed 8 level. The top divider default is 20500, and the bottom
        /// divider has no default (null), so only the top resistor starts with a preset value.
        /// </summary>
        public DesignTPS5538xFamily()
        {
            this.GateVoltageBehaviorHighSide = new GateVoltageIsFixed(8);
            this.GateVoltageBehaviorLowSide = new GateVoltageIsFixed(8);

            ResistorDividerTopValueDefault = (double?)20500;
            ResistorDividerBotValueDefault = (double?)null;
        }

        /// <summary>
        /// Inverse of GetRoleByPartPosition for a single channel. It returns -1 for any channel
        /// number other than 0 or 1 and for any role that channel does not hold.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int Position=-1;
            // Channel 0 also owns the parts shared by both channels, namely the controller, the
            // input bulk capacitor and the bypass capacitor, so only this branch maps those roles.
            if (ChannelNum == 0)
            {
                switch (Role)
                {
                    case ElementRoles.CapacitorBoot:
                        Position = (int)ElementPositions.CapBoot0;
                        break;
                    case ElementRoles.CapacitorByPass:
                        Position = (int)ElementPositions.CapByPass;
                        break;
                    case ElementRoles.CapacitorCompC6:
                        Position = (int)ElementPositions.CapCompC60;
                        break;
                    case ElementRoles.CapacitorInBulk:
                        Position = (int)ElementPositions.CapInputBulk;
                        break;
                    case ElementRoles.CapacitorInHighFreq:
                        Position = (int)ElementPositions.CapInputHighFreq0;
                        break;
                    case ElementRoles.CapacitorOutBulk:
                        Position = (int)ElementPositions.CapOutputBulk0;
                        break;
                    case ElementRoles.CapacitorOutHighFreq:
                        Position = (int)ElementPositions.CapOutputHighFreq0;
                        break;
                    // The CapacitorBoost role is served by the switch-node capacitor slot, not by
                    // a boot slot. Decouple sizes it at 470 pF on that basis.
                    case ElementRoles.CapacitorBoost:
                        Position = (int)ElementPositions.CapSwitchNode0;
                        break;
                    case ElementRoles.Controller:
                        Position = (int)ElementPositions.Controller;
                        break;
                    case ElementRoles.DiodeRectifier:
                        Position = (int)ElementPositions.DiodeRectifier0;
                        break;
                    case ElementRoles.Inductor:
                        Position = (int)ElementPositions.Inductor0;
                        break;
                    // ResistorBoost maps to the boot resistor slot, which Decouple fills with an
                    // empty resistor.
                    case ElementRoles.ResistorBoost:
                        Position = (int)ElementPositions.ResBoot0;
                        break;
                    case ElementRoles.ResistorCompBotDivider:
                        Position = (int)ElementPositions.ResDividerOutputBottom0;
                        break;
                    case ElementRoles.ResistorCompR3:
                        Position = (int)ElementPositions.ResCompR30;
                        break;
                    case ElementRoles.CapacitorCompC7:
                        Position = (int)ElementPositions.CapCompC70;
                        break;
                    case ElementRoles.ResistorCompTopDivider:
                        Position = (int)ElementPositions.ResDividerOutputTop0;
                        break;
                    case ElementRoles.ResistorSwitchNode:
                        Position = (int)ElementPositions.ResSwitchNode0;
                        break;
                    default:
                        Position = -1;
                        break;
                }
            }
            else if (ChannelNum == 1)
            {
                // No case here covers Controller, CapacitorInBulk or CapacitorByPass, so channel 1
                // lookups for those roles fall to the default and return -1.
                switch (Role)
                {
                    case ElementRoles.CapacitorBoot:
                        Position = (int)ElementPositions.CapBoot1;
                        break;
                    case ElementRoles.CapacitorCompC6:
                        Position = (int)ElementPositions.CapCompC61;
                        break;
                    case ElementRoles.CapacitorInHighFreq:
                        Position = (int)ElementPositions.CapInputHighFreq1;
                        break;
                    case ElementRoles.CapacitorOutBulk:
                        Position = (int)ElementPositions.CapOutputBulk1;
                        break;
                    case ElementRoles.CapacitorOutHighFreq:
                        Position = (int)ElementPositions.CapOutputHighFreq1;
                        break;
                    case ElementRoles.CapacitorBoost:
                        Position = (int)ElementPositions.CapSwitchNode1;
                        break;
                    case ElementRoles.DiodeRectifier:
                        Position = (int)ElementPositions.DiodeRectifier1;
                        break;
                    case ElementRoles.Inductor:
                        Position = (int)ElementPositions.Inductor1;
                        break;
                    case ElementRoles.ResistorBoost:
                        Position = (int)ElementPositions.ResBoot1;
                        break;
                    case ElementRoles.ResistorCompBotDivider:
                        Position = (int)ElementPositions.ResDividerOutputBottom1;
                        break;
                    case ElementRoles.ResistorCompR3:
                        Position = (int)ElementPositions.ResCompR31;
                        break;
                    case ElementRoles.CapacitorCompC7:
                        Position = (int)ElementPositions.CapCompC71;
                        break;
                    case ElementRoles.ResistorCompTopDivider:
                        Position = (int)ElementPositions.ResDividerOutputTop1;
                        break;
                    case ElementRoles.ResistorSwitchNode:
                        Position = (int)ElementPositions.ResSwitchNode1;
                        break;
                    default:
                        Position = -1;
                        break;
                }
            }
            return Position;
        }
        /// <summary>
        /// Maps a position to its role without regard to channel, so each channel 0 / channel 1
        /// pair gives the same role. A channel is assigned only later, in
        /// PopulateSocketsInDesignChannels.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions ePos;
            try{
                 // An integer outside ElementPositions still converts to an enum value. It matches
                 // no case below and reaches the default, which returns RoleNotDefined.
                 ePos = (ElementPositions)Pos;
            }
            catch(Exception e)
            {
                return ElementRoles.RoleNotDefined;
            }
            ElementRoles Role;
            switch (ePos)
            {
                case ElementPositions.Controller:
                    Role = ElementRoles.Controller;
                    break;
                case ElementPositions.CapBoot0:
                case ElementPositions.CapBoot1:
                    Role = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapByPass:
                    Role = ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.CapCompC70:
                case ElementPositions.CapCompC71:
                    Role = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapInputBulk:
                    Role = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq0:
                case ElementPositions.CapInputHighFreq1:
                    Role = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutputBulk0:
                case ElementPositions.CapOutputBulk1:
                    Role = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapOutputHighFreq0:
                case ElementPositions.CapOutputHighFreq1:
                    Role = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapSwitchNode0:
                case ElementPositions.CapSwitchNode1:
                    // The switch-node capacitors carry the CapacitorBoost role, mirroring
                    // GetPartPositionByRole, so both lookups agree in each direction.
                    Role = ElementRoles.CapacitorBoost;
                    break;
                case ElementPositions.DiodeRectifier0:
                case ElementPositions.DiodeRectifier1:
                    Role = ElementRoles.DiodeRectifier;
                    break;
                case ElementPositions.Inductor0:
                case ElementPositions.Inductor1:
                    Role = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResBoot0:
                case ElementPositions.ResBoot1:
                    Role = ElementRoles.ResistorBoost;
                    break;
                case ElementPositions.ResCompR30:
                case ElementPositions.ResCompR31:
                    Role = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.CapCompC60:
                case ElementPositions.CapCompC61:
                    Role = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.ResDividerOutputBottom0:
                case ElementPositions.ResDividerOutputBottom1:
                    Role = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResDividerOutputTop0:
                case ElementPositions.ResDividerOutputTop1:
                    Role = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResSwitchNode0:
                case ElementPositions.ResSwitchNode1:
                    Role = ElementRoles.ResistorSwitchNode;
                    break;
                default:
                    Role = ElementRoles.RoleNotDefined;
                    break;
            }
            return Role;
        }
        /// <summary>
        /// The label comes from the DefaultRefDes member with the same integer. For example, 25
        /// gives "R1" and 29 gives "C20". Any value that enum does not define, such as -1 or 31,
        /// gives "NoRefDes".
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
        /// Returns every ElementPositions value, which is 31 entries.
        /// PopulateSocketsInDesignChannels uses its length as the loop bound.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }
        /// <summary>
        /// Only the controller slot is read-only. Every other position, including undefined
        /// integers, returns false.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool ReadOnly = false;
            switch ((ElementPositions)Pos)
            {
                case ElementPositions.Controller:
                    ReadOnly = true;
                    break;
                default:
                    ReadOnly = false;
                    break;
            }
            return ReadOnly;
        }
        /// <summary>
        /// Groups positions by how far the user may edit them. Boot, switch-node and bypass slots
        /// only allow a label change. Compensation parts and both top dividers are Compensation.
        /// The bottom dividers are OuputVoltageDivider. The controller, inductors, diodes and
        /// input/output capacitors fall to Normal.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions ePos;
            try
            {
                ePos = (ElementPositions)Pos;
            }
            catch(Exception e)
            {
                return SocketTypes.NotDefined;
            }
            SocketTypes SocType = SocketTypes.NotDefined;
            switch (ePos)
            {
                //Only the label of these can be changed by the user
                case ElementPositions.CapBoot0:
                case ElementPositions.ResBoot0:
                case ElementPositions.CapSwitchNode0:
                case ElementPositions.ResSwitchNode0:
                case ElementPositions.ResBoot1:
                case ElementPositions.CapBoot1:
                case ElementPositions.CapSwitchNode1:
                case ElementPositions.CapByPass:
                case ElementPositions.ResSwitchNode1:
                    SocType = SocketTypes.OnlyLabelCanBeChanged;
                    break;

                // The top divider resistors count as compensation parts, because the gain-phase
                // calculator sets their value together with R3, C6 and C7.
                case ElementPositions.ResDividerOutputTop0:
                case ElementPositions.CapCompC60:
                case ElementPositions.ResCompR30:
                case ElementPositions.ResDividerOutputTop1:
                case ElementPositions.CapCompC61:
                case ElementPositions.ResCompR31:
                case ElementPositions.CapCompC70:
                case ElementPositions.CapCompC71:
                    SocType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResDividerOutputBottom0:
                case ElementPositions.ResDividerOutputBottom1:
                    SocType = SocketTypes.OuputVoltageDivider;
                    break;
                default:
                    SocType = SocketTypes.Normal;
                    break;
            }

            return SocType;
        }
        /// <summary>
        /// Two channels, which matches the channel 0 / channel 1 split used by the socket
        /// population and lookup methods.
        /// </summary>
        protected override int GetDefualtNumberOfChannels()
        {
            return 2;
        }
        /// <summary>
        /// Builds one Socket per defined position and files it under its channel and role. It then
        /// adds a high-side MOSFET socket to each channel and always reports success.
        /// </summary>
        protected override OperationResult PopulateSocketsInDesignChannels(Controller Controller)
        {
            OperationResult oRes = new OperationResult();
            ElementRoles Role;
            ElementPositions ePos;
            Socket PartSocket;
            Array ElementPositionArray = GetElementPositionsEnumerationArray();
            // The loop index doubles as the position. This holds only because ElementPositions
            // runs from 0 upward without gaps, so a new enum value with a gap would be skipped or
            // misread.
            for (int i = 0; i < ElementPositionArray.Length; i++)
            {
                Role = GetRoleByPartPosition(i);
                ePos = (ElementPositions)i;
                //This is an if instead of a switch, because this could
                //Return -1 or some other bad value and not break out of the for loop.
                if (Role != ElementRoles.RoleNotDefined)
                {
                    // The socket remembers its position, which is how the read-only, socket-type
                    // and reference-designator lookups find it later.
                    PartSocket = new Socket(i);
                    switch (ePos)
                    {
                        case ElementPositions.CapInputHighFreq1:
                        case ElementPositions.ResBoot1:
                        case ElementPositions.CapBoot1:
                        case ElementPositions.Inductor1:
                        case ElementPositions.CapSwitchNode1:
                        case ElementPositions.ResSwitchNode1:
                        case ElementPositions.DiodeRectifier1:
                        case ElementPositions.CapOutputBulk1:
                        case ElementPositions.CapOutputHighFreq1:
                        case ElementPositions.ResDividerOutputTop1:
                        case ElementPositions.ResDividerOutputBottom1:
                        case ElementPositions.CapCompC61:
                        case ElementPositions.ResCompR31:
                        case ElementPositions.CapCompC71:
                            // Every per-channel part with a "1" suffix goes to channel 1 under its
                            // shared role, so both channels can hold the same role independently.
                            this.Channels.setSocket(1, Role, PartSocket);
                            break;
                        //PartPositions are specific to role, but each channel uses a different part.
                        case ElementPositions.CapByPass:
                        case ElementPositions.CapCompC70:
                            // The bypass capacitor and the channel 0 C7 capacitor are filed under
                            // channel 0 explicitly. All remaining positions, including the
                            // controller and the input bulk capacitor, reach the same channel 0
                            // call through the default case.
                            this.Channels.setSocket(0, Role, PartSocket);
                            break;
                        default:
                            this.Channels.setSocket(0, Role, PartSocket);
                            break;
                    }
                }
            }
            //\\Here is where we put the MOSFETHighSide of each channel in the design:
            //\\Use every Socket in this design. MosFETHighSide Role was not registered above.
            PartSocket = new Socket();
            // Position -1 matches no ElementPositions entry. For these sockets the reference
            // designator lookup gives "NoRefDes" and the role lookup gives RoleNotDefined. Each
            // channel gets its own Socket instance.
            PartSocket.Position = -1;
            this.Channels.setSocket(0, ElementRoles.MosFETHighSide, PartSocket);
            PartSocket = new Socket();
            PartSocket.Position = -1;
            this.Channels.setSocket(1, ElementRoles.MosFETHighSide, PartSocket);
            oRes.Success = true;
            return oRes;
        }

        /// <summary>
        /// The PWM gain is taken as VinMax. VinMin does not enter the result.
        /// </summary>
        protected override double CalculateGainOfPWM(double VinMax,double VinMin)
        {
            return VinMax;
        }

        /// <summary>
        /// Selects fixed-value support parts for one channel, role by role. Roles that have no
        /// socket in this channel are skipped. The first failed selection returns at once with its
        /// message merged in, so the roles after it are left untouched.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult oRes = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult opRes;
            ElementRoles ERole = ElementRoles.CapacitorBoot;
            Socket socket = Channels.getSocket(ChannelNum, ERole);
            if (socket != null)
            {
                // 4.7 × 10^-8 F is 47 nF, asked for with a 16 V rating and 10% tolerance.
                double capValue = 4.7 * Math.Pow(10, -8);
                ToleranceSpecifications cToleranceSpec = ToleranceSpecifications.TenPercent;
                double VoltageRating = 16.0;

                //Select Capacitor Based On Criteria
                opRes = SelectVirtualCapacitorForRole(ChannelNum, ERole, capValue, VoltageRating, cToleranceSpec);
                if (!opRes.Success)
                {
                    // The += merges the failed selection into the running result, including its
                    // message. That merged result is returned, so the caller sees the routine
                    // start message followed by the failure.
                    return oRes += opRes;
                }
                oRes.AddToUserMessage("Boot Cap Selected.");
            }
            ERole = ElementRoles.CapacitorBoost;
            socket = Channels.getSocket(ChannelNum, ERole);
            if (socket != null)
            {
                // 470 × 10^-12 F is 470 pF for the switch-node capacitor, which holds the
                // CapacitorBoost role.
                double capValue = 470 * Math.Pow(10, -12);
                ToleranceSpecifications cToleranceSpec = ToleranceSpecifications.TenPercent;
                double VoltageRating = 16.0;

                //Select Capacitor Based On Criteria
                opRes = SelectVirtualCapacitorForRole(ChannelNum, ERole, capValue, VoltageRating, cToleranceSpec);
                if (!opRes.Success)
                {
                    return oRes += opRes;
                }
                oRes.AddToUserMessage("SwitchNode Cap Selected.");
            }
            ERole = ElementRoles.ResistorSwitchNode;
            socket = Channels.getSocket(ChannelNum, ERole);
            if (socket != null)
            {
                // A 10 ohm, 1%, sixteenth-watt resistor is requested for the switch node.
                double resValue = 10;
                ToleranceSpecifications cToleranceSpec = ToleranceSpecifications.OnePercent;
                double Wattage = Resistor.SixteenthWatt;

                //Select Resistor Based On Criteria
                opRes = SelectVirtualResistorForRole(ChannelNum, ERole, resValue, Wattage, cToleranceSpec);
                if (!opRes.Success)
                {
                    return oRes += opRes;
                }
                oRes.AddToUserMessage("SwitchNode Resistor Selected.");
            }
            ERole = ElementRoles.ResistorBoost;
            socket = Channels.getSocket(ChannelNum, ERole);
            if (socket != null)
            {
                //In the semi-washed out TPS5538X family the boost resistor isn't used.
                //As of 7-3-2011 the customer has asked for this to be zero ohms.
                Resistor res = new Resistor();
                // The boot resistor gets the empty resistor element directly, with no selection
                // step, so this role can never fail and never adds a user message.
                res.PopulateFromElementID(EmptyElementGUIDs.EmptyResistor);
                socket.Component = res;
            }
            ERole = ElementRoles.CapacitorByPass;
            socket = Channels.getSocket(ChannelNum, ERole);
            if (socket != null)
            {
                // 4.7 × 10^-6 F is 4.7 µF at 16 V. Only a channel that holds a CapacitorByPass
                // socket reaches this step.
                double capValue = 4.7 * Math.Pow(10, -6);
                ToleranceSpecifications cToleranceSpec = ToleranceSpecifications.TenPercent;
                double VoltageRating = 16.0;

                //Select Capacitor Based On Criteria
                opRes = SelectVirtualCapacitorForRole(ChannelNum, ERole, capValue, VoltageRating, cToleranceSpec);
                if (!opRes.Success)
                {
                    return oRes += opRes;
                }
                oRes.AddToUserMessage("ByPass Cap Selected.");
            }
            // This line is reached only when every selection above succeeded or was skipped.
            oRes.AddToUserMessage("Standard Parts Selection Complete.");
            return oRes;
        }

        /// <summary>
        /// Controller loss is bias current times input voltage. For example, a 2 mA bias at 12 V
        /// gives 0.024 W.
        /// </summary>
        protected override double AnalysisCalculateControllerLoss(double Vin)
        {
            return _Controller.BiasCurrent * Vin;
        }

        /// <summary>
        /// First-pass compensation for a new design. The gain-phase calculator computes type 2
        /// values, and each compensation socket gets a maximum value and power or voltage limits
        /// for later part selection. The calculator returned for this controller must be of the
        /// TPS5538x calculator type and must not be null, or the cast or the following call fails.
        /// </summary>
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            // Both compensation capacitors must tolerate the peak output voltage, and their case
            // rating is the next rating that Capacitor.FindReasonableVoltageRatingForVoltage finds
            // for it.
            double PeakOutputVoltage = CalculatePeakOutputVoltage(ChannelNum);
            double CaseCapVoltageRating = Capacitor.FindReasonableVoltageRatingForVoltage(PeakOutputVoltage);
            SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculatorTPS5538x _GainPhaseCalculator =
            (SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculatorTPS5538x)RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
            _GainPhaseCalculator.CalcType2CompensationValuesForNewDesign();
            Socket OutputCompensationDividerTopResistorSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            // R1 goes into the target unrounded. Only the bottom divider, R3, C6 and C7 are
            // snapped to standard values below.
            OutputCompensationDividerTopResistorSocket.Target.ValueMax = _GainPhaseCalculator.R1;
            OutputCompensationDividerTopResistorSocket.Target.WattageMax = Resistor.SixteenthWatt;

            Socket OutputCompensationDividerBottomResistorSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            OutputCompensationDividerBottomResistorSocket.Target.ValueMax = _GainPhaseCalculator.R2;
            // R2 is rounded down or kept, so the bottom divider never exceeds the computed value.
            OutputCompensationDividerBottomResistorSocket.Target.ValueMax =
              SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueResistor(OutputCompensationDividerBottomResistorSocket.Target.ValueMax, StandardValueOptions.FindSmallerOrEqual);
            OutputCompensationDividerBottomResistorSocket.Target.WattageMax = Resistor.SixteenthWatt;

            // The computed R3 is rounded to the next smaller standard resistor value before it
            // becomes the R3 target.
            double C3StandardValue =
            SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueResistor(_GainPhaseCalculator.R3, StandardValueOptions.FindSmaller);

            Socket GainStabilizingResistorSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            GainStabilizingResistorSocket.Target.ValueMax = C3StandardValue;
            GainStabilizingResistorSocket.Target.WattageMax = Resistor.SixteenthWatt;

            Socket GainStabilizingCapacitorSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            GainStabilizingCapacitorSocket.Target.ValueMax = _GainPhaseCalculator.C6;
            // For a new design, C6 and C7 are rounded with FindSmaller. The frequency-table path
            // below rounds the same parts with FindClosest.
            GainStabilizingCapacitorSocket.Target.ValueMax =
                SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueCapacitor(GainStabilizingCapacitorSocket.Target.ValueMax, StandardValueOptions.FindSmaller);
            GainStabilizingCapacitorSocket.Target.VoltageMax = PeakOutputVoltage;
            GainStabilizingCapacitorSocket.Target.VoltageRatingTarget = CaseCapVoltageRating;
            Socket PhaseStabilizingCapacitorSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            PhaseStabilizingCapacitorSocket.Target.ValueMax = _GainPhaseCalculator.C7;
            PhaseStabilizingCapacitorSocket.Target.ValueMax =
                SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueCapacitor(PhaseStabilizingCapacitorSocket.Target.ValueMax, StandardValueOptions.FindSmaller);
            PhaseStabilizingCapacitorSocket.Target.VoltageMax = PeakOutputVoltage;
            PhaseStabilizingCapacitorSocket.Target.VoltageRatingTarget = CaseCapVoltageRating;
            return new OperationResult(true, "\nCompensation Calculation Complete.");
        }
        /// <summary>
        /// Returns true when each output capacitor that is present, among the bulk, extra bulk and
        /// high-frequency roles, is ceramic, empty or virtual. A role with no component is not held
        /// against the result, so a channel with none of the three gives true.
        /// </summary>
        private bool AreAllOutputCapsCeramic(int ChannelNum)
        {
            bool AreAllOutputCapsCeramic = false;
            bool Cap1CorrectType; bool Cap2CorrectType; bool Cap3CorrectType;
            bool Cap1Present = false; bool Cap2Present = false; bool Cap3Present = false;
            Cap1CorrectType = false;
            Cap2CorrectType = false;
            Cap3CorrectType = false;
            SwitcherPro.BusinessLayer.Design.Capacitor Cap = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulk);
            if (Cap != null)
            {
                Cap1Present = true;
                if (Cap.ElementType == ElementTypes.CapCeramic ||
                         Cap.ElementType == ElementTypes.EmptyCapacitor ||
                     Cap.ElementType == ElementTypes.VirtualCapacitor)
                {
                    Cap1CorrectType = true;
                }
            }
            else
            {
                Cap1Present = false;
            }
            Cap = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulkExtra);
            if (Cap != null)
            {
                Cap2Present = true;
                if (Cap.ElementType == ElementTypes.CapCeramic ||
                         Cap.ElementType == ElementTypes.EmptyCapacitor ||
                     Cap.ElementType == ElementTypes.VirtualCapacitor)
                {
                    Cap2CorrectType = true;
                }
            }
            else
            {
                Cap2Present = false;
            }
            Cap = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutHighFreq);
            if (Cap != null)
            {
                Cap3Present = true;
                if (Cap.ElementType == ElementTypes.CapCeramic ||
                         Cap.ElementType == ElementTypes.EmptyCapacitor ||
                     Cap.ElementType == ElementTypes.VirtualCapacitor)
                {
                    Cap3CorrectType = true;
                }
            }
            else
            {
                Cap3Present = false;
            }
            // Each clause reads "absent, or present and of an accepted type". One present
            // capacitor of another type, such as electrolytic in the bulk role, makes the whole
            // result false.
            if ((!Cap1Present || (Cap1Present && Cap1CorrectType)) &&
                (!Cap2Present || (Cap2Present && Cap2CorrectType)) &&
                (!Cap3Present || (Cap3Present && Cap3CorrectType)))
            {
                AreAllOutputCapsCeramic = true;
            }
            return AreAllOutputCapsCeramic;
        }
        /// <summary>
        /// Takes the base calculator, then overrides its inputs with this design's own parts: the
        /// top divider value, fixed C_1 and R_1 values, and the two output capacitors derated at
        /// the channel's output voltage. The output bulk and high-frequency sockets must already
        /// hold components, because their Clone results are used without a null check.
        /// </summary>
        protected override SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculator RetrievePopulatedGainPhaseCalculator(ControllerTypes ContType, int ChannelNum)
        {
            SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculatorTPS5538x GainCalc =
                (SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculatorTPS5538x)
                base.RetrievePopulatedGainPhaseCalculator(ContType, ChannelNum);

            // A null from the base is passed straight back before any field is set.
            if (GainCalc == null)
            {
                return null;
            }
            // R1 is replaced only when the top divider socket holds a resistor. Otherwise the
            // calculator keeps whatever R1 the base gave it.
            Resistor R = (Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider);
            if (R != null)
            {
                GainCalc.R1 = R.Value;
            }           
            // These two values are written on every call and overwrite anything the base set.
            GainCalc.C_1 = 1e-08;
            GainCalc.R_1 = 1e+20;

            // The capacitor is cloned, and Value on that object is then set to its capacitance
            // derated at the channel's Vout, so the calculator sees the effective rather than the
            // nominal capacitance.
            GainCalc._capacitor1 = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulk).Clone();
            GainCalc._capacitor1.Value = GainCalc._capacitor1.ValueDerated(_DesignSpecToUse.GetChannel(ChannelNum).Vout);

            GainCalc._capacitor2 = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutHighFreq).Clone();
            GainCalc._capacitor2.Value = GainCalc._capacitor2.ValueDerated(_DesignSpecToUse.GetChannel(ChannelNum).Vout);

            return GainCalc;
        }
        /// <summary>
        /// What-if path: it takes pole, zero and crossover frequencies from a table, recomputes the
        /// compensation values, writes the socket targets, and then runs part selection
        /// immediately.
        /// </summary>
        public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum, FrequencyTable FreqTable)
        {
            FrequencyTypes FType;
            double FreqValue;
            // This uses the base GainPhaseCalculator type with no cast, so only the members the
            // base type exposes are used here.
            SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculator GainCalc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
            double PeakOutputVoltage = CalculatePeakOutputVoltage(ChannelNum);
            double CaseCapVoltageRating = Capacitor.FindReasonableVoltageRatingForVoltage(PeakOutputVoltage);
            for (int i = 0; i < FreqTable.Rows.Count; i++)
            {
                // FrequencyType is stored as text of the enum's integer and parsed with the
                // invariant culture, so a non-numeric cell throws.
                FType = (FrequencyTypes)int.Parse(FreqTable.Rows[i]["FrequencyType"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                // Value is turned into text and then parsed, both with the invariant culture. A
                // cell holding 1500.5 therefore reads as 1500.5 in any locale setting.
                FreqValue = double.Parse(Convert.ToString(FreqTable.Rows[i]["Value"], System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
                // Only the first pole, first zero and crossover frequencies are used, and other
                // types are ignored. A repeated type in a later row overwrites the earlier value.
                switch (FType)
                {
                    case FrequencyTypes.NotDefined:
                        break;
                    case FrequencyTypes.FirstPole:
                        GainCalc.Fp1 = FreqValue;
                        break;
                    case FrequencyTypes.FirstZero:
                        GainCalc.Fz1 = FreqValue;
                        break;
                    case FrequencyTypes.FreqIntCrossOver:
                        GainCalc.Fint = FreqValue;
                        break;
                    default:
                        break;
                }
            }
            // This runs after all rows are read, so the calculation uses the final Fp1, Fz1 and
            // Fint, together with whatever values the retrieved calculator already held.
            GainCalc.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();
            Socket OutputCompensationDividerTopResistorSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            OutputCompensationDividerTopResistorSocket.Target.ValueMax = GainCalc.R1;
            OutputCompensationDividerTopResistorSocket.Target.WattageMax = Resistor.SixteenthWatt;

            Socket OutputCompensationDividerBottomResistorSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            OutputCompensationDividerBottomResistorSocket.Target.ValueMax = GainCalc.R2;
            OutputCompensationDividerBottomResistorSocket.Target.ValueMax =
              SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueResistor(OutputCompensationDividerBottomResistorSocket.Target.ValueMax, StandardValueOptions.FindSmallerOrEqual);
            OutputCompensationDividerBottomResistorSocket.Target.WattageMax = Resistor.SixteenthWatt;


            Socket GainStabilizingResistorSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            GainStabilizingResistorSocket.Target.ValueMax = GainCalc.R3;
            // Unlike the new-design path, R3, C6 and C7 snap to the closest standard value, so a
            // target may land slightly above the computed value.
            GainStabilizingResistorSocket.Target.ValueMax =
                SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueResistor(GainStabilizingResistorSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            GainStabilizingResistorSocket.Target.WattageMax = Resistor.SixteenthWatt;

            Socket GainStabilizingCapacitorSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            GainStabilizingCapacitorSocket.Target.ValueMax = GainCalc.C6;
            GainStabilizingCapacitorSocket.Target.ValueMax =
                SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueCapacitor(GainStabilizingCapacitorSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            GainStabilizingCapacitorSocket.Target.VoltageMax = PeakOutputVoltage;
            GainStabilizingCapacitorSocket.Target.VoltageRatingTarget = CaseCapVoltageRating;

            Socket PhaseStabilizingCapacitorSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            PhaseStabilizingCapacitorSocket.Target.ValueMax = GainCalc.C7;
            PhaseStabilizingCapacitorSocket.Target.ValueMax =
                SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueCapacitor(PhaseStabilizingCapacitorSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            PhaseStabilizingCapacitorSocket.Target.VoltageMax = PeakOutputVoltage;
            PhaseStabilizingCapacitorSocket.Target.VoltageRatingTarget = CaseCapVoltageRating;
            // Part selection runs straight away against the targets just written, so those targets
            // must be fully set before this call.
            SelectCompensationComponents(_DesignSpecToUse, ChannelNum, _DesignCalcs);

            // Success is reported without checking what SelectCompensationComponents returned.
            return new OperationResult(true, "Frequency Values Loaded into design.");
        }
    }
}
