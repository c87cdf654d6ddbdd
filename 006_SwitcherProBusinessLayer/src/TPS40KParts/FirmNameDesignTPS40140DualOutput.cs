/*
 * Defines the TPS40140 two-channel buck design: it numbers every schematic part position, maps
 * each position to a generic element role and a default reference designator, and fills the two
 * design channels with sockets. The constructor picks the gate-drive and output-capacitor models,
 * looks up the schematic by base part reference, and loads two identical channel defaults. The
 * design overrides then set part targets, such as the timing resistor from the switching
 * frequency, the current-limit pair from the chosen inductor, fixed snubber and decoupling parts,
 * and the inductor value from the ripple current. Channel 0 owns every shared part, such as the
 * controller and the timing resistor, while channel 1 holds only the positions listed for it.
 */
using System;
using System.Globalization;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
/// <summary>
/// Design class for the TPS40140 dual output buck controller.<br></br>
/// <br></br>
/// This class is "class TPS40140DualOutput (design)". When the project developed with a new platform,
/// all the places which have FirmName in their name and some code inside
/// should be changed by the developer/owner of the project. The name of the enumerated types
/// inside the file may or may not be needed to be changed. The Firm Name is used to generate custom reports.<br></br>
/// </summary>
public class DesignTPS40140DualOutput : Design.DesignBuck
{
    #region Enums
    /// <summary>
    /// designators of parts on schematic of the FirmName Buck design
    /// </summary>

    public enum ElementPositions
    {
        /// <summary>
        /// Positions must stay contiguous from 0 with no gaps. PopulateSocketsInDesignChannels
        /// loops an index from 0 to the member count and casts that index straight to this enum, so
        /// a gap would shift or skip positions. Channel 1 copies carry a "_2" or "2" suffix.
        /// </summary>
        Controller = 0,
        ResistorCompR3 = 1,
        ResistorCompTopDivider = 2,
        ResistorCompR5 = 3,
        ResistorCurrentLimit = 4,
        ResistorCompR3_2 = 5,
        ResistorPhaseSelect = 6,
        ResistorCompTopDivider_2 = 7,
        ResistorTiming = 8,
        ResistorCompR5_2 = 9,
        ResistorPowerGood = 10,
        ResistorUVLOBotDivider = 11,
        ResistorUVLOTopDivider = 12,
        ResistorByPass = 13,
        Inductor = 14,
        Inductor_2 = 15,
        MosFETHighSide = 16,
        MosFETLowSide = 17,
        MosFETLowSide_2 = 18,
        MosFETHighSide_2 = 19,
        CapacitorCompC6 = 20,
        CapacitorCompC7 = 21,
        CapacitorCompC8 = 22,
        CapacitorCompC8_2 = 23,
        CapacitorCurrentSense_2 = 24,
        CapacitorByPass = 25,
        CapacitorSlowStart = 26,
        CapacitorCurrentSense = 27,
        CapacitorVShare = 28,
        CapacitorOutBulk = 29,
        CapacitorOutHighFreq = 30,
        ResistorSnubber = 31,
        ResistorSnubber_2 = 32,
        CapacitorSnubber = 33,
        /// <summary>
        /// No suffix, but this position is placed in channel 1 only. GetPartPositionByRole returns
        /// it for channel 1 and gives -1 for this role on channel 0.
        /// </summary>
        CapacitorSnubber_2 = 34,
        CapacitorInHighFreq = 35,
        CapacitorInHighFrequency_2 = 36,
        ResistorOutputSenseTop = 37,
        ResistorBoot_2 = 38,
        ResistorCSRT = 39,
        CapacitorCSRT = 40,
        CapacitorOuputBulk_2 = 41,
        CapacitorOutputHighFreq_2 = 42,
        CapacitorOptional5 = 43,
        CapacitorOptional4 = 44,
        CapacitorOptional3 = 45,
        DiodeExtra2 = 46,
        CapacitorVdd = 47,
        CapacitorOptional2 = 48,
        CapacitorOptional1 = 49,
        DiodeExtra1 = 50,
        ResistorBoot = 51,
        CapacitorCompC7_2 = 52,
        CapacitorCompC6_2 = 53,
        CapacitorCSRT_2 = 54,
        ResistorCSRT_2 = 55,
        ResistorCurrentLimitBot = 56,
        ResistorCompBotDivider = 57,
        ResistorOutputSenseBottom = 58,
        ResistorCompBotDivider_2 = 59,
/// <summary>
/// Positions 60 to 67 were numbered after the rest. They are still contiguous, so the index loop
/// reaches them, and each one must also appear in the channel 1 lists of the switch statements.
/// </summary>
ResistorCurrentLimitBot2 = 60,
ResistorCurrentLimit2 = 61,
ResistorUVLOTopDivider2 = 62,
ResistorUVLOBotDivider2 = 63,
ResistorPowerGood2 = 64,
CapacitorSlowStart2 = 65,
/// <summary>
/// Rsns and Rsns2 hold the ResistorCurrentSense role for channels 0 and 1. That resistor is
/// selected with the inductor DCR as its value and a quantity of zero.
/// </summary>
Rsns = 66,
Rsns2 = 67
    }

