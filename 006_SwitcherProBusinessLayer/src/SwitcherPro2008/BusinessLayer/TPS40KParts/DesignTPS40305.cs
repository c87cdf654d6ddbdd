/*
 * Defines a one-channel buck design for the TPS40305. The constructor looks up the schematic id by
 * part reference, loads the schematic and builds the default inputs. The overrides choose fixed
 * decoupling parts, size the slow-start capacitor from the soft-start time, fix the PWM gain and
 * set the LC target frequency. The rest maps between element roles, position indices, default
 * reference designators and socket types. ElementPositions and DefaultRefDes line up by ordinal,
 * so the ordinal of a position is the shared key for every mapping below.
 */
using System;
using System.Linq;
using SwitcherPro.BusinessLayer.Design;
using System.Globalization;
using Enumerations = SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro2008.BusinessLayer.TPS40KParts
{
    public class DesignTPS40305 : DesignBuck
    {
        /// <summary>
        /// The ordinal of each member is the position index used by GetPartPositionByRole,
        /// GetRoleByPartPosition, GetSocketTypeByPosition and GetDefaultRefDesByPosition.
        /// Reordering or inserting members changes every one of those mappings.
        /// </summary>
        public enum ElementPositions
        {
            Controller,
            CapacitorCompC7,
            ResistorCompR3,
            ResistorCompR5,
            CapacitorBoot,
            MosFETLowSide,
            CapacitorCompC6,
            MosFETHighSide,
            Inductor,
            CapacitorOutHighFreq,
            CapacitorOutBulk,
            CapacitorInHighFreq,
            CapacitorByPass,
            CapacitorSlowStart,
            ResistorCompTopDivider,
            ResistorCompBotDivider,
            CapacitorCompC8,
            ResistorSwitchNode,
            ResistorBoot
        }
        /// <summary>
        /// Matched to ElementPositions by ordinal, and both have 19 members. For example, Inductor
        /// is position 8 and gets L1, CapacitorBoot is 4 and gets C3, ResistorSwitchNode is 17 and
        /// gets R4, and ResistorBoot is 18 and gets R9.
        /// </summary>
        public enum DefaultRefDes
        {
            U1,
            C7,
            R3,
            R5,
            C3,
            Q2,
            C5,
            Q1,
            L1,
            C10,
            C2,
            C9,
            C6,
            Css,
            R1,
            R2,
            C8,
            R4,
            R9
        }
        #region Default Constructor

        /// <summary>
        /// Initialize the TPS40305 Design.
        /// Setup Default Input Values and Super-Class Parameters
        /// and Establish Schematic
        /// </summary>
        public DesignTPS40305()
        {
            //Establish Parameterized Gate Voltage Object for Tps40303
            GateVoltageBehaviorHighSide = new SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage.GateVoltagetps40303();
            // The high-side and low-side gate voltage behaviors use the same type but are separate
            // instances.
            GateVoltageBehaviorLowSide = new SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage.GateVoltagetps40303();

            // Determine SchematicID for this Design.
            SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.SchematicsTableAdapter SchematicsTableAdapters
                = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // The lookup fills this value through the ref argument. The int cast below throws
            // InvalidOperationException if the value is left null, so construction depends on a
            // schematic row existing for "TPS40305".
            int? schematicId = 0;
            SchematicsTableAdapters.GetDataByBasePartReference("TPS40305", ref schematicId);
            _SchematicID = (int)schematicId;

            // Runs only after _SchematicID has been assigned.
            LoadSchematicXamlFile();

            // SetDefaultInputs creates _DesignSpecDefaults, so it must run before SetChannel
            // dereferences that object on the next lines.
            SetDefaultInputs();

            DesignInputChannel dsInCh0 = SetDesignInputForChannel();
            // Only channel 0 is filled, which matches the channel count of 1 set in
            // SetDefaultInputs.
            _DesignSpecDefaults.SetChannel(0, dsInCh0);

            // Both gate charge specs are 30 × 10^-9, which is 3e-8.
            _GateChargeLowerFETSpec = 30 * Math.Pow(10, -9);
            _GateChargeUpperFETSpec = 30 * Math.Pow(10, -9);
        }

        /// <summary>
        /// The LC target is 20 % of the channel's crossover target. For example, a 50,000 Hz
        /// crossover target gives 10,000 Hz. FreqCrossOverTarget must already be set in the channel
        /// calculation before this is called.
        /// </summary>
        protected override double CalculateFrequencyLCTarget(int ChannelNum)
        {
            DesignChannelCalculation calc = Channels.getCalculation(ChannelNum);
            return calc.FreqCrossOverTarget * 0.20;
        }

        /// <summary>
        /// Builds the channel 0 defaults: a 5 V output from a 12 to 14 V input, with the values
        /// placed in the constructor's argument order.
        /// </summary>
        private DesignInputChannel SetDesignInputForChannel()
        {
            return new DesignInputChannel(
                5,                                              //double pVout
                12,                                            //double pVinMin
                14,                                           //double pVinMax
                14,                                           //double pIoutMax
                0.001,                                            //double pTolVout
                10,                                           //double pVripplePercent
                0.01,                                            //double pVinRipplePercent
                0.03,                                            //double pTolVin,
                10,                                             //uint pSoftStartTime
                4,
                10,
                45,
                0
                );
        }

        /// <summary>
        /// Default design-level inputs: one channel, efficiency priority, ceramic capacitors
        /// preferred and a 1,200,000 switching frequency.
        /// </summary>
        private void SetDefaultInputs()
        {
            _DesignSpecDefaults = new DesignInput(
                1,                                              //uint pChannelCount
                Enumerations.DesignPriorities.Efficiency,       //Enumerations.DesignPriorities pDesignPriority      
                Enumerations.ElementTypes.CapCeramic,     //Enumerations.ProTools.ElementTypes pPreferred_Capacitor
                false,                                           //bool use qualified parts only
                true,                                            //bool pIsLCUsed
                true,                                            //bool pIsCompUsed
                false,                                            //bool pSimpleCalculationUsed
                0.008,                                           //double pEstimatedEfficiency
                true,                                           //bool pIgnoreMaxTemperature
                25,                                             //double pTemperatureAmbient
                1200000,                                           //double pFrequencySwitching      
                Enumerations.ControllerApplicationTypes.Simple,    //Enumerations.ProTools.ControllerApplicationTypes pControllerApplications);
                2
            );
        }

        #endregion

        #region DesignCalculations Overrides

        /// <summary>
        ///Selects the standard value decoupling parts not specified on the Typical Application Schematic:
        ///-Cboot (0.1 uF) boot capacitor.
        ///-R4/((*Resistor*)) (3240 ohm) decouples the pulsed output (SW) from the compensation network.
        ///-Bypass capacitor (1 uF).
        ///-R9/((*Resistor*)) (2 ohm) is placed between BOOT (pin 5) and Cboot to damp SW ringing.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            // Starts as a success. Each selection below only appends its user message, so the
            // returned result stays successful whatever the individual selections return.
            OperationResult overAllResult = new OperationResult(true, "\nDecouple Routine Started.");

            //Cboot (0.1 uF)
            //Standard value Parts
            OperationResult opResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, 0.1 * Math.Pow(10, -6), 6.3, Enumerations.ToleranceSpecifications.TenPercent);
            // Records the result of the boot capacitor selection: 0.1 × 10^-6 at 6.3 V with 10 %
            // tolerance.
            overAllResult.AddToUserMessage(opResult.UserMessage);

            //R4/((*Resistor*)) (3240 ohm) decouples the pulsed output (SW) from the compensation network.
            opResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorSwitchNode, 3240, Resistor.SixteenthWatt, Enumerations.ToleranceSpecifications.OnePercent);
            // Records the switch-node resistor selection: 3240 ohm, sixteenth watt, 1 %.
            overAllResult.AddToUserMessage(opResult.UserMessage);

            // Bypass capacitor (1 uF)
            opResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPass, 1 * Math.Pow(10, -6), 10, Enumerations.ToleranceSpecifications.TenPercent);
            // Records the bypass capacitor selection: 1 × 10^-6 at 10 V with 10 % tolerance.
            overAllResult.AddToUserMessage(opResult.UserMessage);

            //R9/((*Resistor*)) (2 ohm) is placed between BOOT (pin 5) and Cboot ( 0.1 uF) to damp SW ringing
            //Standard value Parts
            opResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorBoot, 2, Resistor.SixteenthWatt, Enumerations.ToleranceSpecifications.OnePercent);
            // Records the boot resistor selection: 2 ohm, sixteenth watt, 1 %.
            overAllResult.AddToUserMessage(opResult.UserMessage);

            // The closing message is appended after all four selections have been attempted.
            overAllResult.AddToUserMessage("Standard Parts Selection Complete.");
            return overAllResult;
        }

        /// <summary>
        /// Calculate the Slow Start Capacitor.
        /// First it determines the correct value needed to mitigate input current surge
        /// at startup. Soft Start Slew Rate fixed to 0.8.
        /// Then the algorithm determines what the standard capacitor value closest to 
        /// the desired value.
        /// Based off device datasheet, SS input high threshold is set at 1.275V, and 
        /// SS pin will clamp to approximately 2.5V.
        /// Will select cap for a max voltage of 8V, which is higher than max output voltage.
        /// This is done because the clamped voltage may vary, and input may be higher tha 12V.
        /// </summary>
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            // Fixed charging current of 1e-5, the 10 uA named in the comment.
            const double targetOutputCurrent = 1e-5; //FixCurrent 10uA
            Double ISS;
            // Divisor that turns the soft-start charge into a capacitance.
            const double SSSlewRate = 0.8;
            // Read from the spec in use for this run, not from the defaults.
            Double SSTime = _DesignSpecToUse.SoftStartTime;

            // CSS Value Calculation (refer to TPS40303 Manual )
            ISS = SSTime * targetOutputCurrent;
            Double Css;
            // Worked example: a SoftStartTime of 10 gives ISS = 10 × 1e-5 = 1e-4, and Css = 1e-4 /
            // 0.8 = 1.25e-4. That raw value is then rounded to the closest standard capacitor.
            Css = ISS / SSSlewRate;

            // The socket's Target fields are written first because the selection call below takes
            // the rounded value and the voltage from them.
            Socket s = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
            // this requires a call to the database for the closest standard capacitor value
            s.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(Css, Enumerations.StandardValueOptions.FindClosest);
            // Marks the slow-start capacitor as required for this channel.
            s.Target.IsNeeded = true;
            // Fixed 8 V rating, as the method summary explains.
            s.Target.VoltageMax = 8;

            // The standard value, not the raw Css, is passed as the capacitor value.
            OperationResult opResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorSlowStart, s.Target.ValueMax, s.Target.VoltageMax, Enumerations.ToleranceSpecifications.TenPercent);
            // On failure a fixed message is returned, and the selection call's own message is not
            // passed on.
            if (!opResult.Success)
            {
                return new OperationResult(false, "Slow Start Cap Could not be selected.");
            }
            // A success here means a part was selected at the rounded standard value.
            return new OperationResult(true, "Slow Start Cap Value Calculated and selected.");
        }

        #endregion

        /// <summary>
        /// Returns the constant 6 and uses neither VinMax nor VinMin.
        /// </summary>
        protected override Double CalculateGainOfPWM(Double VinMax, double VinMin)
        {
            return 6;//Error Amplifier is gm*Ro; 
        }

        #region Implement IController

        /// <summary>
        /// Maps each of the 19 roles used by this design to the ordinal of its ElementPositions
        /// member. Any other role gets -1.
        /// </summary>
        public override Int32 GetPartPositionByRole(Int32 ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles Role)
        {
            // -1 is the no-position value returned for unmapped roles.
            Int32 returnInt = -1;
            switch (Role)
            {
                case ElementRoles.Controller:
                    returnInt = (Int32)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorCompC7:
                    returnInt = (Int32)ElementPositions.CapacitorCompC7;
                    break;
                case ElementRoles.ResistorCompR3:
                    returnInt = (Int32)ElementPositions.ResistorCompR3;
                    break;
                case ElementRoles.ResistorCompR5:
                    returnInt = (Int32)ElementPositions.ResistorCompR5;
                    break;
                case ElementRoles.CapacitorByPass:
                    returnInt = (Int32)ElementPositions.CapacitorByPass;
                    break;
                case ElementRoles.CapacitorCompC6:
                    returnInt = (Int32)ElementPositions.CapacitorCompC6;
                    break;
                case ElementRoles.MosFETHighSide:
                    returnInt = (Int32)ElementPositions.MosFETHighSide;
                    break;
                case ElementRoles.Inductor:
                    returnInt = (Int32)ElementPositions.Inductor;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    returnInt = (Int32)ElementPositions.CapacitorOutHighFreq;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    returnInt = (Int32)ElementPositions.CapacitorOutBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    returnInt = (Int32)ElementPositions.CapacitorInHighFreq;
                    break;
                case ElementRoles.CapacitorBoot:
                    returnInt = (Int32)ElementPositions.CapacitorBoot;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    returnInt = (Int32)ElementPositions.ResistorCompTopDivider;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    returnInt = (Int32)ElementPositions.ResistorCompBotDivider;
                    break;
                case ElementRoles.CapacitorCompC8:
                    returnInt = (Int32)ElementPositions.CapacitorCompC8;
                    break;
                case ElementRoles.MosFETLowSide:
                    returnInt = (Int32)ElementPositions.MosFETLowSide;
                    break;
                case ElementRoles.ResistorSwitchNode:
                    returnInt = (Int32)ElementPositions.ResistorSwitchNode;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    returnInt = (Int32)ElementPositions.CapacitorSlowStart;
                    break;
                case ElementRoles.ResistorBoot:
                    returnInt = (Int32)ElementPositions.ResistorBoot;
                    break;
                default:
                    returnInt = -1;
                    break;
            }
            return returnInt;
        }
        /// <summary>
        /// Inverse of GetPartPositionByRole for the same 19 roles.
        /// </summary>
        public override SwitcherPro.BusinessLayer.Design.ElementRoles GetRoleByPartPosition(Int32 Pos)
        {
            ElementPositions EleCase;
            try
            {
                EleCase = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SwitcherPro.BusinessLayer.Design.ElementRoles.RoleNotDefined;
            }
            SwitcherPro.BusinessLayer.Design.ElementRoles role = SwitcherPro.BusinessLayer.Design.ElementRoles.RoleNotDefined;
            // A Pos outside 0 to 18 matches no named case and returns RoleNotDefined through the
            // default branch.
            switch (EleCase)
            {
                case ElementPositions.Controller:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.Controller;
                    break;
                case ElementPositions.CapacitorCompC7:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.ResistorCompR3:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResistorCompR5:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.CapacitorByPass:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.CapacitorCompC6:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.MosFETHighSide:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.MosFETHighSide;
                    break;
                case ElementPositions.Inductor:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.Inductor;
                    break;
                case ElementPositions.CapacitorOutHighFreq:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapacitorOutBulk:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapacitorInHighFreq:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapacitorBoot:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.ResistorCompTopDivider:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResistorCompBotDivider:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.CapacitorCompC8:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.MosFETLowSide:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.MosFETLowSide;
                    break;
                case ElementPositions.ResistorSwitchNode:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorSwitchNode;
                    break;
                case ElementPositions.CapacitorSlowStart:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.ResistorBoot:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorBoot;
                    break;
                default:
                    role = SwitcherPro.BusinessLayer.Design.ElementRoles.RoleNotDefined;
                    break;
            }
            return role;
        }

        public override String GetDefaultRefDesByPosition(Int32 Position)
        {
            // Checks whether Position is an ordinal of DefaultRefDes. For example, 8 returns "L1",
            // while 19 or -1 return "NoRefDes".
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                return "NoRefDes";
            }
        }

        /// <summary>
        /// Enum.GetValues returns the members sorted by value, so the array lists positions 0 to 18
        /// in ordinal order.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Only the Controller socket is read-only. Every other position, including values outside
        /// the enumeration, returns false.
        /// </summary>
        public override Boolean GetSocketReadOnlyInfoByPosition(Int32 Pos)
        {
            Boolean retVal = false;
            ElementPositions EleCase = (ElementPositions)Pos;
            switch (EleCase)
            {
                case ElementPositions.Controller:
                    retVal = true;
                    break;
                default:
                    retVal = false;
                    break;

            }
            return retVal;
        }

        public override Enumerations.SocketTypes GetSocketTypeByPosition(Int32 Pos)
        {
            ElementPositions EleCase;
            try
            {
                EleCase = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return Enumerations.SocketTypes.NotDefined;
            }
            Enumerations.SocketTypes type = Enumerations.SocketTypes.NotDefined;
            // Values outside the enumeration skip every named case and come back Normal through
            // the default branch.
            switch (EleCase)
            {
                case ElementPositions.CapacitorBoot:
                case ElementPositions.CapacitorByPass:
                case ElementPositions.CapacitorSlowStart:
                case ElementPositions.ResistorSwitchNode:
                case ElementPositions.ResistorBoot:
                    // These are the five parts chosen in Decouple and in the slow-start sizing,
                    // where only the label can be changed.
                    type = Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapacitorCompC7:
                case ElementPositions.ResistorCompR3:
                case ElementPositions.ResistorCompR5:
                case ElementPositions.CapacitorCompC6:
                case ElementPositions.ResistorCompTopDivider:
                case ElementPositions.CapacitorCompC8:
                    // The compensation group includes the top divider resistor but not the bottom
                    // one.
                    type = Enumerations.SocketTypes.Compensation;
                    break;
                case ElementPositions.ResistorCompBotDivider:
                    // The bottom divider is the only socket with the output-voltage-divider type.
                    type = Enumerations.SocketTypes.OuputVoltageDivider;
                    break;
                default:
                    // Normal covers the controller, both FETs, the inductor and the input and
                    // output capacitors.
                    type = Enumerations.SocketTypes.Normal;
                    break;
            }
            return type;
        }
        #endregion
    }
}
