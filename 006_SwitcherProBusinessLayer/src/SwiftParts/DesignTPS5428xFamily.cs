/*
 * Defines a two-channel buck design for one controller family. It maps each numbered board
 * position to a channel, a part role and a default reference designator, and builds the channel
 * sockets from that map. It then picks fixed support parts and sizes an external compensation
 * resistor and capacitor. Positions are plain integers equal to ElementPositions values.
 * PopulateSocketsInDesignChannels walks them in order, asks GetRoleByPartPosition for each role,
 * and stores the socket in channel 0 or 1 of the inherited Channels store. Decouple and the
 * compensation methods then read and write socket targets through that store. The compensation
 * formulas read the bottom-divider target and the output bulk capacitor, so those must already be
 * set before CalculateSpecForCompensationSelection runs; SelectCompensationComponents turns the
 * resulting targets into parts afterwards.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;

using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Buck design specialisation that supplies position tables, socket layout, fixed support-part
    /// values and compensation sizing to the DesignBuck pipeline through its overrides.
    /// </summary>
    public class DesignTPS5428xFamily : DesignBuck
    {
        public DesignTPS5428xFamily()
        {
            // Replaces the inherited bulk output capacitor specification with the family-specific
            // one, so bulk output capacitor selection uses these rules.
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorTPS5428x();

            // The top divider resistor defaults to 20 kΩ, while the bottom one is left null so
            // that it has no preset default.
            ResistorDividerTopValueDefault = 20.0E3;
            ResistorDividerBotValueDefault = null;

            // The high-side gate voltage is a fixed 8 and no low-side gate voltage is available,
            // which matches the rectifier diode positions used in place of a low-side switch.
            GateVoltageBehaviorHighSide = new GateVoltageIsFixed(8);
            GateVoltageBehaviorLowSide = new GateVoltageNotAvailable();

            CustomMessagesBehavior = new CustomMessagesTPS5428x();
        }

        /// <summary>
        /// Reference designators are matched to ElementPositions by ordinal, not by name; for
        /// example, position 12 (ResDividerOutputTop0) gets "R2" and position 15 (ResCompExtraR0)
        /// gets "R12". Both enums have 29 members, and any insertion or reordering must be made in
        /// both at the same index.
        /// </summary>
        public enum DefaultRefDes
        {
            U1,
            C1,
            C10,
            C11,
            L1,
            C3,
            C4,
            D1,
            C9,
            R5,
            C7,
            R3,
            R2,
            R4,
            C8,
            R12,
            R6,
            C13,
            L2,
            C14,
            C12,
            R8,
            D2,
            C18,
            C19,
            R1,
            R7,
            C15,
            R11
        };

        /// <summary>
        /// Integer positions stored in sockets. A trailing 0 or 1 marks the channel, and unsuffixed
        /// members are single parts placed in channel 0. Values must stay contiguous from 0 because
        /// PopulateSocketsInDesignChannels uses the loop index as the position.
        /// </summary>
        public enum ElementPositions
        {
            Controller,
            CapInputBulk,
            CapInputHighFreq0,
            CapInputHighFreq1,
            Inductor0,
            CapOutputHighFreq0,
            CapOutputBulk0,
            DiodeRectifier0,
            CapBoot0,
            ResBoot0,
            CapSwitchNode0,
            ResSwitchNode0,
            ResDividerOutputTop0,
            ResDividerOutputBottom0,
            CapCompExtraC0,
            ResCompExtraR0,
            ResBoot1,
            CapBoot1,
            Inductor1,
            CapSwitchNode1,
            CapByPass,
            ResSwitchNode1,
            DiodeRectifier1,
            CapOutputBulk1,
            CapOutputHighFreq1,
            ResDividerOutputTop1,
            ResDividerOutputBottom1,
            CapCompExtraC1,
            ResCompExtraR1,
        }

        /// <summary>
        /// Maps a (channel, role) pair to its board position, returning -1 for any channel other
        /// than 0 or 1 and for roles that the channel does not carry.
        /// </summary>
        public override Int32 GetPartPositionByRole(Int32 ChannelNum, ElementRoles Role)
        {
            Int32 retInt = -1;

            if (ChannelNum == 0)
            {
                switch (Role)
                {
                    case ElementRoles.Controller:
                        retInt = (Int32)ElementPositions.Controller;
                        break;
                    case ElementRoles.CapacitorBoot:
                        retInt = (Int32)ElementPositions.CapBoot0;
                        break;
                    case ElementRoles.CapacitorOutBulk:
                        retInt = (Int32)ElementPositions.CapOutputBulk0;
                        break;
                    case ElementRoles.CapacitorOutHighFreq:
                        retInt = (Int32)ElementPositions.CapOutputHighFreq0;
                        break;
                    case ElementRoles.Inductor:
                        retInt = (Int32)ElementPositions.Inductor0;
                        break;
                    case ElementRoles.CapacitorInBulk:
                        retInt = (Int32)ElementPositions.CapInputBulk;
                        break;
                    case ElementRoles.CapacitorInHighFreq:
                        retInt = (Int32)ElementPositions.CapInputHighFreq0;
                        break;
                    case ElementRoles.DiodeRectifier:
                        retInt = (Int32)ElementPositions.DiodeRectifier0;
                        break;
                    case ElementRoles.ResistorCompTopDivider:
                        retInt = (Int32)ElementPositions.ResDividerOutputTop0;
                        break;
                    case ElementRoles.ResistorCompBotDivider:
                        retInt = (Int32)ElementPositions.ResDividerOutputBottom0;
                        break;
                    case ElementRoles.ResistorSwitchNode:
                        retInt = (Int32)ElementPositions.ResSwitchNode0;
                        break;
                    // The boost roles cross names: CapacitorBoost resolves to the switch-node
                    // capacitor position, while ResistorBoost resolves to the boot resistor
                    // position.
                    case ElementRoles.CapacitorBoost:
                        retInt = (Int32)ElementPositions.CapSwitchNode0;
                        break;
                    case ElementRoles.ResistorBoost:
                        retInt = (Int32)ElementPositions.ResBoot0;
                        break;
                    case ElementRoles.ResistorCompExtraR:
                        retInt = (Int32)ElementPositions.ResCompExtraR0;
                        break;
                    case ElementRoles.CapacitorCompExtraC:
                        retInt = (Int32)ElementPositions.CapCompExtraC0;
                        break;
                    case ElementRoles.CapacitorByPass:
                        retInt = (Int32)ElementPositions.CapByPass;
                        break;
                    default:
                        retInt = -1;
                        break;

                }
            }
            else if (ChannelNum == 1)
            {
                // Channel 1 has no Controller, CapacitorInBulk or CapacitorByPass entries, so
                // those roles return -1 there because the parts exist once and sit in channel 0.
                switch (Role)
                {
                    case ElementRoles.CapacitorBoot:
                        retInt = (Int32)ElementPositions.CapBoot1;
                        break;
                    case ElementRoles.CapacitorOutBulk:
                        retInt = (Int32)ElementPositions.CapOutputBulk1;
                        break;
                    case ElementRoles.CapacitorOutHighFreq:
                        retInt = (Int32)ElementPositions.CapOutputHighFreq1;
                        break;
                    case ElementRoles.Inductor:
                        retInt = (Int32)ElementPositions.Inductor1;
                        break;
                    case ElementRoles.CapacitorInHighFreq:
                        retInt = (Int32)ElementPositions.CapInputHighFreq1;
                        break;
                    case ElementRoles.DiodeRectifier:
                        retInt = (Int32)ElementPositions.DiodeRectifier1;
                        break;
                    case ElementRoles.ResistorCompTopDivider:
                        retInt = (Int32)ElementPositions.ResDividerOutputTop1;
                        break;
                    case ElementRoles.ResistorCompBotDivider:
                        retInt = (Int32)ElementPositions.ResDividerOutputBottom1;
                        break;
                    case ElementRoles.ResistorSwitchNode:
                        retInt = (Int32)ElementPositions.ResSwitchNode1;
                        break;
                    case ElementRoles.CapacitorBoost:
                        retInt = (Int32)ElementPositions.CapSwitchNode1;
                        break;
                    case ElementRoles.ResistorBoost:
                        retInt = (Int32)ElementPositions.ResBoot1;
                        break;
                    case ElementRoles.ResistorCompExtraR:
                        retInt = (Int32)ElementPositions.ResCompExtraR1;
                        break;
                    case ElementRoles.CapacitorCompExtraC:
                        retInt = (Int32)ElementPositions.CapCompExtraC1;
                        break;
                    default:
                        retInt = -1;
                        break;
                }
            }

            return retInt;
        }
        /// <summary>
        /// Inverse of GetPartPositionByRole without the channel: both the 0 and 1 variants of a
        /// position give the same role, and the channel is recovered elsewhere from the position
        /// itself.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(Int32 Pos)
        {
            ElementPositions EnumPosition;
            ElementRoles retVal;

            try
            {
                EnumPosition = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                retVal = ElementRoles.RoleNotDefined;
                return retVal;
            }

            // Any integer that is not an ElementPositions member falls to the default branch and
            // yields RoleNotDefined; for example, Pos 29 or -1.
            switch (EnumPosition)
            {
                case ElementPositions.Controller:
                    retVal = ElementRoles.Controller;
                    break;
                case ElementPositions.CapBoot0:
                case ElementPositions.CapBoot1:
                    retVal = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapByPass:
                    retVal = ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.CapCompExtraC0:
                case ElementPositions.CapCompExtraC1:
                    retVal = ElementRoles.CapacitorCompExtraC;
                    break;
                case ElementPositions.CapInputBulk:
                    retVal = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq0:
                case ElementPositions.CapInputHighFreq1:
                    retVal = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutputBulk0:
                case ElementPositions.CapOutputBulk1:
                    retVal = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapOutputHighFreq0:
                case ElementPositions.CapOutputHighFreq1:
                    retVal = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapSwitchNode0:
                case ElementPositions.CapSwitchNode1:
                    retVal = ElementRoles.CapacitorBoost;
                    break;
                case ElementPositions.DiodeRectifier0:
                case ElementPositions.DiodeRectifier1:
                    retVal = ElementRoles.DiodeRectifier;
                    break;
                case ElementPositions.Inductor0:
                case ElementPositions.Inductor1:
                    retVal = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResBoot0:
                case ElementPositions.ResBoot1:
                    retVal = ElementRoles.ResistorBoost;
                    break;
                case ElementPositions.ResCompExtraR0:
                case ElementPositions.ResCompExtraR1:
                    retVal = ElementRoles.ResistorCompExtraR;
                    break;
                case ElementPositions.ResDividerOutputBottom0:
                case ElementPositions.ResDividerOutputBottom1:
                    retVal = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResDividerOutputTop0:
                case ElementPositions.ResDividerOutputTop1:
                    retVal = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResSwitchNode0:
                case ElementPositions.ResSwitchNode1:
                    retVal = ElementRoles.ResistorSwitchNode;
                    break;
                default:
                    retVal = ElementRoles.RoleNotDefined;
                    break;
            }

            return retVal;
        }
        /// <summary>
        /// Looks up the designator at the same ordinal. For example, 0 gives "U1" and 28 gives
        /// "R11", while -1 (used by the high-side MOSFET sockets) gives "NoRefDes".
        /// </summary>
        public override String GetDefaultRefDesByPosition(Int32 Position)
        {
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                return (((DefaultRefDes)Position)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
                return "NoRefDes";
        }
        /// <summary>
        /// Returns every ElementPositions value; its Length sets how many positions the
        /// socket-population loop visits.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Only the controller socket is read-only. Every other value returns false, out-of-range
        /// integers included.
        /// </summary>
        public override Boolean GetSocketReadOnlyInfoByPosition(Int32 Pos)
        {
            Boolean retBool = false;
            ElementPositions ePos = ((ElementPositions)Pos);

            if (ePos == ElementPositions.Controller)
                retBool = true;
            else
                retBool = false;
            
            return retBool;
        }
        /// <summary>
        /// Groups positions by editability: boot, switch-node and bypass parts only allow label
        /// changes, the extra R, extra C and top divider count as compensation, the bottom divider
        /// is the output-voltage divider, and the rest are normal.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(Int32 Pos)
        {
            ElementPositions EnumPosition;
            SocketTypes retSocketType;
            try
            {
                EnumPosition = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                retSocketType = SocketTypes.NotDefined;
                return retSocketType;
            }

            // The value set here is overwritten by every branch of the switch below, including the
            // default branch that returns Normal.
            retSocketType = SocketTypes.NotDefined;

            switch (EnumPosition)
            {
                case ElementPositions.CapBoot0:
                case ElementPositions.CapSwitchNode0:
                case ElementPositions.ResSwitchNode0:
                case ElementPositions.ResBoot0:
                case ElementPositions.CapBoot1:
                case ElementPositions.ResBoot1:
                case ElementPositions.CapSwitchNode1:
                case ElementPositions.ResSwitchNode1:
                case ElementPositions.CapByPass:
                    retSocketType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResCompExtraR0:
                case ElementPositions.CapCompExtraC0:
                case ElementPositions.ResDividerOutputTop0:
                case ElementPositions.ResCompExtraR1:
                case ElementPositions.CapCompExtraC1:
                case ElementPositions.ResDividerOutputTop1:
                    retSocketType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResDividerOutputBottom0:
                case ElementPositions.ResDividerOutputBottom1:
                    retSocketType = SocketTypes.OuputVoltageDivider;
                    break;
                default:
                    retSocketType = SocketTypes.Normal;
                    break;
            }
            return retSocketType;
        }
        /// <summary>
        /// Two channels, matching the two suffixed position sets in ElementPositions.
        /// </summary>
        protected override int GetDefualtNumberOfChannels()
        {
            return 2;
        }
        /// <summary>
        /// Creates one socket per position that has a role and files it under its channel and role.
        /// It then adds an unplaced high-side MOSFET socket to each channel and always reports
        /// success.
        /// </summary>
        protected override OperationResult PopulateSocketsInDesignChannels(SwitcherPro.BusinessLayer.Design.Controller Controller)
        {
            OperationResult newOperationResult = new OperationResult();

            ElementRoles Role;
            ElementPositions ePos;
            Socket newSocket;

            Array ElementPositionArray = GetElementPositionsEnumerationArray();
            // The loop index doubles as the ElementPositions value, which holds only while the
            // enum runs 0..28 without gaps.
            for (int i = 0; i < ElementPositionArray.Length; i++)
            {
                Role = GetRoleByPartPosition(i);
                ePos = (ElementPositions)i;

                // Positions without a role get no socket; with the current tables every one of the
                // 29 positions has a role.
                if (Role == ElementRoles.RoleNotDefined)
                {
                    // don't populate
                }
                else
                {
                    newSocket = new Socket(i);

                    switch (ePos)
                    {
                        case ElementPositions.Controller:
                        case ElementPositions.CapInputBulk:
                        case ElementPositions.CapInputHighFreq0:
                        case ElementPositions.Inductor0:
                        case ElementPositions.CapOutputHighFreq0:
                        case ElementPositions.CapOutputBulk0:
                        case ElementPositions.DiodeRectifier0:
                        case ElementPositions.CapBoot0:
                        case ElementPositions.ResBoot0:
                        case ElementPositions.CapSwitchNode0:
                        case ElementPositions.ResSwitchNode0:
                        case ElementPositions.ResDividerOutputTop0:
                        case ElementPositions.ResDividerOutputBottom0:
                        case ElementPositions.CapCompExtraC0:
                        case ElementPositions.ResCompExtraR0:
                            Channels.setSocket(0, Role, newSocket);
                            break;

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
                        case ElementPositions.CapCompExtraC1:
                        case ElementPositions.ResCompExtraR1:
                            Channels.setSocket(1, Role, newSocket);
                            break;

                        // The single bypass capacitor is filed in channel 0, so
                        // Channels.getSocket(1, CapacitorByPass) finds no socket created here.
                        case ElementPositions.CapByPass:
                            Channels.setSocket(0, Role, newSocket);
                            break;
                    }
                }
            }

            Socket sock;

            // High-side MOSFET sockets take position -1 because no ElementPositions entry exists
            // for them. Position lookups such as GetDefaultRefDesByPosition therefore treat them
            // as unplaced.
            sock = new Socket();
            sock.Position = -1;
            Channels.setSocket(0, ElementRoles.MosFETHighSide, sock);

            sock = new Socket();
            sock.Position = -1;
            Channels.setSocket(1, ElementRoles.MosFETHighSide, sock);

            newOperationResult.Success = true;
            return newOperationResult;
        }

        /// <summary>
        /// The PWM gain is taken as the maximum input voltage; for example, VinMax 12 gives a gain
        /// of 12.
        /// </summary>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            return VinMax;
        }

        /// <summary>
        /// Selects fixed-value support parts for one channel in order: boot cap, switch-node cap,
        /// switch-node resistor, boot resistor and bypass cap. Each step runs only if that socket
        /// exists, and the first failed selection returns at once, leaving the later roles
        /// untouched.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult newOperationResult = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult Result;

            ElementRoles Role = ElementRoles.CapacitorBoot;
            Socket sock = Channels.getSocket(ChannelNum, Role);
            if (sock != null)
            {
                // Boot capacitor target: 0.047 µF, ±10 %, at least 16 V rating.
                double DesiredValue = 0.047E-6;
                ToleranceSpecifications Tolerance = ToleranceSpecifications.TenPercent;
                double VoltageMin = 16;

                Result = SelectVirtualCapacitorForRole(ChannelNum, Role, DesiredValue, VoltageMin, Tolerance);
                // The failed result is merged into the running message log so the caller sees both
                // the progress so far and the failure reason.
                if (!Result.Success)
                    return (newOperationResult = newOperationResult + Result);

                newOperationResult.AddToUserMessage("Boot Cap Selected.");
            }

            Role = ElementRoles.CapacitorBoost;
            sock = Channels.getSocket(ChannelNum, Role);
            if (sock != null)
            {
                // The CapacitorBoost role here is the switch-node capacitor position: 470 pF, ±10
                // %, 16 V.
                double DesiredValue = 470E-12;
                ToleranceSpecifications Tolerance = ToleranceSpecifications.TenPercent;
                double VoltageMin = 16.0;

                Result = SelectVirtualCapacitorForRole(ChannelNum, Role, DesiredValue, VoltageMin, Tolerance);
                if (!Result.Success)
                    return (newOperationResult = newOperationResult + Result);

                newOperationResult.AddToUserMessage("SwitchNode Cap Selected.");
            }
            Role = ElementRoles.ResistorSwitchNode;
            sock = Channels.getSocket(ChannelNum, Role);
            if (sock != null)
            {
                // Switch-node resistor: 10 Ω, 1 %, at least 1/16 W.
                double DesiredValue = 10.0;
                ToleranceSpecifications Tolerance = ToleranceSpecifications.OnePercent;
                double WattageMin = Resistor.SixteenthWatt;

                Result = SelectVirtualResistorForRole(ChannelNum, Role, DesiredValue, WattageMin, Tolerance);
                if (!Result.Success)
                    return (newOperationResult = newOperationResult + Result);

                newOperationResult.AddToUserMessage("SwitchNode Resistor Selected.");
            }
            Role = ElementRoles.ResistorBoost;
            sock = Channels.getSocket(ChannelNum, Role);
            if (sock != null)
            {
                // The boot resistor is not searched for; its socket is filled directly with the
                // empty-resistor element, so no part is fitted there.
                Resistor voidResistor = new Resistor();
                voidResistor.PopulateFromElementID(EmptyElementGUIDs.EmptyResistor);
                sock.Component = voidResistor;
            }
            Role = ElementRoles.CapacitorByPass;
            sock = Channels.getSocket(ChannelNum, Role);
            if (sock != null)
            {
                // Bypass capacitor: 4.7 µF, ±10 %, 16 V. Only channel 0 is given this socket by
                // PopulateSocketsInDesignChannels.
                double DesiredValue = 4.7E-6;
                ToleranceSpecifications Tolerance = ToleranceSpecifications.TenPercent;
                double VoltageMin = 16;

                Result = SelectVirtualCapacitorForRole(ChannelNum, Role, DesiredValue, VoltageMin, Tolerance);
                if (!Result.Success)
                    return (newOperationResult = newOperationResult + Result);

                newOperationResult.AddToUserMessage("ByPass Cap Selected.");
            }

            newOperationResult.AddToUserMessage("Standard Parts Selection Complete.");
            return newOperationResult;
        }
        /// <summary>
        /// Controller loss is bias current times input voltage; for example, 0.003 × 12 = 0.036.
        /// </summary>
        protected override double AnalysisCalculateControllerLoss(double Vin)
        {
            return _Controller.BiasCurrent * Vin;
        }
        /// <summary>
        /// Computes targets for the external compensation resistor and capacitor of one channel,
        /// then rounds them to the closest standard values. Any failure from the sizing helpers is
        /// returned unchanged.
        /// </summary>
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, Int32 ChannelNum, DesignPreference thePrefs)
        {
            DesignInputChannel inputChn = theInputsSpec.GetChannel(ChannelNum);
            Socket sock;

            // Compensation capacitors are rated for the output plus half the ripple; for example,
            // Vout 3.3 and VoRipple 0.05 give 3.325.
            double VoltageOnCompCaps = (0.5 * inputChn.VoRipple + inputChn.Vout);

            var currentGainPhaseCalculator = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);

            #region externalcompensationexternal
            OperationResult compResult;
            // All-ceramic outputs (or absent output caps) use the fixed-ratio ceramic formulas,
            // and anything else uses the formulas based on the bulk capacitor's ESR zero.
            if (AreAllOutputCapsCeramic(ChannelNum))
            {
                // The resistor must be sized first, because the capacitor formula reads the
                // extra-R target through ReqFromDataSheetCompensation. The capacitor step is
                // skipped if the resistor step fails.
                compResult = CalculateExternalCompResistorExtraForCeramics(ChannelNum);
                if (compResult.Success)
                    compResult = CalculateExternalCompCapacitorExtraForCeramics(ChannelNum, VoltageOnCompCaps);
            }
            else
            {
                
                compResult = CalculateExternalCompResistorExtra(ChannelNum);
                if (compResult.Success)
                    compResult = CalculateExternalCompCapacitorExtra(ChannelNum, VoltageOnCompCaps);

            }
            if (!compResult.Success)
                return compResult;
            //round to standard values
            sock = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompExtraR);
            // Rounding happens after both values are computed, so the capacitor was sized from the
            // unrounded resistor target.
            sock.Target.ValueMax = DesignCalculations.FindStandardValueResistor(sock.Target.ValueMax, StandardValueOptions.FindClosest);

            sock = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompExtraC);
            sock.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(sock.Target.ValueMax, StandardValueOptions.FindClosest);


            #endregion


            return new OperationResult(true, "\nCompensation Calculation Complete.");
        }

        /// <summary>
        /// Sizes the extra compensation capacitor for all-ceramic outputs as C = 1 / (2π · Req ·
        /// f). Here f is 2 kHz, or 5 kHz when switching above 300 kHz, and the method records its
        /// working voltage and a nominal rating.
        /// </summary>
        private OperationResult CalculateExternalCompCapacitorExtraForCeramics(Int32 ChannelNum, double VoltageOnCompCaps)
        {
            Double Req, CC8, fcBoost;
           
            Double VoltageRatingNeeded = Capacitor.FindReasonableVoltageRatingForVoltage(VoltageOnCompCaps);
            
            // Req already includes the extra-R target set by
            // CalculateExternalCompResistorExtraForCeramics.
            Req = ReqFromDataSheetCompensation(ChannelNum);

            if (Req < 0)
             {
                 return new OperationResult(false, "Req was negative in the compensation");
             }
             // Despite its name, fcBoost holds 2π·Req·f rather than a frequency. For example, Req
             // 15 kΩ at 2 kHz gives about 1.885e8, so CC8 is about 5.3 nF.
             fcBoost = 2 * Math.PI * Req * 2e3;
             // The switch is strictly above 300 kHz; at exactly 300 kHz the 2 kHz corner is kept.
             if (_DesignSpecToUse.FrequencySwitching > 300000)
             {
                 fcBoost = 2 * Math.PI * Req * 5e3;
             }
                    

            CC8 = 1 / fcBoost;
               
            Socket sock;
            
            sock = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompExtraC);
            if (sock != null)
            {
                sock.Target.ValueMax = CC8;
                sock.Target.VoltageMax = VoltageOnCompCaps;
                sock.Target.VoltageRatingTarget = VoltageRatingNeeded;
            }

            return new OperationResult(true, "success");
        }

        /// <summary>
        /// For all-ceramic outputs, the extra compensation resistor is half the bottom divider
        /// target; for example, 10 kΩ gives 5 kΩ at 1/16 W. The method fails only when the bottom
        /// divider socket is missing.
        /// </summary>
        private OperationResult CalculateExternalCompResistorExtraForCeramics(Int32 ChannelNum)
        {
            Double R6, R3_1;
            
            Socket sock;

            sock = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            if (sock != null)
            {
                R6 = (sock.Target.ValueMax);
            }
            else
            {
                return new OperationResult(false, string.Format("No Bottom Divider Resistor Calcualted for Channel {0}", ChannelNum));
            }
            R3_1 = 0.5 * R6;

            sock = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompExtraR);
            if (sock != null)
            {
                sock.Target.ValueMax = R3_1;
                sock.Target.WattageMax = Resistor.SixteenthWatt;
            }

            return new OperationResult(true, "success");
        }

        /// <summary>
        /// Sizes the extra compensation capacitor from the ESR zero of the bulk output capacitor.
        /// The second parameter carries the working voltage passed by the caller, and the nominal
        /// rating is derived from it.
        /// </summary>
        private OperationResult CalculateExternalCompCapacitorExtra(Int32 ChannelNum, Double VoltageRatingNeeded)
        {
            Double CC8, Req, fcBoost;
            Double VoltageRatingNom = Capacitor.FindReasonableVoltageRatingForVoltage(VoltageRatingNeeded);
            Capacitor cap = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulk);
            if (cap != null)
            {
                // ESR zero fz = 1/(2π·C·ESR). For example, 100 µF with 0.05 Ω gives about 31.8
                // kHz, and with 0.2 Ω gives about 7.96 kHz.
                fcBoost = 1 / (2 * Math.PI * (cap.Value) * cap.MaxESR);
            }
            else
            {
                return new OperationResult(false, string.Format("No Bulk Output Cap for Channel {0}", ChannelNum));
            }
            // When fz lies strictly between 20 kHz and 60 kHz, the capacitor target becomes 1e-17
            // F, which is effectively no capacitance.
            if (fcBoost > 20e3 && fcBoost < 60e3)
            {
                CC8 = 1E-17;
            }
            else
            {
                Req = ReqFromDataSheetCompensation(ChannelNum);
                
                if (Req < 0)
                {
                    return new OperationResult(false, "Req was negative in the compensation");
                }

                // Outside that band C = 1/(2π·Req·fz); for example, Req 15 kΩ and fz 7.96 kHz give
                // about 1.33 nF.
                CC8 = 1 / (2 * Math.PI * Req * fcBoost);
            }
            Socket sock = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompExtraC);
            if (sock != null)
            {
                sock.Target.ValueMax = CC8;
                sock.Target.VoltageMax = VoltageRatingNeeded;
                sock.Target.VoltageRatingTarget = VoltageRatingNom;
            }

            return new OperationResult(true, "success");
        }

        /// <summary>
        /// Returns the extra-R target plus the top and bottom divider targets in parallel. A
        /// missing socket leaves its value at 0.
        /// </summary>
        private Double ReqFromDataSheetCompensation(Int32 ChannelNum)
        {
             Socket sock;
             Double R7=0, R8=0, R9=0, R9_1=0;
            
                sock = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                if (sock != null)
                {
                    R7 = sock.Target.ValueMax;
                }
                sock = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
                if (sock != null)
                {
                    R8 = sock.Target.ValueMax;
                }
                sock = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompExtraR);
                if (sock != null)
                {
                    R9_1 = sock.Target.ValueMax;
                }
               
                // Example: top 20 kΩ and bottom 10 kΩ in parallel give about 6.67 kΩ, and adding 5
                // kΩ extra gives about 11.67 kΩ. A zero divider value makes its reciprocal
                // infinite, so the parallel term becomes 0.
                R9 = R9_1 + 1.0E0 / (1.0E0 / R7 + 1.0E0 / R8);
               
           
            return R9;
        }

        /// <summary>
        /// Sizes the extra compensation resistor from the bulk capacitor's ESR zero, relative to
        /// the bottom divider target. It fails if the bottom divider socket or the bulk output
        /// capacitor is missing, or if the zero lies above 59 kHz.
        /// </summary>
        private OperationResult CalculateExternalCompResistorExtra(Int32 ChannelNum)
        {
            Double R8, fpLowCap, R9_1;
            
            Socket sock;

            sock = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            if (sock != null)
            {
                R8 = sock.Target.ValueMax;
            }
            else
            {
                return new OperationResult(false, string.Format("No Bottom Divider Resistor Calcualted for Channel {0}", ChannelNum));
            }
            Capacitor cap = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulk);
            if (cap != null)
            {
                fpLowCap = 1 / (2 * Math.PI * (cap.Value) * cap.MaxESR);
            }
            else
            {
                return new OperationResult(false, string.Format("No Bulk Output Cap for Channel {0}", ChannelNum));
            }

            // Three bands: above 59 kHz fails, below 20 kHz computes a resistor, and 20 kHz to 59
            // kHz inclusive uses an effectively open resistor.
            if (fpLowCap > 59000)
            {
                return new OperationResult(false, " Esr higher than 60kHz");
            }
            else if (fpLowCap < 20000)
            {
                Double fpLow1 = 30000;

                // The resistor is chosen relative to a 30 kHz reference: R = R8 / (30000/fz − 1).
                // For example, fz 7.96 kHz and R8 10 kΩ give 10000/2.77, about 3.61 kΩ. Since fz <
                // 20 kHz, the divisor is always above 0.5.
                R9_1 = R8 / (fpLow1/fpLowCap - 1);

                sock = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompExtraR);
                if (sock != null)
                {
                    sock.Target.ValueMax = R9_1;
                    sock.Target.WattageMax = Resistor.SixteenthWatt;
                }
            }
            else
            {
                sock = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompExtraR);
                if (sock != null)
                {
                    // 1e13 Ω stands in for no resistor in this band.
                    sock.Target.ValueMax = 1e13;
                    sock.Target.WattageMax = Resistor.SixteenthWatt;
                }
            }

            return new OperationResult(true, "success");
        }
        /// <summary>
        /// Returns true when each of the bulk, extra bulk and high-frequency output capacitor roles
        /// is either empty or holds a ceramic, empty or virtual capacitor. A channel with no output
        /// capacitors therefore counts as all-ceramic, and any other capacitor type in any of the
        /// three roles returns false.
        /// </summary>
        private bool AreAllOutputCapsCeramic(Int32 ChannelNum)
        {
            bool IsCeramicOnly = false;
            bool IsBulkCap1Ceramic, IsBulkCap2Ceramic, IsOutputHighFreqCapCeramic;
            bool bulkcap1exists, bulkcap2exists, OutputHighFreqCapCeramic;
            bulkcap1exists = false;
            bulkcap2exists = false;
            OutputHighFreqCapCeramic = false;
            IsBulkCap1Ceramic = false;
            IsBulkCap2Ceramic = false;
            IsOutputHighFreqCapCeramic = false;
            Capacitor cap;

            cap = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulk);
            if (cap != null)
            {
                bulkcap1exists = true;
                if (cap.ElementType == ElementTypes.CapCeramic || cap.ElementType == ElementTypes.EmptyCapacitor ||
                    cap.ElementType == ElementTypes.VirtualCapacitor)
                {
                    IsBulkCap1Ceramic = true;
                }
            }
            else
            {
                bulkcap1exists = false;
            }
            cap = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulkExtra);
            if (cap != null)
            {
                bulkcap2exists = true;
                if (cap.ElementType == ElementTypes.CapCeramic || cap.ElementType == ElementTypes.EmptyCapacitor ||
                    cap.ElementType == ElementTypes.VirtualCapacitor)
                {
                    IsBulkCap2Ceramic = true;
                }

            }
            else
            {
                bulkcap2exists = false;
            }
            cap = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutHighFreq);
            if (cap != null)
            {
                // Despite its name, this flag only records that a high-frequency output capacitor
                // is present.
                OutputHighFreqCapCeramic = true;
                if (cap.ElementType == ElementTypes.CapCeramic || cap.ElementType == ElementTypes.EmptyCapacitor ||
                    cap.ElementType == ElementTypes.VirtualCapacitor)
                {
                    IsOutputHighFreqCapCeramic = true;
                }
            }
            else
            {

                OutputHighFreqCapCeramic = false;
            }

            // Each nested test lets a role pass when it is absent or ceramic-like, so all three
            // must pass for true.
            if (IsBulkCap1Ceramic || !bulkcap1exists)
            {
                if (IsBulkCap2Ceramic || !bulkcap2exists)
                {
                    if (IsOutputHighFreqCapCeramic || !OutputHighFreqCapCeramic)
                    {
                        IsCeramicOnly = true;
                    }
                }
            }

            return IsCeramicOnly;
        }
        /// <summary>
        /// Takes the base calculator, which must be a GainPhaseCalculatorTPS5428x or the cast
        /// throws, and loads it with this channel's compensation parts and output capacitors.
        /// </summary>
        protected override GainPhaseCalculator RetrievePopulatedGainPhaseCalculator(ControllerTypes ContType, Int32 ChannelNum)
        {
            // appropriate GainPhaseCalculator is setup
            GainPhaseCalculatorTPS5428x currentGainPhaseCalculator = (GainPhaseCalculatorTPS5428x)base.RetrievePopulatedGainPhaseCalculator(ContType, ChannelNum);

            var tempExternalCompCap = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompExtraC);
            var tempExternalCompRes = (Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompExtraR);
            var tempExternalCompResDivider = (Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider);

            // Each component value is copied only when the socket holds a component; otherwise the
            // calculator keeps whatever the base call set.
            if (tempExternalCompResDivider != null)
                currentGainPhaseCalculator.R1 = tempExternalCompResDivider.Value;

            if (tempExternalCompCap != null)
                currentGainPhaseCalculator.C_2 = tempExternalCompCap.Value;

            if (tempExternalCompRes != null)
                currentGainPhaseCalculator.R_2 = tempExternalCompRes.Value;

            // Fixed values of 1e-8 F and 1e20 Ω are always written here, independent of any
            // socket.
            currentGainPhaseCalculator.C_1 = 0.00000001;
            currentGainPhaseCalculator.R_1 = 1e20;

            // Both output capacitors are handed over as components, and either may be null if its
            // socket is empty.
            currentGainPhaseCalculator._capacitor1 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutBulk));
            currentGainPhaseCalculator._capacitor2 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorOutHighFreq));


            return currentGainPhaseCalculator;
        }
        /// <summary>
        /// Picks parts for the top divider, bottom divider, extra R and extra C in that order from
        /// their socket targets. It stops at the first failure and appends its message to the
        /// running result.
        /// </summary>
        protected override OperationResult SelectCompensationComponents(DesignInput theInputSpec, Int32 ChannelNum, DesignCalculations CalculationsForSelection)
        {
            OperationResult retOperationResult = new OperationResult(true, "Compensation Components Selection Started.");


            OperationResult result = SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorCompTopDivider);
            if (!result.Success)
            {
                retOperationResult.AddToUserMessage("Couldn't select and R1 Resistor from the Database.");
                return (retOperationResult = retOperationResult + result);
            }

            result = SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorCompBotDivider);
            if (!result.Success)
            {
                retOperationResult.AddToUserMessage("Couldn't select an R2 Resistor from the Database.");
                return (retOperationResult = retOperationResult + result);
            }

            result = SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorCompExtraR);
            if (!result.Success)
            {
                retOperationResult.AddToUserMessage("Couldn't select and R12 Resistor from the Database.");
                return (retOperationResult = retOperationResult + result);
            }

            result = SelectCapacitorGenericForRole(ChannelNum, ElementRoles.CapacitorCompExtraC);
            if (!result.Success)
            {
                retOperationResult.AddToUserMessage("Couldn't select and C8 Capacitor from the Database.");
                return (retOperationResult = retOperationResult + result);
            }

            retOperationResult.AddToUserMessage("Compensation Components Selected.");
            return retOperationResult;
        }
        /// <summary>
        /// Clears the table rows, loads a calculator for the channel, has it compute its type 2
        /// poles and zeroes from the fitted components, and locks the FrequencyType, Name and Units
        /// columns against editing.
        /// </summary>
        public override OperationResult RetrieveDesignCompensationFrequenciesTable(Int32 ChannelNum, ref DesignEngine.FrequencyTable FreqTable)
        {
            FreqTable.Rows.Clear();

            GainPhaseCalculator Calculator;
            Calculator = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);

            // Both divider resistors must already be fitted, since their components are cast and
            // read without a null check. R1 is set again here from the same top divider that the
            // retrieval already used.
            Calculator.R1 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value;
            Calculator.R2 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value;

            Calculator.CalcPolesNZeroesType2BasedOnComponents();

            FreqTable.Columns["FrequencyType"].ReadOnly = true;
            FreqTable.Columns["Name"].ReadOnly = true;
            FreqTable.Columns["Units"].ReadOnly = true;

            return new OperationResult(true, "Compensation Frequencies Loaded.");
        }
    }
}