    /// <summary>
    /// This enumeration is used for generating element default reference designator based on the enum position.
    /// The only difference between this list and ElementPositions are the names are concatenated by the
    /// reference designator of each part. This created uniqueness even when they're not in the ElementPositions list.
    /// </summary>
    public enum DefaultRefDes
    {
        /// <summary>
        /// Each value matches the ElementPositions member with the same number, so a position casts
        /// straight to its designator. For example, 14 is Inductor and gives "L1", and 16 is
        /// MosFETHighSide and gives "Q1". Adding a position means adding a designator with the same
        /// number here, or the lookup returns "NoRefDes".
        /// </summary>
        U1 = 0,
        R3 = 1,
        R7 = 2,
        R5 = 3,
        R13 = 4,
        R24 = 5,
        R23 = 6,
        R22 = 7,
        R14 = 8,
        R20 = 9,
        R6 = 10,
        R31 = 11,
        R27 = 12,
        R17 = 13,
        L1 = 14,
        L2 = 15,
        Q1 = 16,
        Q2 = 17,
        Q6 = 18,
        Q8 = 19,
        C9 = 20,
        C7 = 21,
        C11 = 22,
        C23 = 23,
        C30 = 24,
        C21 = 25,
        C5 = 26,
        C8 = 27,
        C20 = 28,
        C17 = 29,
        C18 = 30,
        R4 = 31,
        R25 = 32,
        C10 = 33,
        C28 = 34,
        C1 = 35,
        C38 = 36,
        R1 = 37,
        R21 = 38,
        R2 = 39,
        C6 = 40,
        C31 = 41,
        C35 = 42,
        C24 = 43,
        C25 = 44,
        C22 = 45,
        D2 = 46,
        C29 = 47,
        C12 = 48,
        C13 = 49,
        D1 = 50,
        R12 = 51,
        C26 = 52,
        C27 = 53,
        C36 = 54,
        R28 = 55,
        R15 = 56,
        R8 = 57,
        R30 = 58,
        R26 = 59,
        R16 = 60,
        R18 = 61,
        R33 = 62,
        R32 = 63,
        R29 = 64,
        C37 = 65,
        /// <summary>
        /// The last two names match their ElementPositions names, so their designators are printed
        /// as "Rsns" and "Rsns2".
        /// </summary>
        Rsns = 66,
Rsns2 = 67
    }
    #endregion
    #region Construction and default functions
    /// <summary>
    /// Builds a ready-to-run default design. Step order matters: _DesignSpecDefaults is created by
    /// SetDefaultInputs before either channel input is stored into it, and the per-channel Kfactor
    /// and gate-charge values are set last.
    /// </summary>
    public DesignTPS40140DualOutput()
    {
        // The high and low sides each get their own TPS40140 gate-voltage object of the same type,
        // not one shared instance.
        GateVoltageBehaviorHighSide =
            new AnalogCalculations.GateVoltage.GateVoltageTPS40140();
        GateVoltageBehaviorLowSide =
            new AnalogCalculations.GateVoltage.GateVoltageTPS40140();

        // Replaces the output bulk capacitor specification with the current-mode SWIFT variant
        // used by this design.
        PartSpecificationCapacitorOutputBulk = new
            PartSpecification.CapacitorSpec.
            PartSpecificationOutputCapacitorCurrentModeSWIFT();

        SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter sta =
        new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();



        // The lookup gets a nullable int by ref that starts at 0. If the adapter leaves it
        // unchanged, schematic ID 0 is stored. If it sets it to null, reading .Value throws
        // InvalidOperationException.
        int? schematicId = new int?(0);
        // The string is the base part reference that selects this design's schematic row.
        sta.GetDataByBasePartReference("TPS40140DualOutput", ref schematicId);
        _SchematicID = schematicId.Value;

        //Load XAML File
        LoadSchematicXamlFile();

        // Must run before the two SetChannel calls, because it replaces _DesignSpecDefaults with a
        // fresh DesignInput object.
        SetDefaultInputs();
        // Each call creates a new DesignInputChannel, so the two channels start with equal values
        // but separate objects. Editing one channel's defaults does not change the other.
        SwitcherPro.BusinessLayer.Design.DesignInputChannel tchannel = SetDesignInputForChannel();
        SwitcherPro.BusinessLayer.Design.DesignInputChannel tchannel2 = SetDesignInputForChannel();
        _DesignSpecDefaults.SetChannel(0, tchannel);
        _DesignSpecDefaults.SetChannel(1, tchannel2);



        // Both channels' calculation objects get the same Kfactor of 0.1. A third channel would
        // need its own line here and a higher channel count.
        Channels.getCalculation(0).Kfactor = 0.1;
        Channels.getCalculation(1).Kfactor = 0.1;

        



        // 50 × 10^-9, which is 50 nC if the value is in coulombs. It is set for the lower and
        // upper FET alike.
        _GateChargeLowerFETSpec = 50.0 * Math.Pow(10.0, -9.0);
        _GateChargeUpperFETSpec = 50.0 * Math.Pow(10.0, -9.0);
    }

    private Design.DesignInputChannel SetDesignInputForChannel()
    {
        // The thirteen literals are positional. Their meaning comes from the parameter order of
        // the DesignInputChannel constructor, so reordering them changes which input each value
        // sets.
        return new Design.DesignInputChannel(1.8, 10, 12, 10, 0.001, 10, 0.01, 0.03, 10, 4, 10, 60,0);
    }
    private void SetDefaultInputs()
    {
        // 300 * 1000 makes the target switching frequency 300000 in Hz. The timing-resistor
        // formula below divides the frequency by 1000 to work in kHz.
        _DesignSpecDefaults = new SwitcherPro.BusinessLayer.Design.DesignInput(
            2, //double VinMin,
            SwitcherPro.BusinessLayer.Enumerations.DesignPriorities.Efficiency, //DesignPriorities Priority,
            SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapCeramic, //CapacitorType CType,
            false, // bool UseLowESROutputCapacitors,
            true, // bool OptimizeSizeOfInputCap,
            true, // bool OptimizeSizeOfOutputCap,
            false, // bool OptimizeForLowestInputRipple,
            .008, //double RippleCurrentFactor, IQ - USE .008
            false, // bool OptimizeSizeOfInductor,
            25, // int TargetOpTemperatureMax,
            300 * 1000, // int FrequencySwitchingTarget,
            SwitcherPro.BusinessLayer.Enumerations.ControllerApplicationTypes.Simple, // ControllerApplicationTypes ControllerApplication,
            2, //double crossoverFrequencyET, // KHz
            2 // dummy value
       );
    }

