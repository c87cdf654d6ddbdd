/*
 * Describes a two-channel buck controller design and sets up its parts. It maps board positions to
 * component roles, reference designators and socket kinds, builds each channel's sockets from
 * those positions, and fills in fixed support parts and compensation targets.
 * PopulateSocketsInDesignChannels walks all 29 positions through GetRoleByPartPosition and files
 * each socket under channel 0 or 1 in the shared Channels collection. Later steps find those
 * sockets again by channel and role. RetrievePopulatedGainPhaseCalculator loads a family-specific
 * gain/phase calculator, and the two compensation methods run its type-2 calculations and write
 * the results as socket targets, so sockets must be populated before either runs.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using System.Globalization;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using static SwitcherPro.BusinessLayer.Design.DesignEngine;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Buck design for a two-output part. The controller, the input bulk capacitor and the bypass
    /// capacitor have a single position each, reached through channel 0. Every other part has one
    /// copy per channel.
    /// </summary>
    public class DesignTPS5429xFamily : DesignBuck
    {
        /// <summary>
        /// Board positions in socket order. The numbers must stay contiguous from 0, because
        /// PopulateSocketsInDesignChannels loops over integers up to the count of values and casts
        /// each one back. DefaultRefDes is also indexed by these same numbers. Names ending in 0 or
        /// 1 are the channel 0 and channel 1 copies of a part.
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0,
            CapInputBulk = 1,
            CapInputHighFreq0 = 2,
            CapInputHighFreq1 = 3,
            Inductor0 = 4,
            CapOutputHighFreq0 = 5,
            CapOutputBulk0 = 6,
            CapBoot0 = 7,
            ResBoot0 = 8,
            CapSwitchNode0 = 9,
            ResSwitchNode0 = 10,
            ResDividerOutputTop0 = 11,
            ResDividerOutputBottom0 = 12,
            CapCompC60 = 13,
            ResCompR30 = 14,
            ResBoot1 = 15,
            CapBoot1 = 16,
            Inductor1 = 17,
            CapSwitchNode1 = 18,
            CapByPass = 19,
            ResSwitchNode1 = 20,
            CapOutputBulk1 = 21,
            CapOutputHighFreq1 = 22,
            ResDividerOutputTop1 = 23,
            ResDividerOutputBottom1 = 24,
            CapCompC61 = 25,
            ResCompR31 = 26,
            CapCompC70 = 27,
            CapCompC71 = 28

        }

        /// <summary>
        /// Reference designators in exactly the same order as ElementPositions, so the Nth name
        /// labels position N. Inserting or reordering an entry in one enum without the other shifts
        /// every label after it. For example, position 14 (ResCompR30) reads as R12 and position 17
        /// (Inductor1) as L2.
        /// </summary>
        public enum DefaultRefDes
        {
            U1,     // 0 Controller
            C1,     // 1 CapInput
            C10,    // 2 CapInput
            C11,    // 3 CapInput
            L1,     // 4 Inductor 
            C3,     // 5 CapOutputHighFreq
            C4,     // 6 CapOutput
            C9,     // 7 CapBoot
            R5,     // 8 ResBoot
            C7,     // 9 CapSwitchNode
            R3,     // 10 ResSwitchNode
            R2,     // 11 ResDividerTop
            R4,     // 12 ResDividerBottom
            C8,     // 13 CapCompC6
            R12,    // 14 ResCompR3
            R6,     // 15 ResBoot
            C13,    // 16 CapBoot
            L2,     // 17 Inductor
            C14,    // 18 CapSwitchNode
            C12,    // 19 CapByPass
            R8,     // 20 ResSwitchNode
            C18,    // 21 CapOutput
            C19,    // 22 CapOutputHighFreq
            R1,     // 23 ResDividerOutputTop
            R7,     // 24 ResDividerOutputBottom
            C15,    // 25 CapCompC6
            R11,    // 26 ResCompR3
            C20,    // 27 CapCompC7
            C21     // 28 CapCompC7
        }

        private double R1DefaultValue = 20000;

        public DesignTPS5429xFamily()
            : base()
        {
            // Both switch gates are modeled as driven at a fixed 5 V, on the high side and the low
            // side alike.
            GateVoltageBehaviorHighSide = new GateVoltageIsFixed(5);
            GateVoltageBehaviorLowSide = new GateVoltageIsFixed(5);
            // The top divider resistor defaults to 20500 ohms. The bottom one is left null, so no
            // preset value is supplied for it.
            ResistorDividerTopValueDefault = 20500;
            ResistorDividerBotValueDefault = null;
        }

        /// <summary>
        /// Returns the ElementPositions number for a role on channel 0 or 1, or -1 when that pair
        /// has no position. Any channel number other than 0 or 1 also gives -1. Channel 1 has no
        /// Controller, CapacitorInBulk or CapacitorByPass entry, so asking channel 1 for them
        /// returns -1.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int Position = -1;

            // Channel 0 resolves the single-position parts as well as its own copies of the
            // per-channel parts.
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
                    // The CapacitorBoost role points at the switch-node capacitor, and
                    // ResistorBoost (below) at the boot resistor. GetRoleByPartPosition uses the
                    // same pairing in reverse.
                    case ElementRoles.CapacitorBoost:
                        Position = (int)ElementPositions.CapSwitchNode0;
                        break;
                    case ElementRoles.Controller:
                        Position = (int)ElementPositions.Controller;
                        break;
                    case ElementRoles.Inductor:
                        Position = (int)ElementPositions.Inductor0;
                        break;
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
                // Same roles as channel 0, minus the three single-position parts, each pointing at
                // the copy whose name ends in 1.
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
        /// Reverse of GetPartPositionByRole, but it does not tell the channels apart: both copies
        /// of a part give the same role. For example, 4 (Inductor0) and 17 (Inductor1) both return
        /// Inductor. Integers outside 0..28 reach the default branch and return RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions Position;
            ElementRoles Role;

            try
            {
                Position = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }

            switch (Position)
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
                    Role = ElementRoles.CapacitorBoost;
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
        /// Treats the position as a DefaultRefDes ordinal. Enum.IsDefined limits this to 0..28, so
        /// 9 returns C7, while 29 or -1 return NoRefDes.
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {

            if (Enum.IsDefined(typeof(DefaultRefDes), Position) == true)
            {
                return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                return "NoRefDes";
            }
        }

        /// <summary>
        /// Enum.GetValues returns the 29 positions in ascending numeric order.
        /// PopulateSocketsInDesignChannels uses its Length as the loop bound.
        /// </summary>
        override public Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Only the controller socket is read-only. Every other position, including numbers outside
        /// the enum, returns false.
        /// </summary>
        override public Boolean GetSocketReadOnlyInfoByPosition(int Pos)
        {
            Boolean returnValue = false;
            ElementPositions myPosition = (ElementPositions)Pos;

            if (myPosition == ElementPositions.Controller)
            {
                returnValue = true;
            }
            else
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Groups sockets by how they may be edited. Boot, switch-node and bypass parts allow only
        /// label changes. Divider-top, R3, C6 and C7 parts are compensation, and divider bottoms
        /// are output-voltage dividers. The controller, input caps, inductors and output caps fall
        /// to Normal, as do integers outside the enum.
        /// </summary>
        override public SocketTypes GetSocketTypeByPosition(int Pos)
        {

            ElementPositions Position;
            SocketTypes returnType = SocketTypes.NotDefined; ;

            try
            {
                Position = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }

            switch (Position)
            {
                case ElementPositions.CapBoot0:
                case ElementPositions.ResBoot0:
                case ElementPositions.CapSwitchNode0:
                case ElementPositions.ResSwitchNode0:
                case ElementPositions.ResBoot1:
                case ElementPositions.CapBoot1:
                case ElementPositions.CapSwitchNode1:
                case ElementPositions.CapByPass:
                case ElementPositions.ResSwitchNode1:

                returnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;

                case ElementPositions.ResDividerOutputTop0:
                case ElementPositions.CapCompC60:
                case ElementPositions.ResCompR30:
                case ElementPositions.ResDividerOutputTop1:
                case ElementPositions.CapCompC61:
                case ElementPositions.ResCompR31:
                case ElementPositions.CapCompC70:
                case ElementPositions.CapCompC71:
                    returnType = SocketTypes.Compensation;
                    break;

                case ElementPositions.ResDividerOutputBottom0:
                case ElementPositions.ResDividerOutputBottom1:
                    returnType = SocketTypes.OuputVoltageDivider;
                    break;

                default:
                    returnType = SocketTypes.Normal;
                    break;
            }
            return returnType;
        }

        /// <summary>
        /// Two outputs, matching the two per-channel halves of ElementPositions.
        /// </summary>
        override protected int GetDefualtNumberOfChannels()
        {
            return 2;
        }

        /// <summary>
        /// Creates one socket per position that has a role and files it under channel 0 or 1 with
        /// that role. Every one of the 29 positions currently has a role, so all become sockets. It
        /// then adds high-side and low-side MOSFET sockets to both channels.
        /// </summary>
        override protected OperationResult PopulateSocketsInDesignChannels(Controller Controller)
        {
            OperationResult retResult = new OperationResult();
            ElementRoles Role;
            ElementPositions position;
            Socket newSocket;

            Array AllPositions = GetElementPositionsEnumerationArray();

            for (int i = 0; i < AllPositions.Length; i++)
            {
                // The loop index doubles as the position number, which holds only because
                // ElementPositions runs contiguously from 0.
                Role = GetRoleByPartPosition(i);
                position = (ElementPositions)i;

                if (Role != ElementRoles.RoleNotDefined)
                {
                    newSocket = new Socket(i);

                    // Positions ending in 1 go to channel 1. CapByPass, CapCompC70 and all
                    // remaining positions, including Controller and CapInputBulk, go to channel 0.
                    // Because the role lookup cannot tell the channels apart, this switch is what
                    // keeps the two copies of a part in separate channels.
                    switch (position)
                    {
                        case ElementPositions.CapInputHighFreq1:
                        case ElementPositions.ResBoot1:
                        case ElementPositions.CapBoot1:
                        case ElementPositions.Inductor1:
                        case ElementPositions.CapSwitchNode1:
                        case ElementPositions.ResSwitchNode1:
                        case ElementPositions.CapOutputBulk1:
                        case ElementPositions.CapOutputHighFreq1:
                        case ElementPositions.ResDividerOutputTop1:
                        case ElementPositions.ResDividerOutputBottom1:
                        case ElementPositions.CapCompC61:
                        case ElementPositions.ResCompR31:
                        case ElementPositions.CapCompC71:
                            Channels.setSocket(1, Role, newSocket);
                            break;

                        case ElementPositions.CapByPass:
                        case ElementPositions.CapCompC70:
                        default:
                            Channels.setSocket(0, Role, newSocket);
                            break;
                    }
                }
            }

            // MOSFET sockets get Position -1 because no ElementPositions entry stands for them.
            // Each channel still receives one per side, so role lookups for MosFETHighSide and
            // MosFETLowSide find a socket on either channel.
            newSocket = new Socket();
            newSocket.Position = -1;
            Channels.setSocket(0, ElementRoles.MosFETHighSide, newSocket);

            newSocket = new Socket();
            newSocket.Position = -1;
            Channels.setSocket(1, ElementRoles.MosFETHighSide, newSocket);

            newSocket = new Socket();
            newSocket.Position = -1;
            Channels.setSocket(0, ElementRoles.MosFETLowSide, newSocket);

            newSocket = new Socket();
            newSocket.Position = -1;
            Channels.setSocket(1, ElementRoles.MosFETLowSide, newSocket);


            retResult.Success = true;
            return retResult;
        }

        /// <summary>
        /// The PWM gain is the maximum input voltage alone: VinMax of 12 gives 12, and VinMin has
        /// no effect.
        /// </summary>
        override protected double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            return VinMax;
        }

        /// <summary>
        /// Selects one channel's fixed support parts in a set order: boot capacitor, switch-node
        /// capacitor, switch-node resistor, boot resistor, bypass capacitor. A role with no socket
        /// on this channel is skipped, so the bypass capacitor is chosen only on channel 0. The
        /// first failed selection returns at once with its result merged into the running messages,
        /// leaving the later parts unselected.
        /// </summary>
        override protected OperationResult Decouple(int ChannelNum)
        {
            OperationResult retVal = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult thisResult;

            ElementRoles socketRole = ElementRoles.CapacitorBoot;
            Socket thisSocket = Channels.getSocket(ChannelNum, socketRole);
            if (thisSocket != null)
            {
                // 47 nF boot capacitor at 10 percent tolerance, selected for a 16 V application.
                Double thisValueTarget = 47 * Math.Pow(10, -9);
                ToleranceSpecifications tolerance = ToleranceSpecifications.TenPercent;
                Double criticalVoltageApplication = 16;
                thisResult = SelectVirtualCapacitorForRole(ChannelNum, socketRole, thisValueTarget, criticalVoltageApplication, tolerance);

                if (thisResult.Success == false)
                {
                    return retVal += thisResult;
                }

                retVal.AddToUserMessage("Boot Cap Selected.");

            }

            // The CapacitorBoost role resolves to the switch-node capacitor socket (CapSwitchNode0
            // or CapSwitchNode1), which is given 470 pF at 10 percent for 16 V.
            socketRole = ElementRoles.CapacitorBoost;
            thisSocket = Channels.getSocket(ChannelNum, socketRole);
            if (thisSocket != null)
            {
                Double thisValueTarget = 470 * Math.Pow(10, -12);
                ToleranceSpecifications tolerance = ToleranceSpecifications.TenPercent;
                Double criticalVoltageApplication = 16;
                thisResult = SelectVirtualCapacitorForRole(ChannelNum, socketRole, thisValueTarget, criticalVoltageApplication, tolerance);

                if (thisResult.Success == false)
                {
                    return retVal += thisResult;
                }

                retVal.AddToUserMessage("SwitchNode Cap Selected.");

            }

            socketRole = ElementRoles.ResistorSwitchNode;
            thisSocket = Channels.getSocket(ChannelNum, socketRole);
            if (thisSocket != null)
            {
                // 10 ohms at 1 percent tolerance, sized for a sixteenth watt.
                Double thisValueTarget = 10;
                ToleranceSpecifications tolerance = ToleranceSpecifications.OnePercent;
                Double thisWattageTarget = Resistor.SixteenthWatt;
                thisResult = SelectVirtualResistorForRole(ChannelNum, socketRole, thisValueTarget, thisWattageTarget, tolerance);

                if (thisResult.Success == false)
                {
                    return retVal += thisResult;
                }

                retVal.AddToUserMessage("SwitchNode Resistor Selected.");

            }

            socketRole = ElementRoles.ResistorBoost;
            thisSocket = Channels.getSocket(ChannelNum, socketRole);
            if (thisSocket != null)
            {
                // The boot resistor is not sized: its socket gets the element identified by
                // EmptyElementGUIDs.EmptyResistor instead of a selected part, and no message is
                // added.
                Resistor thisResistor = new Resistor();
                thisResistor.PopulateFromElementID(EmptyElementGUIDs.EmptyResistor);
                thisSocket.Component = thisResistor;
            }

            socketRole = ElementRoles.CapacitorByPass;
            thisSocket = Channels.getSocket(ChannelNum, socketRole);
            if (thisSocket != null)
            {
                Double thisValueTarget = 4.7 * Math.Pow(10, -6); // 4.7uF
                ToleranceSpecifications tolerance = ToleranceSpecifications.TenPercent;
                Double criticalVoltageApplication = 16;
                thisResult = SelectVirtualCapacitorForRole(ChannelNum, socketRole, thisValueTarget, criticalVoltageApplication, tolerance);

                if (thisResult.Success == false)
                {
                    return retVal += thisResult;
                }

                retVal.AddToUserMessage("ByPass Cap Selected.");

            }

            retVal.AddToUserMessage("Standard Parts Selection Complete.");

            return retVal;
        }

        /// <summary>
        /// Controller loss is bias current times input voltage. For example, a bias current of
        /// 0.002 at Vin 12 gives 0.024.
        /// </summary>
        override protected double AnalysisCalculateControllerLoss(double Vin)
        {
            return this._Controller.BiasCurrent * Vin;
        }

        /// <summary>
        /// Runs the new-design type-2 compensation calculation and writes its results as targets on
        /// the channel's divider and compensation sockets. Those sockets must exist, because
        /// getSocket results are used without null checks. R2 is rounded with FindSmallerOrEqual,
        /// while R3, C6 and C7 use FindSmaller. R1 is written unrounded.
        /// </summary>
        override protected OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            // C6 and C7 take this peak output voltage as their VoltageMax, and the rating chosen
            // from it as their VoltageRatingTarget.
            double thePeakOutputVoltage = CalculatePeakOutputVoltage(ChannelNum);

            double selectedOutputCapVoltage = Capacitor.FindReasonableVoltageRatingForVoltage(thePeakOutputVoltage);

            // The cast requires the calculator returned for this controller type to be the
            // TPS5429x calculator. The override below loads R1 and the derated output capacitors
            // into it before the calculation runs.
            GainPhaseCalculatorTPS5429x TPS_calculator = (GainPhaseCalculatorTPS5429x)RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
            TPS_calculator.CalcType2CompensationValuesForNewDesign();

            // complete compensation values based on postulated compensation network
            Socket thisSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            // R1 goes in unrounded, unlike the other four targets.
            thisSocket.Target.ValueMax = TPS_calculator.R1;
            thisSocket.Target.WattageMax = Resistor.SixteenthWatt;

            thisSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            thisSocket.Target.ValueMax = TPS_calculator.R2;
            // The raw value is written first, then replaced by its standard value, so the second
            // assignment is the one kept.
            thisSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(thisSocket.Target.ValueMax, StandardValueOptions.FindSmallerOrEqual);
            thisSocket.Target.WattageMax = Resistor.SixteenthWatt;

            double R3Std = DesignCalculations.FindStandardValueResistor(TPS_calculator.R3, StandardValueOptions.FindSmaller);
            thisSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            thisSocket.Target.ValueMax = R3Std;
            thisSocket.Target.WattageMax = Resistor.SixteenthWatt;

            thisSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            thisSocket.Target.ValueMax = TPS_calculator.C6;
            thisSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(thisSocket.Target.ValueMax, StandardValueOptions.FindSmaller);
            thisSocket.Target.VoltageMax = thePeakOutputVoltage;
            thisSocket.Target.VoltageRatingTarget = selectedOutputCapVoltage;

            thisSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            thisSocket.Target.ValueMax = TPS_calculator.C7;
            thisSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(thisSocket.Target.ValueMax, StandardValueOptions.FindSmaller);
            thisSocket.Target.VoltageMax = thePeakOutputVoltage;
            thisSocket.Target.VoltageRatingTarget = selectedOutputCapVoltage;


            return new OperationResult(true, "\nCompensation Calculation Complete.");
        }

        /// <summary>
        /// True when each of the three output capacitor roles is either absent or holds a ceramic,
        /// empty or virtual capacitor. Empty and virtual parts count as ceramic. A ceramic bulk, no
        /// extra bulk and a virtual high-frequency part give true. Any present part of another type
        /// gives false.
        /// </summary>
        private Boolean AreAllOutputCapsCeramic(int ChannelNum)
        {
            Boolean retVal = false;
            Boolean isOutputBulkCapFound;
            Boolean isOutputBulkExtraCapFound;
            Boolean isOutputHighFreqCapFound;
            Boolean isOutputBulkExtraCeramic = false;
            Boolean isOutputHighFreqCeramic = false;
            Boolean isOutputBulkCeramic = false;

            isOutputBulkCeramic = false;
            isOutputBulkExtraCeramic = false;
            isOutputHighFreqCeramic = false;

            Capacitor tempCap;
            tempCap = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulk);

            if (tempCap != null)
            {
                isOutputBulkCapFound = true;
                if (tempCap.ElementType == ElementTypes.CapCeramic || tempCap.ElementType == ElementTypes.EmptyCapacitor || tempCap.ElementType == ElementTypes.VirtualCapacitor)
                {
                    isOutputBulkCeramic = true;
                }
            }
            else
            {
                isOutputBulkCapFound = false;
            }


            // No position in this family carries the CapacitorOutBulkExtra role, so
            // PopulateSocketsInDesignChannels creates no socket for it. The check below treats a
            // null result as absent.
            tempCap = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulkExtra);
            if (tempCap != null)
            {
                isOutputBulkExtraCapFound = true;
                if (tempCap.ElementType == ElementTypes.CapCeramic || tempCap.ElementType == ElementTypes.EmptyCapacitor || tempCap.ElementType == ElementTypes.VirtualCapacitor)
                {
                    isOutputBulkExtraCeramic = true;
                }
            }
            else
            {
                isOutputBulkExtraCapFound = false;
            }


            tempCap = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutHighFreq);
            if (tempCap != null)
            {
                isOutputHighFreqCapFound = true;
                if (tempCap.ElementType == ElementTypes.CapCeramic || tempCap.ElementType == ElementTypes.EmptyCapacitor || tempCap.ElementType == ElementTypes.VirtualCapacitor)
                {
                    isOutputHighFreqCeramic = true;
                }
            }
            else
            {
                isOutputHighFreqCapFound = false;
            }

            // A missing capacitor passes its check, so a channel that returns null for all three
            // roles also yields true.
            if ((isOutputBulkCeramic == true || isOutputBulkCapFound == false) &&
                (isOutputBulkExtraCeramic == true || isOutputBulkExtraCapFound == false) &&
                (isOutputHighFreqCeramic == true || isOutputHighFreqCapFound == false))
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Starts from the base calculator, then replaces its R1 with the placed top divider
        /// resistor's value when there is one. It fixes C_1 at 10 nF and R_1 at 1e20 and supplies
        /// the bulk and high-frequency output capacitors derated at the channel's Vout. Both output
        /// capacitor sockets must hold a component, since Clone is called on the result directly.
        /// </summary>
        override protected GainPhaseCalculator RetrievePopulatedGainPhaseCalculator(ControllerTypes ContType, int ChannelNum)
        {
            GainPhaseCalculatorTPS5429x calc = (GainPhaseCalculatorTPS5429x)base.RetrievePopulatedGainPhaseCalculator(ContType, ChannelNum);

            Resistor thisResistor = (Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider);
            if (thisResistor != null)
            {
                calc.R1 = thisResistor.Value;
            }

            calc.C_1 = 0.00000001;
            calc.R_1 = 1 * Math.Pow(10, 20);
            calc._capacitor1 = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulk).Clone();
            // The derated value is written onto a copy of each capacitor, so the component in the
            // socket keeps its stored value.
            calc._capacitor1.Value = calc._capacitor1.ValueDerated(_DesignSpecToUse.GetChannel(ChannelNum).Vout);
            calc._capacitor2 = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutHighFreq).Clone();
            calc._capacitor2.Value = calc._capacitor2.ValueDerated(_DesignSpecToUse.GetChannel(ChannelNum).Vout);


            return calc;
        }

        /// <summary>
        /// Loads user-edited pole, zero and crossover frequencies into the calculator and runs the
        /// what-if type-2 calculation. It writes the resulting targets into the channel's
        /// compensation sockets and then calls SelectCompensationComponents with them.
        /// </summary>
        override public OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum, DesignEngine.FrequencyTable FreqTable)
        {

            DesignEngine.FrequencyTypes thisFreqType;
            double thisFreqValue;

            GainPhaseCalculator calc = RetrievePopulatedGainPhaseCalculator(this._Controller.ControllerType, ChannelNum);

            double thePeakOutputVoltage = CalculatePeakOutputVoltage(ChannelNum);

            double selectedOutputCapVoltage = Capacitor.FindReasonableVoltageRatingForVoltage(thePeakOutputVoltage);


            // Each row supplies an integer FrequencyType and a Value, both parsed with the
            // invariant culture, so a text Value must use a period as the decimal separator. A
            // non-numeric entry makes the parse throw. Later rows of the same type overwrite
            // earlier ones. Other types are ignored, leaving the calculator's existing value.
            for (int i = 0; i < FreqTable.Rows.Count; i++)
            {
                thisFreqType = (DesignEngine.FrequencyTypes)int.Parse(FreqTable.Rows[i]["FrequencyType"].ToString(), CultureInfo.InvariantCulture);
                thisFreqValue = double.Parse(Convert.ToString(FreqTable.Rows[i]["Value"], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                switch (thisFreqType)
                {
                    case DesignEngine.FrequencyTypes.FirstPole:
                        calc.Fp1 = thisFreqValue;
                        break;
                    case DesignEngine.FrequencyTypes.FirstZero:
                        calc.Fz1 = thisFreqValue;
                        break;
                    case DesignEngine.FrequencyTypes.FreqIntCrossOver:
                        calc.Fint = thisFreqValue;
                        break;
                    case DesignEngine.FrequencyTypes.NotDefined:
                        break;
                    default:
                        break;
                }

            }


            // This cast is valid only because RetrievePopulatedGainPhaseCalculator returned the
            // TPS5429x calculator, as the override above does.
            GainPhaseCalculatorTPS5429x TPS_calculator = (GainPhaseCalculatorTPS5429x)calc;
            TPS_calculator.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();

            Socket thisSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            thisSocket.Target.ValueMax = TPS_calculator.R1;
            thisSocket.Target.WattageMax = Resistor.SixteenthWatt;

            thisSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            thisSocket.Target.ValueMax = TPS_calculator.R2;
            thisSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(thisSocket.Target.ValueMax, StandardValueOptions.FindSmallerOrEqual);
            thisSocket.Target.WattageMax = Resistor.SixteenthWatt;

            // Unlike the new-design path, R3, C6 and C7 use FindClosest here, so their targets are
            // the nearest standard values. R2 still uses FindSmallerOrEqual, and R1 stays
            // unrounded.
            thisSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            thisSocket.Target.ValueMax = TPS_calculator.R3;
            thisSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(thisSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            thisSocket.Target.WattageMax = Resistor.SixteenthWatt;

            thisSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            thisSocket.Target.ValueMax = TPS_calculator.C6;
            thisSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(thisSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            thisSocket.Target.VoltageMax = thePeakOutputVoltage;
            thisSocket.Target.VoltageRatingTarget = selectedOutputCapVoltage;

            thisSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            thisSocket.Target.ValueMax = TPS_calculator.C7;
            thisSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(thisSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            thisSocket.Target.VoltageMax = thePeakOutputVoltage;
            thisSocket.Target.VoltageRatingTarget = selectedOutputCapVoltage;


            // Part selection runs last, after all five targets above are written.
            SelectCompensationComponents(_DesignSpecToUse, ChannelNum, _DesignCalcs);

            return new OperationResult(true, "Frequency Values Loaded into design.");
        }

    }
}
