/*
 * Holds the part-specific design rules and panel layout for one switching controller, layered on
 * the DesignSWIFT base. The constructor fills in default specifications, the loop-model
 * power-stage properties and the CMT block list. The overrides then supply the formulas for the
 * timing resistor, slow-start capacitor, UVLO divider, inductor, decoupling parts and type-2
 * compensation, and write each result into a channel socket's Target or through
 * SetResistorSocket/SetCapacitorSocket. The analysis overrides read the placed parts back from
 * channel 0 to report soft-start time and UVLO start/stop voltages, sharing the Ip and Ih currents
 * with the UVLO design. Compensation frequencies can be exported to a FrequencyTable and read back
 * in, which re-sizes the compensation parts.
 */
using System;
using System.Data;
using SwitcherPro.CustomExceptions;
using System.Globalization;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Design module for TPS54320.
    /// </summary>
    public class DesignTPS54320 : DesignSWIFT
    {

        #region Constant Definitions

        /// <summary>
        /// Ih and Ip wrap _ih and _ip and feed every UVLO formula in this class: the divider sizing
        /// in CalculateSpecForUVLOComponentSelection and both UVLO analysis methods. Because they
        /// are protected and settable, a derived class can change them. The analysis values only
        /// reproduce the design targets when both steps run with the same currents.
        /// </summary>
        protected double Ih { get { return _ih; } set { _ih = value; } }
        protected double Ip { get { return _ip; } set { _ip = value; } }

        /// <summary>
        /// Each designator's numeric value is the ElementPositions member it labels, not its own
        /// name order. GetDefaultRefDesByPosition casts the position straight into this enum, so
        /// position 10 (CapCompC6) yields "C4" and position 16 (CapacitorVINAFilter) yields "C3".
        /// Renumbering either enum without the other relabels the sockets.
        /// </summary>
        public enum DefaultRefDes
        {
            U1 = 0,
            C1 = 1,
            C2 = 2,
            R3 = 3,
            R4 = 4,
            C5 = 5,
            C6 = 6,
            C7 = 7,
            C8 = 8,
            C9 = 9,
            C4 = 10,
            R2 = 11,
            R8 = 12,
            R9 = 13,
            L1 = 14,
            R1 = 15,
            C3 = 16
        }

        /// <summary>
        /// These are the seventeen panel positions, 0 to 16. The role, role-back, read-only and
        /// socket-type lookups each switch over these members, and
        /// GetElementPositionsEnumerationArray hands all of them out. A new member therefore needs
        /// a case in every one of those switches, or the read-only and role lookups throw for it.
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0,
            CapInputBulk = 1,
            CapInputHighFreq = 2,
            ResistorTiming = 3,
            ResCompR3 = 4,
            CapBoot = 5,
            CapCompC7 = 6,
            CapSlowStart = 7,
            CapOutputHighFreq = 8,
            CapOutputBulk = 9,
            CapCompC6 = 10,
            ResUVLOBottom = 11,
            ResDividerOutputTop = 12,
            ResDividerOutputBottom = 13,
            Inductor = 14,
            ResUVLOTop = 15,
            CapacitorVINAFilter = 16

        }

        #endregion
        #region Temp Instance Variables


        // Additional specs.
        private double _ih = 3.4e-6;
        /// <summary>
        /// Both values feed the UVLO equations in amperes, and their sum Ip + Ih = 4.55e-6 appears
        /// in the bottom-resistor and stop-voltage formulas.
        /// </summary>
        private double _ip = 1.15e-6;

        #endregion
        #region PropertiesAndConstructor

        /// <summary>
        /// The base constructor runs first, so Channels already exists when channel 0's K factor is
        /// set to 0.3 further down. That line needs a calculation object for channel 0 to be
        /// present. PopulatePowerStageControllerProperties and ConfigureCmtBehaviors are called
        /// last, after every default has been assigned.
        /// </summary>
        public DesignTPS54320()
            : base()
        {


            // define output capacitor spec.
            PartSpecificationCapacitorOutputBulk = new SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorCurrentModeSWIFT();

            // specify specific resistor divider defaults
            this.ResistorDividerTopValueDefault = null;
            // The top default is left null while the bottom is fixed at 10000.
            // SetDesignCompensationComponentsFromFrequenciesTable later writes the calculator's R1
            // into the top divider socket's target.
            this.ResistorDividerBotValueDefault = 10000;

            // specify gate voltage values
            this.GateVoltageBehaviorHighSide = new BusinessLayer.AnalogCalculations.GateVoltage.GateVoltageClamped(0.0, 6.5, 0.0, 1);
            // Both sides use the same four arguments (0.0, 6.5, 0.0, 1) but are built as separate
            // instances, so changing one clamp object does not touch the other.
            this.GateVoltageBehaviorLowSide = new BusinessLayer.AnalogCalculations.GateVoltage.GateVoltageClamped(0.0, 6.5, 0.0, 1);

            // Specify UVLO CMT behavior
            Design.DesignMessage dMsg = new BusinessLayer.Design.DesignMessage();
            // The resource string is formatted with a section title and a part label. The finished
            // DesignMessage, typed Info in the Efficiency category, is then handed to
            // CustomMessageGeneric.
            dMsg.Text = String.Format(DesignMessageResource.ReferToDatasheetMessage, "Enable and Adjusting Under-Voltage Lockout", "UVLO resistor");
            dMsg.Type = Design.DesignMessage.DesignMessageTypes.Info;
            dMsg.Category = Design.DesignMessage.DesignMesssageCategory.Efficiency;
            this.CustomMessagesBehavior = new CustomMessages.CustomMessageGeneric(dMsg);
        
            // define schematic name
            this.SchematicName = "TPS54320";

            // define design spec defaults
            this._DesignSpecDefaults = new BusinessLayer.Design.DesignInput(1,
                BusinessLayer.Enumerations.DesignPriorities.Efficiency, // Design optimization
                BusinessLayer.Enumerations.ElementTypes.CapCeramic,     // Vout ceramic.
                true,
                true,
                true,
                false,
                0.00348,
                false,
                25,
                490000,
                BusinessLayer.Enumerations.ControllerApplicationTypes.Simple,   // apptype
                1.21);                   // selected inductor inductance (uH)

            // Only channel 0 receives default inputs. The inline labels give each positional
            // argument, and the values here (Vout 3.3, VinMax 17, Iout 3) are the ones the
            // inductor example in CalculateInductorTargetValue uses.
            this._DesignSpecDefaults.SetChannel(0, new Design.DesignInputChannel(
                3.3,        // double Vout, 
                8,          // double VinMin, 
                17,         // double VinMax, 
                3,          // double Iout, 
                0.001,      // double VoutPercentVariation
                6.6,        // double Ioutmax, 
                0.036,      // double rippleCurrent, 
                0.6,        // double rippleVoltage, 
                TRANSIENT_SWIFT_CURRENT_STEP, //double transientLoadCurrentStep, 
                TRANSIENT_SWIFT_VOLTAGE_STEP, //double transientVoltageVariation,
                10,         // double transientRecoveryTimeMax
                60,  // double temperatureMax;
                0));    // double DMaxPercent

            // mark support for net list
            this._NetListSupported = false;

            // set the saved value for the kfactor.
            this.Channels.getCalculation(0).Kfactor = 0.3;

            // initialize stability analysis properties
            this.PopulatePowerStageControllerProperties();

            // initialize Cmt behaviors
            this.ConfigureCmtBehaviors();
 
        }


        /// <summary>
        /// Builds the loop-model properties once, from the constructor. The same rs1 object fills
        /// the rs1, rs2 and rm2 slots, and the same ctmHigh fills ctm and ctm2. fChopper and
        /// rampsLoc are NaN. _KagrSpec is stored on the instance before the call, so the field
        /// keeps the 0.1 passed in.
        /// </summary>
        private void PopulatePowerStageControllerProperties()
        {
            BusinessLayer.Design.Resistor rs1 = new SwitcherPro.BusinessLayer.Design.Resistor(1E19, BusinessLayer.Enumerations.ToleranceSpecifications.OnePercent, Design.Resistor.SixteenthWatt, 1);
            BusinessLayer.Design.Capacitor ctmHigh = new SwitcherPro.BusinessLayer.Design.Capacitor(1E-17, 1);
            // The rm resistance is the quotient 200/2400 ≈ 0.0833, with the same 1% tolerance and
            // 1/16 W rating as rs1.
            BusinessLayer.Design.Resistor rm = new SwitcherPro.BusinessLayer.Design.Resistor((200.0/2400.0), BusinessLayer.Enumerations.ToleranceSpecifications.OnePercent, Design.Resistor.SixteenthWatt, 1);

            _KagrSpec = 0.1; //from datasheet

            this._powerStageControllerProperties = new BusinessLayer.LoopResponse.LoopModelingDataObjects.PowerStageControllerProperties(
                1, // te
                rs1, //  rs1
                rs1, // rs2
                ctmHigh, //  ctm;
                double.NaN, // fChopper;
                0.2, // mPeakLoc,
                9, // rampslope
                true, // isCmtCurrent
                double.NaN, // rampsLoc
                rm, // rm
                rs1, // rm2
                ctmHigh, // ctm2
                _KagrSpec);
        }

        /// <summary>
        /// Configure the names of blocks to be loaded from database into Cmt Behaviors member.
        /// </summary>
        private void ConfigureCmtBehaviors()
        {
            // Eight entries are registered, one each for Gv, Xlc, Gi, Ri, He, Fm, Ge and
            // GeArtificialPole. The artificial-pole type is mapped to the block named
            // GeArtificialPoleNotPresent rather than left out, so that type still has a configured
            // block.
            CmtConfiguration.Add(LoopResponse.CmtBehaviorFactory.CmtBehaviorType.Gv, LoopResponse.CmtBehaviorFactory.CmtBlockName.GVBuckVinOverVramp);

            CmtConfiguration.Add(SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBehaviorType.Xlc, LoopResponse.CmtBehaviorFactory.CmtBlockName.XLCBuck);
            CmtConfiguration.Add(SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBehaviorType.Gi, LoopResponse.CmtBehaviorFactory.CmtBlockName.GiBuck);
            
            CmtConfiguration.Add(LoopResponse.CmtBehaviorFactory.CmtBehaviorType.Ri, LoopResponse.CmtBehaviorFactory.CmtBlockName.RiStandard);
            CmtConfiguration.Add(SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBehaviorType.He, LoopResponse.CmtBehaviorFactory.CmtBlockName.HeRidley);
            CmtConfiguration.Add(LoopResponse.CmtBehaviorFactory.CmtBehaviorType.Fm, LoopResponse.CmtBehaviorFactory.CmtBlockName.FmCurrentTrailingEdge);
            CmtConfiguration.Add(LoopResponse.CmtBehaviorFactory.CmtBehaviorType.Ge, LoopResponse.CmtBehaviorFactory.CmtBlockName.GeTransAmp);
            CmtConfiguration.Add(SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBehaviorType.GeArtificialPole,
                                LoopResponse.CmtBehaviorFactory.CmtBlockName.GeArtificialPoleNotPresent);
        }
 
        #endregion

        /// <summary>
        /// Returns true unconditionally; no design state changes it, so the blocks registered in
        /// ConfigureCmtBehaviors are always the ones selected.
        /// </summary>
        public override bool UseCmtBlocks
        {
            get { return true; } // set to false to use linear model
        }

        /// <summary>
        /// Gets the part position in the panel associated with the specified ElementRole,
        /// for this topology.
        /// </summary>
        /// <param name="role">The ElementRole for the part in the class, channelNumber.</param>
        /// <returns>The associated position of the part on the panel.</returns>
        public override int GetPartPositionByRole(int channelNumber, SwitcherPro.BusinessLayer.Design.ElementRoles role)
        {
            // channelNumber is never read, so every channel maps a role to the same position.
            // Roles with no case here, such as MosFETHighSide, CapacitorCompC8 or ResistorCompR5,
            // fall to the default and return -1.
            int enumAsInt = -1;

            // find the position enum.
            switch (role)
            {
                case SwitcherPro.BusinessLayer.Design.ElementRoles.Controller:
                    enumAsInt = (int)ElementPositions.Controller;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorInBulk:
                    enumAsInt = (int)ElementPositions.CapInputBulk;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorInHighFreq:
                    enumAsInt = (int)ElementPositions.CapInputHighFreq;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOTopDivider:
                    enumAsInt = (int)ElementPositions.ResUVLOTop;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOBotDivider:
                    enumAsInt = (int)ElementPositions.ResUVLOBottom;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorBoot:
                    enumAsInt = (int)ElementPositions.CapBoot;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorSlowStart:
                    enumAsInt = (int)ElementPositions.CapSlowStart;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.Inductor:
                    enumAsInt = (int)ElementPositions.Inductor;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorTiming:
                    enumAsInt = (int)ElementPositions.ResistorTiming;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorOutBulk:
                    enumAsInt = (int)ElementPositions.CapOutputBulk;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC7:
                    enumAsInt = (int)ElementPositions.CapCompC7;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC6:
                    enumAsInt = (int)ElementPositions.CapCompC6;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR3:
                    enumAsInt = (int)ElementPositions.ResCompR3;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompTopDivider:
                    enumAsInt = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompBotDivider:
                    enumAsInt = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorOutHighFreq:
                    enumAsInt = (int)ElementPositions.CapOutputHighFreq;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorVINAFilter:
                    enumAsInt = (int)ElementPositions.CapacitorVINAFilter;
                    break;

                default:
                    enumAsInt = -1;
                    break;
            }

            // Every position produced here maps back to the same role in GetRoleByPartPosition,
            // for example CapacitorBoot to 5 and back to CapacitorBoot, so the two switches must
            // be edited as a pair.
            return enumAsInt;
        }

        /// <summary>
        /// Returns the element role corresponding to the specified socket position on the power
        /// stage panel display.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override SwitcherPro.BusinessLayer.Design.ElementRoles GetRoleByPartPosition(int position)
        {
            // 
            // representation of return value.
            //
            if (position < 0) return SwitcherPro.BusinessLayer.Design.ElementRoles.RoleNotDefined;

            // Casting an int to an enum never fails in C#, so an out-of-range value such as 17
            // reaches the switch and throws from the default case. Negative values were already
            // turned away above with RoleNotDefined instead of an exception.
            ElementPositions newPosition = (ElementPositions)position;

            //
            // Prepare return value.
            //
            SwitcherPro.BusinessLayer.Design.ElementRoles retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.RoleNotDefined;
            switch (newPosition)
            {
                case ElementPositions.Controller:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.Controller;
                    break;
                case ElementPositions.CapInputBulk:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.ResUVLOTop:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOTopDivider;
                    break;
                case ElementPositions.ResUVLOBottom:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOBotDivider;
                    break;
                case ElementPositions.CapBoot:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapSlowStart:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.Inductor:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.Inductor;
                    break;
                case ElementPositions.ResistorTiming:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.CapOutputBulk:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapCompC7:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapCompC6:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.ResCompR3:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapacitorVINAFilter:
                    retVal = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorVINAFilter;
                    break;
                default:
                    throw new BusinessLayerException("DesignTPS54320.GetRoleByPartPosition:  Unknown position.");
            }

            return retVal;
        }

        /// <summary>
        /// Gets the default refdes that should be applied to the control socket at the
        /// specified position of the power stage panel.
        /// </summary>
        public override string GetDefaultRefDesByPosition(int position)
        {
            // Enum.IsDefined compares the numeric value against DefaultRefDes, so any int from 0
            // to 16 returns that member's name: position 3 gives "R3" and position 15 gives "R1".
            // Negative or larger values get "NoRefDes" instead of an exception, unlike
            // GetRoleByPartPosition.
            if (Enum.IsDefined(typeof(DefaultRefDes), position))

                return ((DefaultRefDes)position).ToString();

            else
                return "NoRefDes";


        }

        /// <summary>
        /// Gets an array of the sockets that comprise the control circuit of the power stage panel.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            // Enum.GetValues returns the seventeen members as a typed array ordered by value,
            // Controller (0) first and CapacitorVINAFilter (16) last. Callers receive it as a
            // plain Array.
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Gets whether the socket is read only.  Read only sockets are allowed to be display only.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override bool GetSocketReadOnlyInfoByPosition(int position)
        {
            bool retVal = false; // most sockets are not read only.

            // Only the controller socket is read-only; the other sixteen defined positions return
            // false. Positions outside 0 to 16, negatives included, reach the default and throw,
            // so callers should pass values taken from GetElementPositionsEnumerationArray.
            switch ((ElementPositions)position)
            {
                case ElementPositions.CapInputBulk:
                case ElementPositions.CapInputHighFreq:
                case ElementPositions.ResistorTiming:
                case ElementPositions.ResCompR3:
                case ElementPositions.CapBoot:
                case ElementPositions.CapCompC7:
                case ElementPositions.CapSlowStart:
                case ElementPositions.CapOutputHighFreq:
                case ElementPositions.CapOutputBulk:
                case ElementPositions.CapCompC6:
                case ElementPositions.ResUVLOBottom:
                case ElementPositions.ResDividerOutputTop:
                case ElementPositions.ResDividerOutputBottom:
                case ElementPositions.Inductor:
                case ElementPositions.ResUVLOTop:
                case ElementPositions.CapacitorVINAFilter:
                    retVal = false;
                    break;
                case ElementPositions.Controller:
                    retVal = true;
                    break;
                default:
                    throw new BusinessLayerException("DesignTPS54320.GetSocketReadOnlyInfoByPosition:  unknown position=" + position);

            }

            return retVal;
        }

        #region Group Policies

        public override SwitcherPro.BusinessLayer.Enumerations.SocketTypes GetSocketTypeByPosition(int position)
        {
            SwitcherPro.BusinessLayer.Enumerations.SocketTypes socketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.NotDefined;

            // Negative positions skip the switch and, like undefined non-negative ones, return
            // NotDefined, so this lookup never throws. The output-divider top resistor is
            // label-only, while its bottom partner belongs to the Compensation group together with
            // R3, C6 and C7. Those four are the parts
            // SetDesignCompensationComponentsFromFrequenciesTable writes.
            if (position >= 0)
            {
                ElementPositions enumPosition = (ElementPositions)position;

                switch (enumPosition)
                {
                    case ElementPositions.ResistorTiming:
                    case ElementPositions.CapBoot:
                    case ElementPositions.CapSlowStart:
                    case ElementPositions.ResUVLOBottom:
                    case ElementPositions.ResDividerOutputTop:
                    case ElementPositions.ResUVLOTop:
                    case ElementPositions.CapacitorVINAFilter:
                        socketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                        break;
                    case ElementPositions.ResCompR3:
                    case ElementPositions.CapCompC7:
                    case ElementPositions.CapCompC6:
                    case ElementPositions.ResDividerOutputBottom:
                        socketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.Compensation;
                        break;
                    case ElementPositions.Controller:
                    case ElementPositions.CapInputBulk:
                    case ElementPositions.CapInputHighFreq:
                    case ElementPositions.CapOutputHighFreq:
                    case ElementPositions.CapOutputBulk:
                    case ElementPositions.Inductor:
                        socketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.Normal;
                        break;
                    default:
                        socketType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.NotDefined;
                        break;
                }

            }
            return socketType;
        }

        #endregion

        #region Choose Parts

        /// <summary>
        /// Selects the voltage and current ratings of components on switching side of inductance element.
        /// For example, in a Buck this includes the high-side transistor, low-side transistor,  asnd cap in
        /// base on the spec InputSpec.Vinmax and InputSpec.IndSpec.IRMSMax.Max
        /// </summary>
        /// <returns></returns>
        protected override SwitcherPro.BusinessLayer.Design.OperationResult UpdateVoltageCalculations(int channelNumber)
        {
            // only transistors and diodes get called back.
            SwitcherPro.BusinessLayer.Design.Socket mosSocket = this.Channels.getSocket(channelNumber, BusinessLayer.Design.ElementRoles.MosFETHighSide);
            // The slope is written only when a high-side MOSFET is already placed. It is written
            // before the base call, so the base voltage calculations run with 0.00193 in place of
            // the component's previous value. Without a placed part nothing is changed and the
            // base runs unmodified.
            if (mosSocket != null && mosSocket.Component != null)
            {
                // specify higher curve slope for high-side.
                ((SwitcherPro.BusinessLayer.Design.MosFET)this.Channels.getSocketComponent(channelNumber, SwitcherPro.BusinessLayer.Design.ElementRoles.MosFETHighSide)).RdsonSlope25to125degC = 0.00193;
            }

            // The base result is returned unchanged; this override only adjusts the MOSFET slope
            // before handing off.
            return base.UpdateVoltageCalculations(channelNumber);
        }


        protected override SwitcherPro.BusinessLayer.Design.OperationResult CalculateResistorSpecForTimingResistor(int channelNumber)
        {
            SwitcherPro.BusinessLayer.Design.Socket retVal = this.Channels.getSocket(channelNumber, BusinessLayer.Design.ElementRoles.ResistorTiming);
            // IsNeeded is set only when the channel has a timing-resistor socket. Without one, the
            // method reports failure and writes nothing.
            if (retVal != null)
            {
                retVal.Target.IsNeeded = true;
                // This is a power law in the switching frequency divided by 1000, giving kilohms.
                // At 500 kHz, 500^-1.033 ≈ 0.001629, so 60281 × 0.001629 ≈ 98.2 kΩ, about 98,200 Ω
                // after the next line. SetResistorSocket then rounds that to the closest standard
                // 1% value. A higher frequency gives a smaller resistor.
                double newResistance = 60281 * Math.Pow((_DesignSpecToUse.FrequencySwitching / 1000.0),-1.033);
                newResistance *= 1000; // convert kohm to ohm.
                SetResistorSocket(channelNumber,
                    BusinessLayer.Design.ElementRoles.ResistorTiming,
                    newResistance,
                    BusinessLayer.Design.Resistor.SixteenthWatt,
                    BusinessLayer.Enumerations.ToleranceSpecifications.OnePercent,
                    BusinessLayer.Enumerations.StandardValueOptions.FindClosest);

                return new SwitcherPro.BusinessLayer.Design.OperationResult(true, DesignMessageResource.TimingResistorCalculationsComplete);
            }

            return new SwitcherPro.BusinessLayer.Design.OperationResult(false, DesignMessageResource.TimingResistorCalculationsFailed);
        }

        /// <summary>
        /// Sets or updates the compensation components based on the passed frequencyTable
        /// </summary>
        /// <param name="frequencyTable"></param>
        /// <returns></returns>
        public override SwitcherPro.BusinessLayer.Design.OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int channelNumber, SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTable frequencyTable)
        {
            // The calculator comes back already populated for this channel. Only the frequencies
            // found in the table overwrite its values; anything absent keeps the calculator's
            // current figure. Peak output voltage and its reasonable rating are computed once up
            // front and reused for both compensation capacitors.
            SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculator localGainPhaseCalculator = this.RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, channelNumber);
            double peakOutputVoltage = this.CalculatePeakOutputVoltage(channelNumber);
            double capacitorOutputVoltageRating = SwitcherPro.BusinessLayer.Design.Capacitor.FindReasonableVoltageRatingForVoltage(peakOutputVoltage);

            for (int i = 0; i < (frequencyTable.Rows.Count); i++)
            {
                try
                {
                    // Both fields are parsed with the invariant culture, so a Value stored as
                    // "1234.5" reads the same on any locale. A missing column, a DBNull or
                    // non-numeric text throws, and the catch turns that into a failed result. By
                    // that point earlier rows have already updated the calculator, but no socket
                    // has been touched.
                    SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes frequencyType = (SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes)(int.Parse(frequencyTable.Rows[i]["FrequencyType"].ToString(), CultureInfo.InvariantCulture));
                    double freq = double.Parse(Convert.ToString(frequencyTable.Rows[i]["Value"], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

                        // Only FirstPole, FirstZero, SecondPole and FreqCrossOver rows are
                        // applied. Any other type, including the FreqIntCrossOver row that
                        // RetrieveDesignCompensationFrequenciesTable writes, matches no case and
                        // leaves the calculator unchanged.
                        switch (frequencyType)
                        {
                            case SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes.FirstPole:
                                localGainPhaseCalculator.Fp1 = freq;
                                break;
                            case SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes.FirstZero:
                                localGainPhaseCalculator.Fz1 = freq;
                                break;
                            case SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes.SecondPole:
                                localGainPhaseCalculator.Fp2 = freq;
                                break;
                            case SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes.FreqCrossOver:
                                localGainPhaseCalculator.FcrossOver = freq;
                                break;
                        }
                }
                catch
                {
                    return new SwitcherPro.BusinessLayer.Design.OperationResult(false, "Frequency values could not be loaded into design.");
                }
            }

            // Runs the calculator on the loaded frequencies before its R1, R2, R3, C6 and C7 are
            // read below, so this call has to stay ahead of the socket updates.
            localGainPhaseCalculator.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();
            SwitcherPro.BusinessLayer.Design.Socket rSocketTmp = this.Channels.getSocket(channelNumber, BusinessLayer.Design.ElementRoles.ResistorCompTopDivider);
            // The top divider only gets a target (ValueMax and a 1/16 W limit), not a
            // SetResistorSocket call. The bottom divider is rounded to a standard value no larger
            // than R2 (FindSmallerOrEqual), and R3 to the closest standard value.
            rSocketTmp.Target.ValueMax = localGainPhaseCalculator.R1;
            rSocketTmp.Target.WattageMax = SwitcherPro.BusinessLayer.Design.Resistor.SixteenthWatt;
            this.SetResistorSocket(channelNumber, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompBotDivider, localGainPhaseCalculator.R2, BusinessLayer.Design.Resistor.SixteenthWatt, BusinessLayer.Enumerations.ToleranceSpecifications.OnePercent, BusinessLayer.Enumerations.StandardValueOptions.FindSmallerOrEqual);
            this.SetResistorSocket(channelNumber, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR3, localGainPhaseCalculator.R3, BusinessLayer.Design.Resistor.SixteenthWatt, BusinessLayer.Enumerations.ToleranceSpecifications.OnePercent, BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            // The socket lookups assume the channel has C6 and C7 sockets; the same cSocketTmp
            // variable is reused for C7 a few lines down.
            SwitcherPro.BusinessLayer.Design.Socket cSocketTmp = this.Channels.getSocket(channelNumber, BusinessLayer.Design.ElementRoles.CapacitorCompC6);
            cSocketTmp.Target.ValueMax = localGainPhaseCalculator.C6;
            // ValueMax is first set to the raw C6, then replaced by its closest standard value.
            // The voltage limit is the peak output voltage, and the rating target is what
            // FindReasonableVoltageRatingForVoltage derived from it. C7 follows the same three
            // steps.
            cSocketTmp.Target.ValueMax = SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueCapacitor(cSocketTmp.Target.ValueMax, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            cSocketTmp.Target.VoltageMax = peakOutputVoltage;
            cSocketTmp.Target.VoltageRatingTarget = capacitorOutputVoltageRating;
            cSocketTmp = this.Channels.getSocket(channelNumber, BusinessLayer.Design.ElementRoles.CapacitorCompC7);
            cSocketTmp.Target.ValueMax = localGainPhaseCalculator.C7;
            cSocketTmp.Target.ValueMax = SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueCapacitor(cSocketTmp.Target.ValueMax, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            cSocketTmp.Target.VoltageMax = peakOutputVoltage;
            cSocketTmp.Target.VoltageRatingTarget = capacitorOutputVoltageRating;


            // Choose parts for new compensation components.
            SelectCompensationComponents(this._DesignSpecToUse, channelNumber, this._DesignCalcs);

            // Success is reported once SelectCompensationComponents returns; whatever that call
            // returns is not inspected here.
            return new SwitcherPro.BusinessLayer.Design.OperationResult(true, "Frequency Values Loaded into design.");
        }

        public override SwitcherPro.BusinessLayer.Design.OperationResult RetrieveDesignCompensationFrequenciesTable(int channelNumber, ref SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTable frequencyTable)
        {

            // frequencyTable is passed by ref and its existing rows are cleared first, so the
            // caller ends up with exactly the three rows added below. The table must already have
            // FrequencyType, Name, Value and Units columns, or the column lookups throw.
            frequencyTable.Rows.Clear();



            SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculator localGainPhaseCalculator = this.RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, channelNumber);

            // Each placed component overrides the calculator's value. A socket without a component
            // leaves the calculator's own R1, R2, R3, C6 or C7 in place, so the reported
            // frequencies can mix placed parts with calculated values.
            if (this.Channels.getSocketComponent(channelNumber, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompTopDivider) != null)
            {
                localGainPhaseCalculator.R1 = ((SwitcherPro.BusinessLayer.Design.Resistor)this.Channels.getSocketComponent(channelNumber,
                        SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompTopDivider)).Value;
            }
            if (this.Channels.getSocketComponent(channelNumber, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompBotDivider) != null)
            {
                localGainPhaseCalculator.R2 = ((SwitcherPro.BusinessLayer.Design.Resistor)this.Channels.getSocketComponent(channelNumber,
                    SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompBotDivider)).Value;
            }
            if (this.Channels.getSocketComponent(channelNumber, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR3) != null)
            {
                localGainPhaseCalculator.R3 = ((SwitcherPro.BusinessLayer.Design.Resistor)this.Channels.getSocketComponent(channelNumber,
                    SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR3)).Value;
            }
            if (this.Channels.getSocketComponent(channelNumber, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC6) != null)
            {
                localGainPhaseCalculator.C6 = ((SwitcherPro.BusinessLayer.Design.Capacitor)this.Channels.getSocketComponent(channelNumber,
                    SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC6)).Value;
            }
            if (this.Channels.getSocketComponent(channelNumber, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC7) != null)
            {
                localGainPhaseCalculator.C7 = ((SwitcherPro.BusinessLayer.Design.Capacitor)this.Channels.getSocketComponent(channelNumber,
                    SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC7)).Value;
            }

            // Fp1, Fz1 and Fp2 are read only after this call, which takes the component values
            // just assigned.
            localGainPhaseCalculator.CalcPolesNZeroesType2BasedOnComponents();


            double flBound = 0;
            // Fp1 is floored at 1 for the first row: an Fp1 of 0.3 is reported as 1, while 1234.6
            // becomes 1235 after Math.Round. Math.Round without a mode rounds halves to even, so
            // 2.5 becomes 2.
            if (localGainPhaseCalculator.Fp1 < 1)
                flBound = 1;
            else
                flBound = localGainPhaseCalculator.Fp1;

            // The rows are always added in this order. The first row carries the floored Fp1 under
            // the FreqIntCrossOver type, and each Value is rounded to a whole number.
            DataRow tmpRow = frequencyTable.NewRow(); tmpRow["FrequencyType"] = (int)(SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes.FreqIntCrossOver); tmpRow["Name"] = "Int Pole Crossover"; tmpRow["Value"] = Math.Round(flBound); tmpRow["Units"] = "Hz"; frequencyTable.Rows.Add(tmpRow);
            tmpRow = frequencyTable.NewRow(); tmpRow["FrequencyType"] = (int)(SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes.FirstZero); tmpRow["Name"] = "First Zero"; tmpRow["Value"] = Math.Round(localGainPhaseCalculator.Fz1); tmpRow["Units"] = "Hz"; frequencyTable.Rows.Add(tmpRow);
            tmpRow = frequencyTable.NewRow(); tmpRow["FrequencyType"] = (int)(SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes.SecondPole); tmpRow["Name"] = "Second Pole"; tmpRow["Value"] = Math.Round(localGainPhaseCalculator.Fp2); tmpRow["Units"] = "Hz"; frequencyTable.Rows.Add(tmpRow);

            // These three columns are marked read-only once the rows are in place, leaving Value
            // as the only column a consumer of the table can edit.
            frequencyTable.Columns["FrequencyType"].ReadOnly = true;
            frequencyTable.Columns["Name"].ReadOnly = true;
            frequencyTable.Columns["Units"].ReadOnly = true;

            return new SwitcherPro.BusinessLayer.Design.OperationResult(true, "Compensation Frequencies Loaded.");

        }

        protected override SwitcherPro.BusinessLayer.Design.OperationResult CalculateSpecForSlowStartComponentSelection(int channelNumber)
        {
            SwitcherPro.BusinessLayer.Design.OperationResult retVal = new SwitcherPro.BusinessLayer.Design.OperationResult(false, DesignMessageResource.SlowStartCalculationsFailed);
            // Both controller values must be positive, because Vref is a divisor below and the
            // charge current scales the capacitance. Otherwise the result stays failed, with both
            // values appended to its message.
            if (_Controller.Vref > 0 && _Controller.SoftStartChargeCurrentNominal > 0)
            {
                // The soft-start time is picked in three steps. The class default is used unless a
                // positive user entry exists, which is given in microseconds and divided by 1E6.
                // Otherwise a positive _DesignSpecToUse value is used as is. A null user entry
                // makes the lifted > 0 comparison false, so it falls to the _DesignSpecToUse
                // branch.
                double softstart = _DesignSpecDefaults.SoftStartTime;

                // load design specification value, if available.
                if (_DesignSpecUserInput.SoftStartTime > 0 && _DesignSpecUserInput.SoftStartTime != null)
                {
                    if (this._DesignSpecUserInput.SoftStartTime != null)
                    {
                        softstart = _DesignSpecUserInput.SoftStartTime.Value / 1E6;// convert us to secs.
                    }
                }
                else
                {
                    if (this._DesignSpecToUse.SoftStartTime > 0)
                    {
                        softstart = _DesignSpecToUse.SoftStartTime;
                    }
                }

                SwitcherPro.BusinessLayer.Design.Socket retVal2 = this.Channels.getSocket(channelNumber, BusinessLayer.Design.ElementRoles.CapacitorSlowStart);
                if (retVal2 != null)
                {
                    double iss = _Controller.SoftStartChargeCurrentNominal;
                    iss = iss * 1E6; // convert to uA.
                    softstart = softstart * 1000.0; // convert to milli seconds.

                    // Capacitance in nanofarads is µA × ms / V. With a 2 µA charge current, a 4 ms
                    // soft-start and a 0.8 V Vref, 2 × 4 / 0.8 = 10 nF. The next line scales that
                    // to 1E-8 F before it is rounded to the closest standard capacitor.
                    double resultNano = iss * softstart / (_Controller.Vref);
                    resultNano *= 1E-9;
                    retVal2.Target.ValueMax = SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueCapacitor(resultNano, BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
                    // The 12 V rating target and 20% tolerance are fixed and do not depend on the
                    // design's input or output voltage.
                    retVal2.Target.VoltageRatingTarget = 12;
                    retVal2.Target.Tolerance = BusinessLayer.Enumerations.ToleranceSpecifications.TwentyPercent;
                    retVal2.Target.IsNeeded = true;
                    retVal.Success = true;
                    retVal.AddToUserMessage(DesignMessageResource.SlowStartCalculationsComplete);
                }
                else
                {
                    retVal.AddToUserMessage(DesignMessageResource.SlowStartCapacitorUnavailable);
                }
            }
            else
            {
                retVal.AddToUserMessage(DesignMessageResource.SlowStartCalculationsFailed);
                retVal.AddToUserMessage("  Controller.Vref = " + _Controller.Vref);
                retVal.AddToUserMessage("  Controller.SoftStartChargeCurrentNominal = " + _Controller.SoftStartChargeCurrentNominal);
            }

            return retVal;
        }


        /// <summary>
        /// Reverses the slow-start sizing for the placed capacitor. The charge current is taken in
        /// µA and the capacitance in nF, so nF × V / µA gives milliseconds, which are returned as
        /// seconds: 10 × 0.8 / 2 = 4 ms becomes 0.004. It always reads channel 0, and returns NaN
        /// when the charge current is zero or no slow-start capacitor is placed.
        /// </summary>
        protected override double AnalysisCalculateSoftStartNom()
        {
            double iss = _Controller.SoftStartChargeCurrentNominal / 1E-6;

            double vref = _Controller.Vref;

            if (iss == 0)
                return Double.NaN;

            // load design specification value, if available.
            SwitcherPro.BusinessLayer.Design.Capacitor cap_ss = (SwitcherPro.BusinessLayer.Design.Capacitor)this.Channels.getSocketComponent(0, BusinessLayer.Design.ElementRoles.CapacitorSlowStart);

            if (cap_ss == null)
                return Double.NaN;

            double cap_ssuF = cap_ss.Value / 1E-9;

            double resultms = cap_ssuF * vref / iss;

            return resultms * 0.001;

        }



        #endregion

        #region UVLO Specs

        /// <summary>
        /// Sizes both UVLO divider resistors from the controller's UVLOExternalNomStop and
        /// UVLOExternalMinStart, with Ven = 4.5 and Ven_Hyst = 4 as local constants. The
        /// bottom-resistor formula uses the unrounded rt, not the standard value SetResistorSocket
        /// chose. A failure at the bottom step leaves the top resistor already set.
        /// </summary>
        protected override SwitcherPro.BusinessLayer.Design.OperationResult CalculateSpecForUVLOComponentSelection(int channelNumber)
        {
            SwitcherPro.BusinessLayer.Design.OperationResult retVal = new SwitcherPro.BusinessLayer.Design.OperationResult(false, DesignMessageResource.UVLOCalculationsFailed);
            SwitcherPro.BusinessLayer.Design.Controller theController = (SwitcherPro.BusinessLayer.Design.Controller)this.Channels.getSocketComponent(channelNumber, BusinessLayer.Design.ElementRoles.Controller);

            if (theController != null)
            {
                double nomStop = theController.UVLOExternalNomStop;
                double enRising = theController.UVLOExternalMinStart;
                double Ven = 4.5;
                double Ven_Hyst = 4;

                // Range check start voltage, which also verifies that it is pull-up with digital enable (Ven = 0).
                if (enRising > 0)
                {
                    /* SEE DATASHEET:
                 * eq.5:  TPS54320:  Rt = (Von*Vstop/ven_rising - Ven + Ven_Hyst)/(Ip*(1-Von/Ven_Rising) + Ih)
                 * note that Vstot = 0, since Enable = Vin
                 */
                    double numerator = (Ven * nomStop / enRising - Ven_Hyst);
                    double denominator = (Ip * (1 - nomStop / enRising) + Ih);
                    if (denominator != 0)
                    {
                        // Example with nomStop = 3.9 and enRising = 4.2. The ratio is 0.92857 and
                        // the numerator is 4.5 × 0.92857 − 4 = 0.17857. The denominator is 1.15e-6
                        // × 0.07143 + 3.4e-6 = 3.4821e-6, so rt ≈ 51,282 Ω. Any ratio below 4/4.5
                        // ≈ 0.889 makes the numerator, and so rt, negative.
                        double rt = (numerator / denominator);
                        SetResistorSocket(channelNumber, BusinessLayer.Design.ElementRoles.ResistorUVLOTopDivider,
                            rt, BusinessLayer.Design.Resistor.SixteenthWatt, BusinessLayer.Enumerations.ToleranceSpecifications.OnePercent,
                            SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);

                        /* SEE DATASHEET:
                         * eq.6:  TPS54320:  Rb = Rt*Von / ((Ven_Hyst - Ven) + Rt(Ip + Ih))
                         */

                        numerator = rt * nomStop;
                        // Zero only when rt*(Ip+Ih) exactly equals nomStop - Ven_Hyst;
                        // that case is reported to the user instead of dividing.
                        denominator = (Ven_Hyst - nomStop + rt * (Ip + Ih));
                        if (denominator != 0)
                        {
                            // Continuing the example, the numerator is 51,282 × 3.9 ≈ 200,000 and
                            // the denominator is 4 − 3.9 + 51,282 × 4.55e-6 ≈ 0.33333. That gives
                            // rb ≈ 600,000 Ω before standard-value rounding.
                            double rb = numerator / denominator;
                            SetResistorSocket(channelNumber, BusinessLayer.Design.ElementRoles.ResistorUVLOBotDivider,
                                rb, BusinessLayer.Design.Resistor.SixteenthWatt, BusinessLayer.Enumerations.ToleranceSpecifications.OnePercent,
                                SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);


                            // A new successful result replaces retVal, discarding the failure
                            // message it was created with.
                            retVal = new SwitcherPro.BusinessLayer.Design.OperationResult(true, DesignMessageResource.UVLOCalculationsComplete);
                        }
                        else
                        {
                            retVal.AddToUserMessage("Denominator of bottom resistor formula is zero.");
                        }
                    }
                    else
                    {
                        retVal.AddToUserMessage("Denominator of top resistor formula is zero.");
                    }
                }
                else
                {
                    retVal.AddToUserMessage("Voltage En-rising is zero.");
                }



            }
            else
            {
                retVal.AddToUserMessage(DesignMessageResource.ControllerNotSupported);
            }
            return retVal;

        }

        /// <summary>
        /// Solves the top-resistor relation for the start voltage, using the placed top resistor
        /// and the stop voltage from AnalysisCalculateUVLOVinStopNom, then divides by
        /// nomStop/MinStart. With the unrounded rt and rb from the design example it returns
        /// (0.17857 + 4.0) / 0.92857 = 4.5, exactly Ven; standard-value rounding moves it slightly.
        /// A zero MinStart (infinite ratio) or a zero nomStop gives NaN.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStartNom()
        {
            /* SEE DATASHEET:
                 * eq.3:  TPS5430:  VinStart =(Rb*VinStop-Rt*Ih*Rb+Ip*Rt*Rb)/(Rt+Rb)
                 * note that Vstop = 0, since Enable = Vin
                 */

            double nomStop = _Controller.UVLOExternalNomStop;
            double divider = nomStop / (_Controller.UVLOExternalMinStart);

            if (double.IsInfinity(divider) || (divider == 0))
                return Double.NaN;


            // Reads channel 0 only, and the cast expects a resistor to be placed in the top UVLO
            // socket.
            double rt = ((SwitcherPro.BusinessLayer.Design.Resistor)this.Channels.getSocketComponent(0, BusinessLayer.Design.ElementRoles.ResistorUVLOTopDivider)).Value;
            return (rt * (Ip * (1 - divider) + Ih) + this.AnalysisCalculateUVLOVinStopNom()) / divider;

        }

        /// <summary>
        /// For the unrounded design values this reduces exactly to Ven_Hyst: 51,282 × 3.9 / 600,000
        /// + 3.9 − 51,282 × 4.55e-6 = 0.33333 + 3.9 − 0.23333 = 4.0. Both resistors come from
        /// channel 0, and a zero bottom resistance returns NaN before the division.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStopNom()
        {
            double ven = _Controller.UVLOExternalNomStop;
            double rb = ((SwitcherPro.BusinessLayer.Design.Resistor)this.Channels.getSocketComponent(0, BusinessLayer.Design.ElementRoles.ResistorUVLOBotDivider)).Value;
            double rt = ((SwitcherPro.BusinessLayer.Design.Resistor)this.Channels.getSocketComponent(0, BusinessLayer.Design.ElementRoles.ResistorUVLOTopDivider)).Value;

            if (rb == 0)
                return Double.NaN;

            /* SEE DATASHEET:
             * eq.2:  TPS5430:  VinStop = (Rt*Ven/Rb + Ven - Rt*(Ip + Ih))_
             */

            return rt * ven / rb + ven - rt * (Ip + Ih);
        }

        protected override SwitcherPro.BusinessLayer.Design.OperationResult Decouple(int channelNumber)
        {
            // The boot capacitor is 1E-7 F (100 nF) at 20% with the argument 10, and the VINA
            // filter capacitor is 4.7e-6 F at 10% with the argument 12. Neither depends on the
            // channel's specifications, and the method always reports success.
            SelectVirtualCapacitorForRole(channelNumber, BusinessLayer.Design.ElementRoles.CapacitorBoot, Math.Pow(10, -7), 10, BusinessLayer.Enumerations.ToleranceSpecifications.TwentyPercent);
            SelectVirtualCapacitorForRole(channelNumber, BusinessLayer.Design.ElementRoles.CapacitorVINAFilter, 4.7e-6, 12, BusinessLayer.Enumerations.ToleranceSpecifications.TenPercent);

            return new SwitcherPro.BusinessLayer.Design.OperationResult(true, "Standard Parts Selection Complete.");
        }


        #endregion

        #region Compensation

        /// <summary>
        /// Sizes the type-2 compensator for a new design. Failing to get a populated calculator, or
        /// failing its calculation, returns before any socket is written. R3, C6 and C7 are rounded
        /// with FindSmaller, every capacitor call passes the fixed 12 held in outputVoltage, and
        /// the C8 and R5 sockets are given zero values.
        /// </summary>
        protected override SwitcherPro.BusinessLayer.Design.OperationResult CalculateSpecForCompensationSelection(SwitcherPro.BusinessLayer.Design.DesignInput inputsSpec, int channelNumber, SwitcherPro.BusinessLayer.Design.DesignPreference designPreference)
        {
            // time to calculate compensation ouput range
            double outputVoltage = 12;

            // construct an object for volt mode.
            SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculator gpCalc = this.RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, channelNumber);

            // calc new values.
            if (gpCalc == null)
            {
                return new SwitcherPro.BusinessLayer.Design.OperationResult(false, DesignMessageResource.CompensationInitializationFailure);
            }

            SwitcherPro.BusinessLayer.Design.OperationResult volt = gpCalc.CalcType2CompensationValuesForNewDesign();
            if (!volt.Success)
            {
                return new SwitcherPro.BusinessLayer.Design.OperationResult(false, DesignMessageResource.Type2CompensationFailed);
            }
            // refer to document and find the section Brute-Force Compensator
            this.SetResistorSocket(channelNumber, BusinessLayer.Design.ElementRoles.ResistorCompR3, gpCalc.R3, BusinessLayer.Design.Resistor.SixteenthWatt, BusinessLayer.Enumerations.ToleranceSpecifications.OnePercent, BusinessLayer.Enumerations.StandardValueOptions.FindSmaller);
            this.SetCapacitorSocket(channelNumber, BusinessLayer.Design.ElementRoles.CapacitorCompC6, gpCalc.C6, outputVoltage, BusinessLayer.Enumerations.ToleranceSpecifications.TenPercent, BusinessLayer.Enumerations.StandardValueOptions.FindSmaller);
            this.SetCapacitorSocket(channelNumber, BusinessLayer.Design.ElementRoles.CapacitorCompC7, gpCalc.C7, outputVoltage, BusinessLayer.Enumerations.ToleranceSpecifications.TenPercent, BusinessLayer.Enumerations.StandardValueOptions.FindSmaller);
            this.SetCapacitorSocket(channelNumber, BusinessLayer.Design.ElementRoles.CapacitorCompC8, 0, outputVoltage, BusinessLayer.Enumerations.ToleranceSpecifications.TenPercent, BusinessLayer.Enumerations.StandardValueOptions.FindSmaller);
            this.SetResistorSocket(channelNumber, BusinessLayer.Design.ElementRoles.ResistorCompR5, 0, 0, BusinessLayer.Enumerations.ToleranceSpecifications.OnePercent, BusinessLayer.Enumerations.StandardValueOptions.FindSmaller);

            return new SwitcherPro.BusinessLayer.Design.OperationResult(true, DesignMessageResource.CompensationSuccessful);
        }



        #endregion


        #region Advanced

        protected override double CalculateInductorTargetValue(int channelNum, double ioutToUse)
        {
            BusinessLayer.Design.DesignInputChannel channelSpec = _DesignSpecToUse.GetChannel(channelNum);

            // Uses L = Vout(VinMax − Vout) / (VinMax × fswMin × Iout × K), where K is the
            // channel's K factor (0.3 from the constructor for channel 0). Example: Vout 3.3,
            // VinMax 17, 500 kHz and 3 A give 3.3 × 13.7 = 45.21 over 17 × 500,000 × 3 × 0.3 =
            // 7,650,000, about 5.9 µH.
            double newInductanceAdvanced =
                (channelSpec.Vout * (channelSpec.VinMax - channelSpec.Vout)) /
                (channelSpec.VinMax * _DesignCalcs.FrequencySwitchingMin * ioutToUse * this.Channels.getCalculation(channelNum).Kfactor);
            // The value is clamped to the controller's InductanceMin and InductanceMax first, then
            // rounded to a standard inductor no larger than it. A clamped bound that is not itself
            // a standard value therefore ends slightly lower.
            if (_Controller.InductanceMin > newInductanceAdvanced)
                newInductanceAdvanced = _Controller.InductanceMin;
            if (_Controller.InductanceMax < newInductanceAdvanced)
                newInductanceAdvanced = _Controller.InductanceMax;

            newInductanceAdvanced = BusinessLayer.Design.DesignCalculations.FindStandardValueInductor(newInductanceAdvanced, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindSmallerOrEqual);

            return newInductanceAdvanced;
        }

        #endregion

        #region Design Selection Advanced


        protected override SwitcherPro.BusinessLayer.Design.OperationResult SelectCapacitorInputHighFreq(SwitcherPro.BusinessLayer.Design.DesignInput theInputSpec, int channelNumber, SwitcherPro.BusinessLayer.Design.DesignCalculations designCalculations)
        {

            // Ignores the input spec and the calculations passed in and always places the same
            // part-number string in the input high-frequency capacitor socket, with 1 as the final
            // argument.
            return this.SetCapacitorSocket("C3216X5R1E105M", channelNumber, BusinessLayer.Design.ElementRoles.CapacitorInHighFreq, 1);

        }

        #endregion
    }
}
