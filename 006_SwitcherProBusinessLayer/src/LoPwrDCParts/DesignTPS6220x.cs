/*
 * Designs a small buck converter for one controller family by filling a fixed set of eight
 * sockets: controller, input capacitor, inductor, output capacitor, and an optional feedback
 * network of two resistors and two capacitors. The constructor looks up the schematic ID in the
 * database, loads the schematic, and sets the default design inputs. The engine then calls the
 * spec, selection, analysis and table methods. Most of them branch on the controller type: only
 * ControllerTypes.TPS62200 gets a sized feedback network, and every other type gets empty
 * placeholder parts. CalculateSpecForCompensationSelection fills private fields that
 * SelectCompensationComponents reads, so it must run first.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro2008.DataSets.Core;
using  SwitcherPro2008.DataSets.Core.ElementDataSetTableAdapters;
using SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters;
using JalroBex.ProTools.Elements;
using Capacitor = SwitcherPro.BusinessLayer.Design.Capacitor;
using Inductor = SwitcherPro.BusinessLayer.Design.Inductor;
using SchematicsTableAdapter = SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.SchematicsTableAdapter;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS6220x : DesignLoPwrDC
    {
        /// <summary>
        /// Target capacitance for the top feedback capacitor. It is written by
        /// CalculateSpecForCompensationSelection and read by SelectCompensationComponents. There is
        /// one field per instance, not one per channel, so the last channel calculated overwrites
        /// it. Until the calculation runs it holds 0.0.
        /// </summary>
        private double CapacitorDividerFeedbackTopValue;
        private double CapacitorDividerFeedbackBotValue;
        /// <summary>
        /// Voltage the feedback capacitors are specified for, equal to Vout plus half the output
        /// ripple. The bottom capacitor is given the same value.
        /// </summary>
        private double CapacitorDividerFeedbackTopVoltage;
        private double CapacitorDividerFeedbackBotVoltage;

        #region Constructor
        /// <summary>
        /// Runs a database query through SchematicsTableAdapter, so building a design needs the
        /// database to be reachable. It also loads the schematic file and fills _DesignSpecDefaults
        /// for channel 0 only.
        /// </summary>
        public DesignTPS6220x():base()
        {

            //Initiate the Gate Behaviors for the High and Low Side Switches
            GateVoltageBehaviorHighSide = new GateVoltageIsVin(0.0);
            // Both switches use the same gate-voltage behaviour, each built with an argument of
            // 0.0.
            GateVoltageBehaviorLowSide = new GateVoltageIsVin(0.0);

            // Only the top divider resistor gets a default value (470000 ohms). The bottom default
            // is left null.
            ResistorDividerBotValueDefault = null;
            ResistorDividerTopValueDefault = 470000.0;

            //The only RoHS compliant Caps available for TPS6220x are 6mn current rating PMLCC MuRata caps.
            //This Doesn't have any downsides as TPS6220x Output cap has no effect on its design.
            //This will save the user a heap of time in terms of selecting adn deselecting so many caps.
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorByPartNumber()
                                                       {PartToChoose = "JMK212BJ106MG"};

            //Get the SchematicID for TPS62200 family from the database as a preliminary step to loading the xaml 
            //file for the schematic.
            SchematicsTableAdapter tAdapter = new SchematicsTableAdapter();
            // SchID is passed by ref so the query can write the found ID into it. The cast on the
            // next line throws if the query leaves it null.
            int? SchID = 0;
            // The whole family is looked up under one base part reference string, so every variant
            // shares one schematic.
            tAdapter.GetDataByBasePartReference("TPS62200", ref SchID);
            _SchematicID = (int) SchID;
            //The Schematic Picture with all the elements exist in a XAML file. So load it here.
            LoadSchematicXamlFile();

            #region Default Spec Setup

            //The Default Inputs will be stored in common place called DesignSpecDefaults.
            //The First Channel Setup For this design
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic,
                                                  false, true, false, true, 0.008,
                                                  true, 25, 1000000, ControllerApplicationTypes.Simple, 0.0);
            // The channel defaults are positional numeric arguments to DesignInputChannel, and
            // they are assigned to channel index 0 below.
            var ch1Inputs = new DesignInputChannel(1.8, 2.5, 6.0, 0.3, 0.001, 0.48, 0.036,
                                                  0.3, 10.0, 4.0, 10, 30, 0.0);
            // Only channel 0 gets defaults, which matches this design having a single channel.
            _DesignSpecDefaults.SetChannel(0, ch1Inputs);

            #endregion


        }
        #endregion

        #region Enumerations and Sockets
        /// <summary>
        /// For all design that have standard socket associated with this int layout
        /// </summary>
        public enum DefaultRefDes :int
        {
            /// <summary>
            /// Each reference designator has the same integer as the ElementPositions member for
            /// the same part. GetDefaultRefDesByPosition depends on that match. For example,
            /// position 3 (CapDividerFeedbackBottom) maps to "C4", and position 5
            /// (ResDividerOutputTop) maps to "R1".
            /// </summary>
            U1=0,
            C1=1,
            L1=2,
            C4=3,
            C3=4,
            R1=5,
            R2=6,
            C2=7
        }

        /// <summary>
        /// Rather than use an external data table to store this we'll use an enumeration then
        /// return that enumeration as an integer value.
        /// </summary>
        public enum ElementPositions : int
        {
            /// <summary>
            /// These integers are the socket positions used by every mapping method below, numbered
            /// 0 to 7 without gaps.
            /// </summary>
            Controller = 0,
            CapInputHighFreq = 1,
            Inductor = 2,
            CapDividerFeedbackBottom = 3,
            CapDividerFeedbackTop = 4,
            ResDividerOutputTop = 5,
            ResDividerOutputBottom = 6,
            CapOutputBulk = 7
        }

        /// <summary>
        /// Maps the eight roles this design uses to their socket positions. Any other role returns
        /// -1, and callers must treat that as "no socket". ChannelNum is not used, because every
        /// channel shares the same layout.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int Pos = -1;
            switch (Role)
            {
                case ElementRoles.Controller:
                    Pos = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    Pos = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.Inductor:
                    Pos = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.CapacitorDividerFeedbackBot:
                    Pos = (int) ElementPositions.CapDividerFeedbackBottom;
                    break;
                case ElementRoles.CapacitorDividerFeedbackTop:
                    Pos = (int) ElementPositions.CapDividerFeedbackTop;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    Pos = (int) ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    Pos = (int) ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    Pos = (int) ElementPositions.CapOutputBulk;
                    break;
                default:
                    Pos = -1;
                    break;
            }
            return Pos;
        }
        /// <summary>
        /// Casting an int to an enum in C# never throws, so an out-of-range position gets through
        /// the cast. It then falls to the default branch and returns RoleNotDefined. This method is
        /// the reverse of GetPartPositionByRole for positions 0 to 7.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions position;
            try
            {
                position = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }
            ElementRoles retval = ElementRoles.RoleNotDefined;
            switch (position)
            {
                case ElementPositions.CapInputHighFreq:
                    retval = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    retval = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapDividerFeedbackTop:
                    retval = ElementRoles.CapacitorDividerFeedbackTop;
                    break;
                case ElementPositions.CapDividerFeedbackBottom:
                    retval = ElementRoles.CapacitorDividerFeedbackBot;
                    break;
                case ElementPositions.Controller:
                    retval = ElementRoles.Controller;
                    break;
                case ElementPositions.Inductor:
                    retval = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    retval = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    retval = ElementRoles.ResistorCompTopDivider;
                    break;
                default:
                    retval = ElementRoles.RoleNotDefined;
                    break;
            }
            return retval;
        }
        /// <summary>
        /// Enum.IsDefined rejects positions outside 0 to 7 before the cast. Inside that range,
        /// ToString returns the member name, so 2 gives "L1" and 7 gives "C2".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                var DefaultRefDes = (DefaultRefDes)Position;
                return DefaultRefDes.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // Undefined positions get the fixed text "NoRefDes" instead of an exception.
                return "NoRefDes"; //Should never get here ideally
            }
        }
        /// <summary>
        /// Enum.GetValues returns the eight positions sorted by value, 0 to 7. Callers that loop
        /// over this array visit the sockets in that order.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }
        /// <summary>
        /// Only the controller socket is read-only, so it cannot be swapped like the passive parts.
        /// Every other position, including out-of-range values, returns false.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            var retval = false;
            var position = (ElementPositions)Pos;
            if (position == ElementPositions.Controller)
            {
                retval = true;
            }
            else
            {
                retval = false;
            }

            return retval;
        }
        /// <summary>
        /// Classifies sockets for the engine. The two feedback capacitors and the top divider
        /// resistor are Compensation, the bottom divider resistor is OuputVoltageDivider, and every
        /// other position is Normal. Out-of-range values also fall to Normal, because the cast does
        /// not throw.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions position;
            try
            {
                position = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }
            var retval = SocketTypes.NotDefined;
            switch (position)
            {
                case ElementPositions.CapDividerFeedbackBottom:
                    retval = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapDividerFeedbackTop:
                    retval = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    retval = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    retval = SocketTypes.Compensation;
                    break;
                default:
                    retval = SocketTypes.Normal;
                    break;
            }

            return retval;
        }
        #endregion

        #region BackgroundWorker Helper Functions
        /// <summary>
        /// For ControllerTypes.TPS62200, sizes the external feedback network. It gets the divider
        /// resistor values, gives each resistor a 1/16 W, 1% target, and derives the two feedback
        /// capacitors from those resistances. Any other controller type returns success without
        /// touching the sockets or the capacitor fields.
        /// </summary>
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum,
                                                                                 DesignPreference thePrefs)
        {
            if (_Controller.ControllerType == ControllerTypes.TPS62200)
            {

                #region Calculate Specs for External Feedback Divider caps

                //This Method is called last, so that we can given all the analysis work done in
                //CalculateSpecForOutputVoltageSetPoint, it simply select approopriate values.
                //This way we have good Vrms and Irms numbers when we are selecting the caps
                var theInputChannel = theInputsSpec.GetChannel(ChannelNum);

                //Let's start with R1..
                    double NewValue1;
                    double NewValue2;
                    // SetVoltageDividerValues returns the top (R1) and bottom (R2) values through
                    // its out parameters. Those values must be written to the socket targets
                    // before the capacitor formulas below read them back.
                    SetVoltageDividerValues(ChannelNum,
                                                                              out NewValue1,
                                                                              out NewValue2);

                var RResTop = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                RResTop.Target.ValueMax = NewValue1;
                RResTop.Target.WattageMax=Resistor.SixteenthWatt;
                RResTop.Target.Tolerance = ToleranceSpecifications.OnePercent;
                var RResBot = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
                RResBot.Target.ValueMax = NewValue2;
                RResBot.Target.WattageMax = Resistor.SixteenthWatt;
                RResBot.Target.Tolerance = ToleranceSpecifications.OnePercent;
                        
                    // Chooses the top capacitor so that its RC corner with R1 is 10 kHz. For
                    // example, R1 = 470000 ohms gives 1/(2·π·470000·10000) ≈ 3.39e-11 F, about
                    // 33.9 pF.
                    CapacitorDividerFeedbackTopValue = 1.0/
                                                       (2*Math.PI*RResTop.Target.ValueMax*10000.0);
                    // Scales the bottom capacitor by R1/R2, so R1·Ctop equals R2·Cbot and both
                    // halves of the divider have the same time constant. For example, with R1/R2 =
                    // 2 and Ctop = 33.9 pF, Cbot is about 67.7 pF.
                    CapacitorDividerFeedbackBotValue = (RResTop.Target.ValueMax/RResBot.Target.ValueMax)*
                                                       CapacitorDividerFeedbackTopValue;


                    // The top value is snapped to the closest standard value, but the bottom value
                    // is rounded up with FindLarger. The two standard values can therefore end up
                    // in a slightly different ratio than R1/R2.
                    CapacitorDividerFeedbackTopValue = DesignCalculations.FindStandardValueCapacitor(
                                                       CapacitorDividerFeedbackTopValue, StandardValueOptions.FindClosest);

                    CapacitorDividerFeedbackBotValue = DesignCalculations.FindStandardValueCapacitor(
                                                       CapacitorDividerFeedbackBotValue, StandardValueOptions.FindLarger);
               
                    // Voltage requirement for both capacitors. For example, Vout = 1.8 V with
                    // 0.036 V ripple gives 1.8 + 0.018 = 1.818 V.
                    CapacitorDividerFeedbackTopVoltage = theInputChannel.Vout + 0.5*theInputChannel.VoRipple;
                    CapacitorDividerFeedbackBotVoltage = CapacitorDividerFeedbackTopVoltage;
                    #endregion
                    return new OperationResult(true, "\nCompensation Calculation Complete.");
            }
            return new OperationResult(true,
                                              "\nFixed Output, No External Compensation Needed.");
        }
        /// <summary>
        /// For ControllerTypes.TPS62200, selects the bottom divider resistor from the ValueMax and
        /// WattageMax already placed on its socket by CalculateSpecForCompensationSelection. For
        /// any other type, it puts an empty placeholder resistor with quantity 1 into that socket.
        /// On failure, the returned result combines this method's messages with the selector's
        /// result.
        /// </summary>
        protected override OperationResult SelectResistorForDividerBottom(int ChannelNum, DesignInput theInputSpec)
        {
            var retval = new OperationResult(true, "Compensation Components Selection Started.");
            if (_Controller.ControllerType == ControllerTypes.TPS62200)
            {
                #region TPS62200 Compensation Resistor Selection R2 in Dividers
                var Tolerance = ToleranceSpecifications.OnePercent;

                var rResBot = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
                OperationResult Result;
                // The resistor is selected with a fixed 1% tolerance, matching the tolerance
                // written into the socket target during the spec calculation.
                Result = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompBotDivider,
                                                               rResBot.Target.ValueMax, rResBot.Target.WattageMax, Tolerance);
                if (!Result.Success)
                {
                    retval.AddToUserMessage("Couldn't select and R2 Resistor from the Database.");
                    return retval + Result;
                }
                #endregion
            }
            else
            {
                var resistor = new Resistor();
                resistor.PopulateFromElementID(EmptyElementGUIDs.EmptyResistor);
                resistor.Quantity = 1;
                UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompBotDivider, resistor);
            }
            retval.AddToUserMessage("Compensation Components Selected.");
            return retval;
        }
        /// <summary>
        /// For ControllerTypes.TPS62200, selects the four feedback parts in a fixed order: R1, then
        /// R2, then the top capacitor, then the bottom capacitor. It stops at the first failure.
        /// For any other type, it fills all four sockets with empty placeholder elements, and the
        /// schematic method later checks for those to switch the picture.
        /// </summary>
        protected override OperationResult SelectCompensationComponents(DesignInput theInputSpec, int ChannelNum,
                                                                        DesignCalculations CalculationsForSelection)
        {
            var retval = new OperationResult(true, "Compensation Components Selection Started.");

            if (_Controller.ControllerType == ControllerTypes.TPS62200)
            {
                #region TPS62200 Compensation Resistor Selection R1 in Dividers

                var Tolerance = ToleranceSpecifications.OnePercent;

                OperationResult Result;
                var rResTop = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                // Like the bottom resistor, R1 is selected using the target that
                // CalculateSpecForCompensationSelection put on its socket.
                Result = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompTopDivider,
                                                               rResTop.Target.ValueMax, rResTop.Target.WattageMax, Tolerance);
                if (!Result.Success)
                {
                    retval.AddToUserMessage("Couldn't select and R1 Resistor from the Database.");
                    return retval + Result;
                }
                #endregion

                #region TPS62200 Compensation Resistor Selection R2 in Dividers

                // R2 is selected by the shared bottom-resistor method. On failure its own result
                // is returned as is, without this method's start message.
                var Result2 = SelectResistorForDividerBottom(ChannelNum, theInputSpec);
                if (!Result2.Success)
                {
                    return Result2;
                }
                #endregion

                #region TPS62200 Feedback Capacitor at Top Divider

                // Uses the private fields filled by CalculateSpecForCompensationSelection. If that
                // method has not run for this instance, the request is for 0.0 F at 0.0 V.
                Result = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorDividerFeedbackTop,
                                                                CapacitorDividerFeedbackTopValue,
                                                                CapacitorDividerFeedbackTopVoltage, Tolerance);
                if (!Result.Success)
                {
                    retval.AddToUserMessage("Couldn't select and external Top Feedback Divider Capacitor from the Database.");
                    return retval + Result;
                }
                #endregion

                #region TPS62200 Feedback Capacitor at Bottom Divider

                Result = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorDividerFeedbackBot,
                                                                CapacitorDividerFeedbackBotValue,
                                                                CapacitorDividerFeedbackBotVoltage, Tolerance);
                if (!Result.Success)
                {
                    retval.AddToUserMessage(
                        "Couldn't select and external Bot Feedback Divider Capacitor from the Database.");
                    return retval + Result;
                }
                #endregion
            }
            else
            {
                // A single Resistor instance is built and passed for both divider roles, and a
                // single Capacitor instance for both feedback roles.
                var resistor = new Resistor();
                resistor.PopulateFromElementID(EmptyElementGUIDs.EmptyResistor);
                resistor.Quantity = 1;
                UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompTopDivider, resistor);
                UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompBotDivider, resistor);
                var capacitor = new Capacitor();
                capacitor.PopulateFromElementID(EmptyElementGUIDs.EmptyCapacitor);
                UpdateElementByRole(ChannelNum, ElementRoles.CapacitorDividerFeedbackTop, capacitor);
                UpdateElementByRole(ChannelNum, ElementRoles.CapacitorDividerFeedbackBot, capacitor);
            }
            retval.AddToUserMessage("Compensation Components Selected.");
            return retval;
        }
        #endregion

        #region Methods That Were Making This Class Abstract
        /// <summary>
        /// Each Part needs to determine how it wants to calculate controller loss. For TPS62200 No Cap
        /// The difference is less than 0.1%.  Mainly because the Bias Current is so much less than the 
        /// Iavg in this case.
        /// </summary>
        /// <param name="Vin"></param>
        /// <returns></returns>
        protected override double AnalysisCalculateControllerLoss(double Vin)
        {
            // Controller loss is just bias current times input voltage. For example, 15e-6 A at
            // 3.6 V gives 54e-6 W. Switching losses are not counted here.
            return _Controller.BiasCurrent*Vin;
        }

        #endregion

        #region Compensation Tab Tables
        /// <summary>
        /// Builds the read-only compensation frequency table. It gets the gain-phase calculator for
        /// this channel and copies into it whichever divider resistors and feedback capacitors have
        /// sockets. It then computes the two zeros and two poles and writes each one as a row
        /// rounded to whole hertz. Existing rows are cleared first, so calling it again replaces
        /// the table instead of adding to it.
        /// </summary>
        public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref DesignEngine.FrequencyTable FreqTable)
        {
            FreqTable.Rows.Clear();
            var theInputSpec = _DesignSpecToUse;
            var theInputChannel = theInputSpec.GetChannel(ChannelNum);
            // The cast assumes RetrievePopulatedGainPhaseCalculator returns a
            // GainPhaseCalculatorTPS6220x for this controller type. Any other type would throw
            // InvalidCastException.
            var gp =
                (GainPhaseCalculatorTPS6220x) RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType,
                                                                                   ChannelNum);



            if (Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider) != null)
            {
                gp.R1 = ((Resistor) Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value;
            }
            if (Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider) != null)
            {
                gp.R2 = ((Resistor) Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value;
            }
            if (Channels.getSocket(ChannelNum, ElementRoles.CapacitorDividerFeedbackTop) != null)
            {
                gp.CapExtTop = ((Capacitor) Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorDividerFeedbackTop)).Value;
            }
            if (Channels.getSocket(ChannelNum, ElementRoles.CapacitorDividerFeedbackBot) != null)
            {
                gp.CapExtBottom = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorDividerFeedbackBot)).Value;
            }

            // Poles and zeros are calculated only after the socket values are copied in, so the
            // table reflects the parts currently placed.
            gp.CalcPolesNZeroesInternalComponents();
            DataRow newRow;
            newRow = FreqTable.NewRow();
            // FrequencyType numbers the rows in a fixed order: 1 and 2 are the zeros, 3 and 4 are
            // the poles.
            newRow["FrequencyType"] = 1;
            newRow["Name"] = "First Zero";
            newRow["Value"] = Math.Round(gp.Fz1);
            newRow["Units"] = "Hz";
            FreqTable.Rows.Add(newRow);
            newRow = FreqTable.NewRow();
            newRow["FrequencyType"] = 2;
            newRow["Name"] = "Second Zero";
            newRow["Value"] = Math.Round(gp.Fz2);
            newRow["Units"] = "Hz";
            FreqTable.Rows.Add(newRow);
            newRow = FreqTable.NewRow();
            newRow["FrequencyType"] = 3;
            newRow["Name"] = "First Pole";
            newRow["Value"] = Math.Round(gp.Fp1);
            newRow["Units"] = "Hz";
            FreqTable.Rows.Add(newRow);
            newRow = FreqTable.NewRow();
            newRow["FrequencyType"] = 4;
            newRow["Name"] = "Second Pole";
            newRow["Value"] = Math.Round(gp.Fp2);
            newRow["Units"] = "Hz";
            FreqTable.Rows.Add(newRow);
            // Only the Value column is left editable. Edits to it are not applied back, because
            // SetDesignCompensationComponentsFromFrequenciesTable ignores the table.
            FreqTable.Columns["FrequencyType"].ReadOnly = true;
            FreqTable.Columns["Name"].ReadOnly = true;
            FreqTable.Columns["Units"].ReadOnly = true;

            return new OperationResult(true, "Compensation Frequencies Loaded.");
        }
        #endregion

        #region Gain Phase Calculations
        /// <summary>
        /// Fills the same gain-phase calculator as the frequency table, but tests the socket
        /// component itself for null before reading its value. The calculator then produces the
        /// graphs and loop details through the out parameters. The completion message is appended
        /// to the calculator's result, and that result is returned.
        /// </summary>
        protected override OperationResult CalculateLoopGainAndPhase(ControllerTypes ContType, int ChannelNum,
                                                                      out LoopResponseCurve[] _Graphs,
                                                                      out LoopDetails _Details)
        {
            var theInputSpec = _DesignSpecToUse;
            var theInputChannel = theInputSpec.GetChannel(0);

            var gp =
                (GainPhaseCalculatorTPS6220x)
                RetrievePopulatedGainPhaseCalculator(ContType, ChannelNum);

            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider) != null)
            {
                gp.R1 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value;
            }
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider) != null)
            {
                gp.R2 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value;
            }
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorDividerFeedbackTop) != null)
            {
                gp.CapExtTop =
                    ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorDividerFeedbackTop)).Value;
            }
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorDividerFeedbackBot) != null)
            {
                gp.CapExtBottom =
                    ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorDividerFeedbackBot)).Value;
            }

            var result = gp.GetAmplitudeAndPhaseGraph(out _Graphs, out _Details);

            result.AddToUserMessage("Gain Phase Calcualtion Completed Successfully");
            return result;
        }
        #endregion

        #region Compensation Numbers to Socket
        /// <summary>
        /// Always returns success without reading FreqTable, because the frequencies follow from
        /// the selected parts rather than the reverse.
        /// </summary>
        public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum, DesignEngine.FrequencyTable FreqTable)
        {
              //All The Frequenciesin this design are Driven by Design Values
              return new OperationResult(true,"Frequency Values Can't change for this type of design.");
        }
        #endregion

        #region This Section Calculate Specs, then Select Inductors, Caps, Diodes , Compoensation
        /// <summary>
        /// No inductor spec is calculated. Success is returned so the engine moves on to
        /// SelectInductor, which uses a fixed part instead.
        /// </summary>
        protected override OperationResult CalculateInductorSpecsForInductorSelection(DesignInput theInputSpec,
                                                                                       int ChannelNum,
                                                                                       DesignPreference thePrefs)
        {
            return new OperationResult(true, "This Part has specific Inductor Recommended.");
        }
        /// <summary>
        /// Picks one of two fixed inductor part numbers: DesignPriorities.Size gives the first, and
        /// any other priority gives the second. It looks the part up by part number and places the
        /// first matching row, with quantity 1, into the channel's inductor socket. If no row
        /// matches, it returns failure so the engine can stop this design.
        /// </summary>
        protected override OperationResult SelectInductor(DesignInput theInputSpec, int ChannelNum,
                                                           DesignCalculations CalculationsForSelection)
        {
            var theInputChannel = theInputSpec.GetChannel(0);


            //ACTIVE PART FOR THIS METHOD
            //These two are the inductors recommeneded, we don't need to make the logic any hairier than
            //necessary.
            string StandardInductor;
            if (theInputSpec.DesignPriority == DesignPriorities.Size)
            {
                StandardInductor = "CDRH4D18-100";
            }
            else
            {
                StandardInductor = "CDRH5D28-100";
            }

            var elementsAdapter = new ElementsTableAdapter();
            var elementsDataTable = new ElementDataSet.ElementsDataTable();

            // GetDataByPartNumber replaces the empty table created on the line above. Only row 0
            // is used if the part number matches more than one row.
            elementsDataTable = elementsAdapter.GetDataByPartNumber(StandardInductor);


            if (elementsDataTable.Rows.Count > 0)
            {

                var result = new OperationResult(true,
                                                 StandardInductor +
                                                 " recommended Inductor, found in the database.");
                var tempInductor = new Inductor();
                tempInductor.PopulateFromElementID(elementsDataTable[0].GUID);
                tempInductor.Quantity = 1;
                Channels.setSocketComponent(ChannelNum, ElementRoles.Inductor, tempInductor);
                // The inductor is read back from the socket so the message reports the part number
                // actually stored there.
                var newInd = (Inductor) Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor);
                result.AddToUserMessage(newInd.PartNumber + " selected.");
                return result;
            }
            else
            {
                //If we couldn't find the Part Using this design, then the Engin may not be able to continue with this part "We haven't seen this yet
                //but we should fail this result, so the engine can react accordingly"
                return new OperationResult(false,
                                           StandardInductor +
                                           " is recommended by DataSheet but is not found in Database.");
            }
            
        }
        #endregion

        #region External Components Selection
        /// <summary>
        /// Builds a fixed spec for the high-frequency input capacitor instead of deriving it from
        /// the ripple currents. The spec is exactly one ceramic capacitor at one standard value,
        /// with an ESR of at most 0.008 ohm. The RMS currents at minimum and maximum input voltage
        /// are still calculated and stored on the socket for later reporting.
        /// </summary>
        protected override OperationResult CalculateCapacitorSpecForInputCapacitorHighFreqSelection(
            DesignInput theInputSpec, int ChannelNum, DesignPreference thePrefs, int TargetNumberOfInputCaps)
        {
            // Whatever count the caller passes in is overwritten, so this design always asks for a
            // single input capacitor.
            TargetNumberOfInputCaps = 1;
            var theInputChannel = theInputSpec.GetChannel(ChannelNum);

            var CalculatedRMSCurrent_VinMin = CalculateRMSCurrentForInputCapVinMin(ChannelNum);
            var CalculatedRMSCurrent_VinMax = CalculateRMSCurrentForInputCapVinMax(ChannelNum);
            var calculatedESRoverall = 0.008;
            // 0.0047/1000 is 4.7e-6 F, which FindClosest then snaps to the nearest standard
            // capacitor value.
            var calculatedValue = 0.0047/1000.0;

            calculatedValue = DesignCalculations.FindStandardValueCapacitor(calculatedValue,
                                                                            StandardValueOptions.FindClosest);
            var inputCapsSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorInHighFreq);
            var inputCapsSpec = Channels.getSocket(ChannelNum, ElementRoles.CapacitorInHighFreq).Target;
            inputCapsSpec.ResistanceMax = calculatedESRoverall;
            inputCapsSpec.QtyMax = TargetNumberOfInputCaps;
            // Setting ValueMin and ValueMax to the same value requires that exact capacitance
            // rather than a range.
            inputCapsSpec.ValueMin = calculatedValue;
            inputCapsSpec.ValueMax = calculatedValue;
            inputCapsSpec.TargetType = ElementTypes.CapCeramic;
            //Now Update the DesignSpec object with the Calculations
            inputCapsSocket.ActualCalulatedWithVinMax.RMSCurrent = CalculatedRMSCurrent_VinMax;
            inputCapsSocket.ActualCalulatedWithVinMin.RMSCurrent = CalculatedRMSCurrent_VinMin;





            #region Get Formatted Doubles for User message

            var MsgTypeString = "Type = " + (inputCapsSpec.TargetType);
            #endregion
            #region Package the Result Data
            var retval = new OperationResult(true, "\nCalculated Spec For HF Input Capacitor(s).");
            retval.AddToUserMessage("Qty = " + inputCapsSpec.QtyMax);
            retval.AddToUserMessage("Value = " +
                                    Formatter.ConvertToUserFriendlyValue(
                                        inputCapsSpec.ValueMax.ToString(CultureInfo.InvariantCulture),
                                        ElementTypes.CapCeramic));
            retval.AddToUserMessage("ESR = " +
                                    Formatter.ConvertToUserFriendlyValue(
                                        inputCapsSpec.ResistanceMax.ToString(CultureInfo.InvariantCulture),
                                        ElectricalUnitTypes.Ohms));
            retval.AddToUserMessage(MsgTypeString);
            #endregion
            return retval;
        }
        /// <summary>
        /// Only ControllerTypes.TPS62200 returns the base compensation component table. Other types
        /// return success with an empty message and leave CompTable unchanged, since their feedback
        /// sockets hold only placeholders.
        /// </summary>
        public override OperationResult RetrieveDesignCompensationComponentsTable(int ChannelNum, ref DesignEngine.ComponentTable CompTable)
        {
            if (_Controller.ControllerType == ControllerTypes.TPS62200)
            {
                return base.RetrieveDesignCompensationComponentsTable(ChannelNum, ref CompTable);
            }
            else
            {
                return new OperationResult(true,"");
            }
        }
        #endregion

        #region Schematic and Special pictures Helper Functions
        /// <summary>
        /// Chooses the schematic picture by looking at the top divider resistor on channel 0. If
        /// that socket is empty or holds a resistor of type EmptyResistor, the labels and pictures
        /// of all four feedback parts are removed and the "ExtCompOff" picture is added. Otherwise
        /// only the "ExtCompOn" picture is added.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            var resistor = (Resistor)Channels.getSocketComponent(0,ElementRoles.ResistorCompTopDivider);
            if (resistor == null || resistor.ElementType == ElementTypes.EmptyResistor)
            {
                #region Turn Remove External Feedback and/or add Internal Feedback Arrows Picture and Labels 
                // 1) remove old picture and add new picture based on choice.
                // 2) remove/add nameValueBoxes based on visible checks.
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompBotDivider);
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompTopDivider);
                SchematicNameValueLabelRemove(0, ElementRoles.CapacitorDividerFeedbackTop);
                SchematicNameValueLabelRemove(0, ElementRoles.CapacitorDividerFeedbackBot);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompBotDivider);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompTopDivider);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorDividerFeedbackBot);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorDividerFeedbackTop);
                SchematicElementsAddNewPicture("ExtCompOff");
                #endregion
            }
            else
            {
                #region Turn Remove External Feedback and/or add Removed Internal Fbk Resistor Symbol Pictures and Labels 
                SchematicElementsAddNewPicture("ExtCompOn");

                #endregion
            }
          
        }
        #endregion

        /// <summary>
        /// This branch compares ControllerPartNumber as a string, whereas the compensation methods
        /// test the ControllerType enum. Only that part number uses the base calculation. Every
        /// other part adds Vref times VrefTolerance to the nominal Vout. For example, Vout 1.8 V,
        /// Vref 1.8 V and tolerance 0.03 give 1.8 + 0.054 = 1.854 V.
        /// </summary>
        protected override double AnalysisCalculateVoutMax(int ChannelNum)
        {
            if (ControllerPartNumber == "TPS62200")
            {
                return base.AnalysisCalculateVoutMax(ChannelNum);
            }
            else
            {
                var theInputSpec = _DesignSpecToUse;
                var Vout = theInputSpec.GetChannel(ChannelNum).Vout;
                return Vout + _Controller.Vref * _Controller.VrefTolerance;
            }
        }
        /// <summary>
        /// Mirror of AnalysisCalculateVoutMax. For part numbers other than "TPS62200", it subtracts
        /// the same Vref times VrefTolerance term, so the same example gives 1.8 − 0.054 = 1.746 V.
        /// </summary>
        protected override double AnalysisCalculateVoutMin(int ChannelNum)
        {
            if (ControllerPartNumber == "TPS62200")
            {
                return base.AnalysisCalculateVoutMin(ChannelNum);
            }
            else
            {
                var theInputSpec = _DesignSpecToUse;
                var Vout = theInputSpec.GetChannel(ChannelNum).Vout;
                return Vout - _Controller.Vref * _Controller.VrefTolerance;
            }
        }
    }
}