    #endregion
    #region Design overrides
    /// <summary>
    /// Converts a channel number and a generic role into an ElementPositions index, as an int. It
    /// is the reverse of GetRoleByPartPosition. It returns -1 when the role has no part in that
    /// channel, and for any channel other than 0 or 1.
    /// </summary>
    public override int GetPartPositionByRole(int ChannelNum, Design.ElementRoles Role)
    {
int ret = -1;
// Channel 0 maps every shared part (phase select, timing, bypass, VShare, Vdd, optional capacitors
// and diodes, output sense top) along with its own power-stage parts.
if(ChannelNum == 0)
{
switch (Role)
{
    case Design.ElementRoles.Controller:
        ret = (int)ElementPositions.Controller;
        break;
    case Design.ElementRoles.ResistorCompR3:
        ret = (int)ElementPositions.ResistorCompR3;
        break;
    case Design.ElementRoles.ResistorCompTopDivider:
        ret = (int)ElementPositions.ResistorCompTopDivider;
        break;
    case Design.ElementRoles.ResistorCompR5:
        ret = (int)ElementPositions.ResistorCompR5;
        break;
    case Design.ElementRoles.ResistorCurrentLimit:
        ret = (int)ElementPositions.ResistorCurrentLimit;
        break;
    case Design.ElementRoles.ResistorPhaseSelect:
        ret = (int)ElementPositions.ResistorPhaseSelect;
        break;
    case Design.ElementRoles.ResistorTiming:
        ret = (int)ElementPositions.ResistorTiming;
        break;
    case Design.ElementRoles.ResistorPowerGood:
        ret = (int)ElementPositions.ResistorPowerGood;
        break;
    case Design.ElementRoles.ResistorUVLOBotDivider:
        ret = (int)ElementPositions.ResistorUVLOBotDivider;
        break;
    case Design.ElementRoles.ResistorUVLOTopDivider:
        ret = (int)ElementPositions.ResistorUVLOTopDivider;
        break;
    case Design.ElementRoles.ResistorByPass:
        ret = (int)ElementPositions.ResistorByPass;
        break;
    case Design.ElementRoles.Inductor:
        ret = (int)ElementPositions.Inductor;
        break;
    case Design.ElementRoles.MosFETHighSide:
        ret = (int)ElementPositions.MosFETHighSide;
        break;
    case Design.ElementRoles.MosFETLowSide:
        ret = (int)ElementPositions.MosFETLowSide;
        break;
    case Design.ElementRoles.CapacitorCompC6:
        ret = (int)ElementPositions.CapacitorCompC6;
        break;
    case Design.ElementRoles.CapacitorCompC7:
        ret = (int)ElementPositions.CapacitorCompC7;
        break;
    case Design.ElementRoles.CapacitorCompC8:
        ret = (int)ElementPositions.CapacitorCompC8;
        break;
    case Design.ElementRoles.CapacitorCurrentSense:
        ret = (int)ElementPositions.CapacitorCurrentSense;
        break;
    case Design.ElementRoles.CapacitorByPass:
        ret = (int)ElementPositions.CapacitorByPass;
        break;
    case Design.ElementRoles.CapacitorSlowStart:
        ret = (int)ElementPositions.CapacitorSlowStart;
        break;
    case Design.ElementRoles.CapacitorVShare:
        ret = (int)ElementPositions.CapacitorVShare;
        break;
    case Design.ElementRoles.CapacitorOutBulk:
        ret = (int)ElementPositions.CapacitorOutBulk;
        break;
    case Design.ElementRoles.CapacitorOutHighFreq:
        ret = (int)ElementPositions.CapacitorOutHighFreq;
        break;
    case Design.ElementRoles.ResistorSnubber:
        ret = (int)ElementPositions.ResistorSnubber;
        break;
    case Design.ElementRoles.CapacitorSnubber:
        ret = (int)ElementPositions.CapacitorSnubber;
        break;
    case Design.ElementRoles.CapacitorInHighFreq:
        ret = (int)ElementPositions.CapacitorInHighFreq;
        break;
    case Design.ElementRoles.ResistorOutputSenseTop:
        ret = (int)ElementPositions.ResistorOutputSenseTop;
        break;
    case Design.ElementRoles.ResistorCSRT:
        ret = (int)ElementPositions.ResistorCSRT;
        break;
    case Design.ElementRoles.CapacitorCSRT:
        ret = (int)ElementPositions.CapacitorCSRT;
        break;
    case Design.ElementRoles.CapacitorOptional5:
        ret = (int) ElementPositions.CapacitorOptional5;
        break;
    case Design.ElementRoles.CapacitorOptional4:
        ret = (int) ElementPositions.CapacitorOptional4;
        break;
    case Design.ElementRoles.CapacitorOptional3:
        ret = (int) ElementPositions.CapacitorOptional3;
        break;
    case Design.ElementRoles.CapacitorVdd:
        ret = (int) ElementPositions.CapacitorVdd;
        break;
    case Design.ElementRoles.CapacitorOptional2:
        ret = (int)ElementPositions.CapacitorOptional2;
        break;
    case Design.ElementRoles.CapacitorOptional1:
        ret = (int)ElementPositions.CapacitorOptional1;
        break;
    case Design.ElementRoles.DiodeExtra1:
        ret = (int)ElementPositions.DiodeExtra1;
        break;
    case Design.ElementRoles.DiodeExtra2:
        ret = (int)ElementPositions.DiodeExtra2;
        break;
    case Design.ElementRoles.ResistorBoot:
        ret = (int)ElementPositions.ResistorBoot;
        break;
    case Design.ElementRoles.ResistorCurrentLimitBot:
        ret = (int)ElementPositions.ResistorCurrentLimitBot;
        break;
    case Design.ElementRoles.ResistorCompBotDivider:
        ret = (int)ElementPositions.ResistorCompBotDivider;
        break;
    // The ResistorCurrentSense role does not share its name with a position: it maps to Rsns here
    // and to Rsns2 on channel 1.
    case Design.ElementRoles.ResistorCurrentSense:
        ret = (int)ElementPositions.Rsns;
        break;
    default:
        ret = -1;
        break;
}
 }
else if(ChannelNum == 1)
{
switch (Role)
{
    // There is only one controller, held by channel 0, so channel 1 reports no position for it.
    case Design.ElementRoles.Controller:
        ret = -1;
        break;
    case Design.ElementRoles.ResistorCompR3:
    ret = (int)ElementPositions.ResistorCompR3_2;
    break;
    case Design.ElementRoles.ResistorCompTopDivider:
        ret = (int)ElementPositions.ResistorCompTopDivider_2;
    break;
    case Design.ElementRoles.ResistorCompR5:
    ret = (int)ElementPositions.ResistorCompR5_2;
    break;
    case Design.ElementRoles.ResistorCurrentLimit:
        ret = (int)ElementPositions.ResistorCurrentLimit2;
    break;
    case Design.ElementRoles.ResistorPowerGood:
        ret = (int) ElementPositions.ResistorPowerGood2;
        break;
    case Design.ElementRoles.ResistorUVLOBotDivider:
        ret = (int) ElementPositions.ResistorUVLOBotDivider2;
        break;
    case Design.ElementRoles.ResistorUVLOTopDivider:
        ret = (int) ElementPositions.ResistorUVLOTopDivider2;
        break;
    case Design.ElementRoles.Inductor:
        ret = (int) ElementPositions.Inductor_2;
        break;
    case Design.ElementRoles.MosFETHighSide:
        ret = (int) ElementPositions.MosFETHighSide_2;
        break;
    case Design.ElementRoles.MosFETLowSide:
        ret = (int) ElementPositions.MosFETLowSide_2;
        break;
    case Design.ElementRoles.CapacitorCompC6:
        ret = (int) ElementPositions.CapacitorCompC6_2;
        break;
    case Design.ElementRoles.CapacitorCompC7:
        ret = (int) ElementPositions.CapacitorCompC7_2;
        break;
    case Design.ElementRoles.CapacitorCompC8:
        ret = (int) ElementPositions.CapacitorCompC8_2;
        break;
    case Design.ElementRoles.CapacitorCurrentSense:
        ret = (int) ElementPositions.CapacitorCurrentSense_2;
        break;
    case Design.ElementRoles.CapacitorSlowStart:
        ret = (int) ElementPositions.CapacitorSlowStart2;
        break;
    case Design.ElementRoles.CapacitorOutBulk:
    ret = (int) ElementPositions.CapacitorOuputBulk_2;
    break;
    case Design.ElementRoles.CapacitorOutHighFreq:
    ret = (int) ElementPositions.CapacitorOutputHighFreq_2;
    break;
    case Design.ElementRoles.ResistorSnubber:
    ret = (int) ElementPositions.ResistorSnubber_2;
    break;
    case Design.ElementRoles.CapacitorSnubber:
    ret = (int) ElementPositions.CapacitorSnubber_2;
    break;
    case Design.ElementRoles.CapacitorInHighFreq:
        ret = (int) ElementPositions.CapacitorInHighFrequency_2;
        break;
        case Design.ElementRoles.ResistorCSRT:
        ret = (int) ElementPositions.ResistorCSRT_2;
        break;
    case Design.ElementRoles.CapacitorCSRT:
        ret = (int) ElementPositions.CapacitorCSRT_2;
        break;
    case Design.ElementRoles.ResistorBoot:
        ret = (int)ElementPositions.ResistorBoot_2;
        break;
    case Design.ElementRoles.ResistorCurrentLimitBot:
        ret = (int)ElementPositions.ResistorCurrentLimitBot2;
        break;
    case Design.ElementRoles.ResistorCompBotDivider:
        ret = (int)ElementPositions.ResistorCompBotDivider_2;
        break;
    // This role exists only on channel 1 and uses the unsuffixed position. The matching channel 0
    // lookup falls through to the default -1.
    case Design.ElementRoles.ResistorOutputSenseBottom:
        ret = (int)ElementPositions.ResistorOutputSenseBottom;
        break;
            case Design.ElementRoles.ResistorCurrentSense:
        ret = (int)ElementPositions.Rsns2;
        break;
    default:
        ret = -1;
        break;
}
}
        // ret starts at -1, so a ChannelNum outside 0 and 1 skips both switches and returns -1.
        return ret;
    }

