namespace SwitcherPro2008.BusinessLayer.TPS40KParts
{
    using System;
    using System.Globalization;
    using System.Linq;
    using SwitcherPro;
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;

    /// <summary>
    /// Designer for the TPS40170 step-down controller. It computes timing, soft-start, UVLO,
    /// current-limit and decoupling parts, and maps board positions to roles, reference designators
    /// and socket types.
    /// </summary>
    public class DesignTPS40170 : DesignBuck
    {
        // 20Kohms was used in the power stage, thus this will
        // also be used since the spec system does not allow
        // us to record divider resistors for this device
        // constUVLOVoltageThreshold = 0.9 V
        // iuvlo = 5 uA
        private double constOverCurrentSource = 9.0e-6; // 9 uA
        private double constUVLOCurrent = 5.0e-6; // 5 uA

        /// 0.9 V UVLO threshold
        private double constUVLOVoltageThreshold = 0.9;

        /// Calculated value for sanity limitation check
        private double resistanceSwitch = double.NaN;

        /// <summary>
        /// The order must match ElementPositions one for one, because GetDefaultRefDesByPosition
        /// casts the position index straight into this enum. For example, position 3
        /// (CapacitorOptional1) gives C16. Inserting or reordering an entry shifts every later
        /// designator.
        /// </summary>
        private enum DefaultRefDes
        {
            U1,
            C1,
            C6,
            C16,
            R4,
            C14,
            C13,
            C21,
            C9,
            C22,
            C17,
            R2,
            R1,
            R9,
            L1,
            Q1,
            C18,
            R11,
            R13,
            C19,
            R6,
            R7,
            C15,
            R10,
            C7,
            Q2
        }

        /// <summary>
        /// Element position is used to access the database,
        /// we use it in designers to be sure that we are updating/searching data for the 
        /// right element
        /// </summary>
        private enum ElementPositions
        {
            // 0
            Controller,

            // 1
            CapacitorInHighFreq,

            // 2
            CapacitorInBulk,

            // 3
            CapacitorOptional1,

            // 4
            ResistorCompR3,

            // 5
            CapacitorCompC7,

            // 6
            CapacitorCompC6,

            // 7
            CapacitorCompC8,

            // 8
            CapacitorOutHighFreq,

            // 9
            CapacitorOutBulk,

            // 10
            CapacitorCurrentLimit,

            // 11
            ResistorUVLOTopDivider,

            // 12
            ResistorVddFilter,

            // 13
            ResistorCurrentLimit,

            // 14
            Inductor,

            // 15
            MosFETHighSide,

            // 16
            CapacitorVdd,

            // 17
            ResistorCompTopDivider,

            // 18
            ResistorCompR5,

            // 19
            CapacitorByPass,

            // 20
            ResistorUVLOBotDivider,

            // 21
            ResistorTiming,

            // 22
            CapacitorSlowStart,

            // 23
            ResistorCompBotDivider,

            // 24
            CapacitorBoot,

            // 25
            MosFETLowSide
        }

        public DesignTPS40170()
        {
            // NaN marks the switch resistance as not yet calculated until a sanity check fills it
            // in.
            this.resistanceSwitch = double.NaN;
            // Both gate drives use the same clamped behaviour with a 7.9 V upper limit, so any
            // change to one side should be mirrored on the other.
            this.GateVoltageBehaviorHighSide = new SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage.GateVoltageClamped(0, 7.9, 0, 1);
            this.GateVoltageBehaviorLowSide = new SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage.GateVoltageClamped(0, 7.9, 0, 1);
            this.Channels.getCalculation(0).Kfactor = 0.2;

            // Top feedback divider defaults to 20 kOhm and the bottom is left null, so the bottom
            // value comes from the design calculation.
            this.ResistorDividerTopValueDefault = 20000;
            this.ResistorDividerBotValueDefault = null;
            // Sets _KagrSpec and the loop-model properties. These must exist before the CMT blocks
            // configured on the next line are used.
            this.PopulatePowerStageControllerProperties();
            this.ConfigureCmtBehaviors();

            this.SchematicName = "TPS40170";

            // Defaults offered when a new design starts: switching frequency 300000 Hz and the
            // other arguments are fixed here, and channel 0 is filled in just below.
            this._DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.004, true, 25, 300000, ControllerApplicationTypes.Simple, 3.0);
            // Channel 0 defaults: 6 V out from 10 V in at 50 W, so the nominal load is about 8.3
            // A.
            DesignInputChannel Channel0 = new DesignInputChannel(
                6, // Output voltage of the power stage (V) 
                10.0, // Input voltage to the power stage (V) 
                50.0, // Output power of the power stage (W) 
                25.0, // Operating temperature of the power stage (degree celcius) 
                0.06, // Output voltage ripple (percentage) 
                1.1, // Input voltage ripple (percentage) 
                0.12, // Output inductor current ripple (percentage) 
                0.05, // Output inductor saturation current margin (percentage) 
                10, // Number of capacitors on the input 
                4, // Number of capacitors on the output 
                10, // ON period safety margin (percentage) 
                30, // Subharmonic safety margin (percentage) 
                1.5); // Number of inputs 

