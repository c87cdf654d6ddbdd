/*
 * Sets up and sizes a buck regulator design for one controller part on top of the shared SWIFT
 * design base. The constructor runs Init, which installs the bulk output capacitor spec, input
 * defaults, gate limits, a UVLO info message, the schematic socket map, placeholder loop-model
 * properties and the loop-model block choices, in that order. The overrides then compute targets
 * for the timing resistor, slow-start capacitor, UVLO divider, type 2 compensation, inductor and
 * capacitors, and analysis methods turn placed parts back into nominal soft-start time and UVLO
 * voltages. Ih and Ip are shared by UVLO sizing and UVLO analysis. _reselectLowESRBulkCap stays
 * false until the high-frequency output capacitor step sets it.
 */
using System;
using System.Globalization;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.LoopResponse;
using SwitcherPro.BusinessLayer.LoopResponse.LoopModelingDataObjects;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Design class for SWIFT
    /// </summary>
    public class DesignTPS54521 : DesignSWIFTWithXamlMap
    {
        // The offset for the channel within the class, typically 0 but may not be
        private const int CHANNEL_ZERO = 0;
        private const Boolean USE_MIXED_CAP = true;
        // This is an override to allow more parts to fit when Mixed Cap Design
        private const Double MAX_OUTPUT_BULK_CAP_VALUE_NONMIXED_CAP_DESIGN = 20 * DesignCalculations.MICROFARADS;

        // These values defined the restrictions for the mixed cap spec
        private const Double MIXED_OUTPUT_BULK_CAP_MIN = 100 * DesignCalculations.MICROFARADS;
        /// <summary>
        /// Passed with the minimum bulk value, the non-mixed maximum and the ESR minimum into the
        /// mixed output capacitor spec built in Init.
        /// </summary>
        private const Double MIXED_CAP_BULK_ESR_FACTOR = 6;
        /// <summary>
        /// Besides being the mixed-cap bulk ESR floor, this value is also reused as _KagrSpec in
        /// PopulatePowerStageControllerProperties.
        /// </summary>
        private const Double MIXED_CAP_BULK_ESR_MIN = 0.100;
        /// <summary>
        /// Lower bound of the wider bulk ESR window that RespecifyBulkCap applies.
        /// </summary>
        private const Double NO_MIXED_CAP_BULK_ESR_MIN = 0.001;
        /// <summary>
        /// Upper bound of that window, so a respecified bulk capacitor may have an ESR from 0.001
        /// to 0.025.
        /// </summary>
        private const Double NO_MIXED_CAP_BULK_ESR_MAX = 0.025;
        /// <summary>
        /// Minimum ESR handed to the high-frequency output capacitor spec.
        /// </summary>
        private const Double MIXED_CAP_HF_ESR_MIN = 0.001;
        /// <summary>
        /// Multiplier handed to the high-frequency output capacitor spec together with the ESR
        /// minimum above.
        /// </summary>
        private const Double MAX_HF_CAP_VALUE_MULTIPLIER = 3;

        /// <summary>
        /// Current of 3.4 µA that is added unscaled in every UVLO equation below, both for sizing
        /// and for analysis.
        /// </summary>
        private double _ih = 3.4 * DesignCalculations.MICROAMPS;
        /// <summary>
        /// Current of 1.15 µA that the UVLO equations scale by (1 - stop/start) when sizing R1 and
        /// add to Ih when sizing R2 or computing the stop voltage.
        /// </summary>
        private double _ip = 1.15 * DesignCalculations.MICROAMPS;

        /// <summary>
        /// Protected so a derived class can change the current; both UVLO sizing and UVLO analysis
        /// read the same value, so the two stay consistent.
        /// </summary>
        protected Double Ih
        {
            get { return _ih; }
            set { _ih = value; }
        }
        protected Double Ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        /// <summary>
        /// Set by CalculateCapacitorSpecForOutputCapacitorHighFreqSelection and read by
        /// ReselectLowESRBulkCap; false until that method runs.
        /// </summary>
        private Boolean _reselectLowESRBulkCap = false;

        /// <summary>
        /// All setup is in Init, so a new instance is fully configured before any design step is
        /// called.
        /// </summary>
        public DesignTPS54521()
        {
            Init();
        }

        /// <summary>
        /// Initialize data members.
        /// </summary>
        private void Init()
        {
            // Quick note to MixedCap for TPS54521: 
            //      It would be better to override CalculateSpecForOutputCapacitorBulkSelection(), but it is presently hard-coded as a special case in DesignSWIFT
            PartSpecificationMixedOutputCapacitorCurrentModeSWIFT MixedCapSpec =
                new PartSpecificationMixedOutputCapacitorCurrentModeSWIFT(MIXED_OUTPUT_BULK_CAP_MIN, MAX_OUTPUT_BULK_CAP_VALUE_NONMIXED_CAP_DESIGN,
                MIXED_CAP_BULK_ESR_FACTOR, MIXED_CAP_BULK_ESR_MIN);

            // The mixed-cap spec replaces the inherited bulk output capacitor spec for every
            // design made with this class.
            PartSpecificationCapacitorOutputBulk = MixedCapSpec;

            // Set BOM Behavior for controller
            ResistorDividerTopValueDefault = null;
            // The top divider is given no default and the bottom one defaults to 10 kΩ.
            ResistorDividerBotValueDefault = 10000; ;

            // Define Gate Behavior
            // HS FET
            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 6.5, 0, 1);
            // LS FET
            GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 6.5, 0, 1);

            // Custom message on UVLO design
            DesignMessage theMessage = new DesignMessage();
            // The resource string is filled with a datasheet section title and a part name.
            theMessage.Text = string.Format(DesignMessageResource.ReferToDatasheetMessage, "Enable and Adjusting Under-Voltage Lockout", "UVLO resistor");
            theMessage.Type = DesignMessage.DesignMessageTypes.Info;
            theMessage.Category = DesignMessage.DesignMesssageCategory.Efficiency;
            // Wraps the single Info message so it is reported under the Efficiency category.
            CustomMessagesBehavior = new CustomMessageGeneric(theMessage);

            // Names the schematic to be used for this part.
            SchematicName = "TPS54521";

            // Set some design default input overrides/changes specific to this design class
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.Electrolytic, true, true,
                true, false, 0.00348, //BOL RDSON
                false, 25, 495 * DesignCalculations.KILOHERTZ, ControllerApplicationTypes.Simple, 1.21);

            // Default the VinMin and check the min Vout and then set default B on first edition
            DesignInputChannel dicDefault = new DesignInputChannel(
                3.3, // Vout
                8, // VinMin
                17, // VinMax
                5, // Iout
                1 * DesignCalculations.MILLIVOLTS, // VoutRippleMax
                9.3, // SoftStartTime (in milliseconds)
                36 * DesignCalculations.MILLIAMPS, // Isink
                0.6, // VoutAccuracy
                DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,
                DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP,
                10,
                60,
                0);

            // The default channel is stored at offset zero, the only channel this class uses.
            _DesignSpecDefaults.SetChannel(CHANNEL_ZERO, dicDefault);
            // Netlist output is turned off for this design.
            _NetListSupported = false;

            // Ripple factor read by CalculateInductorTargetValue; 0.3 lets inductor ripple be 30%
            // of the output current used there.
            Channels.getCalculation(0).Kfactor = 0.3d;

            // The socket map has to exist before later steps look up sockets by role.
            InitializeXamlSchematic(); 

            PopulatePowerStageControllerProperties();

            ConfigureCmtBehaviors();
        }

        /// <summary>
        /// Initialize the much needed PowerStageControllerProperties object
        /// </summary>
        private void PopulatePowerStageControllerProperties()
        {
            // A 1e19 Ω resistor works as an open circuit in the loop model.
            Resistor rPlaceholder = new Resistor(1e19, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
            // A 1e-17 F capacitor contributes next to nothing in the loop model.
            Capacitor placeholderCap = new Capacitor(1e-17, 1);
            // A 1/12 Ω resistor, about 0.083 Ω, used as the compR2 placeholder.
            Resistor rCorrectionPlaceholder = new Resistor(1 / 12d, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
            
            // Kept in the field as well as passed below, so other code reading _KagrSpec sees the
            // same 0.100 value.
            _KagrSpec = MIXED_CAP_BULK_ESR_MIN;

            // Builds the object from placeholders; the NaN clock frequency and ramp factor stay
            // unset until real values are assigned.
            _powerStageControllerProperties = new PowerStageControllerProperties(
                1, // AverageModelMosfetConductionTime
                rPlaceholder, // rserl - placeholder
                rPlaceholder, // rers - placeholder
                placeholderCap, // rcs - placeholder
                Double.NaN, // hrampFactor - produces an amplitude error if not specifically set
                0.2, // hrampIncrement
                5, // hrampMax
                true, // UseExternalClockSignal
                Double.NaN, // FreqExternalClockSignal
                rCorrectionPlaceholder, // compR2
                rPlaceholder, // compR1
                placeholderCap, // compC1
                _KagrSpec); // Placeholder until we get the right value for that correction factor

        }

        /// <summary>
        /// Registers eight loop-model block choices, one per behavior type, for this buck part.
        /// </summary>
        private void ConfigureCmtBehaviors()
        {
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Gv,
                CmtBehaviorFactory.CmtBlockName.GVBuckVinOverVramp);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Xlc,
                CmtBehaviorFactory.CmtBlockName.XLCBuck);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Gi,
                CmtBehaviorFactory.CmtBlockName.GiBuck);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Ri,
                CmtBehaviorFactory.CmtBlockName.RiStandard);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.He,
                CmtBehaviorFactory.CmtBlockName.HeRidley);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Fm,
                CmtBehaviorFactory.CmtBlockName.FmCurrentTrailingEdge);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Ge,
                CmtBehaviorFactory.CmtBlockName.GeTransAmp);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.GeArtificialPole,
                CmtBehaviorFactory.CmtBlockName.GeArtificialPoleNotPresent);
        }

        /// <summary>
        /// Always true for this part, matching the blocks registered in ConfigureCmtBehaviors.
        /// </summary>
        public override bool UseCmtBlocks
        {
            get
            {
                return true;
            }
        }

        private void InitializeXamlSchematic()
        {
            // Clearing first means calling this again rebuilds the map instead of adding entries
            // twice.
            _xamlMap.Clear();

            // Index 0 is the controller; it is the only entry given the extra true argument.
            _xamlMap.Add(0, "U1", ElementRoles.Controller, SocketTypes.Normal, true);

            _xamlMap.Add(1, "C1", ElementRoles.CapacitorInBulk);

            _xamlMap.Add(2, "C2", ElementRoles.CapacitorInHighFreq);

            // OnlyLabelCanBeChanged sockets, such as this timing resistor, allow only their label
            // to be edited on the schematic.
            _xamlMap.Add(3, "R3", ElementRoles.ResistorTiming, SocketTypes.OnlyLabelCanBeChanged);

            // Compensation sockets are the ones filled by the compensation methods below.
            _xamlMap.Add(4, "R4", ElementRoles.ResistorCompR3, SocketTypes.Compensation);

            _xamlMap.Add(5, "C5", ElementRoles.CapacitorBoot,SocketTypes.OnlyLabelCanBeChanged);

            _xamlMap.Add(6, "C6", ElementRoles.CapacitorCompC7, SocketTypes.Compensation);

            _xamlMap.Add(7, "C7", ElementRoles.CapacitorSlowStart, SocketTypes.OnlyLabelCanBeChanged);

            _xamlMap.Add(8, "C8", ElementRoles.CapacitorOutHighFreq);

            _xamlMap.Add(9, "C9", ElementRoles.CapacitorOutBulk);

            // Index and label do not follow role names: label C4 carries the CompC6 role, while
            // label C6 carries CompC7.
            _xamlMap.Add(10, "C4", ElementRoles.CapacitorCompC6, SocketTypes.Compensation);

            // Labels R2 and R1 carry the UVLO divider roles sized in
            // CalculateSpecForUVLOComponentSelection.
            _xamlMap.Add(11, "R2", ElementRoles.ResistorUVLOBotDivider, SocketTypes.OnlyLabelCanBeChanged);

            _xamlMap.Add(12, "R8", ElementRoles.ResistorCompTopDivider, SocketTypes.OnlyLabelCanBeChanged);

            _xamlMap.Add(13, "R9", ElementRoles.ResistorCompBotDivider, SocketTypes.OnlyLabelCanBeChanged);

            _xamlMap.Add(14, "L1", ElementRoles.Inductor);

            _xamlMap.Add(15, "R1", ElementRoles.ResistorUVLOTopDivider, SocketTypes.OnlyLabelCanBeChanged);

            // Index 16 is the last entry; C3 is the VIN filter capacitor that Decouple fills.
            _xamlMap.Add(16, "C3", ElementRoles.CapacitorVINAFilter, SocketTypes.OnlyLabelCanBeChanged);

            _xamlMap.Validate();  // Validate current map so that no duplicate tags can be entered and code behind can be altered
        }

        /// <summary>
        /// Before the base voltage calculations run, the high-side FET's Rdson slope is overwritten
        /// with 1.93 mΩ (converted to ohms), so the base sees this part's value.
        /// </summary>
        protected override OperationResult UpdateVoltageCalculations(int channelNumber)
        {
            Socket fetHSSocket = Channels.getSocket(channelNumber, ElementRoles.MosFETHighSide);

            // When the socket or its component is missing, the slope is left as is and the base
            // call still runs.
            if(fetHSSocket != null && fetHSSocket.Component != null)
            {
                // The cast assumes the high-side socket holds a MosFET.
                MosFET fetHS = (MosFET)Channels.getSocketComponent(channelNumber, ElementRoles.MosFETHighSide);

                fetHS.RdsonSlope25to125degC = 1.93 * DesignCalculations.MILLIOHMS_TO_OHMS;
            }

            return base.UpdateVoltageCalculations(channelNumber);
        }

        /// <summary>
        /// Calculate values for Timing Resistor and select nearest value.
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <returns></returns>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int channelNumber)
        {
            OperationResult result;

            Socket rtSocket = Channels.getSocket(channelNumber, ElementRoles.ResistorTiming);
            if (rtSocket != null)
            {
                // Marks the timing resistor as needed so it is part of the design.
                rtSocket.Target.IsNeeded = true;
                // Resistance in kΩ is 60728 × f^-1.033 with f in kHz; for 495 kHz (495000 / 1000 =
                // 495) this gives about 60728 / 607.5 ≈ 100 kΩ.
                double ResistorRT = 60728 * Math.Pow(_DesignSpecToUse.FrequencySwitching / 1000, -1.033); // frequency in kHz
                // For the 495 kHz case, about 100 kΩ becomes about 100000 Ω.
                ResistorRT *= 1000; // convert kOhms into Ohms

                // Rounds to the nearest standard 1% value at 1/16 W.
                SetResistorSocket(channelNumber, ElementRoles.ResistorTiming, ResistorRT, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent, StandardValueOptions.FindClosest);
                result = new OperationResult(true, DesignMessageResource.TimingResistorCalculationsComplete);
            }
            else
            {
                // Without a timing socket nothing is set and a failure result is returned.
                result = new OperationResult(false, DesignMessageResource.TimingResistorCalculationsFailed);
            }
            return result;
        }

        /// <summary>
        /// Used to calculate compensation values.
        /// </summary>
        public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int channelNumber,
            DesignEngine.FrequencyTable frequencyTable)
        {
            // Starts as success; only a row that cannot be parsed changes it.
            OperationResult result = new OperationResult(true, "Frequency values loaded into design.");

            // The calculator comes loaded with the current design, and the table rows overwrite
            // only the frequencies they carry.
            GainPhaseCalculators.GainPhaseCalculator gpc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, channelNumber);
            Double peakVoltage = CalculatePeakOutputVoltage(channelNumber);
            // Peak output voltage and a standard rating derived from it become the voltage targets
            // for C6 and C7 below.
            Double reasonableVoltageRating = Capacitor.FindReasonableVoltageRatingForVoltage(peakVoltage);

            // Rows are applied in order; the first failing row stops the loop, but values set by
            // earlier rows stay in the calculator.
            for (int i = 0; i < frequencyTable.Rows.Count; i++)
            {
                try
                {
                    // FrequencyType is parsed as an invariant-culture integer and cast to the
                    // enum; a non-numeric entry throws and is caught below.
                    DesignEngine.FrequencyTypes frequencyTypeNumber =
                        (DesignEngine.FrequencyTypes)Int32.Parse(frequencyTable.Rows[i]["FrequencyType"].ToString(), CultureInfo.InvariantCulture);

                    // Value is turned into a string first, so both boxed numbers and text parse
                    // the same way, with invariant culture.
                    double value =
                        double.Parse(Convert.ToString(frequencyTable.Rows[i]["Value"], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

                    switch (frequencyTypeNumber)
                    {
                        // FreqIntCrossOver rows are skipped; a table from
                        // RetrieveDesignCompensationFrequenciesTable starts with such a row, so
                        // only its First Zero and Second Pole rows reach the calculator.
                        case DesignEngine.FrequencyTypes.FreqIntCrossOver:
                            break;

                        case DesignEngine.FrequencyTypes.FirstPole:
                            gpc.Fp1 = value;
                            break;

                        case DesignEngine.FrequencyTypes.FirstZero:
                            gpc.Fz1 = value;
                            break;

                        case DesignEngine.FrequencyTypes.SecondPole:
                            gpc.Fp2 = value;
                            break;

                        case DesignEngine.FrequencyTypes.FreqCrossOver:
                            gpc.FcrossOver = value;
                            break;

                        // Unknown frequency types are ignored without failing.
                        default:
                            break;
                    }
                }
                catch
                {
                    // Any exception from a row, whether parse, cast or missing column, makes the
                    // whole load fail.
                    result = new OperationResult(false, "Frequency values could not be loaded into design.");
                    break;
                }
            }

            if (result.Success)
            {
                // Works out R1, R2, R3, C6 and C7 from the frequencies now in the calculator.
                gpc.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();

                Socket HighDivTop = Channels.getSocket(channelNumber, ElementRoles.ResistorCompTopDivider);
                // The top divider only gets a maximum value and wattage here; unlike the bottom
                // divider it is not snapped to a standard value.
                HighDivTop.Target.ValueMax = gpc.R1;
                HighDivTop.Target.WattageMax = Resistor.SixteenthWatt;

                // The bottom divider rounds down to a standard value, while R3 below rounds to the
                // closest one.
                SetResistorSocket(channelNumber, ElementRoles.ResistorCompBotDivider,
                gpc.R2, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent,
                StandardValueOptions.FindSmallerOrEqual);

                SetResistorSocket(channelNumber, ElementRoles.ResistorCompR3, gpc.R3,
                    Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent, StandardValueOptions.FindClosest);

                // The same variable is reused for the C6 socket.
                HighDivTop = Channels.getSocket(channelNumber, ElementRoles.CapacitorCompC6);
                HighDivTop.Target.ValueMax = gpc.C6;
                // The raw C6 value is replaced with the closest standard capacitor value.
                HighDivTop.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(HighDivTop.Target.ValueMax,
                    StandardValueOptions.FindClosest);
                HighDivTop.Target.VoltageMax = peakVoltage;
                HighDivTop.Target.VoltageRatingTarget = reasonableVoltageRating;

                // Same steps for C7: raw value, snap to closest standard value, then voltage
                // targets.
                HighDivTop = Channels.getSocket(channelNumber, ElementRoles.CapacitorCompC7);
                HighDivTop.Target.ValueMax = gpc.C7;
                HighDivTop.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(HighDivTop.Target.ValueMax,
                    StandardValueOptions.FindClosest);
                HighDivTop.Target.VoltageMax = peakVoltage;
                HighDivTop.Target.VoltageRatingTarget = reasonableVoltageRating;

                // Picks parts to match the targets just set on the compensation sockets.
                SelectCompensationComponents(_DesignSpecToUse, channelNumber, _DesignCalcs);
            }

            return result;
        }

        /// <summary>
        /// Used to retrieve the frequency values currently selected in the design.
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <param name="frequencyTable"></param>
        /// <returns></returns>
        public override OperationResult RetrieveDesignCompensationFrequenciesTable(int channelNumber,
           ref DesignEngine.FrequencyTable frequencyTable)
        {
            // The caller's table is emptied first, so it only holds the rows added below.
            frequencyTable.Rows.Clear();

            GainPhaseCalculators.GainPhaseCalculator gpc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, channelNumber);
            // Where a part is placed, its actual value overrides what the calculator was populated
            // with; an empty socket keeps the calculator's value.
            if (Channels.getSocketComponent(channelNumber, ElementRoles.ResistorCompTopDivider) != null)
            {
                gpc.R1 =
                    ((Resistor)(Channels.getSocketComponent(channelNumber, ElementRoles.ResistorCompTopDivider)))
                        .Value;
            }

            if (Channels.getSocketComponent(channelNumber, ElementRoles.ResistorCompBotDivider) != null)
            {
                gpc.R2 =
                    ((Resistor)(Channels.getSocketComponent(channelNumber, ElementRoles.ResistorCompBotDivider)))
                        .Value;
            }
            if (Channels.getSocketComponent(channelNumber, ElementRoles.ResistorCompR3) != null)
            {
                gpc.R3 =
                    ((Resistor)(Channels.getSocketComponent(channelNumber, ElementRoles.ResistorCompR3)))
                        .Value;
            }

            if (Channels.getSocketComponent(channelNumber, ElementRoles.CapacitorCompC6) != null)
            {
                gpc.C6 =
                    ((Capacitor)(Channels.getSocketComponent(channelNumber, ElementRoles.CapacitorCompC6)))
                        .Value;
            }
            if (Channels.getSocketComponent(channelNumber, ElementRoles.CapacitorCompC7) != null)
            {
                gpc.C7 =
                    ((Capacitor)(Channels.getSocketComponent(channelNumber, ElementRoles.CapacitorCompC7)))
                        .Value;
            }

            // Turns the component values into the first pole, first zero and second pole
            // frequencies.
            gpc.CalcPolesNZeroesType2BasedOnComponents();

            double fp1;
            // Values under 1 Hz are shown as 1 Hz; for example, an Fp1 of 0.3 Hz is listed as 1.
            if (gpc.Fp1 < 1)
            {
                fp1 = 1;
            }
            else
            {
                fp1 = gpc.Fp1;
            }

            // Each row stores the enum as an integer, a display name, a value rounded to whole
            // hertz and the unit.
            System.Data.DataRow dataRow = frequencyTable.NewRow();
            dataRow["FrequencyType"] =
                Convert.ToInt32(DesignEngine.FrequencyTypes.FreqIntCrossOver);
            dataRow["Name"] = "Int Pole Crossover";
            dataRow["Value"] = Math.Round(fp1);
            dataRow["Units"] = "Hz";
            frequencyTable.Rows.Add(dataRow);

            dataRow = frequencyTable.NewRow();
            dataRow["FrequencyType"] =
                Convert.ToInt32(DesignEngine.FrequencyTypes.FirstZero);
            dataRow["Name"] = "First Zero";
            dataRow["Value"] = Math.Round(gpc.Fz1);
            dataRow["Units"] = "Hz";
            frequencyTable.Rows.Add(dataRow);

            dataRow = frequencyTable.NewRow();
            dataRow["FrequencyType"] =
                Convert.ToInt32(DesignEngine.FrequencyTypes.SecondPole);
            dataRow["Name"] = "Second Pole";
            dataRow["Value"] = Math.Round(gpc.Fp2);
            dataRow["Units"] = "Hz";
            frequencyTable.Rows.Add(dataRow);

            // Only Value stays editable, so a user can change the frequencies and send the table
            // back through SetDesignCompensationComponentsFromFrequenciesTable.
            frequencyTable.Columns["FrequencyType"].ReadOnly = true;
            frequencyTable.Columns["Name"].ReadOnly = true;
            frequencyTable.Columns["Units"].ReadOnly = true;

            return new OperationResult(true, "Compensation Frequencies Loaded.");
        }

        /// <summary>
        /// Calculate the slow start capacitor specification.
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <returns></returns>
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int channelNumber)
        {
            // Starts as failure and is set to success only after the capacitor target is set.
            OperationResult result = new OperationResult(false, DesignMessageResource.SlowStartCalculationsFailed);
            // Soft start valid values must be greater than 0. No Soft start is possible in these controllers.
            if (_Controller.Vref > 0 && _Controller.SoftStartChargeCurrentNominal > 0)
            {
                // Fallback when neither the user input nor the active spec has a positive
                // soft-start time.
                double soft_start_time_to_use = _DesignSpecDefaults.SoftStartTime; // Min = 1 mSec, Max = 33 mSec
                // User input wins, then the active spec, then the defaults; a null user value
                // fails the comparison and falls through.
                if ((_DesignSpecUserInput.SoftStartTime > 0) && (_DesignSpecUserInput.SoftStartTime.HasValue))
                {
                    // The user value is divided by 1000000 here and multiplied by 1000 below, a
                    // net division by 1000 before the formula.
                    soft_start_time_to_use = _DesignSpecUserInput.SoftStartTime.Value / 1000000.0;
                }
                else if (_DesignSpecToUse.SoftStartTime > 0)
                {
                    soft_start_time_to_use = _DesignSpecToUse.SoftStartTime;
                }

                Socket ssCap = Channels.getSocket(channelNumber, ElementRoles.CapacitorSlowStart);
                if (ssCap != null)
                {
                    double ssMinSpec = _Controller.SoftStartChargeCurrentNominal; // Nominal value to use
                    // Scaling amps by 1e6 gives µA, so µA × ms / V yields nF in the formula below.
                    ssMinSpec = ssMinSpec * 1000000;   // convert to uA to keep units consistent below

                        soft_start_time_to_use *= 1e3; // Code below expects time in mS
                    // Calculate the value of CSS min
                        double ssValueMinCalc = (ssMinSpec * soft_start_time_to_use / _Controller.Vref); // ValueNew in nF
                        ssValueMinCalc *= 1e-9; // Convert nF to F

                    // The computed capacitance becomes the target after rounding to the closest
                    // standard value.
                    ssCap.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(ssValueMinCalc, StandardValueOptions.FindClosest);
                    // Uses VREF. no need for design min voltage
                    ssCap.Target.VoltageRatingTarget = 12;
                    ssCap.Target.Tolerance = ToleranceSpecifications.TwentyPercent;
                    ssCap.Target.IsNeeded = true;

                    result.Success = true;
                    result.AddToUserMessage(DesignMessageResource.SlowStartCalculationsComplete);
                }
                else
                {
                    // With no slow-start socket the result stays failed and says the capacitor is
                    // unavailable.
                    result.AddToUserMessage(DesignMessageResource.SlowStartCapacitorUnavailable);
                }
            }
            else
            {
                result.AddToUserMessage(DesignMessageResource.SlowStartCalculationsFailed);
                // The two controller values are added to the message so the reason for failure can
                // be seen.
                result.AddToUserMessage(string.Format("  Controller.Vref = {0}", _Controller.Vref));
                result.AddToUserMessage(string.Format("  Controller.SoftStartChargeCurrentNominal = {0}", _Controller.SoftStartChargeCurrentNominal));
            }
            return result;
        }

        /// <summary>
        /// Inverts the slow-start sizing: t(ms) = C(nF) × Vref / I(µA), returned in seconds.
        /// </summary>
        protected override double AnalysisCalculateSoftStartNom()
        {
            double result = 0; // seconds

            // Dividing amps by the microamp unit yields µA, matching the units used in sizing.
            double SSCI_in_uA = _Controller.SoftStartChargeCurrentNominal / DesignCalculations.MICROAMPS; //Converting from A to uA
            double vref = _Controller.Vref;

            // Short circuit if we have not enough data
            if (SSCI_in_uA == 0)
            {
                // A zero charge current would divide by zero, so NaN is returned instead.
                result = Double.NaN;
            }
            else
            {
                // Always reads channel zero, whatever channel the design uses.
                Capacitor SS_external = (Capacitor)Channels.getSocketComponent(CHANNEL_ZERO, ElementRoles.CapacitorSlowStart);
                // Short circuit if we have not enough data
                if (SS_external == null)
                {
                    result = Double.NaN;
                }
                else
                {
                    double SS_external_inNanoFarads = SS_external.Value / 1e-9; //Converting from F to nF
                    // For example, 10 nF × 0.8 V / 2 µA gives 4 ms, returned as 0.004 s.
                    double softStartTime = SS_external_inNanoFarads * vref / SSCI_in_uA; //This is our t ms
                    result = softStartTime * 0.001; // We convert ms to seconds
                }
            }
            return result; 
        }


        /// <summary>
        /// Sizes the UVLO divider from the controller's start and stop voltages, using Ip, Ih and
        /// the two enable thresholds set below.
        /// </summary>
        protected override OperationResult CalculateSpecForUVLOComponentSelection(int channelNumber)
        {
            OperationResult result = new OperationResult(false, DesignMessageResource.UVLOCalculationsFailed);

            // Reads the controller placed in this channel's socket, not _Controller as the
            // analysis methods do.
            Controller cont = (Controller)Channels.getSocketComponent(channelNumber, ElementRoles.Controller);
            if (cont != null)
            {
                double resistorR2Calc;
                double resistorR1Calc;

                double vinStop = cont.UVLOExternalNomStop; // Vin nominal under-voltage lockout stop voltage
                double vinStart = cont.UVLOExternalMinStart; // Vin under-voltage lockout start voltage
                double enableRisingThreshold = 4.50;
                double enableFallingThreshold = 4.0;

                // vinStart is the divisor in vinStop / vinStart, so zero or negative values stop
                // the calculation.
                if (vinStart > 0)
                {
                    // For example, start 7.0 V and stop 6.5 V give 4.5 × 0.9286 - 4.0 ≈ 0.1786.
                    double r1Numerator = enableRisingThreshold * vinStop / vinStart - enableFallingThreshold;
                    // With the same voltages, 1.15 µA × 0.0714 + 3.4 µA ≈ 3.482 µA, so R1 ≈ 0.1786
                    // / 3.482e-6 ≈ 51.3 kΩ.
                    double r1Denominator = Ip * (1 - vinStop / vinStart) + Ih;
                    if (r1Denominator != 0)
                    {
                        resistorR1Calc = r1Numerator / r1Denominator;
                        // R1 is set on its socket before R2 is computed, so it stays set even when
                        // R2 cannot be calculated.
                        SetResistorSocket(channelNumber, ElementRoles.ResistorUVLOTopDivider, resistorR1Calc, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent, StandardValueOptions.FindClosest);

                        // R2 uses the unrounded R1 value, not the standard value just chosen for
                        // the socket.
                        double r2Numerator = resistorR1Calc * vinStop;
                        double r2Denominator = enableFallingThreshold - vinStop + resistorR1Calc * (Ip + Ih);
                        if (r2Denominator != 0)
                        {
                            resistorR2Calc = r2Numerator / r2Denominator;
                            SetResistorSocket(channelNumber, ElementRoles.ResistorUVLOBotDivider, resistorR2Calc, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent, StandardValueOptions.FindClosest);
                            result = new OperationResult(true, DesignMessageResource.UVLOCalculationsComplete);
                        }
                        else
                        {
                            // Reached when the R2 denominator is zero; the result keeps its
                            // failure state.
                            result.AddToUserMessage("Cannot calculate the lower under-voltage lock-out resistor value.");
                        }
                    }
                    else
                    {
                        result.AddToUserMessage("Cannot calculate the upper under-voltage lock-out resistor value.");
                    }
                }
                else
                {
                    result.AddToUserMessage("Cannot calculate the under-voltage lock-out resistor values.");
                }
            }
            else
            {
                // With no controller in the socket, nothing is sized.
                result.AddToUserMessage(DesignMessageResource.ControllerNotSupported);
            }
            return result;
        }
        /// <summary>
        /// Gives the nominal start voltage from the placed top resistor and the computed stop
        /// voltage, undoing the R1 sizing formula.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStartNom()
        {
            double uvloExNomStop = _Controller.UVLOExternalNomStop;
            double uvloExMinStart = _Controller.UVLOExternalMinStart;
            double uvloVinStart = 0;
            // A zero start or stop value would break the ratio, so NaN is returned.
            if (uvloExNomStop == 0 || uvloExMinStart == 0)
            {
                uvloVinStart = Double.NaN;
            }
            else
            {
                // Ratio of stop to start voltage, the same ratio used when sizing R1.
                double uvloHystRatio = uvloExNomStop / uvloExMinStart;//Calculate the Hysteresis value
                Resistor topResistor = (Resistor)Channels.getSocketComponent(CHANNEL_ZERO, ElementRoles.ResistorUVLOTopDivider);
                if (topResistor == null)
                {
                    // No top resistor placed means there is no value to analyse.
                    return Double.NaN;
                }
                double r1 = topResistor.Value;
                // Vstart = (R1 × (Ip × (1 - ratio) + Ih) + Vstop) / ratio; a NaN stop voltage,
                // such as with no bottom resistor, makes the result NaN too.
                uvloVinStart =
                     (r1 * (Ip * (1 - uvloHystRatio) + Ih) + AnalysisCalculateUVLOVinStopNom()) / uvloHystRatio;
            }
            return uvloVinStart;
        }

        /// <summary>
        /// Gives the nominal stop voltage from the placed divider on channel zero; NaN when either
        /// resistor is missing or R2 is zero.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStopNom()
        {
            // Despite the variable name, this is the controller's nominal stop value, used as the
            // divider voltage in the formula.
            double uvloExStart = _Controller.UVLOExternalNomStop;
            double uvloVinStop = Double.NaN;

            Resistor r2 = (Resistor)Channels.getSocketComponent(CHANNEL_ZERO, ElementRoles.ResistorUVLOBotDivider);
            Resistor r1 = (Resistor)Channels.getSocketComponent(CHANNEL_ZERO, ElementRoles.ResistorUVLOTopDivider);

            if (r2 != null && r1 != null)
            {
                double r2Value = r2.Value;
                double r1Value = r1.Value;
                if (r2Value != 0)
                {
                    // Vstop = R1 × V / R2 + V - R1 × (Ip + Ih), where V is the nominal stop value
                    // read above.
                    uvloVinStop = (r1Value * uvloExStart) / r2Value + uvloExStart - r1Value * (Ip + Ih);
                }
            }
            return uvloVinStop;
        }

        /// <summary>
        /// Fills the boot and VIN filter sockets with fixed-value virtual capacitors and returns a
        /// fixed success result.
        /// </summary>
        protected override OperationResult Decouple(int channelNumber)
        {
            // C5 = 0.1 uF (boot capacitor)
            SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorBoot, 0.1 * DesignCalculations.MICROFARADS, 10, ToleranceSpecifications.TwentyPercent);

            // C3 = 4.7 uF (VIN filter capacitor)
            SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorVINAFilter, 4.7 * DesignCalculations.MICROFARADS, 23, ToleranceSpecifications.TenPercent);

            return new OperationResult(true, "Standard parts selection complete.");
        }

        /// <summary>
        /// Selection of compensation values for R3, C6, C7.
        /// </summary>
        /// <param name="inputsSpec"></param>
        /// <param name="channelNumber"></param>
        /// <param name="designPreference"></param>
        /// <returns></returns>
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput inputsSpec, int channelNumber, DesignPreference designPreference)
        {
            // Sizes the type 2 compensation parts with a new-design calculation; C6 and C7 are
            // given a 12 V voltage.
            OperationResult result;
            double reasonableVoltage = 12;

            // Get type 2 compensation components
            GainPhaseCalculators.GainPhaseCalculator gpc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, channelNumber);
            // A null calculator means compensation could not be set up for this controller type.
            if (gpc == null)
            {
                result = new OperationResult(false, DesignMessageResource.CompensationInitializationFailure);
            }
            else
            {
                // Works out R3, C6 and C7 for a new design; on failure no socket is changed.
                OperationResult type2Result = gpc.CalcType2CompensationValuesForNewDesign();
                if (!type2Result.Success)
                {
                    result = new OperationResult(false, DesignMessageResource.Type2CompensationFailed);
                }
                else
                {
                    // R3
                    SetResistorSocket(channelNumber, ElementRoles.ResistorCompR3, gpc.R3, Resistor.SixteenthWatt,
                        ToleranceSpecifications.OnePercent, StandardValueOptions.FindSmaller);

                    // C6, C7
                    SetCapacitorSocket(channelNumber, ElementRoles.CapacitorCompC6, gpc.C6, reasonableVoltage,
                        ToleranceSpecifications.TenPercent, StandardValueOptions.FindSmaller);
                    SetCapacitorSocket(channelNumber, ElementRoles.CapacitorCompC7, gpc.C7, reasonableVoltage,
                        ToleranceSpecifications.TenPercent, StandardValueOptions.FindSmaller);

                    // No feed forward compensation used in this controller.
                    double resistorR5Calc = 0;
                    // The two remaining roles are given a zero target, one capacitor and one
                    // resistor.
                    SetCapacitorSocket(channelNumber, ElementRoles.CapacitorCompC8, resistorR5Calc, reasonableVoltage,
                                          ToleranceSpecifications.TenPercent, StandardValueOptions.FindSmaller);
                    double bypassCapCalc = 0;
                    SetResistorSocket(channelNumber, ElementRoles.ResistorCompR5, bypassCapCalc,
                        Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent, StandardValueOptions.FindSmaller);

                    result = new OperationResult(true, DesignMessageResource.CompensationSuccessful);
                }
            }
            return result;
        }
        
        /// <summary>
        /// L = (VinMax - Vout) × Vout / (VinMax × fswMin × Iout × K), clamped to the controller's
        /// range and then rounded down to a standard value.
        /// </summary>
        protected override double CalculateInductorTargetValue(int channelNum, double ioutToUse)
        {
            DesignInputChannel channel = _DesignSpecToUse.GetChannel(channelNum);
            double kfactor = Channels.getCalculation(channelNum).Kfactor;

            // Define the Inductor target
            double lrippleTargetValue = (channel.VinMax - channel.Vout) * channel.Vout / (channel.VinMax *
                _DesignCalcs.FrequencySwitchingMin * ioutToUse * kfactor);

            // Clamps to the controller's range; a zero output current yields infinity here, which
            // the second check brings down to InductanceMax.
            if (_Controller.InductanceMin > lrippleTargetValue)
            {
                lrippleTargetValue = _Controller.InductanceMin;
            }
            if (_Controller.InductanceMax < lrippleTargetValue)
            {
                lrippleTargetValue = _Controller.InductanceMax;
            }

            // Standardize the value
            lrippleTargetValue = DesignCalculations.FindStandardValueInductor(lrippleTargetValue,
                StandardValueOptions.FindSmallerOrEqual);

            return lrippleTargetValue;
        }

        /// <summary>
        /// The input high-frequency capacitor is always a single fixed part chosen by its
        /// part-number string, whatever the inputs.
        /// </summary>
        protected override OperationResult SelectCapacitorInputHighFreq(DesignInput theInputSpec, int channelNumber, DesignCalculations designCalculations)
        {
            int noOfCaps = 1; 
            // In this case, caps have no RMS current capability since
            // current is a triangle wave and RMS = ~peak = IOUT +/- 0.5*IOUT*Kfactor
            return SetCapacitorSocket("C3225X7R1E106M", channelNumber,
                 ElementRoles.CapacitorInHighFreq, noOfCaps);
        }

        /// <summary>
        /// Returns the flag last set by CalculateCapacitorSpecForOutputCapacitorHighFreqSelection,
        /// or false if that method has not run.
        /// </summary>
        protected override Boolean ReselectLowESRBulkCap()
        {
            return _reselectLowESRBulkCap;
        }

        /// <summary>
        /// Changes the given spec in place to the 0.001 to 0.025 ESR window and returns the same
        /// object.
        /// </summary>
        protected override ElementSpecification RespecifyBulkCap(ElementSpecification spec)
        {
            // Widen ESR factor spec for more parts
            spec.ResistanceMin = NO_MIXED_CAP_BULK_ESR_MIN;
            spec.ResistanceMax = NO_MIXED_CAP_BULK_ESR_MAX;

            return spec;
        }

        /// <summary>
        /// Builds the high-frequency output capacitor spec from the channel, inputs, ESR minimum
        /// and value multiplier, then runs its selection.
        /// </summary>
        protected override OperationResult CalculateCapacitorSpecForOutputCapacitorHighFreqSelection(DesignInput theInputSpec, int ChannelNum, DesignPreference thePrefs)
        {
            OperationResult returnResult;

            // Defines high frequency cap spec
            PartSpecificationHighFrequencyOutputCapacitor hiFreqCapSpec = new
                PartSpecificationHighFrequencyOutputCapacitor(Channels, ChannelNum, theInputSpec, MIXED_CAP_HF_ESR_MIN,
                MAX_HF_CAP_VALUE_MULTIPLIER);

            returnResult = hiFreqCapSpec.selectHighFrequencyOutputCap();

            // When no high-frequency capacitor is needed, ReselectLowESRBulkCap reports true.
            _reselectLowESRBulkCap = !hiFreqCapSpec.NeedHighFrequencyCap;

            return returnResult;
        }
    }
}
