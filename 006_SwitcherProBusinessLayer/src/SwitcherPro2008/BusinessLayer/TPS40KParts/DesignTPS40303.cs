/*
 * Specialises the buck design flow for the TPS40303 controller. The constructor installs the
 * gate-voltage behaviour, loads the schematic found by part reference, and sets single-channel
 * default inputs and FET gate-charge limits. The overrides supply part-specific rules for the LC
 * target frequency, the fixed decoupling and boot parts, the soft-start capacitor and a constant
 * PWM gain. DefaultRefDes and ElementPositions use the same integers 0 to 18, so one position
 * names both a reference designator and a role. The lookup methods convert among roles, positions,
 * designators and socket types through those integers.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;

namespace SwitcherPro2008.BusinessLayer.TPS40KParts
{
    /// <summary>
    /// Tps 40303 is a synchronous buck
    /// Assume 5V in is bias rail
    /// TPS40302
    /// </summary>
    public class DesignTPS40303 : DesignBuck
    {
        #region Constructor
        /// <summary>
        /// Reference designators indexed by schematic position. Each value must equal the
        /// ElementPositions member in the same slot (C7 = 1 pairs with CapacitorCompC7 = 1),
        /// because GetDefaultRefDesByPosition casts a position integer straight to this enum.
        /// </summary>
        public enum DefaultRefDes
        {
            U1 = 0,
            C7 = 1,
            R3 = 2,
            R5 = 3,
            C3 = 4,
            Q2 = 5,
            C5 = 6,
            Q1 = 7,
            L1 = 8,
            C10 = 9,
            C2 = 10,
            C9 = 11,
            C6 = 12,
            Css = 13,
            R1 = 14,
            R2 = 15,
            C8 = 16,
            R4 = 17,
            R9 = 18,
        };

        /// <summary>
        /// Integer slot for each element role in this part's schematic. GetPartPositionByRole and
        /// GetRoleByPartPosition convert in both directions, so a role added here needs a case in
        /// both switches.
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0,
            CapacitorCompC7 = 1,
            ResistorCompR3 = 2,
            ResistorCompR5 = 3,
            CapacitorBoot = 4,
            MosFETLowSide = 5,
            CapacitorCompC6 = 6,
            MosFETHighSide = 7,
            Inductor = 8,
            CapacitorOutHighFreq = 9,
            CapacitorOutBulk = 10,
            CapacitorInHighFreq = 11,
            CapacitorByPass = 12,
            CapacitorSlowStart = 13,
            ResistorCompTopDivider = 14,
            ResistorCompBotDivider = 15,
            CapacitorCompC8 = 16,
            ResistorSwitchNode = 17,
            ResistorBoot = 18,
        };

        public DesignTPS40303()
            : base()
        {

            // Both FET sides use the same gate-voltage behaviour type, each through its own
            // instance.
            GateVoltageBehaviorHighSide = new SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage.GateVoltagetps40303();
            GateVoltageBehaviorLowSide = new SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage.GateVoltagetps40303();

            SchematicsTableAdapter TA = new SchematicsTableAdapter();
            int? id = 0;
            // The schematic ID comes back through the ref parameter; if the lookup leaves id null,
            // id.Value throws InvalidOperationException.
            TA.GetDataByBasePartReference("TPS40303", ref id);
            _SchematicID = id.Value;

            LoadSchematicXamlFile();

            // SetDefaultInputs must run before SetChannel because it assigns a new DesignInput to
            // _DesignSpecDefaults; calling it afterwards would drop the channel just set.
            SetDefaultInputs();
            DesignInputChannel InChannel = SetDesignInputForChannel();
            _DesignSpecDefaults.SetChannel(0, InChannel);
            
            // Gate-charge limits of 30 nC for both the low-side and the high-side FET.
            _GateChargeLowerFETSpec = 30.0 * Math.Pow(10, -9);
            _GateChargeUpperFETSpec = 30.0 * Math.Pow(10, -9);
        }

        #endregion


        #region Calculations ---------------------------------------------------

        /// <summary>
        /// Places the LC target at one fifth of the channel's crossover target; for example, a 50
        /// kHz crossover target gives 10 kHz.
        /// </summary>
        protected override double CalculateFrequencyLCTarget(int ChannelNum)
        {
            DesignChannelCalculation calc = Channels.getCalculation(ChannelNum);
            return calc.FreqCrossOverTarget * 0.2;
        }

        #endregion


        /// <summary>
        /// Builds the channel 0 defaults that the constructor hands to SetChannel(0, ...);
        /// arguments follow the labelled order.
        /// </summary>
        private DesignInputChannel SetDesignInputForChannel()
        {
            return new DesignInputChannel(5,//Vout
                12,//Vinmax
                14,//Vinnominal
                14,//Vinmin
                0.001,//AmountofRippleCurrentperSwitchingCycle
                10,//IoutMax
                0.01,//OuputCurrentMinimum
                0.03,//EfficiencyTarget
                10,//Transient current step
                4,//Transient voltage step
                10,//GateChargeUpper
                45,//TemperatureBoard
                0//VoutRipple as a percentage of Vout
                );
        }

        /// <summary>
        /// Assigns a new one-channel DesignInput at 300 kHz switching with ceramic preference and a
        /// PWM linearization gain of 2.0; any channel set on the previous object is lost.
        /// </summary>
        private void SetDefaultInputs()
        {
            _DesignSpecDefaults = new DesignInput(1,//fixed
                DesignPriorities.Efficiency,//Design Priority
                ElementTypes.CapCeramic,//Elements preferrence
                false,//is there an output UVLO
                true,//Thermal Concerns
                true,//badges( ie need a particular manufacturer, size, thickness, height)
                false,//Cost or BOM are concerned
                +0.008,//Load Step Voltage
                true,//Slow Start
                25,//TemperatureAmbient
                300000,//FrequencySwitching
                ControllerApplicationTypes.Simple,//Needs to be set at the right time, we dont use this so set it to simple
                2.0//input PWM linearization gain
                );
        }


        /// <summary>
        /// Picks fixed-value virtual parts: a 0.1 µF 6.3 V boot capacitor, a 3.24 kΩ switch-node
        /// resistor, a 1 µF 10 V bypass capacitor and a 2 Ω boot resistor. The returned result is
        /// always successful; the outcome of each selection appears only in the accumulated user
        /// message.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult result;
            result = new OperationResult(true, "\nDecouple Routine Started.");

            //C3---------------------------------------
            OperationResult res = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, 0.1 * Math.Pow(10, -6), 6.3,
                ToleranceSpecifications.TenPercent);
            // Only the message of each sub-result is carried into the combined result, not its
            // Success flag.
            result.AddToUserMessage(res.UserMessage);

            //R4-------------------
            res = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorSwitchNode, 3.24e3, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent
                );
            result.AddToUserMessage(res.UserMessage);

            //C6
            res = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPass, Math.Pow(10, -6), 10.0, ToleranceSpecifications.TenPercent);
            result.AddToUserMessage(res.UserMessage);

            //R9
            res = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorBoot, 2.0, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            result.AddToUserMessage(res.UserMessage);

            result.AddToUserMessage("Standard Parts Selection Complete.");
            return result;
        }
        
         /// <summary>
         /// Sizes the soft-start capacitor from C = I·t/V with a 10 µA charge current. For example,
         /// a SoftStartTime of 0.004 gives 0.004 × 10e-6 / 0.8 = 50 nF, which is then rounded to
         /// the closest standard value.
         /// </summary>
         protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            //Css---------------------------------------
            double chargeCurrent = 10.0e-6;//soft start charge current
            double cap;
            double voltageToCharge = 0.8;//pg 19 of data sheet, 800mv is the voltage to which the cap needs to charge.
            double ssTime = _DesignSpecToUse.SoftStartTime;
            //I= Cdv/dt
            // C = I dt /dv
            cap = (ssTime * chargeCurrent) / voltageToCharge;
            Socket s = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
            // The rounded standard value and an 8 V rating are written to the socket target, and
            // those same target values are passed to the virtual selection.
            s.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(cap, StandardValueOptions.FindClosest);
            s.Target.IsNeeded = true;
            s.Target.VoltageMax = 8.0;
            OperationResult res = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorSlowStart, s.Target.ValueMax, s.Target.VoltageMax, ToleranceSpecifications.TenPercent);
            // A failed selection returns a failure with its own fixed text; the sub-result's
            // message is not passed on.
            if (!res.Success)
            {
                return new OperationResult(false, "Slow Start Cap Could not be selected.");
            }
            return new OperationResult(true, "Slow Start Cap Value Calculated and selected.");
  
        }

        #region R1,R2 Calcs-----------------------------------------------

        /// <summary>
        /// Ignores both Vin arguments and returns the constant 6.0 whatever the input range.
        /// </summary>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            return 6.0;//6.0/Vin where Vin is in volts is the gain of the PWM - we need an average Vin to calculate this number
        }

        
        #endregion




        /// <summary>
        /// Maps a role to its ElementPositions integer; ChannelNum is not used. Any role without a
        /// case, such as a UVLO divider role, gives -1.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int Pos = -1;
            switch (Role)
            {
                case ElementRoles.Controller:
                    Pos = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorCompC7:
                    Pos = (int)ElementPositions.CapacitorCompC7;
                    break;
                case ElementRoles.ResistorCompR3:
                    Pos = (int)ElementPositions.ResistorCompR3;
                    break;
                case ElementRoles.ResistorCompR5: 
                    Pos = (int)ElementPositions.ResistorCompR5;
                    break;
                case ElementRoles.CapacitorByPass:
                    Pos = (int)ElementPositions.CapacitorByPass;
                    break;
                case ElementRoles.CapacitorCompC6:
                    Pos = (int)ElementPositions.CapacitorCompC6;
                    break;
                case ElementRoles.MosFETHighSide:
                    Pos = (int)ElementPositions.MosFETHighSide;
                     break;                	
                case ElementRoles.Inductor:
                    Pos = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    Pos = (int)ElementPositions.CapacitorOutHighFreq;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    Pos = (int)ElementPositions.CapacitorOutBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    Pos = (int)ElementPositions.CapacitorInHighFreq;
                    break;
                case ElementRoles.CapacitorBoot:
                    Pos = (int)ElementPositions.CapacitorBoot;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    Pos = (int)ElementPositions.ResistorCompTopDivider;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    Pos = (int)ElementPositions.ResistorCompBotDivider;
                    break;
                case ElementRoles.CapacitorCompC8:
                    Pos = (int)ElementPositions.CapacitorCompC8;
                    break;
                case ElementRoles.MosFETLowSide:
                    Pos = (int)ElementPositions.MosFETLowSide;
                    break;
                case ElementRoles.ResistorSwitchNode:
                    Pos = (int)ElementPositions.ResistorSwitchNode ;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    Pos = (int)ElementPositions.CapacitorSlowStart;
                    break;
                case ElementRoles.ResistorBoot:
                    Pos = (int)ElementPositions.ResistorBoot;
                    break;
                default:
                    Pos = -1;
                    break;
            }
            return Pos;
        }

        /// <summary>
        /// Inverse of GetPartPositionByRole. An integer with no matching ElementPositions member,
        /// such as 19 or -1, reaches the default case and yields RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions test;
            ElementRoles role;
            try
            {
                test = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }

            role = ElementRoles.RoleNotDefined;
            switch (test)
            {
                case ElementPositions.Controller:
                    role = ElementRoles.Controller;
                    break;
                case ElementPositions.CapacitorCompC7:
                    role = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.ResistorCompR3:
                    role = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResistorCompR5:
                    role = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.CapacitorByPass:
                    role = ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.CapacitorCompC6:
                    role = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.MosFETHighSide:
                    role = ElementRoles.MosFETHighSide;
                    break;
                case ElementPositions.Inductor:
                    role = ElementRoles.Inductor;
                    break;
                case ElementPositions.CapacitorOutHighFreq:
                    role = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapacitorOutBulk:
                    role = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapacitorInHighFreq:
                    role = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapacitorBoot:
                    role = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.ResistorCompTopDivider:
                    role = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResistorCompBotDivider:
                    role = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.CapacitorCompC8:
                    role = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.MosFETLowSide:
                    role = ElementRoles.MosFETLowSide;
                    break;
                case ElementPositions.ResistorSwitchNode:
                    role = ElementRoles.ResistorSwitchNode;
                    break;
                case ElementPositions.CapacitorSlowStart:
                    role = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.ResistorBoot:
                    role = ElementRoles.ResistorBoot;
                    break;
                default:
                    role = ElementRoles.RoleNotDefined;
                    break;
            }
            return role;
        }

        /// <summary>
        /// Returns the DefaultRefDes member name for the position; for example, 13 gives "Css".
        /// Integers outside 0 to 18 give "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            if (!Enum.IsDefined(typeof(DefaultRefDes), Position)) return "NoRefDes";
            return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns all ElementPositions values, 0 through 18 in ascending order, as an Array of the
        /// enum type.
        /// </summary>
        public override System.Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Only the controller socket, position 0, is read-only; every other integer, including
        /// values outside the enum, gives false.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool flag = false;
            ElementPositions Position = (ElementPositions)Pos;
            if (Position == ElementPositions.Controller)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Classifies each socket by how it may be edited; an integer outside the enum matches no
        /// case and is reported as Normal.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions pos;
            SocketTypes SocketType;
            try
            {
                pos = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }
            SocketType = SocketTypes.NotDefined;
            switch (pos)
            {
                // These five positions are exactly the parts that Decouple and
                // CalculateSpecForSlowStartComponentSelection fill with fixed or computed values,
                // so only their labels may change.
                case ElementPositions.CapacitorBoot:
                case ElementPositions.CapacitorByPass:
                case ElementPositions.CapacitorSlowStart:
                case ElementPositions.ResistorSwitchNode:
                case ElementPositions.ResistorBoot:
                     SocketType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                // The compensation network parts and the top feedback divider are grouped as
                // Compensation.
                case ElementPositions.CapacitorCompC7:
                case ElementPositions.ResistorCompR3:
                case ElementPositions.ResistorCompR5:
                case ElementPositions.CapacitorCompC6:
                case ElementPositions.ResistorCompTopDivider:
                case ElementPositions.CapacitorCompC8:
                    SocketType = SocketTypes.Compensation;
                    break;
                // The bottom divider is classed separately from the top one, as
                // OuputVoltageDivider.
                case ElementPositions.ResistorCompBotDivider:
                    SocketType = SocketTypes.OuputVoltageDivider;
                    break;
                // The controller, both FETs, the inductor and the input and output capacitors stay
                // Normal.
                default:
                    SocketType = SocketTypes.Normal;
                    break;
            }
            return SocketType;
        }
    }
}
