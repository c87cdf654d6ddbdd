/*
 * Designs a buck converter around the TPS40195 controller on top of DesignBuck. The constructor
 * loads the part's schematic and default specs, and the overrides size the UVLO divider,
 * current-limit, timing, soft-start and decoupling parts, then report nominal UVLO start and
 * current limit from the chosen parts. CalculateSpecForSlowStartComponentSelection picks the
 * soft-start option into SSselectedOption, and SelectSlowStartComponents writes it into the
 * slow-start capacitor and Option1 sockets, so the spec step must run first on the same instance.
 * The schematic methods read the option back from those sockets. Nested enums and switch methods
 * map roles to positions, reference designators and socket types.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;

using SwitcherPro.BusinessLayer.Design;
using System.Collections.Generic;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations;

using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;

namespace SwitcherPro2008.BusinessLayer.TPS40KParts {
    /// <summary>
    /// Channel-specific values are read through ChannelNum in a few places, but every socket read
    /// or written for UVLO, current limit, timing and soft start uses channel 0.
    /// </summary>
    public class DesignTPS40195 : DesignBuck {
        /// <summary>
        /// Soft-start time for each option, rebuilt by CalculateSoftStartTimes each time the
        /// slow-start spec is calculated, and read by FindClosestOrSmallerTss.
        /// </summary>
        private IDictionary<TssOption, double> tss;
        /// <summary>
        /// Shared between the soft-start spec step, which sets it, and SelectSlowStartComponents,
        /// which reads it; the schematic methods overwrite it from the socket contents.
        /// </summary>
        private TssOption SSselectedOption;
        /// <summary>
        /// Used with IlimMin in both the current-limit resistor sizing and the nominal
        /// current-limit analysis, so the two formulas stay inverses only while both use the same
        /// values.
        /// </summary>
        private double ViliMosfet = 0.02;
        private double IlimMin = 7 * Math.Pow(10, -6);
        public DesignTPS40195()
            : base() 
        {
            // The high and low sides get identical clamped gate-voltage behaviour.
            this.GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 5.30, -0.35, 1);
            this.GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 5.30, -0.35, 1);

            // The adapter fills this through the ref parameter; if it is left null, the .Value
            // read below throws InvalidOperationException.
            int? schematicId = 0;
            new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter()
                .GetDataByBasePartReference("TPS40195", ref schematicId);
            base._SchematicID = schematicId.Value;

            // The schematic file is loaded only after _SchematicID is set from the lookup above.
            base.LoadSchematicXamlFile();
            // SetDefaultInputs creates _DesignSpecDefaults, so it must run before SetChannel is
            // called on it below.
            this.SetDefaultInputs();
            DesignInputChannel tempInput = this.SetDesignInputForChannel();
            base._DesignSpecDefaults.SetChannel(0, tempInput);

            // Both FET gate-charge specs are 30 × 10^-9.
            base._GateChargeLowerFETSpec = 30 * Math.Pow(10, -9); 
            base._GateChargeUpperFETSpec = 30 * Math.Pow(10, -9);
        }

        /// <summary>
        /// Returns 20% of the channel's crossover target; a 30,000 target gives 6,000.
        /// </summary>
        protected override double CalculateFrequencyLCTarget(int ChannelNum) {
            DesignChannelCalculation CalculationForChannel = this.Channels.getCalculation(ChannelNum);
            return CalculationForChannel.FreqCrossOverTarget * 0.20;
        }
        /// <summary>
        /// Builds the single channel's default inputs; the constructor stores them as channel 0 of
        /// the defaults.
        /// </summary>
        private DesignInputChannel SetDesignInputForChannel(){
            return new DesignInputChannel(1.5, 3, 5.5, 15, 0.100, 20, 0.01, 0.03, 10, 4, 10, 45, 0.0);
        }

        private void SetDefaultInputs() {
            // Replaces any existing defaults object, so calling this after SetChannel would
            // discard the channel set there.
            base._DesignSpecDefaults = new DesignInput(1
                                    , DesignPriorities.Efficiency
                                    , ElementTypes.CapCeramic
                                    , false
                                    , true
                                    , true
                                    , true
                                    , 0.0045 //Vripple
                                    , true
                                    , 25
                                    , 300000
                                    , ControllerApplicationTypes.Simple
                                    , 2.0
                );
        }

        /// <summary>
        /// Specifies four fixed parts, each with a set value, voltage and tolerance. The returned
        /// result is created as successful and only collects the messages of the four sub-results;
        /// their success flags are not checked.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum) {
            OperationResult ret = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult operationResult = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, 1 * Math.Pow(10, -6), 6.3, ToleranceSpecifications.TenPercent);
            ret.AddToUserMessage(operationResult.UserMessage);

            operationResult = this.SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorSwitchNode, 2, 0.65, ToleranceSpecifications.FivePercent);
            ret.AddToUserMessage(operationResult.UserMessage);

            operationResult = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPass, 10 * Math.Pow(10, -6), 25, ToleranceSpecifications.TenPercent);
            ret.AddToUserMessage(operationResult.UserMessage);

            operationResult = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, 1 * Math.Pow(10, -6), 25, ToleranceSpecifications.TenPercent);
            ret.AddToUserMessage(operationResult.UserMessage);

            ret.AddToUserMessage("Standard Parts Selection Complete.");
            return ret;
        }

        /// <summary>
        /// Nominal start voltage from the fitted divider, Vref × (rTop + rBot) / rBot. With rTop
        /// 191,000 and rBot 28,700: 1.25 × 219,700 / 28,700 ≈ 9.57 V.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStartNom() {
            double rTop = ((Resistor)(this.Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider))).Value;
            double rBot = ((Resistor)(this.Channels.getSocketComponent(0, ElementRoles.ResistorUVLOBotDivider))).Value;
            double controllerVref = 1.25; //From Datasheet
            return controllerVref / (rBot) * (rTop + rBot);
        }

        /// <summary>
        /// Inverse of the sizing in CalculateResistorSpecForCurrentLimitResistor: (IlimMin × rlim +
        /// ViliMosfet) / R. With rlim 11,428.6 and R 0.01: (0.08 + 0.02) / 0.01 = 10 A. This uses
        /// only the Vin-max resistance, while sizing uses the larger of the Vin-max and Vin-min
        /// values.
        /// </summary>
        protected override double AnalysisCalculateCurrentLimitNom(int ChannelNum) {
            double resistance = this.Channels.getSocket(0, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMax.Resistance;
            double rlim = ((Resistor)(this.Channels.getSocketComponent(0, ElementRoles.ResistorCurrentLimit))).Value;
            return (this.IlimMin * rlim + this.ViliMosfet) / resistance;

        }

        /// <summary>
        /// Picks a UVLO start voltage, derives a hysteresis, then sizes the top resistor before the
        /// bottom, since the bottom value is computed from the top's rounded standard value.
        /// </summary>
        protected override OperationResult CalculateSpecForUVLOComponentSelection(int ChannelNumber) {
            double vinStart;
            double vinHyst;
            double rTop, rBot;
            Socket socketTop;
            Socket socketBot;

            //SELECT VSTART VALUE
            if (this._DesignSpecUserInput.UVLOVinStartThreshold == null || this._DesignSpecUserInput.UVLOVinStartThreshold == 0) {
                //CALCULATE VSTART FROM VINMIN
                vinStart = this._DesignSpecToUse.GetChannel(0).VinMin * 0.8;
            } else if (this._DesignSpecUserInput.GetChannel(0).VinMin < this._DesignSpecUserInput.UVLOVinStartThreshold &&
                        this._DesignSpecUserInput.GetChannel(0).VinMin != null &&
                        this._DesignSpecUserInput.UVLOVinStartThreshold != null) {
                //VINMIN IS BELOW USER SUPPLIED VINSTART, NO GOOD
                vinStart = this._DesignSpecUserInput.GetChannel(0).VinMin.Value;
            } else {
                //USER DEFINED VINSTART VALUE
                vinStart = this._DesignSpecUserInput.UVLOVinStartThreshold.Value;
            }

            // Above 1 V the hysteresis is always vinStart − 1, so vinStart − vinHyst is exactly 1
            // and rTop comes out near 192,308 Ω before rounding. At or below 1 V it is half of
            // vinStart, and the difference is vinStart / 2.
            if (vinStart > 1) {
                vinHyst = vinStart - 1;
            } else {
                vinHyst = vinStart * 0.5;
            }

            socketTop = this.Channels.getSocket(0, ElementRoles.ResistorUVLOTopDivider);
            socketBot = this.Channels.getSocket(0, ElementRoles.ResistorUVLOBotDivider);


            // Example: a VinMin of 12 with no user threshold gives vinStart 9.6 and vinHyst 8.6,
            // so rTop = 1 / 5.2e-6 ≈ 192,308 Ω.
            rTop = (vinStart - vinHyst) / (5.2 * Math.Pow(10, -6));
            //FIRST MAKE THE SPEC TO THE ACTUAL CALCULATED VALUE
            socketTop.Target.ValueMax = rTop;
            //THEN FIND THE STANDARD VALUE AND PUT THAT INTO THE SPEC
            socketTop.Target.ValueMax = DesignCalculations.FindStandardValueResistor(rTop, StandardValueOptions.FindClosest);

            // Uses the rounded top value R, so vinStart 9.6 gives R × 1.26 / 8.34 ≈ 0.151 × R. A
            // vinStart at or below 1.26 makes the denominator zero or negative.
            rBot = (socketTop.Target.ValueMax * 1.26) / (vinStart - 1.26);
            //FIRST MAKE THE SPEC TO THE ACTUAL CALCULATED VALUE
            socketBot.Target.ValueMax = rBot;
            // Unlike the top socket, only the bottom socket gets a wattage limit here.
            socketBot.Target.WattageMax = 62.5e-3;
            //THEN FIND THE STANDARD VALUE AND PUT THAT INTO THE SPEC
            socketBot.Target.ValueMax = DesignCalculations.FindStandardValueResistor(rBot, StandardValueOptions.FindClosest);

            // Always reports success; no result above is checked.
            return new OperationResult(true, "UVLO Top and Bottom Resistor Spec Calculated.");
        }

        /// <summary>
        /// The current-limit resistor is sized so that the worst-case FET resistance reaches the
        /// requested limit current. Rearranged from I = (IlimMin × R + ViliMosfet) / Rds.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForCurrentLimitResistor(int ChannelNum) {
            Socket socketHighSideFet = this.Channels.getSocket(0, ElementRoles.ResistorCurrentLimit);
            socketHighSideFet.Target.IsNeeded = true;

            // The larger of the Vin-max and Vin-min resistances is used, so the limit is set for
            // the higher-resistance case.
            double highSideResistance = DesignCalculations.GetLarger(
                this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMax.Resistance,
                this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMin.Resistance
                );

            double currentLimit = this._DesignSpecToUse.GetChannel(0).IoutCurrentLimit;

            socketHighSideFet.Target.WattageMax = 62.5e-3;

            double rilim = (highSideResistance * currentLimit - this.ViliMosfet) / this.IlimMin;
            rilim = DesignCalculations.FindStandardValueResistor(rilim, StandardValueOptions.FindClosest);
            socketHighSideFet.Target.ValueMax = rilim;
            // The wattage spec ends as IlimMin² × rilim, replacing the value set above; for
            // 11,428.6 Ω that is about 5.6 × 10^-7.
            socketHighSideFet.Target.WattageMax = this.IlimMin * this.IlimMin * rilim;

            return new OperationResult(true, "Current Limit Resistor Spec Calculated.");
        }
        /// <summary>
        /// Sets the timing resistor from the switching frequency, rounds it to a standard value,
        /// then sets its wattage from that rounded value.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum) {
            Socket socketHighSideFet = this.Channels.getSocket(0, ElementRoles.ResistorTiming);
            socketHighSideFet.Target.IsNeeded = true;

            // Divides by 1000 so the frequency enters the formula below in kHz; 300,000 becomes
            // 300.
            double switchingFreq = this._DesignSpecToUse.FrequencySwitching / 1000;

            //using 62.5mW resistor
            socketHighSideFet.Target.WattageMax = 62.5e-3;

            //rt = 2.5*10^4/fsw(khz)
            socketHighSideFet.Target.ValueMax = 2.5 * Math.Pow(10, 4) / switchingFreq * 1000;
            // Example: 300 kHz gives 2.5e4 / 300 × 1000 ≈ 83,333 before rounding to the closest
            // standard value.
            socketHighSideFet.Target.ValueMax = DesignCalculations.FindStandardValueResistor(socketHighSideFet.Target.ValueMax, StandardValueOptions.FindClosest);

            // Replaces the 62.5e-3 limit set above with BiasVoltage² / R, computed from the
            // rounded resistance.
            socketHighSideFet.Target.WattageMax = Math.Pow(this._Controller.BiasVoltage, 2) / socketHighSideFet.Target.ValueMax;
            return new OperationResult(true, "Timing Resistor is selected.");
        }
        /// <summary>
        /// Soft-start times must be computed before FindClosestOrSmallerTss reads them. Without a
        /// user soft-start time the option stays BP.
        /// </summary>
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int channelNum) {
            CalculateSoftStartTimes();
            SSselectedOption = TssOption.BP;
            if (this._DesignSpecUserInput.SoftStartTime.HasValue) {
                FindClosestOrSmallerTss();
            }
            Socket socketCapacitorSlowStart;

            // Only the floating option needs a real capacitor, so only then is a capacitor spec
            // written; BP and Ground leave the socket's target untouched.
            if (TssOption.Floating == SSselectedOption) {
                socketCapacitorSlowStart = this.Channels.getSocket(channelNum, ElementRoles.CapacitorSlowStart);
                socketCapacitorSlowStart.Target.ValueMax = 10e-6;   //uf
                socketCapacitorSlowStart.Target.VoltageMax = 6.3;    //2x vcc
                socketCapacitorSlowStart.Target.VoltageRatingTarget = 6.3;    //2x vcc
                socketCapacitorSlowStart.Target.Tolerance = ToleranceSpecifications.TenPercent;
            }
            return new OperationResult(true, "Soft start time calculated");
        }

        /// <summary>
        /// Writes the chosen option into two channel-0 sockets that GetSsSelectedFromDB later
        /// decodes. The capacitor socket gets the selected capacitor for Floating and the empty
        /// capacitor otherwise, and the option line is visible only for BP.
        /// </summary>
        protected override OperationResult SelectSlowStartComponents(int ChannelNum) {
            //CapacitorSlowStart = Ground or Floating
            Socket socketCapacitorSlowStart = this.Channels.getSocket(0, ElementRoles.CapacitorSlowStart);

            // Placeholders are built first so both sockets always receive an element, even when no
            // capacitor is selected.
            Element OptionalLine = new OptionalLine();
            OptionalLine.PopulateFromElementID(EmptyElementGUIDs.OptionalLine);
            OptionalLine.isVisible = false;

            Capacitor Capacitor = new Capacitor();
            Capacitor.PopulateFromElementID(EmptyElementGUIDs.EmptyCapacitor);
            Capacitor.isVisible = false;
            
            // Reads SSselectedOption as left by CalculateSpecForSlowStartComponentSelection, so
            // that method must have run first.
            if (TssOption.Floating == SSselectedOption) {
                //Capacitor is Floating
                if (socketCapacitorSlowStart != null) {
                    // Replaces the empty placeholder through the out parameter. If the socket is
                    // null, the placeholder stays and is still stored below.
                    DesignEngine._SelectVirtualCapacitor(socketCapacitorSlowStart.Target.ValueMax,
                                                                socketCapacitorSlowStart.Target.VoltageRatingTarget,
                                                                socketCapacitorSlowStart.Target.Tolerance,
                                                                out Capacitor,
                                                                true);
                }
                OptionalLine.isVisible = false;
            } else if (TssOption.Ground == SSselectedOption) {
                OptionalLine.isVisible = false;
            } else {
                // A visible option line alongside an empty capacitor is what GetSsSelectedFromDB
                // reads back as BP.
                OptionalLine.isVisible = true;
            }
            Channels.setSocketComponent(0, ElementRoles.CapacitorSlowStart, Capacitor);
            Channels.setSocketComponent(0, ElementRoles.Option1, OptionalLine);
            return new OperationResult(true, "Success");
        }
        /// <summary>
        /// Chooses the option whose time best fits the user's soft-start time, switching to the
        /// longer option only once the request passes 60% of the gap between neighbours. Example at
        /// 300 kHz: BP 1008.64, Floating 2017.28, Ground 4034.56. A request of 1500 is at or below
        /// the 1613.82 cutoff, giving BP; 1700 gives Floating; 3500 passes the 3227.65 cutoff,
        /// giving Ground.
        /// </summary>
        private void FindClosestOrSmallerTss(){
            double tssFloatingTss = (tss[TssOption.Ground] - tss[TssOption.Floating]) * 0.6;
            double tssBpTss = ((tss[TssOption.Floating] - tss[TssOption.BP])) * 0.6;

            double uiSS = _DesignSpecUserInput.SoftStartTime.Value;
            // Requests at or below the BP time match no branch below and keep this default.
            SSselectedOption = TssOption.BP;
            
            if (uiSS <= tss[TssOption.Floating] && uiSS > tss[TssOption.BP]) {
                SSselectedOption = TssOption.Floating;
                if (uiSS <= (tssBpTss + tss[TssOption.BP])) {
                    SSselectedOption = TssOption.BP;
                }
            } else if (uiSS <= tss[TssOption.Ground] && uiSS > tss[TssOption.Floating]) {
                SSselectedOption = TssOption.Ground;
                if (uiSS <= (tssFloatingTss + tss[TssOption.Floating])) {
                    SSselectedOption = TssOption.Floating;
                }
            } else if (uiSS > tss[TssOption.Ground]) {
                SSselectedOption = TssOption.Ground;
            }
        }
        /// <summary>
        /// Each option uses a fixed count (2048, 1024, 512), so Ground's time is twice Floating's
        /// and four times BP's at any switching frequency.
        /// </summary>
        private void CalculateSoftStartTimes() {
            tss = new Dictionary<TssOption, double>();
            tss.Add(TssOption.Ground, SoftStartTimeValue(2048));
            tss.Add(TssOption.Floating, SoftStartTimeValue(1024));
            tss.Add(TssOption.BP, SoftStartTimeValue(512));
        }
        private double SoftStartTimeValue(double NDac) {
            // Example: with a switching frequency of 300,000, a count of 512 gives 0.591 × 512 /
            // 300,000 × 10^6 ≈ 1008.64.
            return (0.591 * NDac / _DesignSpecToUse.FrequencySwitching * Math.Pow(10, 6));
        }
        protected override double CalculateGainOfPWM(double VinMax, double VinMin) {
            // Returns VinMax as the PWM gain, whatever VinMin is.
            return VinMax;
        }
        /// <summary>
        /// Restores the option from the sockets, then removes the slow-start capacitor handle for
        /// BP and Ground; only Floating keeps it.
        /// </summary>
        protected override void SchematicAddRemoveSpecialHandles() {
            SSselectedOption = GetSsSelectedFromDB();
            switch (SSselectedOption) {
                case TssOption.BP:
                    base.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.CapacitorSlowStart);
                    break;
                case TssOption.Ground:
                    base.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.CapacitorSlowStart);
                    break;
                case TssOption.Floating:
                    break;
                default:
                    throw new NotSupportedException();
            }
        }
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels() {
            // All three option pictures are removed first so that exactly one, matching the option
            // read from the sockets, is added back.
            SSselectedOption = GetSsSelectedFromDB();
            SchematicElementsRemovePicture("ssBypass");
            SchematicElementsRemovePicture("ssFloating");
            SchematicElementsRemovePicture("ssGround");
            
            switch (SSselectedOption) {
                case TssOption.BP:
                    SchematicElementsAddNewPicture("ssBypass");
                    SchematicNameValueLabelRemove(0, ElementRoles.CapacitorSlowStart);
                    break;
                case TssOption.Floating:
                    SchematicElementsAddNewPicture("ssFloating");
                    break;
                case TssOption.Ground:
                    SchematicElementsAddNewPicture("ssGround");
                    base.SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.CapacitorSlowStart);
                    break;
                default:
                    throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Decodes the option written by SelectSlowStartComponents. A non-empty capacitor means
        /// Floating; an empty capacitor with a visible option line means BP; an empty capacitor
        /// with the line hidden or missing means Ground. A missing capacitor element also yields
        /// Floating.
        /// </summary>
        private TssOption GetSsSelectedFromDB() {
            Element CapacitorSlowStart = Channels.getSocketComponent(0, ElementRoles.CapacitorSlowStart);
            Element OptionsLine = Channels.getSocketComponent(0, ElementRoles.Option1);
            if (CapacitorSlowStart != null) {
                if (CapacitorSlowStart.isEmpty()) {
                    if (OptionsLine != null) {
                        if (OptionsLine.isVisible) {
                            return TssOption.BP; //Choose Bypass as the default schematic
                        } else {
                            return TssOption.Ground;
                        }
                    } else {
                        return TssOption.Ground;
                    }
                } else {
                    return TssOption.Floating;
                }
            } else {
                return TssOption.Floating;
            }
            
        }
        #region InitDesignPosition



        /// <summary>
        /// Socket positions 0–24 for this schematic; each value lines up with the same number in
        /// DefaultRefDes.
        /// </summary>
        public enum ElementPositions : int {
            Controller = 0,
            CapacitorInBulk = 1,
            CapacitorCompC7 = 2,
            ResistorCompR3 = 3,
            ResistorCompR5 = 4,
            CapacitorByPass = 5,
            CapacitorCompC6 = 6,
            MosFETHighSide = 7,
            Inductor = 8,
            CapacitorOutHighFreq = 9,
            CapacitorOutBulk = 10,
            CapacitorInHighFreq = 11,
            CapacitorBoot = 12,
            ResistorUVLOTopDivider = 13,
            ResistorCompTopDivider = 14,
            ResistorCompBotDivider = 15,
            ResistorUVLOBotDivider = 16,
            CapacitorCompC8 = 17,
            CapacitorVdd = 18,
            ResistorCurrentLimit = 19,
            ResistorTiming = 20,
            MosFETLowSide = 21,
            ResistorSwitchNode = 22,
            CapacitorSlowStart = 23,
            ssToBpConnect = 24
        }
        /// <summary>
        /// Reference-designator names indexed by the same numbers as ElementPositions, so
        /// ResistorCurrentLimit (19) is labelled R6 and ssToBpConnect (24) is labelled BpConnect.
        /// </summary>
        public enum DefaultRefDes : int {
            U1 = 0,
            C1 = 1,
            C7 = 2,
            R3 = 3,
            R5 = 4,
            C5 = 5,
            C6 = 6,
            Q1 = 7,
            L1 = 8,
            C10 = 9,
            C2 = 10,
            C9 = 11,
            C3 = 12,
            R8 = 13,
            R1 = 14,
            R2 = 15,
            R9 = 16,
            C8 = 17,
            C12 = 18,
            R6 = 19,
            R7 = 20,
            Q2 = 21,
            R4 = 22,
            Css = 23,
            BpConnect = 24
        }
        /// <summary>
        /// Maps each role used by this design to its position; the Option1 role maps to
        /// ssToBpConnect. Roles not listed return −1.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role) {
            int IntRole = -1;

            switch (Role) {
                case ElementRoles.Controller:
                    IntRole = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    IntRole = (int)ElementPositions.CapacitorInBulk;
                    break;
                case ElementRoles.CapacitorCompC7:
                    IntRole = (int)ElementPositions.CapacitorCompC7;
                    break;
                case ElementRoles.ResistorCompR3:
                    IntRole = (int)ElementPositions.ResistorCompR3;
                    break;
                case ElementRoles.ResistorCompR5:
                    IntRole = (int)ElementPositions.ResistorCompR5;
                    break;
                case ElementRoles.CapacitorByPass:
                    IntRole = (int)ElementPositions.CapacitorByPass;
                    break;
                case ElementRoles.CapacitorCompC6:
                    IntRole = (int)ElementPositions.CapacitorCompC6;
                    break;
                case ElementRoles.MosFETHighSide:
                    IntRole = (int)ElementPositions.MosFETHighSide;
                    break;
                case ElementRoles.Inductor:
                    IntRole = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    IntRole = (int)ElementPositions.CapacitorOutHighFreq;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    IntRole = (int)ElementPositions.CapacitorOutBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    IntRole = (int)ElementPositions.CapacitorInHighFreq;
                    break;
                case ElementRoles.CapacitorBoot:
                    IntRole = (int)ElementPositions.CapacitorBoot;
                    break;
                case ElementRoles.ResistorUVLOTopDivider:
                    IntRole = (int)ElementPositions.ResistorUVLOTopDivider;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    IntRole = (int)ElementPositions.ResistorCompTopDivider;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    IntRole = (int)ElementPositions.ResistorCompBotDivider;
                    break;
                case ElementRoles.ResistorUVLOBotDivider:
                    IntRole = (int)ElementPositions.ResistorUVLOBotDivider;
                    break;
                case ElementRoles.CapacitorCompC8:
                    IntRole = (int)ElementPositions.CapacitorCompC8;
                    break;
                case ElementRoles.CapacitorVdd:
                    IntRole = (int)ElementPositions.CapacitorVdd;
                    break;
                case ElementRoles.ResistorCurrentLimit:
                    IntRole = (int)ElementPositions.ResistorCurrentLimit;
                    break;
                case ElementRoles.ResistorTiming:
                    IntRole = (int)ElementPositions.ResistorTiming;
                    break;
                case ElementRoles.MosFETLowSide:
                    IntRole = (int)ElementPositions.MosFETLowSide;
                    break;
                case ElementRoles.ResistorSwitchNode:
                    IntRole = (int)ElementPositions.ResistorSwitchNode;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    IntRole = (int)ElementPositions.CapacitorSlowStart;
                    break;
                case ElementRoles.Option1:
                    IntRole = (int)ElementPositions.ssToBpConnect;
                    break;
                default:
                    IntRole = -1;
                    break;
            }

            return IntRole;
        }
        /// <summary>
        /// Reverse of GetPartPositionByRole, with position 24 mapping back to Option1. An int
        /// outside 0–24 casts without exception and reaches the default branch, returning
        /// RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos) {

            ElementPositions position;
            ElementRoles retElementRole;

            try {
                position = (ElementPositions)Pos;
            }
            catch (Exception) {

                return ElementRoles.RoleNotDefined;
            }

            retElementRole = ElementRoles.RoleNotDefined;

            switch (position) {
                case ElementPositions.Controller:
                    retElementRole = ElementRoles.Controller;
                    break;
                case ElementPositions.CapacitorInBulk:
                    retElementRole = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapacitorCompC7:
                    retElementRole = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.ResistorCompR3:
                    retElementRole = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResistorCompR5:
                    retElementRole = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.CapacitorByPass:
                    retElementRole = ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.CapacitorCompC6:
                    retElementRole = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.MosFETHighSide:
                    retElementRole = ElementRoles.MosFETHighSide;
                    break;
                case ElementPositions.Inductor:
                    retElementRole = ElementRoles.Inductor;
                    break;
                case ElementPositions.CapacitorOutHighFreq:
                    retElementRole = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapacitorOutBulk:
                    retElementRole = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapacitorInHighFreq:
                    retElementRole = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapacitorBoot:
                    retElementRole = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.ResistorUVLOTopDivider:
                    retElementRole = ElementRoles.ResistorUVLOTopDivider;
                    break;
                case ElementPositions.ResistorCompTopDivider:
                    retElementRole = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResistorCompBotDivider:
                    retElementRole = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResistorUVLOBotDivider:
                    retElementRole = ElementRoles.ResistorUVLOBotDivider;
                    break;
                case ElementPositions.CapacitorCompC8:
                    retElementRole = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.CapacitorVdd:
                    retElementRole = ElementRoles.CapacitorVdd;
                    break;
                case ElementPositions.ResistorCurrentLimit:
                    retElementRole = ElementRoles.ResistorCurrentLimit;
                    break;
                case ElementPositions.ResistorTiming:
                    retElementRole = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.MosFETLowSide:
                    retElementRole = ElementRoles.MosFETLowSide;
                    break;
                case ElementPositions.ResistorSwitchNode:
                    retElementRole = ElementRoles.ResistorSwitchNode;
                    break;
                case ElementPositions.CapacitorSlowStart:
                    retElementRole = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.ssToBpConnect:
                    retElementRole = ElementRoles.Option1;
                    break;
                default:
                    retElementRole = ElementRoles.RoleNotDefined;
                    break;
            }

            return retElementRole;
        }
        /// <summary>
        /// Positions defined in DefaultRefDes return its member name, so 13 gives "R8"; any other
        /// int returns "NoRefDes".
        /// </summary>
        public override String GetDefaultRefDesByPosition(int Position) {
            if (Enum.IsDefined(typeof(DefaultRefDes), Position)) {
                return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
            } else {
                return "NoRefDes";
            }
        }
        /// <summary>
        /// Returns all 25 ElementPositions values in ascending order, 0 through 24.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray() {
            return Enum.GetValues(typeof(ElementPositions));
        }
        /// <summary>
        /// Only the controller position (0) is read-only; every other int, including out-of-range
        /// ones, returns false.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos) {
            bool ReadOnlyStatus = false;

            ElementPositions position = (ElementPositions)Pos;

            switch (position) {

                case ElementPositions.Controller:
                    ReadOnlyStatus = true;
                    break;

                default:
                    ReadOnlyStatus = false;
                    break;
            }

            return ReadOnlyStatus;
        }
        /// <summary>
        /// Groups positions into label-only parts, compensation parts and the output-divider bottom
        /// resistor; positions not listed, such as the FETs, inductor, bulk capacitors and
        /// ssToBpConnect, get Normal, as do ints outside the enum.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos) {

            ElementPositions position;
            SocketTypes sType;

            try {
                position = (ElementPositions)Pos;
            }
            catch (Exception) {
                return SocketTypes.NotDefined;
            }

            sType = SocketTypes.NotDefined;

            switch (position) {
                case ElementPositions.CapacitorByPass:
                case ElementPositions.CapacitorBoot:
                case ElementPositions.ResistorUVLOTopDivider:
                case ElementPositions.ResistorUVLOBotDivider:
                case ElementPositions.CapacitorVdd:
                case ElementPositions.ResistorCurrentLimit:
                case ElementPositions.ResistorTiming:
                case ElementPositions.ResistorSwitchNode:
                case ElementPositions.CapacitorSlowStart:
                    sType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapacitorCompC7:
                case ElementPositions.ResistorCompR3:
                case ElementPositions.ResistorCompR5:
                case ElementPositions.CapacitorCompC6:
                case ElementPositions.ResistorCompTopDivider:
                case ElementPositions.CapacitorCompC8:
                    sType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResistorCompBotDivider:
                    sType = SocketTypes.OuputVoltageDivider;
                    break;
                default:
                    sType = SocketTypes.Normal;
                    break;
            }

            return sType;
        }
        #endregion //InitDesignPosition

        /// <summary>
        /// The three soft-start configurations; their declaration order does not set the order of
        /// times, which comes from the counts in CalculateSoftStartTimes.
        /// </summary>
        private enum TssOption { BP, Floating, Ground };
    }
}