    /// <summary>
    /// Folds both channels' positions onto one role. For example, Inductor (14) and Inductor_2 (15)
    /// both give Design.ElementRoles.Inductor. Every member of ElementPositions has a case here, so
    /// only ints outside 0 to 67 reach RoleNotDefined.
    /// </summary>
    public override Design.ElementRoles GetRoleByPartPosition(int Pos)
    {
        Design.ElementRoles ret;
        try
        {
            // Casting an int to an enum does not check that the value is defined. A value such as
            // 99 passes and is handled by the default branch.
            ElementPositions position = (ElementPositions)Pos;
            switch (position)
            {
                case ElementPositions.Controller:
                    ret = Design.ElementRoles.Controller;
                    break;
                case ElementPositions.ResistorCompR3:
                case ElementPositions.ResistorCompR3_2:
                    ret = Design.ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResistorCompTopDivider:
                case ElementPositions.ResistorCompTopDivider_2:
                    ret = Design.ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResistorCompR5:
                case ElementPositions.ResistorCompR5_2:
                    ret = Design.ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.ResistorCurrentLimit:
                case ElementPositions.ResistorCurrentLimit2:
                    ret = Design.ElementRoles.ResistorCurrentLimit;
                    break;
                case ElementPositions.ResistorPhaseSelect:
                    ret = Design.ElementRoles.ResistorPhaseSelect;
                    break;
                case ElementPositions.ResistorTiming:
                    ret = Design.ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.ResistorPowerGood:
                case ElementPositions.ResistorPowerGood2:
                    ret = Design.ElementRoles.ResistorPowerGood;
                    break;
                case ElementPositions.ResistorUVLOBotDivider:
                case ElementPositions.ResistorUVLOBotDivider2:
                    ret = Design.ElementRoles.ResistorUVLOBotDivider;
                    break;
                case ElementPositions.ResistorUVLOTopDivider:
                case ElementPositions.ResistorUVLOTopDivider2:
                    ret = Design.ElementRoles.ResistorUVLOTopDivider;
                    break;
                case ElementPositions.ResistorByPass:
                    ret = Design.ElementRoles.ResistorByPass;
                    break;
                case ElementPositions.Inductor:
                case ElementPositions.Inductor_2:
                    ret = Design.ElementRoles.Inductor;
                    break;
                case ElementPositions.MosFETHighSide:
                case ElementPositions.MosFETHighSide_2:
                    ret = Design.ElementRoles.MosFETHighSide;
                    break;
                case ElementPositions.MosFETLowSide:
                case ElementPositions.MosFETLowSide_2:
                    ret = Design.ElementRoles.MosFETLowSide;
                    break;
                case ElementPositions.CapacitorCompC6:
                case ElementPositions.CapacitorCompC6_2:
                    ret = Design.ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapacitorCompC7:
                case ElementPositions.CapacitorCompC7_2:
                    ret = Design.ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapacitorCompC8:
                case ElementPositions.CapacitorCompC8_2:
                    ret = Design.ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.CapacitorCurrentSense_2:
                case ElementPositions.CapacitorCurrentSense:
                    ret = Design.ElementRoles.CapacitorCurrentSense;
                    break;
                case ElementPositions.CapacitorByPass:
                    ret = Design.ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.CapacitorSlowStart:
                case ElementPositions.CapacitorSlowStart2:
                    ret = Design.ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapacitorVShare:
                    ret = Design.ElementRoles.CapacitorVShare;
                    break;
                case ElementPositions.CapacitorOutBulk:
                case ElementPositions.CapacitorOuputBulk_2:
                    ret = Design.ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapacitorOutHighFreq:
                case ElementPositions.CapacitorOutputHighFreq_2:
                    ret = Design.ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.ResistorSnubber:
                case ElementPositions.ResistorSnubber_2:
                    ret = Design.ElementRoles.ResistorSnubber;
                    break;
                case ElementPositions.CapacitorSnubber:
                case ElementPositions.CapacitorSnubber_2:
                    ret = Design.ElementRoles.CapacitorSnubber;
                    break;
                case ElementPositions.CapacitorInHighFreq:
                case ElementPositions.CapacitorInHighFrequency_2:
                    ret = Design.ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.ResistorOutputSenseTop:
                    ret = Design.ElementRoles.ResistorOutputSenseTop;
                    break;
                case ElementPositions.ResistorBoot_2:
               case  ElementPositions.ResistorBoot:
                    ret = Design.ElementRoles.ResistorBoot;
                    break;
                    case ElementPositions.ResistorCSRT:
                    case ElementPositions.ResistorCSRT_2:
                    ret = Design.ElementRoles.ResistorCSRT;
                    break;
                case ElementPositions.CapacitorCSRT:
                case ElementPositions.CapacitorCSRT_2:
                    ret = Design.ElementRoles.CapacitorCSRT;
                    break;
                case ElementPositions.CapacitorOptional5:
                    ret = Design.ElementRoles.CapacitorOptional5;
                    break;
                case ElementPositions.CapacitorOptional4:
                    ret = Design.ElementRoles.CapacitorOptional4;
                    break;
                case ElementPositions.CapacitorOptional3:
                    ret = Design.ElementRoles.CapacitorOptional3;
                    break;
                case ElementPositions.CapacitorOptional2:
                    ret = Design.ElementRoles.CapacitorOptional2;
                    break;
                case ElementPositions.CapacitorOptional1:
                    ret = Design.ElementRoles.CapacitorOptional1;
                    break;
                case ElementPositions.DiodeExtra2:
                    ret = Design.ElementRoles.DiodeExtra2;
                    break;
                case ElementPositions.CapacitorVdd:
                    ret = Design.ElementRoles.CapacitorVdd;
                    break;
                case ElementPositions.DiodeExtra1:
                    ret = Design.ElementRoles.DiodeExtra1;
                    break;
        case ElementPositions.ResistorCurrentLimitBot:
        case ElementPositions.ResistorCurrentLimitBot2:
                 ret = Design.ElementRoles.ResistorCurrentLimitBot;
        break;
    case ElementPositions.ResistorCompBotDivider:
        case ElementPositions.ResistorCompBotDivider_2:
        ret = Design.ElementRoles.ResistorCompBotDivider;
        break;
    case ElementPositions.ResistorOutputSenseBottom:
        ret = Design.ElementRoles.ResistorOutputSenseBottom;
        break;
    
     case ElementPositions.Rsns:
     case ElementPositions.Rsns2:
            ret = Design.ElementRoles.ResistorCurrentSense;
        break;

                // PopulateSocketsInDesignChannels skips any position that lands here, so a new
                // position without a case would get no socket.
                default:
                    ret = Design.ElementRoles.RoleNotDefined;
                    break;
            }

            return ret;
        }
        catch
        {
            return Design.ElementRoles.RoleNotDefined;
        }
    }

