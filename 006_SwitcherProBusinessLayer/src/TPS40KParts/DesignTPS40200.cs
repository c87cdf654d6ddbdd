/*
 * Adapts the DesignTPS40K design flow to the TPS40200 controller. ElementPositions defines a
 * 24-slot schematic layout, and DefaultRefDes gives each slot its reference designator by matching
 * ordinal. The overridden lookups translate between element roles, slot numbers, designators and
 * socket editing rules. The constructor sets gate drive, gate charge and default wizard
 * specifications and loads the schematic. The calculation overrides write timing RC, slow-start
 * and upper-MOSFET targets into sockets, and the selection overrides then pick parts from those
 * targets or from fixed values in Decouple.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using System.Reflection;
using System.Xml.Schema;
using System.Windows;

using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.Enumerations;

using SwitcherPro.BusinessLayer;
using SwitcherPro2008.DataSets.Core;
using SwitcherPro2008.DataSets;
using JalroBex.ProTools.PartsLibrary;

using SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    public class DesignTPS40200 : DesignTPS40K
    {

        #region Serialization Methods

        /// <summary>
        /// Paired with ElementPositions by ordinal: position 0 (Controller) maps to U1, 14
        /// (MosFetTop) to Q1 and 15 (Inductor) to L1. Reordering or inserting in either enum shifts
        /// every later designator.
        /// </summary>
        public enum DefaultRefDes
        {
            U1, C1, C9, R4, C3, C5, C6, R3, C7, R1, R2, R5, C8, R6, Q1, L1, D1, C10, R8, C2, C4, R9, R10, C11
        }

        /// <summary>
        /// Values 0 to 23 are the slot numbers used by all the position-based overrides below.
        /// GetPartPositionByRole and GetRoleByPartPosition must stay mirror images of each other.
        /// </summary>
        public enum ElementPositions
        {
            Controller, CapInputBulk, CapInputHighFreq, ResTiming, CapTiming, CapSlowStart, CapCompC6, ResCompR3,
            CapCompC7, ResDividerOutputTop, ResDividerOutputBottom, ResCompR5, CapCompC8, ResCurrentSense, MosFetTop,
            Inductor, DiodeRectifier, CapOutputHighFreq, ResCurrentLimit, CapOutputBulk, CapCurrentSense,
            ResCurrentSenseFilter, ResVddFilter, CapVddFilter
        }

        #endregion

        #region Constructor

        public DesignTPS40200()
        {
            //Gate Voltage Behavior WAS initialized in the abstract class
            //to get better handling of virtual methods.

            this.GateVoltageBehaviorHighSide = new GateVoltageClamped(0.00, 8.32, 6.61, 0.046);
            // The high-side and low-side drives get identically parameterized clamped gate-voltage
            // models.
            this.GateVoltageBehaviorLowSide = new GateVoltageClamped(0.00, 8.32, 6.61, 0.046);

            //Initialize Schematic ID
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter MyAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            Nullable<Int32> SchematicID = 0;

            // The schematic ID is found by base part reference and returned through the ref
            // argument. A null result makes the .Value read throw.
            MyAdapter.GetDataByBasePartReference("TPS40200", ref SchematicID);

            _SchematicID = SchematicID.Value;
            LoadSchematicXamlFile();

            // Both gate charge specs are 30 nC (3e-8 C).
            _GateChargeLowerFETSpec = 30 * Math.Pow(10, -9);
            _GateChargeUpperFETSpec = 30 * Math.Pow(10, -9);


            // Set Defult Design Specifications
            _DesignSpecDefaults = new DesignInput(1, 
                                                  DesignPriorities.Efficiency, 
                                                  ElementTypes.CapCeramic,
                                                  false, false, false, false, //only used with h-bridge semantics
                                                  .001, 
                                                  true, 
                                                  25, 
                                                  300000,
                                                  ControllerApplicationTypes.Simple, 
                                                  4.25);

            //Initialize the default channel specifications.
            DesignInputChannel ch = new DesignInputChannel(3.3,
                                                8,
                                                16,
                                                2.5,
                                                0.1,
                                                4,
                                                .01,
                                                .3,
                                                10,
                                                4,
                                                10,
                                                45);

            // Both default objects are built positionally. By the slot labels used in
            // DesignTPS54040, these defaults set a 300000 switching frequency, the frequency the
            // 68.1 kΩ timing resistor comment refers to.
            _DesignSpecDefaults.SetChannel(0, ch);
            _KagrSpec = 0.2;

        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Converts an element role to this layout's slot number, without using ChannelNum. Any
        /// role without a case returns −1, which SelectResistorForTimingResistor treats as the part
        /// not being used.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int position = -1;

            switch (Role)
            {

                case ElementRoles.Controller:
                    position = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    position = (int)ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    position = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.ResistorTiming:
                    position = (int)ElementPositions.ResTiming;
                    break;
                case ElementRoles.CapacitorTiming:
                    position = (int)ElementPositions.CapTiming;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    position = (int)ElementPositions.CapSlowStart;
                    break;
                case ElementRoles.CapacitorCompC6:
                    position = (int)ElementPositions.CapCompC6;
                    break;
                case ElementRoles.ResistorCompR3:
                    position = (int)ElementPositions.ResCompR3;
                    break;
                case ElementRoles.CapacitorCompC7:
                    position = (int)ElementPositions.CapCompC7;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    position = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    position = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.ResistorCompR5:
                    position = (int)ElementPositions.ResCompR5;
                    break;
                case ElementRoles.CapacitorCompC8:
                    position = (int)ElementPositions.CapCompC8;
                    break;
                case ElementRoles.ResistorCurrentSense:
                    position = (int)ElementPositions.ResCurrentSense;
                    break;
                case ElementRoles.MosFETHighSide:
                    position = (int)ElementPositions.MosFetTop;
                    break;
                case ElementRoles.Inductor:
                    position = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.DiodeRectifier:
                    position = (int)ElementPositions.DiodeRectifier;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    position = (int)ElementPositions.CapOutputHighFreq;
                    break;
                case ElementRoles.ResistorCurrentLimit:
                    position = (int)ElementPositions.ResCurrentLimit;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    position = (int)ElementPositions.CapOutputBulk;
                    break;
                case ElementRoles.CapacitorCurrentSense:
                    position = (int)ElementPositions.CapCurrentSense;
                    break;
                case ElementRoles.ResistorCurrentSenseFilter:
                    position = (int)ElementPositions.ResCurrentSenseFilter;
                    break;
                case ElementRoles.ResistorVddFilter:
                    position = (int)ElementPositions.ResVddFilter;
                    break;
                case ElementRoles.CapacitorVddFilter:
                    position = (int)ElementPositions.CapVddFilter;
                    break;
                default:
                    position = -1;
                    break;
            }

            return position;
        }

        /// <summary>
        /// Inverse of GetPartPositionByRole. Casting an int to an enum does not throw in C#, so an
        /// out-of-range Pos such as 24 or −1 passes the try block, falls to the default branch and
        /// returns RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions elRef;

            try
            {
            elRef = (ElementPositions)Pos;
            }
            catch(Exception)
            {
               return ElementRoles.RoleNotDefined;
            }
            

            ElementRoles returnRole = ElementRoles.RoleNotDefined;

            switch (elRef)
            {

                case ElementPositions.CapCompC6:
                    returnRole = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapCompC7:
                    returnRole = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapCompC8:
                    returnRole = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.CapCurrentSense:
                    returnRole = ElementRoles.CapacitorCurrentSense;
                    break;
                case ElementPositions.CapInputBulk:
                    returnRole = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    returnRole = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    returnRole = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    returnRole = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapSlowStart:
                    returnRole = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapTiming:
                    returnRole = ElementRoles.CapacitorTiming;
                    break;
                case ElementPositions.Controller:
                    returnRole = ElementRoles.Controller;
                    break;
                case ElementPositions.DiodeRectifier:
                    returnRole = ElementRoles.DiodeRectifier;
                    break;
                case ElementPositions.Inductor:
                    returnRole = ElementRoles.Inductor;
                    break;
                case ElementPositions.MosFetTop:
                    returnRole = ElementRoles.MosFETHighSide;
                    break;
                case ElementPositions.ResCompR3:
                    returnRole = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResCompR5:
                    returnRole = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.ResCurrentSense:
                    returnRole = ElementRoles.ResistorCurrentSense;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    returnRole = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    returnRole = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResCurrentLimit:
                    returnRole = ElementRoles.ResistorCurrentLimit;
                    break;
                case ElementPositions.ResTiming:
                    returnRole = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.ResCurrentSenseFilter:
                    returnRole = ElementRoles.ResistorCurrentSenseFilter;
                    break;
                case ElementPositions.ResVddFilter:
                    returnRole = ElementRoles.ResistorVddFilter;
                    break;
                case ElementPositions.CapVddFilter:
                    returnRole = ElementRoles.CapacitorVddFilter;
                    break;
                default:
                    returnRole = ElementRoles.RoleNotDefined;
                    break;
            }
            return returnRole;
        }

        public override string GetDefaultRefDesByPosition(int Position)
        {
            // Enum.IsDefined rejects slot numbers outside 0 to 23, so 2 gives "C9" and 30 gives
            // "NoRefDes".
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                return "NoRefDes";
            }
        }

        public override Array GetElementPositionsEnumerationArray()
        {
            // Returns the 24 slot values in declaration order, 0 through 23.
            return Enum.GetValues(typeof(ElementPositions));
        }

        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool returnValue = false;

            // Only the controller slot is read-only; any other value, including an out-of-range
            // one, yields false.
            ElementPositions elRef = (ElementPositions)Pos;

            if (elRef == ElementPositions.Controller)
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
        /// Classifies each slot's editing rule. The C6, C7, C8, R3, R5 and top divider slots return
        /// Compensation, and the bottom divider returns OuputVoltageDivider. The timing,
        /// slow-start, current-sense, current-limit and filter parts return OnlyLabelCanBeChanged.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {

            ElementPositions elRef;
            try
            {
                elRef = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }
            

            SocketTypes returnType = SocketTypes.NotDefined;

            switch (elRef)
            {
                case ElementPositions.CapCompC6:
                    returnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCompC7:
                    returnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCompC8:
                    returnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCurrentSense:
                    returnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapSlowStart:
                    returnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapTiming:
                    returnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResCompR3:
                    returnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResCompR5:
                    returnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResCurrentSense:
                    returnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    returnType = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    returnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResCurrentLimit:
                    returnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResTiming:
                    returnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResVddFilter:
                    returnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResCurrentSenseFilter:
                    returnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapVddFilter:
                    returnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;

                // Controller, input and output capacitors, MosFetTop, Inductor and DiodeRectifier
                // land here. So does any out-of-range Pos, which therefore reports Normal rather
                // than NotDefined.
                default:
                    returnType = SocketTypes.Normal;
                    break;
            }

            return returnType;
        }

        /// <summary>
        /// Returns a fixed gain of 10 whatever the input voltage range.
        /// </summary>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            //Based on current sense emperical testing... value = 10.0046;
            return 10;
        }

        /// <summary>
        /// Picks fixed-value support parts and gathers each sub-step's message into one result. The
        /// values are a VDD filter cap of 0.0001 × 0.001 = 1e-7 F at 50 V, a VDD filter resistor of
        /// 10 Ω at 1/16 W and a current-sense resistor of 0.02 Ω at 0.5 W. The current-sense cap is
        /// 470 pF and the current-sense filter resistor 2 kΩ.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult result = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult fromSub;

            //VddFlter
            fromSub = SelectVirtualCapacitorForRole(0, ElementRoles.CapacitorVddFilter, .0001 * .001, 50.0, ToleranceSpecifications.TenPercent);
            result.AddToUserMessage(fromSub.UserMessage);

            fromSub = SelectVirtualResistorForRole(0, ElementRoles.ResistorVddFilter, 10.0, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            result.AddToUserMessage(fromSub.UserMessage);

            //CurrentSenseFilter
            fromSub = SelectVirtualResistorForRole(0, ElementRoles.ResistorCurrentSense, .02, 0.5, ToleranceSpecifications.FivePercent);
            result.AddToUserMessage(fromSub.UserMessage);

            double dbValueMax = 470 * Math.Pow(10, -12);
            ToleranceSpecifications tolFilter = ToleranceSpecifications.TenPercent;
            // The cap is rated for VinMax plus half the input ripple; VinMax 16 with VinRipple 0.1
            // gives 16.05.
            double dblVoltage = _DesignSpecToUse.GetChannel(0).VinMax + (0.5 * _DesignSpecToUse.GetChannel(0).VinRipple);
            fromSub = SelectVirtualCapacitorForRole(0, ElementRoles.CapacitorCurrentSense, dbValueMax, dblVoltage, tolFilter);
            result.AddToUserMessage(fromSub.UserMessage);

            double dbValue = 2000;
            ToleranceSpecifications toler = ToleranceSpecifications.OnePercent;
            double dbWattage = Resistor.SixteenthWatt;
            fromSub = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCurrentSenseFilter, dbValue, dbWattage, toler);
            // Only this last selection can end the routine early, and its result is merged into
            // the accumulated messages with +=.
            if (!fromSub.Success)
            {
                return result += fromSub;
            }
            result.AddToUserMessage("Current Sense Res Filter Selected.");
            result.AddToUserMessage("Standard Parts Selection Complete.");

            return result;
        }

        
        #endregion


        #region Calculation Methods
        protected override OperationResult CalculateMosFETSpecForUpperFETSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            // The base result is not inspected, and success is reported either way. The base's
            // upper-FET specification is kept, but the socket target is switched away from N-type.
            base.CalculateMosFETSpecForUpperFETSelection(theInputsSpec, ChannelNum, thePrefs);
            Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).Target.UseNTypeFET = false;
            
            return new OperationResult(true, "\nMosFET specifications calculated successfully.");
        }

        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            //This is the timing resistor in TPS40200-8 and 9 only and 
            //valid for 300kHz. 
            
            //The target value for the resistor is 68k.
            Socket timingResistorTarget = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);
            // The resistor is fixed at 68.1 kΩ regardless of the requested frequency; only the
            // capacitor follows FrequencySwitching.
            timingResistorTarget.Target.ValueMax = 68100;
            timingResistorTarget.Target.WattageMax = Resistor.SixteenthWatt;

            // C = 1 / (R × 0.105 × fsw). At 300000 this is 1 / (68100 × 0.105 × 300000) ≈ 4.66e-10
            // F, about 466 pF, before snapping to the closest standard value.
            double calcTimingCapValue = 1 / (timingResistorTarget.Target.ValueMax * .105 * _DesignSpecToUse.FrequencySwitching);

            Socket timingCapacitorTarget = Channels.getSocket(ChannelNum, ElementRoles.CapacitorTiming);
            timingCapacitorTarget.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(calcTimingCapValue, StandardValueOptions.FindClosest); ;
            // Rated as VinMax plus half of VinRipple, then raised to a practical rating by
            // FindReasonableVoltageRatingForVoltage.
            timingCapacitorTarget.Target.VoltageMax = _DesignSpecToUse.GetChannel(ChannelNum).VinMax + (_DesignSpecToUse.GetChannel(ChannelNum).VinRipple * 0.5);
            timingCapacitorTarget.Target.VoltageRatingTarget = Capacitor.FindReasonableVoltageRatingForVoltage(timingCapacitorTarget.Target.VoltageMax);

            return new OperationResult(true, "Timing Resistor/Capacitor specked.");
        }
        #endregion

        #region Part Selection Methods

        /// <summary>
        /// Reads the ValueMax, WattageMax, VoltageMax and Tolerance targets filled in by
        /// CalculateResistorSpecForTimingResistor, which does not set Tolerance. That method has to
        /// run first for the chosen parts to match the calculated values.
        /// </summary>
        protected override OperationResult SelectResistorForTimingResistor(int ChannelNum)
        {
            //First make sure the Resistor is supposed to be used.
            if (GetPartPositionByRole(ChannelNum,ElementRoles.ResistorTiming) != -1)
            {
                //Get the to be plugged into the resistor target, cap target.
                Socket timingResistorTarget = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);

                OperationResult result = SelectVirtualResistorForRole(ChannelNum, 
                                                                      ElementRoles.ResistorTiming, 
                                                                      timingResistorTarget.Target.ValueMax, 
                                                                      timingResistorTarget.Target.WattageMax,
                                                                      timingResistorTarget.Target.Tolerance);
                if (!result.Success)
                {
                    // A failure returns a fresh result, so the sub-selection's own message is
                    // dropped.
                    return new OperationResult(false, "Timing Res Could not be selected.");
                }

                Socket timingCapacitorTarget = Channels.getSocket(ChannelNum, ElementRoles.CapacitorTiming);

                // The capacitor tolerance is fixed at 10% rather than read from its target.
                result = SelectVirtualCapacitorForRole(ChannelNum, 
                                                       ElementRoles.CapacitorTiming, 
                                                       timingCapacitorTarget.Target.ValueMax, 
                                                       timingCapacitorTarget.Target.VoltageMax, 
                                                       ToleranceSpecifications.TenPercent);

                if (!result.Success)
                {
                    return new OperationResult(false, "Timing Cap Could not be selected.");
                }

                return new OperationResult(true, "Timing Components Selected.");
            }
            else
            {
                return new OperationResult(true, "No Timing Resistor Selected.");
            }
        }

        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            double VinBoost;

            // VinBoost is VinMax capped at 8, so VinMax 5 stays 5 and VinMax 16 becomes 8.
            if (_DesignSpecToUse.GetChannel(ChannelNum).VinMax < 8)
            {
                VinBoost = _DesignSpecToUse.GetChannel(ChannelNum).VinMax;
            }
            else
            {
                VinBoost = 8;
            }


            double SlowStartTime;                //Time to get the output voltage up from 4.5
            double SourceResistance;             //Source driving the slow start node.
            double SlowStartCapacitance;
            double lnFive;

            SlowStartTime = _DesignSpecToUse.SoftStartTime;
            SourceResistance = 105000;

            // log10(x) / log10(e) equals ln(x), with x = VinBoost / (VinBoost − 1.4). For VinBoost
            // 8, x ≈ 1.212 and ln x ≈ 0.192. VinBoost must exceed 1.4 for a finite positive
            // result.
            lnFive = Math.Log10(VinBoost / (VinBoost - 1.4)) / Math.Log10(Math.E);

            // C = t / (R × ln x). A SoftStartTime of 0.002 with R = 105000 and ln x ≈ 0.192 gives
            // about 9.9e-8 F before standard-value rounding.
            SlowStartCapacitance = (SlowStartTime / (SourceResistance * lnFive));

            Socket toBeSlowStartCap = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
            toBeSlowStartCap.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(SlowStartCapacitance, StandardValueOptions.FindClosest);
            toBeSlowStartCap.Target.IsNeeded = true;
            // The voltage spec is fixed at 8, the same cap applied to VinBoost, rather than
            // following VinMax.
            toBeSlowStartCap.Target.VoltageMax = 8;

            return new OperationResult(true, "Slow Start Cap Value Calculated.");
        }

        #endregion

    }//Close class
}