            // Channel 0 must be set after the spec defaults object exists, because SetChannel
            // writes into it.
            this._DesignSpecDefaults.SetChannel(0, Channel0);
        }

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the derived designer uses CMT blocks.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use CMT blocks]; otherwise, <c>false</c>.
        /// </value>
        public override bool UseCmtBlocks
        {
            get
            {
                // Always true: loop modelling here goes through the CMT blocks set in
                // ConfigureCmtBehaviors.
                return true;
            }
        }

        /// <summary>
        /// Highest controller junction temperature, in degrees C, that the design accepts.
        /// </summary>
        public override int MaxAllowableControllerTemperature
        {
            get
            {
                // Highest controller junction temperature, in degrees C, that the design accepts.
                return 150;
            }
        }
        #endregion

        /// <summary>
        /// Selects the decoupling capacitors for step-down converters
        /// TPS40170 Schoolmate: schem_buckcore.ASC
        /// </summary>
        /// <param name="channelNumber">The channel number.</param>
        /// <returns>
        /// OperationResult
        /// </returns>
        protected override OperationResult Decouple(int channelNumber)
        {
            // Each selection below only adds its message to retObj. A failed pick does not stop
            // the later picks and does not turn the overall result false.
            OperationResult retObj = new OperationResult(true, string.Format(DesignMessageResource.FunctionStartText, "Decouple"));

            // The value, voltage rating and tolerance for each decoupling part are fixed here and
            // do not depend on the operating point.
            OperationResult returnResult = this.SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorOptional1, 1.0E-6, 16, ToleranceSpecifications.TenPercent);
            retObj.AddToUserMessage(returnResult.UserMessage);

            returnResult = this.SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorCurrentLimit, 1.0E-9, 50, ToleranceSpecifications.TenPercent);
            retObj.AddToUserMessage(returnResult.UserMessage);

            // 1 Ohm filter resistor rated 0.0625 W.
            returnResult = this.SelectVirtualResistorForRole(
                channelNumber, 
                ElementRoles.ResistorVddFilter, 
                1,
                Resistor.SixteenthWatt, 
                ToleranceSpecifications.OnePercent);
            retObj.AddToUserMessage(returnResult.UserMessage);

            returnResult = this.SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorVdd, 1.0E-6, 90.0, ToleranceSpecifications.TenPercent);
            retObj.AddToUserMessage(returnResult.UserMessage);

            returnResult = this.SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorByPass, 4.7E-6, 16.0, ToleranceSpecifications.TenPercent);
            retObj.AddToUserMessage(returnResult.UserMessage);

            // Equation 17 from LitSLUS775
            double gateCharge = ((MosFET)this.Channels.getSocketComponent(channelNumber, ElementRoles.MosFETHighSide)).GateCharge;
            // calculated with assumption of BIAS = 12V, Boot = 7.5
            double capcitance = gateCharge / 0.25;
            // C = Q / dV with dV = 0.25 V of allowed boot droop. For example, 20 nC of high-side
            // gate charge gives 80 nF before the catalogue picks a part. The high-side FET must
            // already be selected, or the cast and gate charge have nothing to read.
            returnResult = this.SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorBoot, capcitance, 90, ToleranceSpecifications.TenPercent);
            retObj.AddToUserMessage(returnResult.UserMessage);

            retObj.AddToUserMessage(string.Format(DesignMessageResource.FunctionStopText, "Decouple"));

            return retObj;
        }

        protected override OperationResult CalculateResistorSpecForTimingResistor(int channelNumber)
        {
            Socket timingResistor = this.Channels.getSocket(0, ElementRoles.ResistorTiming);
            timingResistor.Target.IsNeeded = true;

            // Equation 3 from TPS40170.pdf
            double kHz = this._DesignSpecToUse.FrequencySwitching / 1000;
            // Guards the division below; a zero or negative frequency has no timing resistor.
            if (kHz <= 0)
            {
                return new OperationResult(false, string.Format(DesignMessageResource.ComponentSelectionFailed, "Timing Resistor"));
            }
            // R = (10000 / fkHz - 2) kOhm. At 300 kHz: 10000 / 300 = 33.33, minus 2 gives 31.33
            // kOhm, which the closest-standard lookup then rounds. Frequencies of 5000 kHz and
            // above make R zero or negative.
            double resistance = ((10000 / kHz) - 2) * 1000;
            if (resistance <= 0)
            {
                return new OperationResult(
                            false, 
                            string.Format(DesignMessageResource.ComponentSelectionFailed, "Timing Resistor"));
            }

            timingResistor.Target.WattageMax = Resistor.SixteenthWatt;
            timingResistor.Target.ValueMax = DesignCalculations.FindStandardValueResistor(resistance, StandardValueOptions.FindClosest);
            // The final wattage spec is the bias voltage squared divided by the chosen standard
            // resistance. It uses the rounded value, so it must stay after the lookup on the line
            // above.
            timingResistor.Target.WattageMax = Math.Pow(_Controller.BiasVoltage, 2) / timingResistor.Target.ValueMax;
            return new OperationResult(
                            true,
                            string.Format(DesignMessageResource.ComponentSelectionPassed, "Timing Resistor"));
        }
        
        /// <summary>
        /// Calculates the slow start component specification
        /// </summary>
        /// <param name="channelNumber">
        /// The channel number
        /// </param>
        /// <returns>
        /// OperationsResult
        /// </returns>
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int channelNumber)
        {
            // C = tss / 0.09 x 1e-6. A soft-start time of 4 ms gives 0.004 / 0.09 x 1e-6 = 44.4 nF
            // before rounding to the closest standard value. The time is in seconds and the result
            // is in farads.
            double capcitance = _DesignSpecToUse.SoftStartTime / 0.09 * 1e-6;

            Socket slowstartCap = this.Channels.getSocket(channelNumber, ElementRoles.CapacitorSlowStart);
            slowstartCap.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(capcitance, StandardValueOptions.FindClosest);
            slowstartCap.Target.IsNeeded = true;
            // The rating is fixed at 50 V regardless of the input spec.
            slowstartCap.Target.VoltageMax = 50;

            return new OperationResult(
                            true,
                            string.Format(
                                DesignMessageResource.ComponentSelectionPassed,
                                "Slow Start Compensation Capacitor"));
        }

        protected override double AnalysisCalculateUVLOVinStartNom()
        {
            double topResistance = ((Resistor)this.Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider)).Value;
            double botResistance = ((Resistor)this.Channels.getSocketComponent(0, ElementRoles.ResistorUVLOBotDivider)).Value;

            // Vstart = 0.9 V x (Rtop + Rbot) / Rbot. With 200 kOhm over 25.5 kOhm this gives 0.9 x
            // 225.5 / 25.5 = 7.96 V. A zero bottom resistance gives infinity.
            return ((this.constUVLOVoltageThreshold / botResistance) * (topResistance + botResistance));
        }

        protected override double AnalysisCalculateUVLOVinStopNom()
        {
            double vInStart = this.AnalysisCalculateUVLOVinStartNom();
            double topResistance = ((Resistor)this.Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider)).Value;

            // Hysteresis comes from the 5 uA UVLO current through the top resistor. With 200 kOhm
            // the stop point is 1 V below the start point.
            return vInStart - (constUVLOCurrent * topResistance);
        }

        /// <summary>
        /// Calculates the specification for UVLO component selection.
        /// </summary>
        /// <param name="channelNumber">
        /// The channel number.
        /// </param>
        /// <returns>
        /// OperationResult
        /// </returns>
        protected override OperationResult CalculateSpecForUVLOComponentSelection(int channelNumber)
        {
            //Iuvlo: 5uA (from TPS40170)
            double minimumInputVoltage;

            // HardCoderedValues --> 80%
            if (this._DesignSpecToUse.UVLOVinStartThreshold == 0)
            {
                // With no start threshold in the spec, the design starts at 80% of VinMin. A 10 V
                // minimum gives 8 V.
                minimumInputVoltage = 
                    this._DesignSpecToUse.GetChannel(channelNumber).VinMin * 0.8;
            }
            else
            {
                // A threshold above VinMin is capped at VinMin, so the converter can still start
                // at the lowest specified input.
                if (this._DesignSpecToUse.GetChannel(channelNumber).VinMin < 
                    this._DesignSpecToUse.UVLOVinStartThreshold)
                {
                    minimumInputVoltage = 
                        this._DesignSpecToUse.GetChannel(channelNumber).VinMin;
                }
                else
                {
                    minimumInputVoltage = 
                        this._DesignSpecToUse.UVLOVinStartThreshold;
                }
            }

            double enableVoltage; 
            // Sets the gap between start and enable voltages to 1 V when possible; at or below 1 V
            // it takes half the input instead.
            if (minimumInputVoltage > 1) 
            { 
                enableVoltage = minimumInputVoltage - 1; 
            } 
            else 
            { 
                enableVoltage = minimumInputVoltage * 0.5; 
            }

            Socket topResistor = this.Channels.getSocket(0, ElementRoles.ResistorUVLOTopDivider);
            Socket botResistor = this.Channels.getSocket(0, ElementRoles.ResistorUVLOBotDivider);

            // Rtop = (Vmin - Venable) / 5 uA. When Vmin is above 1 V the numerator is always 1 V,
            // so Rtop is always 200 kOhm before rounding.
            double tempMaxResistance =
                (minimumInputVoltage - enableVoltage) / constUVLOCurrent;
        
            topResistor.Target.ValueMax = tempMaxResistance;
            // The standard-value result replaces the raw maximum set just above. The bottom
            // resistor is then computed from this rounded top value, so this line must come first.
            topResistor.Target.ValueMax = DesignCalculations.FindStandardValueResistor(tempMaxResistance, StandardValueOptions.FindClosest);

            /// 0.9V is the threshold: constUVLOVoltageThreshold
            /// vin = {(vin - 0.9) / [rbot / (rtop + rbot)]} * 1 / rbot
            /// rbot = 0.9 / { [vin - vuvlo] / [rtop - 0.9 \ rtop + rbot] - [(0.9 rtop) / (vin - 0.9)]
            double botResistance =
                (topResistor.Target.ValueMax * constUVLOVoltageThreshold) / (minimumInputVoltage - constUVLOVoltageThreshold);

            botResistor.Target.ValueMax = botResistance;
            botResistor.Target.WattageMax = Resistor.SixteenthWatt;
            // The rounded standard value overwrites the raw bottom value set two lines up.
            botResistor.Target.ValueMax = DesignCalculations.FindStandardValueResistor(botResistance, StandardValueOptions.FindClosest);

            return new OperationResult(
                            true,
                            string.Format(
                                DesignMessageResource.ComponentSelectionPassed,
                                "UVLO Top & Bottom Resistor"));
        }

        /// <summary>
        /// Calculates the current limit resistor for step-down converter TPS40170
        /// Use CalculateCurrentLimitResistor from base class.
        /// </summary>
        /// <param name="channelNumber">
        /// The channel number.
        /// </param>
        /// <returns>
        /// OperationResult
        /// </returns>
        protected override OperationResult CalculateResistorSpecForCurrentLimitResistor(int channelNumber)
        {
            // From TPS40170 Datasheet for Peak Current Limit
            // SLUS775 November 2007
            //          peak_inductor_current * resistor_of_mosfet * 1.25 = (0.27 V)
            //          (IoutMax * 1.3 + peak_to_peak_ripple_current * 0.5) * resistor_of_mosfet * 1.25 = 9 uA * Rcl

            // I_osc_limit = 9 uA
            DesignInputChannel channelSpec = _DesignSpecToUse.GetChannel(channelNumber);
            // Both the ripple and the low-side on-resistance are read at VinMax, so the inductor
            // and low-side FET must already be calculated.
            double inductorPeakToPeakCurrent = 
                this.Channels.getSocket(channelNumber, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent;
            double lowsideFetOnResistance = 
                this.Channels.getSocket(channelNumber, ElementRoles.MosFETLowSide).ActualCalulatedWithVinMax.Resistance;
            // Rcl = (1.3 x Iout + 0.5 x Ipp) x 1.25 x Rds(on) / 9 uA. With 8.33 A, 1 A ripple and
            // 5 mOhm: (10.83 + 0.5) x 1.25 x 0.005 / 9e-6 = about 7.9 kOhm. The 1.3 and 1.25
            // factors give margin above full load and over the on-resistance.
            double resistance = 
                ((1.3 * channelSpec.IoutMax + 
                  0.5 * inductorPeakToPeakCurrent) * 
                  1.25 * 
                  lowsideFetOnResistance) / 
                  (this.constOverCurrentSource);

            // A zero or negative result, from no load current or no on-resistance, is reported as
            // a failed selection.
            if (resistance <= 0)
            {
                return new OperationResult(
                                false,
                                string.Format(DesignMessageResource.ComponentSelectionFailed, "Current Limit Resistor"));
            }
            resistance = DesignCalculations.FindStandardValueResistor(
                                                resistance,
                                                StandardValueOptions.FindClosest);
            this.Channels.getSocket(channelNumber, ElementRoles.ResistorCurrentLimit).Target.ValueMax = resistance;
            // Power is the 9 uA source current squared times R, so it is tiny for any realistic
            // value.
            this.Channels.getSocket(channelNumber, ElementRoles.ResistorCurrentLimit).Target.WattageMax = 
                this.constOverCurrentSource * this.constOverCurrentSource * resistance;

            return new OperationResult(
                        true,
                        string.Format(
                            DesignMessageResource.ComponentSelectionPassed,
                            "Current Limit Resistor"));
        }

        protected override double AnalysisCalculateCurrentLimitNom(int channelNumber)
        {
            // 9 uA is needed base on the current limit
            // calculation see TPS40170.pdf
            double inductorPeakToPeakCurrent = 
                this.Channels.getSocket(channelNumber, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent;
            double lowsideFetOnResistance = 
                this.Channels.getSocket(channelNumber, ElementRoles.MosFETLowSide).ActualCalulatedWithVinMax.Resistance;
            // The current-limit resistor is read from channel 0, while the inductor and FET come
            // from channelNumber.
            double currentLimitResistor = ((Resistor)this.Channels.getSocketComponent(0, ElementRoles.ResistorCurrentLimit)).Value;

            // Guards the division by on-resistance below; with no valid FET data there is no
            // current limit.
            if (lowsideFetOnResistance <= 0)
            {
                return double.NaN;
            }

            // Inverts the sizing: I = (9 uA x Rcl - Ipp x Rds) / Rds. With 7.87 kOhm, 1 A ripple
            // and 5 mOhm: (0.0708 - 0.005) / 0.005 = about 13.2 A.
            return ((this.constOverCurrentSource * currentLimitResistor) - (inductorPeakToPeakCurrent * lowsideFetOnResistance)) / lowsideFetOnResistance;
        }
        
        /// <summary>
        /// Returns the default position of a socket based on the passed in
        /// elementRole
        /// </summary>
        /// <param name="channelNumber">
        /// not used
        /// </param>
        /// <param name="elementRole">
        /// element role passed in
        /// </param>
        /// <returns>
        /// position as an integer
        /// </returns>
        public override int GetPartPositionByRole(int channelNumber, ElementRoles elementRole)
        {
            // Roles with no socket on this design return -1.
            int retPosition = -1;
            switch (elementRole)
            {
                case ElementRoles.Controller:
                    retPosition = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    retPosition = (int)ElementPositions.CapacitorInHighFreq;
                    break;
                case ElementRoles.CapacitorInBulk:
                    retPosition = (int)ElementPositions.CapacitorInBulk;
                    break;
                case ElementRoles.CapacitorOptional1:
                    retPosition = (int)ElementPositions.CapacitorOptional1;
                    break;
                case ElementRoles.ResistorCompR3:
                    retPosition = (int)ElementPositions.ResistorCompR3;
                    break;
                case ElementRoles.CapacitorCompC7:
                    retPosition = (int)ElementPositions.CapacitorCompC7;
                    break;
                case ElementRoles.CapacitorCompC6:
                    retPosition = (int)ElementPositions.CapacitorCompC6;
                    break;
                case ElementRoles.CapacitorCompC8:
                    retPosition = (int)ElementPositions.CapacitorCompC8;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    retPosition = (int)ElementPositions.CapacitorOutHighFreq;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    retPosition = (int)ElementPositions.CapacitorOutBulk;
                    break;
                case ElementRoles.CapacitorCurrentLimit:
                    retPosition = (int)ElementPositions.CapacitorCurrentLimit;
                    break;
                case ElementRoles.ResistorUVLOTopDivider:
                    retPosition = (int)ElementPositions.ResistorUVLOTopDivider;
                    break;
                
                case ElementRoles.ResistorVddFilter:
                    retPosition = (int)ElementPositions.ResistorVddFilter;
                    break;
                case ElementRoles.ResistorCurrentLimit:
                    retPosition = (int)ElementPositions.ResistorCurrentLimit;
                    break;
                case ElementRoles.Inductor:
                    retPosition = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.CapacitorVdd:
                    retPosition = (int)ElementPositions.CapacitorVdd;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    retPosition = (int)ElementPositions.ResistorCompTopDivider;
                    break;
                case ElementRoles.ResistorCompR5:
                    retPosition = (int)ElementPositions.ResistorCompR5;
                    break;
                case ElementRoles.CapacitorByPass:
                    retPosition = (int)ElementPositions.CapacitorByPass;
                    break;
                case ElementRoles.ResistorUVLOBotDivider:
                    retPosition = (int)ElementPositions.ResistorUVLOBotDivider;
                    break;
                case ElementRoles.ResistorTiming:
                    retPosition = (int)ElementPositions.ResistorTiming;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    retPosition = (int)ElementPositions.CapacitorSlowStart;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    retPosition = (int)ElementPositions.ResistorCompBotDivider;
                    break;
                case ElementRoles.CapacitorBoot:
                    retPosition = (int)ElementPositions.CapacitorBoot;
                    break;
                case ElementRoles.MosFETLowSide:
                    retPosition = (int)ElementPositions.MosFETLowSide;
                    break;
                case ElementRoles.MosFETHighSide:
                    retPosition = (int)ElementPositions.MosFETHighSide;
                    break;
                default:
                    retPosition = -1;
                    break;
            }

            return retPosition;
        }

        /// <summary>
        /// Returns role of element based on passed in first parameter: elementPosition
        /// </summary>
        /// <param name="elementPositions">
        /// int value being passed in representing an element role
        /// </param>
        /// <returns>
        /// type ElementRole of corresponding role for element
        /// </returns>
        public override ElementRoles GetRoleByPartPosition(int elementPositions)
        {
            ElementRoles retRole = ElementRoles.RoleNotDefined;
            // An integer outside the enum range still casts and then falls to the default branch,
            // giving RoleNotDefined.
            ElementPositions elementPosition = (ElementPositions)elementPositions;
            switch (elementPosition)
            {
                case ElementPositions.Controller:
                    retRole = ElementRoles.Controller;
                    break;
                case ElementPositions.CapacitorInHighFreq:
                    retRole = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapacitorInBulk:
                    retRole = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapacitorOptional1:
                    retRole = ElementRoles.CapacitorOptional1;
                    break;
                case ElementPositions.ResistorCompR3:
                    retRole = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.CapacitorCompC7:
                    retRole = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapacitorCompC6:
                    retRole = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapacitorCompC8:
                    retRole = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.CapacitorOutHighFreq:
                    retRole = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapacitorOutBulk:
                    retRole = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapacitorCurrentLimit:
                    retRole = ElementRoles.CapacitorCurrentLimit;
                    break;
                case ElementPositions.ResistorUVLOTopDivider:
                    retRole = ElementRoles.ResistorUVLOTopDivider;
                    break;
                case ElementPositions.ResistorVddFilter:
                    retRole = ElementRoles.ResistorVddFilter;
                    break;
                case ElementPositions.ResistorCurrentLimit:
                    retRole = ElementRoles.ResistorCurrentLimit;
                    break;
                case ElementPositions.Inductor:
                    retRole = ElementRoles.Inductor;
                    break;
                case ElementPositions.CapacitorVdd:
                    retRole = ElementRoles.CapacitorVdd;
                    break;
                case ElementPositions.ResistorCompTopDivider:
                    retRole = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResistorCompR5:
                    retRole = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.CapacitorByPass:
                    retRole = ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.ResistorUVLOBotDivider:
                    retRole = ElementRoles.ResistorUVLOBotDivider;
                    break;
                case ElementPositions.ResistorTiming:
                    retRole = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.CapacitorSlowStart:
                    retRole = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.ResistorCompBotDivider:
                    retRole = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.CapacitorBoot:
                    retRole = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.MosFETLowSide:
                    retRole = ElementRoles.MosFETLowSide;
                    break;
                case ElementPositions.MosFETHighSide:
                    retRole = ElementRoles.MosFETHighSide;
                    break;
                default:
                    retRole = ElementRoles.RoleNotDefined;
                    break;
            }

            return retRole;
        }

        /// <summary>
        /// Returns the reference designator for the element at the position
        /// </summary>
        /// <param name="position">position being passed in</param>
        /// <returns>
        /// Default Reference Designator for the element at passed in position
        /// </returns>
        public override string GetDefaultRefDesByPosition(int position)
        {
            // Out-of-range positions get "NoRefDes" instead of a bare number, which an undefined
            // enum ToString would produce.
            if (Enum.IsDefined(typeof(DefaultRefDes), position))
            {
                return ((DefaultRefDes)position).ToString(CultureInfo.InvariantCulture);
            }

            return "NoRefDes";
        }

        /// <summary>
        /// Returns all of the elements positions
        /// </summary>
        /// <returns>
        /// array of positions as integer
        /// </returns>
        public override Array GetElementPositionsEnumerationArray()
        {
            // The values come out in position order 0 to 25, matching both the database positions
            // and the DefaultRefDes order.
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Takes in an int position based on ElementPositions and
        /// determines whether the element allows the spec grid to be enabled or 
        /// not
        /// 
        /// true = read only
        /// false = not read only
        /// </summary>
        /// <param name="position">position of element</param>
        /// <returns>boolean on whether this element's spec should be read only</returns>
        public override bool GetSocketReadOnlyInfoByPosition(int position)
        {
            bool retReadOnly = false;
            switch ((ElementPositions)position)
            {
                // Only the controller spec is read-only; every other position, including undefined
                // ones, stays editable.
                case ElementPositions.Controller:
                    retReadOnly = true;
                    break;
                default:
                    {
                        retReadOnly = false;
                        break;
                    }
            }

            return retReadOnly;
        }

        /// <summary>
        /// Returns socket type based on passed in int position pertaining to element role
        /// </summary>
        /// <param name="position">element position</param>
        /// <returns>
        /// Type of SocketTypes that correlates to element role passed in
        /// </returns>
        public override SocketTypes GetSocketTypeByPosition(int position)
        {
            ElementPositions elementPosition = (ElementPositions)position;
            SocketTypes sockType = SocketTypes.NotDefined;
            // Negative positions are rejected before the switch. Larger undefined values fall to
            // Normal.
            if (position < 0)
            {
                return SocketTypes.NotDefined;
            }

            switch (elementPosition)
            {
                // only label can change
                case ElementPositions.ResistorUVLOTopDivider:
                case ElementPositions.ResistorCurrentLimit:
                case ElementPositions.CapacitorVdd:
                case ElementPositions.CapacitorByPass:
                case ElementPositions.ResistorUVLOBotDivider:
                case ElementPositions.ResistorTiming:
                case ElementPositions.CapacitorSlowStart:
                case ElementPositions.CapacitorBoot:
                    sockType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResistorCompR3:
                case ElementPositions.CapacitorCompC7:
                case ElementPositions.CapacitorCompC6:
                case ElementPositions.CapacitorCompC8:
                case ElementPositions.ResistorCompTopDivider:
                case ElementPositions.ResistorCompR5:
                    sockType = SocketTypes.Compensation;
                    break;
                // The bottom feedback resistor sets the output voltage, so it is typed apart from
                // the other compensation parts.
                case ElementPositions.ResistorCompBotDivider:
                    sockType = SocketTypes.OuputVoltageDivider;
                    break;
                default:
                    sockType = SocketTypes.Normal;
                    break;
            }

            return sockType;
        }

        private void PopulatePowerStageControllerProperties()
        {
            // A zero-valued top divider resistor is passed to the loop model; the real divider
            // comes from the feedback defaults.
            Resistor resistorVOutTop = new Resistor(0, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
            double biasVoltage = 0;
           
            // 0.4 at the rails, 0.3 non 'ideal' process
            double kAgr = 0.3;

            double qCRatio = 1; 
            // 1e19 Ohm and 1e-17 F are used as "effectively absent" values, so the internal
            // inductor sensing and second compensation capacitor drop out of the loop model.
            Resistor resistorIntInduc = new Resistor(1e19, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
            Capacitor capacitorCOMP2 = new Capacitor(1e-17, 1);

            this._KagrSpec = kAgr; // suggested value for design starts

            this._powerStageControllerProperties =
                new SwitcherPro.BusinessLayer.LoopResponse.LoopModelingDataObjects.PowerStageControllerProperties(
                   biasVoltage, // double bias voltage (volts)
                   resistorIntInduc, // Rintidependent Resistor
                   resistorIntInduc, // Rintinductor Resistor
                   capacitorCOMP2, // Ccomp2 Capacitor
                   15.0, // number of delay in clock cycles for load step recovery
                   0, // minOnTimeCurrentLoop in nanoseconds
                   0, // minOnTimeVoltageLoop in nanoseconds
                   true, // missing pulse?
                   0, // missing pulse adder in nanoseconds
                   resistorVOutTop, // VoutTop Resistor
                   resistorIntInduc, // VoutBottom Resistor
                   capacitorCOMP2, // COMP2 Capacitor
                   this._KagrSpec, // KAGR double
                   qCRatio); // quasi-constant ratio using new linearized model
        }

        protected override double CalculateFrequencyLCTarget(int channelNumber)
        {
            DesignChannelCalculation channelCalculation = this.Channels.getCalculation(channelNumber);
            // The LC target is one fifth of the crossover target. A 20 kHz crossover gives 4 kHz.
            return channelCalculation.FreqCrossOverTarget * 0.2;
        }

        private void ConfigureCmtBehaviors()
        {
            // This voltage-mode buck uses feed-forward Gv and an op-amp error amplifier. The
            // current-loop blocks Gi, Ri and He are marked not present.
            this.CmtConfiguration.Add(SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBehaviorType.Gv, SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBlockName.GVFeedForward);
            this.CmtConfiguration.Add(SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBehaviorType.Xlc, SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBlockName.XLCBuck);
            this.CmtConfiguration.Add(SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBehaviorType.Gi, SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBlockName.GiNotPresent);
            this.CmtConfiguration.Add(SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBehaviorType.Ri, SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBlockName.RiNotPresent);
            this.CmtConfiguration.Add(SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBehaviorType.He, SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBlockName.HeNotPresent);

            // No high freq behavior needed - goes to FmFixed
            this.CmtConfiguration.Add(SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBehaviorType.Fm, SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBlockName.FmFixed);
            this.CmtConfiguration.Add(SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBehaviorType.Ge, SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBlockName.GeOpAmp);
            this.CmtConfiguration.Add(SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBehaviorType.GeArtificialPole, SwitcherPro.BusinessLayer.LoopResponse.CmtBehaviorFactory.CmtBlockName.GeArtificialPoleNotPresent);
        }
        #region Power Stage helper methods

        /// <summary>
        /// Calculates the peak output voltage for the specified channel (Vout+0.5*VoRipple)
        /// uses _DesignSpecToUse
        /// </summary>
        /// <param name="channelNumber">The channel number to calculate peak output voltage for</param>
        /// <returns>Peak Output Voltage of channel specified, uses _DesignSpecToUse</returns>
        protected override double CalculatePeakOutputVoltage(int channelNumber)
        {
            // Own equation based on _DesignSpecToUse rather than Power Stage Calculator
            DesignInputChannel channelSpec = this._DesignSpecToUse.GetChannel(channelNumber);
            // Adds half the output ripple to Vout. For example, 6 V with 0.06 V of ripple gives
            // 6.03 V.
            return channelSpec.Vout + 0.5 * channelSpec.VoRipple;
        }

        /// <summary>
        /// Calculates the peak input voltage for the specified channel (VinMax+0.5*VinRipple)
        /// uses _DesignSpecToUse
        /// </summary>
        /// <param name="channelNumber">The channel number to calculate peak input voltage for</param>
        /// <returns>Peak Input Voltage of channel specified, uses _DesignSpecToUse</returns>
        protected override double CalculatePeakInputVoltage(int channelNumber)
        {
            // Own equation based on _DesignSpecToUse rather than Power Stage Calculator
            DesignInputChannel channelSpec = this._DesignSpecToUse.GetChannel(channelNumber);
            // Half the input ripple is added to VinMax for the worst-case voltage stress on the
            // parts.
            return channelSpec.VinMax + 0.5 * channelSpec.VinRipple;
        }

        /// <summary>
        /// Calculates the peak input voltage for the specified channel for VinMin (VinMin+0.5*VinRipple)
        /// uses _DesignSpecToUse
        /// </summary>
        /// <param name="channelNumber">The channel number to calculate peak input voltage at Vin Min for</param>
        /// <returns>Peak Input Voltage of channel specified at Vin Min, uses _DesignSpecToUse</returns>
        protected override double CalculatePeakInputVoltageVinMin(int channelNumber)
        {
            // Own equation based on _DesignSpecToUse rather than Power Stage Calculator
            DesignInputChannel channelSpec = this._DesignSpecToUse.GetChannel(channelNumber);
            // Same as above but from VinMin, for checks at the low end of the input range.
            return channelSpec.VinMin + 0.5 * channelSpec.VinRipple;
        }
        #endregion

    }
}