    /// <summary>
    /// For example, position 37 is defined and returns "R1", while position 68 is not and returns
    /// "NoRefDes".
    /// </summary>
    public override string GetDefaultRefDesByPosition(int Position)
    {
        // Enum.IsDefined accepts the int because it matches the enum's underlying type. Values
        // outside 0 to 67 are rejected here, before the cast.
        if (Enum.IsDefined(typeof(DefaultRefDes), Position))
        {
            return ((DefaultRefDes) Position).ToString(CultureInfo.InvariantCulture);
        }
        return "NoRefDes";
    }

    /// <summary>
    /// Enum.GetValues returns all 68 members sorted by value. Only the Length of this array is used
    /// when the sockets are populated.
    /// </summary>
    public override Array GetElementPositionsEnumerationArray()
    {
        return Enum.GetValues(typeof(ElementPositions));
    }

    /// <summary>
    /// Only position 0, the controller, is marked read-only. Any other value, including undefined
    /// ones, returns false.
    /// </summary>
    public override bool GetSocketReadOnlyInfoByPosition(int Pos)
    {
        bool ret = false;
        ElementPositions p = (ElementPositions)Pos;
        if (p == ElementPositions.Controller)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    /// <summary>
    /// Sorts positions into editing categories: compensation parts, the output-divider bottom
    /// resistors, parts whose label alone may change, and Normal for the rest.
    /// </summary>
    public override Enumerations.SocketTypes GetSocketTypeByPosition(int Pos)
    {
        Enumerations.SocketTypes ret;
        ElementPositions p;
        try
        { p = (ElementPositions)Pos; }
        catch (System.Exception)
        { return Enumerations.SocketTypes.NotDefined; }
        ret = Enumerations.SocketTypes.NotDefined;
        // ret is set to NotDefined first, but every path through the switch assigns it. An
        // undefined position lands in default and comes back as Normal.
        switch (p)
        {
            // The compensation R3, top divider, R5 and C6 to C8 positions of both channels share
            // the Compensation type.
            case ElementPositions.ResistorCompR3:
            case ElementPositions.ResistorCompTopDivider:
            case ElementPositions.ResistorCompR5:
            case ElementPositions.ResistorCompR3_2:
            case ElementPositions.ResistorCompTopDivider_2:
            case ElementPositions.ResistorCompR5_2:
            case ElementPositions.CapacitorCompC6:
            case ElementPositions.CapacitorCompC7:
            case ElementPositions.CapacitorCompC8:
            case ElementPositions.CapacitorCompC8_2:
            case ElementPositions.CapacitorCompC7_2:
            case ElementPositions.CapacitorCompC6_2:
                ret = Enumerations.SocketTypes.Compensation;
                break;
            // Only the two bottom divider resistors of the compensation network get the
            // output-divider type.
            case ElementPositions.ResistorCompBotDivider:
            case ElementPositions.ResistorCompBotDivider_2:
                ret = Enumerations.SocketTypes.OuputVoltageDivider;
                break;
            // Support resistors and capacitors, snubbers, boot resistors, optional capacitors,
            // diodes and both Rsns positions only allow their label to change.
            case ElementPositions.ResistorCurrentLimit:
            case ElementPositions.ResistorPhaseSelect:
            case ElementPositions.ResistorTiming:
            case ElementPositions.ResistorPowerGood:
            case ElementPositions.ResistorUVLOBotDivider:
            case ElementPositions.ResistorUVLOTopDivider:
            case ElementPositions.ResistorByPass:
            case ElementPositions.CapacitorCurrentSense:
            case ElementPositions.CapacitorCurrentSense_2:
            case ElementPositions.CapacitorByPass:
            case ElementPositions.CapacitorSlowStart:
            case ElementPositions.CapacitorVShare:
            case ElementPositions.ResistorSnubber:
            case ElementPositions.ResistorSnubber_2:
            case ElementPositions.CapacitorSnubber:
            case ElementPositions.CapacitorSnubber_2:
            case ElementPositions.ResistorOutputSenseTop:
            case ElementPositions.ResistorBoot_2:
            case ElementPositions.ResistorCSRT:
            case ElementPositions.CapacitorCSRT:
            case ElementPositions.CapacitorOptional5:
            case ElementPositions.CapacitorOptional4:
            case ElementPositions.CapacitorOptional3:
            case ElementPositions.DiodeExtra2:
            case ElementPositions.CapacitorVdd:
            case ElementPositions.CapacitorOptional2:
            case ElementPositions.CapacitorOptional1:
            case ElementPositions.DiodeExtra1:
            case ElementPositions.ResistorBoot:
            case ElementPositions.CapacitorCSRT_2:
            case ElementPositions.ResistorCSRT_2:
                case ElementPositions.ResistorCurrentLimitBot:
                case ElementPositions.ResistorOutputSenseBottom:
                case ElementPositions.ResistorCurrentLimitBot2:
                case ElementPositions.ResistorCurrentLimit2:
                case ElementPositions.ResistorUVLOTopDivider2:
                case ElementPositions.ResistorUVLOBotDivider2:
                case ElementPositions.ResistorPowerGood2:
                case ElementPositions.CapacitorSlowStart2:
                case ElementPositions.Rsns:
                case ElementPositions.Rsns2:
                ret = Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                break;
            // Falling through to here are the controller, both inductors, all four MOSFETs, the
            // input high-frequency capacitors and the output bulk and high-frequency capacitors of
            // both channels.
            default:
                ret = Enumerations.SocketTypes.Normal;
                break;
        }

        return ret;
    }

    /// <summary>
    /// Must agree with the channel indices 0 and 1 used throughout this class and with the two
    /// SetChannel calls in the constructor.
    /// </summary>
    protected override int GetDefualtNumberOfChannels()
    {
        return 2;
    }

    /// <summary>
    /// Creates one socket per defined position and files it under its role in either channel 0 or
    /// channel 1. A channel keeps one socket per role, so each role must come from one position per
    /// channel.
    /// </summary>
    protected override Design.OperationResult PopulateSocketsInDesignChannels
        (Design.Controller Controller)
    {
        Design.OperationResult ret = new
            Design.OperationResult();
        // Only the count is used. The loop index doubles as the position value, which holds only
        // while the enum runs 0 to 67 with no gaps.
        Array values = GetElementPositionsEnumerationArray();
        for (int i = 0; i < values.Length; i++)
        {
            // The role decides the key under which the socket is stored. The position itself
            // travels inside the socket through its constructor argument.
            Design.ElementRoles role = GetRoleByPartPosition(i);
            ElementPositions pos = (ElementPositions)i;
            if (role != Design.ElementRoles.RoleNotDefined)
            {
                Design.Socket socket;
                socket = new Design.Socket(i);



                // This list must match the channel 1 cases of GetPartPositionByRole (27
                // positions). A position listed in only one of the two places would be stored in
                // one channel and looked up in the other.
                switch(pos)
                {
                case ElementPositions.ResistorCompR3_2:
                case ElementPositions.ResistorCompTopDivider_2:
                case ElementPositions.ResistorCompR5_2:
                case ElementPositions.Inductor_2:
                case ElementPositions.MosFETLowSide_2:
                case ElementPositions.MosFETHighSide_2:
                case ElementPositions.CapacitorCompC8_2:
                case ElementPositions.CapacitorCurrentSense_2:
                case ElementPositions.ResistorSnubber_2:
                case ElementPositions.CapacitorSnubber_2:
                case ElementPositions.CapacitorInHighFrequency_2:
                case ElementPositions.ResistorBoot_2:
                case ElementPositions.CapacitorOuputBulk_2:
                case ElementPositions.CapacitorOutputHighFreq_2:
                case ElementPositions.CapacitorCompC7_2:
                case ElementPositions.CapacitorCompC6_2:
                case ElementPositions.CapacitorCSRT_2:
                case ElementPositions.ResistorCSRT_2:
                case ElementPositions.ResistorOutputSenseBottom:
                case ElementPositions.ResistorCompBotDivider_2:
                case ElementPositions.ResistorCurrentLimitBot2:
                case ElementPositions.ResistorCurrentLimit2:
                case ElementPositions.ResistorUVLOTopDivider2:
                case ElementPositions.ResistorUVLOBotDivider2:
                case ElementPositions.ResistorPowerGood2:
                case ElementPositions.CapacitorSlowStart2:
                case ElementPositions.Rsns2:
            // Channel 1 gets the suffixed copies plus ResistorOutputSenseBottom.
            Channels.setSocket(1,role,socket);
            break;
            // Everything not listed, including the controller and the shared support parts, goes
            // to channel 0.
            default:
                    Channels.setSocket(0, role, socket);
                    break;
 }
            }
        }
        // Success is reported unconditionally. No step in the loop sets a failure.
        ret.Success = true;
        return ret;
    }

    /// <summary>
    /// Sets the target for the one timing resistor. ChannelNum is not read: the socket always comes
    /// from channel 0.
    /// </summary>
    protected override Design.OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
    {
        // The socket is used without a null check. It relies on PopulateSocketsInDesignChannels
        // having put the ResistorTiming position into channel 0.
        Design.Socket socket = Channels.getSocket(0,
            Design.ElementRoles.ResistorTiming);
        socket.Target.IsNeeded = true;
        socket.Target.WattageMax = Design.Resistor.SixteenthWatt;

        // Example: at a 300 kHz switching frequency, 39200 * 300^-1.041 is about 104, minus 7 is
        // about 97, and times 1.33 is about 129 kΩ. The result is then snapped to the closest
        // standard resistor value, so the formula takes kHz while the stored frequency is in Hz.
        socket.Target.ValueMax = 1000.0 * 1.33 * (39200 * Math.Pow((_DesignSpecToUse.FrequencySwitching/1000.0), -1.041) - 7);
        // Replaces the computed value with the closest standard resistor value.
        socket.Target.ValueMax = Design.DesignCalculations.FindStandardValueResistor(
            socket.Target.ValueMax, Enumerations.StandardValueOptions.FindClosest);
        return new Design.
            OperationResult(true, "Timing Resistor is selected.");
            
    }

    /// <summary>
    /// Sets targets for both current-limit resistors of one channel from that channel's selected
    /// inductor and its input and output voltages. The inductor must therefore be selected before
    /// this runs. Both results are capped at 1 MΩ and snapped to the closest standard value.
    /// </summary>
    protected override Design.OperationResult CalculateResistorSpecForCurrentLimitResistor(int ChannelNum)
    {
        // The inductor component is fetched twice, once for DCR and once for inductance, and both
        // come from the same channel's socket.
        double DCR = ((Design.Inductor)Channels.getSocketComponent(ChannelNum, Design.ElementRoles.Inductor)).DCR;
        double L = ((Design.Inductor)Channels.getSocketComponent(ChannelNum, Design.ElementRoles.Inductor)).Value;
        double Vin = _DesignSpecToUse.GetChannel(ChannelNum).VinMax;
        double Vout = _DesignSpecToUse.GetChannel(ChannelNum).Vout;
        // Fixed constants used by both formulas. KP and Io appear in the denominators.
        double Le = 30;
        double Vs = 1.8;
        double Vo = 13;
        double KP = 0.5;
        double Vd = 8;
        double Io = 2e-5;
        double RSLIM;
        Design.Socket socket = Channels.getSocket
            (ChannelNum, Design.ElementRoles.ResistorCurrentLimitBot);
        socket.Target.IsNeeded = true;
        socket.Target.WattageMax = Design.Resistor.SixteenthWatt;
        socket.Target.Tolerance =
            Enumerations.ToleranceSpecifications.OnePercent;



         // Example with Vin 12 V, Vout 1.8 V, L 1 µH, DCR 5 mΩ and a 300 kHz switching frequency:
         // the first term is (0.0625 + 0.15) × 0.5 = 0.10625. The ripple term is 5.1e6 × 5e-7 =
         // 2.55, plus 30 gives 32.55, times 0.065 gives 2.116. The sum, 2.222, divided by (1 −
         // 0.5/12) × 2e-5 = 1.917e-5, gives about 116 kΩ.
         RSLIM = ((((1.0 / (2.0 * Vd)) + Vs/Vin) * KP) + DCR * Vo * (((Vin - Vout) / (2.0 * L)) * (Vout / (Vin * _DesignSpecToUse.FrequencySwitching)) + Le)) / ((1 - KP / Vin) * Io);

        // The cap is applied before the standard-value search, so a large result is looked up at 1
        // MΩ.
        if (RSLIM > 1e6) { RSLIM = 1e6; }
        RSLIM = Design.DesignCalculations.FindStandardValueResistor(RSLIM, Enumerations.StandardValueOptions.FindClosest);


        // RSLIM is stored on the ResistorCurrentLimitBot socket, and RSLIMBOT below on the
        // ResistorCurrentLimit socket.
        socket.Target.ValueMax = RSLIM;
        socket = Channels.getSocket(ChannelNum,
            Design.ElementRoles.ResistorCurrentLimit);
        socket.Target.IsNeeded = true;
        socket.Target.WattageMax = Design.Resistor.SixteenthWatt;
        socket.Target.Tolerance =
            Enumerations.ToleranceSpecifications.OnePercent;

        // By operator precedence the second term is (DCR·Vo·(ripple + Le)) / KP × (Vin / Io), not
        // the grouping used for RSLIM. With the same example numbers it gives 0.106 + 4.23 ×
        // 600000, about 2.54 MΩ, which the next line caps at 1 MΩ.
        double RSLIMBOT = (1.0 / (2.0 * Vd) + Vs / Vin) * KP + DCR * Vo * (((Vin - Vout) / (2.0 * L)) * (Vout / (Vin * _DesignSpecToUse.FrequencySwitching)) + Le) / KP * (Vin / Io);
        if (RSLIMBOT > 1e6) { RSLIMBOT = 1e6; }
        RSLIMBOT = Design.DesignCalculations.FindStandardValueResistor(RSLIMBOT, Enumerations.StandardValueOptions.FindClosest);


        // socket was reassigned to the ResistorCurrentLimit socket, so this value lands there.
        socket.Target.ValueMax = RSLIMBOT;
        return new Design.
            OperationResult(true, "Current Limit Resistor Spec Calculated.");
    }

    /// <summary>
    /// The base class selection runs first for this channel. Its OperationResult is dropped, so the
    /// returned result reflects only the ResistorCurrentLimitBot selection.
    /// </summary>
    protected override Design.OperationResult SelectResistorForCurrentLimitResistor
        (int ChannelNum)
    {
        base.SelectResistorForCurrentLimitResistor(ChannelNum);
        return SelectResistorGenericForRole(ChannelNum, Design.ElementRoles.ResistorCurrentLimitBot);
    }

    /// <summary>
    /// Sets fixed snubber targets that do not depend on the output ripple. A channel with no
    /// snubber socket for a role skips that part and still reports success.
    /// </summary>
    protected override Design.OperationResult CalculateSpecForSnubberRCCircuit
        (int ChannelNum, bool Enable)
    {
        double Vout = _DesignSpecToUse.GetChannel(ChannelNum).Vout;
        double Vripple = _DesignSpecToUse.GetChannel(ChannelNum).
            VoRipple / 2;

        Design.ElementRoles role = Design.ElementRoles.CapacitorSnubber;
        Design.Socket socket = Channels.getSocket(ChannelNum, role);
        // getSocket can return null here, and each half of the snubber is checked on its own.
        if (socket != null)
        {
            socket.Target.IsNeeded = true;
            // 3.3 × 10^-9 F, which is 3.3 nF, rated 50 V at 10 %.
            socket.Target.ValueMax = 3.3 * 1.0 * Math.Pow(10.0, -9.0);
            // Setting the minimum equal to the maximum pins the capacitor to exactly 3.3 nF rather
            // than a range.
            socket.Target.ValueMin = socket.Target.ValueMax;
            socket.Target.VoltageMax = 50;
            socket.Target.Tolerance = Enumerations.ToleranceSpecifications.TenPercent;
        }


role = Design.ElementRoles.ResistorSnubber;
        socket = Channels.getSocket(ChannelNum, role);
        if (socket != null)
        {
            socket.Target.IsNeeded = true;
            // A fixed 1 Ω resistor at 1/8 W and 1 %.
            socket.Target.ValueMax = 1;
            socket.Target.WattageMax = 1.0 / 8.0;
            socket.Target.Tolerance = Enumerations.ToleranceSpecifications.OnePercent;
        }

        return new Design.
            OperationResult(true, "Snubber Resistor & Capacitor are calculated.");
    }

    /// <summary>
    /// Returns the inductor's L/DCR time constant divided by 100 ns. For example, 1 µH with 5 mΩ
    /// gives 200 µs, and 200 µs / 100 ns = 2000. A DCR of zero gives positive infinity, or NaN if L
    /// is also zero, following double division.
    /// </summary>
    private double UpdateElement(int ChannelNum)
    {
        Design.Inductor l = (Design.Inductor)Channels.getSocketComponent(ChannelNum, Design.ElementRoles.Inductor);
        return (l.Value / (l.DCR * 100e-9));
    }

    /// <summary>
    /// Models the current sense through the inductor's own DCR. A virtual resistor of that value is
    /// selected at 1 %, and its component quantity is then set to 0.
    /// </summary>
    protected override Design.OperationResult SelectResistorCurrentSense(int ChannelNum)
    {
        Design.Inductor l = (Design.Inductor)Channels.getSocketComponent(ChannelNum, Design.ElementRoles.Inductor);
        Design.OperationResult res =
                SelectVirtualResistorForRole(ChannelNum, Design.ElementRoles.ResistorCurrentSense,
                    l.DCR, 0.065, Enumerations.ToleranceSpecifications.OnePercent);
        // The component is fetched again after selection, so the quantity change applies to the
        // part just placed in the ResistorCurrentSense socket.
        Channels.getSocketComponent(ChannelNum, Design.ElementRoles.ResistorCurrentSense).Quantity = 0;
        return res;
    }

    /// <summary>
    /// Removes the name and value labels of the current-sense resistor on both channels, to match
    /// the zero-quantity part chosen in SelectResistorCurrentSense.
    /// </summary>
    protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
    {
        SchematicNameValueLabelRemove(0,Design.ElementRoles.ResistorCurrentSense);
        SchematicNameValueLabelRemove(1,Design.ElementRoles.ResistorCurrentSense);
    }

    /// <summary>
    /// Removes the schematic handles of the same current-sense resistor on both channels.
    /// </summary>
    protected override void SchematicAddRemoveSpecialHandles()
    {
        SchematicHandleRemoveBasedOnElementRole(0, Design.ElementRoles.ResistorCurrentSense);
        SchematicHandleRemoveBasedOnElementRole(1, Design.ElementRoles.ResistorCurrentSense);
    }

    /// <summary>
    /// Places fixed-value virtual support parts and collects each selection's user message into one
    /// result. Shared parts always go to channel 0, while per-channel parts use ChannelNum. When
    /// this runs for channel 1, the channel 0 shared parts are selected again.
    /// </summary>
    protected override Design.OperationResult Decouple(int ChannelNum)
    {
        Design.OperationResult res = new
            Design.OperationResult(true, "\nDecouple Routine Started.");
        Design.OperationResult res2;

        // The VShare capacitor is 1 µF at 6.3 V and always goes on channel 0.
        res2 = SelectVirtualCapacitorForRole(0,Design.ElementRoles.CapacitorVShare,
            1.0 * Math.Pow(10.0, -6.0), 6.3, Enumerations.ToleranceSpecifications.TenPercent);
        res.AddToUserMessage(res2.UserMessage);
        // Power-good and both UVLO divider resistors are 10 kΩ at 1 % per channel. On channel 1
        // the roles resolve to the positions with the "2" suffix.
        res2 = SelectVirtualResistorForRole(ChannelNum, Design.ElementRoles.ResistorPowerGood,
            10000, 0.065, Enumerations.ToleranceSpecifications.OnePercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualResistorForRole(ChannelNum, Design.ElementRoles.ResistorUVLOBotDivider,
            10000, 0.065, Enumerations.ToleranceSpecifications.OnePercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualResistorForRole(ChannelNum, Design.ElementRoles.ResistorUVLOTopDivider,
            10000, 0.065, Enumerations.ToleranceSpecifications.OnePercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualCapacitorForRole(0,Design.ElementRoles.CapacitorByPass,
        1.0 * Math.Pow(10.0, -6.0), 6.3, Enumerations.ToleranceSpecifications.OnePercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualCapacitorForRole(ChannelNum, Design.ElementRoles.CapacitorCurrentSense,
        0.1 * Math.Pow(10.0, -6.0), 16, Enumerations.ToleranceSpecifications.TenPercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualResistorForRole(0,Design.ElementRoles.ResistorPhaseSelect,
            39000, 0.065, Enumerations.ToleranceSpecifications.OnePercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualCapacitorForRole(0,Design.ElementRoles.CapacitorVdd,
            .1 * Math.Pow(10.0, -6.0), 16, Enumerations.
                ToleranceSpecifications.TenPercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualCapacitorForRole(ChannelNum, Design.ElementRoles.CapacitorSlowStart,
            .022 * Math.Pow(10.0, -6.0), 16, Enumerations.ToleranceSpecifications.OnePercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualResistorForRole(0,Design.ElementRoles.ResistorOutputSenseTop,
            10000, 0.065, Enumerations.ToleranceSpecifications.OnePercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualResistorForRole(ChannelNum, Design.ElementRoles.ResistorOutputSenseBottom,
            10000, 0.065, Enumerations.ToleranceSpecifications.OnePercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualResistorForRole(ChannelNum, Design.ElementRoles.ResistorBoot,
            4.7, 0.065, Enumerations.ToleranceSpecifications.FivePercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualResistorForRole(0,Design.ElementRoles.ResistorByPass,
            4.7, 0.065, Enumerations.ToleranceSpecifications.FivePercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualCapacitorForRole(0,Design.ElementRoles.CapacitorOptional2,
            .1 * Math.Pow(10.0, -6.0), 16, Enumerations.ToleranceSpecifications.TenPercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualCapacitorForRole(0,Design.ElementRoles.CapacitorOptional1,
            .1 * Math.Pow(10.0, -6.0), 16, Enumerations.ToleranceSpecifications.TenPercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualCapacitorForRole(0,Design.ElementRoles.CapacitorOptional3,
            .1 * Math.Pow(10.0, -6.0), 16, Enumerations.ToleranceSpecifications.TenPercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualCapacitorForRole(0,Design.ElementRoles.CapacitorOptional5,
            .1 * Math.Pow(10.0, -6.0), 16, Enumerations.ToleranceSpecifications.TenPercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualCapacitorForRole(0, Design.ElementRoles.CapacitorOptional4,
            4.7 * Math.Pow(10.0, -6.0), 6.3, Enumerations.ToleranceSpecifications.TenPercent);
        res.AddToUserMessage(res2.UserMessage);
        // Both diodes are chosen by a fixed part number on channel 0. Their results are not added
        // to the message.
        SelectDiodeByPartNumber(0,"BAT54HT1", Design.ElementRoles.DiodeExtra1);
        SelectDiodeByPartNumber(0,"BAT54HT1", Design.ElementRoles.DiodeExtra2);
        res2 = SelectVirtualCapacitorForRole(ChannelNum, Design.ElementRoles.CapacitorCSRT,
    1.0 * Math.Pow(10.0, -6.0), 16, Enumerations.ToleranceSpecifications.TenPercent);
        res.AddToUserMessage(res2.UserMessage);
        res2 = SelectVirtualResistorForRole(ChannelNum, Design.ElementRoles.ResistorCSRT,
            10000, 0.065, Enumerations.ToleranceSpecifications.OnePercent);
        res.AddToUserMessage(res2.UserMessage);
        // This line is always appended, whatever the individual selections reported.
        res.AddToUserMessage
        ("Decouple Successful.");
        return res;
    }

    /// <summary>
    /// Picks an inductor value from the ripple-current rule L = Vout·(VinMax − Vout) / (VinMax · f
    /// · ΔI), with ΔI set to 30 % of the given current. The value is kept within the controller's
    /// inductance limits and then rounded down to a standard value.
    /// </summary>
    protected override double CalculateInductorTargetValue(int ChannelNum, double IoutToUse)
    {
        double tempValue;
        Design.DesignInput di = _DesignSpecToUse;
        Design.DesignInputChannel ch = di.GetChannel(ChannelNum);
        // For example, 10 A becomes a 3 A ripple-current target.
        IoutToUse = IoutToUse * 30.0 / 100.0;
        // With Vout 1.8 V, VinMax 12 V, a 300 kHz nominal frequency and 3 A, this is 18.36 /
        // 1.08e7, about 1.7 µH. A current of zero makes the result infinite, which the maximum
        // clamp then brings down to InductanceMax.
        tempValue = (ch.Vout * (ch.VinMax - ch.Vout)) /
                    (ch.VinMax * _DesignCalcs.FrequencySwitchingNom * IoutToUse);
        // The minimum is applied before the maximum, so if the controller's minimum were above its
        // maximum the maximum would win. A Vout equal to VinMax gives zero and is raised to
        // InductanceMin.
        if (_Controller.InductanceMin > tempValue) { tempValue = _Controller.InductanceMin; }
        if (_Controller.InductanceMax < tempValue) { tempValue = _Controller.InductanceMax; }
        //we want the value to be towards the lower side
        tempValue = Design.DesignCalculations.FindStandardValueInductor(tempValue, Enumerations.StandardValueOptions.FindSmallerOrEqual);
        // The value returned is the standard inductor found at or below the clamped target.
        return tempValue;
    }
    #endregion
}

}
