/*
 * Defines the TPS54478 part. Construction fills in default specs, a map from schematic reference
 * designators to element roles, fixed power-stage controller properties and the CMT loop-model
 * blocks, and reports whether the map validated. Standard parts selection then sizes the timing
 * resistor from switching frequency, the slow-start capacitor from soft-start time, the UVLO
 * divider, the output divider and the compensation network, writing rounded standard values into
 * channel sockets. The analysis overrides run the soft-start and UVLO formulas backward from the
 * components placed in channel 0, sharing the _ip and _ih currents with the UVLO sizing.
 */
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.LoopResponse.LoopModelingDataObjects;
using SwitcherPro.BusinessLayer.LoopResponse;
using System;
using SwitcherPro.CustomExceptions;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;


namespace SwitcherPro.BusinessLayer.SwiftParts
{
    class DesignTPS54478 : DesignSWIFTWithXamlMap
    {

        //Class constructor(s)
        #region Constructors
        public DesignTPS54478()
        {
            // A null reference skips the caller's map entry, so this builds only the fixed map.
            // The validation result is discarded, so a failed map does not raise
            // ValidationException here.
            Init(0, null, ElementRoles.RoleNotDefined, SocketTypes.Normal, false);
        }
        public DesignTPS54478(int testPosition, string testReference, ElementRoles testRole, 
            SocketTypes testSocketType, bool testReadOnly)
        {
            // Adds the caller's entry on top of the fixed map and throws ValidationException when
            // map validation fails; the rest of Init has already run by then.
            bool success = Init(testPosition, testReference, testRole, testSocketType, testReadOnly);
            if (!success)
            {
                throw new ValidationException("TPS54478 failed XamlMap validation.");
            }
        }
        #endregion

        #region Initialization Stuff
        //Class initialization
        const int ChannelZero = 0;
        /// <summary>
        /// _ih and _ip are multiplied by resistances in ohms to give volts, both in the UVLO
        /// analysis and in the UVLO divider sizing; their sum is 3.4E-6.
        /// </summary>
        public double _ih = 2.76E-6;
        public double _ip = 6.4E-7;

        /// <summary>
        /// Defaults and gate behaviors are set first, then the map, the controller properties and
        /// the CMT blocks. The returned flag reflects only map validation; the later steps run even
        /// when it fails.
        /// </summary>
        private bool Init(int testPosition, string testReference, ElementRoles testRole, 
            SocketTypes testSocketType, bool testReadOnly)
        {
            bool success = true;
            // No top divider default is given; the bottom divider defaults to 10 kOhm.
            ResistorDividerTopValueDefault = null;
            ResistorDividerBotValueDefault = 10E3;
            // Both the high-side and the low-side gate voltage follow the input voltage.
            GateVoltageBehaviorHighSide = new GateVoltageEqualToVin();
            GateVoltageBehaviorLowSide = new GateVoltageEqualToVin();

            //user desired designSpecs
            SchematicName = "TPS54478";
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic,
                false, true, true, false, 0.002,
                true, 25, 500000, ControllerApplicationTypes.Simple, 2.6);
            DesignInputChannel channelDefaults = new DesignInputChannel(1.8, 3, 6, 4, 0.001, 4, 0, 0, 50, 3, 10, 60, 0);
            // Only channel 0 gets defaults; the analysis methods below also read channel 0 only.
            _DesignSpecDefaults.SetChannel(ChannelZero, channelDefaults);
            _NetListSupported = false;

            success = InitializeXamlSchematic(testPosition, testReference, testRole, testSocketType, testReadOnly);
            
            PopulatePowerStageControllerProperties();

            //change configuration for CMT blocks
            ConfigureCmtBehaviors();

            return success;
        }

        private void ConfigureCmtBehaviors()
        {
            // Registers one CMT block per behavior type, eight entries in all; they apply because
            // UseCmtBlocks returns true.
            this.CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Gv, CmtBehaviorFactory.CmtBlockName.GVBuckVinOverVramp);
            this.CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Xlc,CmtBehaviorFactory.CmtBlockName.XLCBuck);
            this.CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Gi, CmtBehaviorFactory.CmtBlockName.GiBuck);
            this.CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Ri, CmtBehaviorFactory.CmtBlockName.RiStandard);
            this.CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.He, CmtBehaviorFactory.CmtBlockName.HeRidley);
            this.CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Fm, CmtBehaviorFactory.CmtBlockName.FmCurrentTrailingEdge);
            this.CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Ge, CmtBehaviorFactory.CmtBlockName.GeTransAmp);
            this.CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.GeArtificialPole, CmtBehaviorFactory.CmtBlockName.GeArtificialPoleStandard);
        }

        public override bool UseCmtBlocks
        {
            get { return true; }
        }

        private void PopulatePowerStageControllerProperties()
        {
            // Each call builds a new PowerStageControllerProperties from these fixed component
            // values and the constants passed below, replacing whatever
            // _powerStageControllerProperties held.
            Resistor RTimer = new Resistor(10E18, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
            Resistor RIn = new Resistor(10E18, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
            Capacitor CComp = new Capacitor(1E-17, 1);
            Resistor ROut = new Resistor(2.2E6, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
            Capacitor COut = new Capacitor(10E-12, 1);

            Resistor RSense = new Resistor(0.064516129032258064, ToleranceSpecifications.OnePercent,Resistor.SixteenthWatt, 1);
            double IComp = 0.3;

            _powerStageControllerProperties = new PowerStageControllerProperties(1, RTimer, RIn, CComp, 0, 0.2, 9, 
                true, 750E3, RSense, ROut, COut, IComp);

        }

        /// <summary>
        /// Clears the map, adds the eighteen fixed entries at positions 0 to 17, then adds the
        /// caller's entry when reference is non-null, and validates. Only a BusinessLayerException
        /// from validation becomes false; any other exception propagates to the constructor.
        /// </summary>
        private bool InitializeXamlSchematic(int position, string reference, ElementRoles role,
                    SocketTypes socketType, bool readOnly)
        {
            bool success = true;
            XamlMapClear();

            //      reference                                             role                            PartType socket?    readonly?
            XamlMapAdd(0, "U1", ElementRoles.Controller, SocketTypes.Normal, true);
            XamlMapAdd(1, "C8", ElementRoles.CapacitorOutBulk, SocketTypes.Normal, false);
            XamlMapAdd(2, "C9", ElementRoles.CapacitorOutHighFreq, SocketTypes.Normal, false);
            XamlMapAdd(3, "C3", ElementRoles.CapacitorInHighFreq, SocketTypes.Normal, false);
            XamlMapAdd(4, "R3", ElementRoles.ResistorCompR3, SocketTypes.Compensation, false);
            XamlMapAdd(5, "C4", ElementRoles.CapacitorCompC6, SocketTypes.Compensation, false);
            XamlMapAdd(6, "C5", ElementRoles.CapacitorCompC7, SocketTypes.Compensation, false);
            XamlMapAdd(7, "C7", ElementRoles.CapacitorSlowStart, SocketTypes.Normal, false);
            XamlMapAdd(8, "R2", ElementRoles.ResistorUVLOTopDivider, SocketTypes.OnlyLabelCanBeChanged, false);
            XamlMapAdd(9, "R6", ElementRoles.ResistorCompTopDivider, SocketTypes.OuputVoltageDivider, true);
            XamlMapAdd(10, "L1", ElementRoles.Inductor, SocketTypes.Normal, false);
            XamlMapAdd(11, "R5", ElementRoles.ResistorTiming, SocketTypes.OnlyLabelCanBeChanged, false);
            XamlMapAdd(12, "C6", ElementRoles.CapacitorBoot, SocketTypes.OnlyLabelCanBeChanged, true);
            XamlMapAdd(13, "R4", ElementRoles.ResistorPowerGood, SocketTypes.OnlyLabelCanBeChanged, true);
            XamlMapAdd(14, "R1", ElementRoles.ResistorUVLOBotDivider, SocketTypes.OnlyLabelCanBeChanged, true);
            XamlMapAdd(15, "C1", ElementRoles.CapacitorInBulk, SocketTypes.Normal, false);
            XamlMapAdd(16, "R7", ElementRoles.ResistorCompBotDivider, SocketTypes.OuputVoltageDivider, true);
            XamlMapAdd(17, "C10", ElementRoles.CapacitorCompC8, SocketTypes.Compensation, true);
            //END TPS54478

            if (reference != null)
            {
                // Added after the fixed entries, at the position the caller chose.
                XamlMapAdd(position, reference, role, socketType, readOnly);
            }


            //end schematic

            try
            {
                XamlMapValidate();
            }
            catch (BusinessLayerException)
            {
                success = false;
            }
            return success;
        }
        #endregion

        #region Advanced Settings
        public override bool AllowAutoType2Type3CompSwitch
        {
            get { return true; }
        }
        #endregion

        #region standard parts selection support
        //standard parts selection methods and supporting stuff are below

        //decouple channelNumber and the Cboot capacitor value
        protected override OperationResult Decouple(int channelNumber)
        {
            // The boot capacitor and the power-good resistor are selected first and stay selected
            // even when the frequency check below fails.
            OperationResult result = new OperationResult(true, "");
            SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorBoot,
                100e-9, 10, ToleranceSpecifications.TwentyPercent);
            SelectVirtualResistorForRole(channelNumber, ElementRoles.ResistorPowerGood,
                100000, Resistor.SixteenthWatt, ToleranceSpecifications.FivePercent);

            // Without a user frequency, the default is used with 5% tolerance. A user value must
            // lie within 200 kHz to 2 MHz inclusive, which tightens the tolerance to 1%; otherwise
            // the result fails and no timing resistor is selected.
            double targetFsw = _DesignSpecDefaults.FrequencySwitching;
            ToleranceSpecifications tol = ToleranceSpecifications.FivePercent;

            if (_DesignSpecUserInput.FrequencySwitching != null)
            {
                targetFsw = (double)_DesignSpecUserInput.FrequencySwitching;
                if (targetFsw >= 200E3 && targetFsw <= 2000E3)
                {
                    tol = ToleranceSpecifications.OnePercent;
                }
                else
                {
                    result.Success = false;
                    // "Selected Fsw out of range. Please set a new value for Fsw in Advanced Settings.";
                    result.UserMessage = DesignMessageResource.IncorrectFsw;
                }
            }

            if (result.Success)
            {
                targetFsw = targetFsw / 1000; //Fsw in kHz for the RT equation
                // Worked example: 500 kHz gives targetFsw 500, and 500^-1.135 is about 8.64E-4, so
                // rawRT is about 77.8 before rounding.
                double rawRT = 90.066e3 * (Math.Pow(targetFsw, -1.135));
                // Rounding to the closest standard value is done on the kilo-ohm number, before
                // the conversion to ohms.
                rawRT = DesignCalculations.FindStandardValueResistor(rawRT, StandardValueOptions.FindClosest);
                // (!)*** value still in k-Ohms this time
                rawRT = rawRT * 1000; //convert to Ohms
                SelectVirtualResistorForRole(channelNumber, ElementRoles.ResistorTiming,
                    rawRT, Resistor.SixteenthWatt, tol);

                // This replaces the message rather than appending to it.
                result.UserMessage = "Standard parts selection complete.";
            }

            return result;
        }

        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int channelNumber)
        {
            // Starts as a failure; only a found slow-start socket turns it into success.
            OperationResult result = new OperationResult(false, DesignMessageResource.SlowStartCalculationsFailed);


            // Both controller values must be positive; otherwise the failure message is appended
            // and no socket is touched.
            if (_Controller.Vref > 0 && _Controller.SoftStartChargeCurrentNominal > 0)
            {
                //set slow start capacitor value
                double rawTot = _DesignSpecDefaults.SoftStartTime; //set default, next block determines if user set

                //use user input if received
                if (_DesignSpecUserInput.SoftStartTime > 0 &&
                    (int?)(_DesignSpecUserInput.SoftStartTime) != null)
                {
                    rawTot = ((double)_DesignSpecUserInput.SoftStartTime) / 1000000;
                }
                //Need to default to a custom target here, the channel being used otherwise is not initialized yet
                else if (_DesignSpecToUse.SoftStartTime > 0)
                {
                    rawTot = _DesignSpecToUse.SoftStartTime;
                }

                Socket testCSS = Channels.getSocket(channelNumber, ElementRoles.CapacitorSlowStart);
                if (testCSS != null)
                {
                    //RawTss = Iss * Vref / Cfilt
                    double CSS = 3 * rawTot * 1e-6;
                    // CSS is 3E-6 farads per second of soft-start time: 4 ms gives 3 * 0.004 *
                    // 1E-6 = 12 nF, which is then rounded to the closest standard value.
                    testCSS.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(CSS,StandardValueOptions.FindClosest);
                    testCSS.Target.VoltageRatingTarget = 12;
                    testCSS.Target.Tolerance = ToleranceSpecifications.TwentyPercent;
                    testCSS.Target.IsNeeded = true;
                    result.Success = true;
                    result.AddToUserMessage(DesignMessageResource.SlowStartCalculationsComplete);
                }
                else
                {
                    result.AddToUserMessage(DesignMessageResource.SlowStartCapacitorUnavailable);
                }
            }
            else
            {
                result.AddToUserMessage(DesignMessageResource.SlowStartCalculationsFailed);
            }
            return result;
        }

      	/// <summary>
      	/// Inverts the slow-start sizing: farads divided by 1E-9, then by 3, then multiplied by
      	/// 1E-3 gives seconds, so 12 nF gives 12 / 3 * 1E-3 = 0.004 s. With no slow-start capacitor
      	/// in channel 0 the result is NaN.
      	/// </summary>
      	protected override double AnalysisCalculateSoftStartNom()
        {
            double tSSNom = 0;

            Capacitor CSet = (Capacitor)Channels.getSocketComponent(ChannelZero, ElementRoles.CapacitorSlowStart);
            if (CSet == null)
            {
                tSSNom = double.NaN;
            }
            else
            {
                double CimpF = CSet.Value;
                double CimpuF = CimpF / 1E-9;
                double totalNomuF = CimpuF / 3;
                double totalNomus = totalNomuF * 1E-3;
                tSSNom = totalNomus;
            }
            return tSSNom;
        }

        /// <summary>
        /// Derives the start voltage from the stop voltage. With k equal to nominal stop over
        /// minimum start, Vstart = (R2 * (_ip * (1 - k) + _ih) + Vstop) / k. The result is NaN when
        /// either controller value is zero or the top UVLO resistor is missing, and a NaN stop
        /// voltage also makes it NaN.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStartNom()
        {
            double ExtEnableNomStop = _Controller.UVLOExternalNomStop;
            double ExtEnableMinStart = _Controller.UVLOExternalMinStart;
            double VinMinRaw = 0;
            if (ExtEnableNomStop == 0 || ExtEnableMinStart == 0)
            {
                VinMinRaw = double.NaN;
            }
            else
            {
                double NomStopOverMinStart = ExtEnableNomStop / ExtEnableMinStart;
                //values to pull
                Resistor R2Part = (Resistor)Channels.getSocketComponent(ChannelZero, ElementRoles.ResistorUVLOTopDivider);
                if (R2Part == null)
                {
                    return double.NaN;
                }
                double R2 = R2Part.Value;
                
                VinMinRaw = (R2 * (_ip * (1 - NomStopOverMinStart) + _ih)
                     + AnalysisCalculateUVLOVinStopNom()) / NomStopOverMinStart;
            }
            return VinMinRaw;
        }
        /// <summary>
        /// Vstop = NomStop * (R2 / R1 + 1) - R2 * (_ip + _ih). Example with NomStop 1.2 V, R2 100
        /// kOhm and R1 20 kOhm: 1.2 * 6 = 7.2, minus 100000 * 3.4E-6 = 0.34, gives 6.86 V. The
        /// result is NaN when either divider resistor is missing or R1 is zero.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStopNom()
        {
            double ExtenableNomStop = _Controller.UVLOExternalNomStop;
            double rawVinMin = double.NaN;
            //get external divider components from which to draw values
            Resistor R1 = (Resistor)Channels.getSocketComponent(ChannelZero, ElementRoles.ResistorUVLOBotDivider);
            Resistor R2 = (Resistor)Channels.getSocketComponent(ChannelZero, ElementRoles.ResistorUVLOTopDivider);
            if (R1 != null && R2 != null)
            {
                double ValR1 = R1.Value;
                double ValR2 = R2.Value;
                if (ValR1 != 0)
                {
                    rawVinMin = (((ValR2 * ExtenableNomStop) / ValR1) + ExtenableNomStop)
                        - (ValR2 * (_ip + _ih));
                }
            }
            return rawVinMin;
        }

        /// <summary>
        /// Sizes the UVLO top resistor, then the bottom one from it; success comes only when both
        /// sockets are set. If the second denominator is zero, the top socket keeps its new value
        /// while the result stays a failure.
        /// </summary>
        protected override OperationResult CalculateSpecForUVLOComponentSelection(int channelNumber)
        {
            OperationResult result = new OperationResult(false, DesignMessageResource.UVLOTopResistorCalculationsFailed);

            //we have values for VinMin, VinMax, and VLowMin from the datasheet, and we select
            //a reasonable Voh to yield calculations for R2 based on VinMin=22V.
            Controller _testController = (Controller)Channels.getSocketComponent(channelNumber, ElementRoles.Controller);

            if (_testController != null)
            {
                double extEnableNom = _testController.UVLOExternalNomStop;
                double extEnableMin = _testController.UVLOExternalMinStart;
                double UVLOHysteresis = 2.95;   // Typical from datasheet
                double UVLOMultiplier = UVLOHysteresis - 0.5;   // Voh - Vr_rising

                //----R2 calc----
                if (extEnableMin > 0)
                {
                    //VinMinTarget is out datasheet value that is part fixed in our calcs.
                    double rawOhms1 = (extEnableNom * UVLOHysteresis / (extEnableMin)) - (UVLOMultiplier);
                    // Top resistor = (nom * 2.95 / min - 2.45) / (_ip * (1 - nom / min) + _ih).
                    // With nom and min both 1.2 V, this is 0.5 / 2.76E-6, about 181 kOhm before
                    // rounding.
                    double rawOhms2 = (_ip * (1 - (extEnableNom / extEnableMin)) + _ih);
                    if(rawOhms2 != 0)
                    {
                        double rawOhms = rawOhms1 / rawOhms2;
                        SetResistorSocket(channelNumber, ElementRoles.ResistorUVLOTopDivider, rawOhms, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent, StandardValueOptions.FindClosest);
                        //-------R1--------
                        // ExtenableNom
                        //VL_Low = R1/(R1+R_UVLO1)*Vbg
                        rawOhms1 = rawOhms * extEnableNom;
                        // The bottom resistor uses the unrounded top value: R1 = R2 * nom / ((2.45
                        // - nom) + R2 * (_ip + _ih)). Continuing the example, 181159 * 1.2 / (1.25
                        // + 0.616) is about 116.5 kOhm.
                        rawOhms2 = (UVLOMultiplier - extEnableNom) + rawOhms * (_ip + _ih);
                        if (rawOhms2 != 0)
                        {
                            rawOhms = rawOhms1 / rawOhms2;
                            SetResistorSocket(channelNumber, ElementRoles.ResistorUVLOBotDivider, rawOhms, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent, StandardValueOptions.FindClosest);

                            result = new OperationResult(true, DesignMessageResource.UVLOCalculationsComplete);
                        }
                    }
                }
            }
            return result;
        }

        //normally captured with user inputs right from the beginning, pulled out here to resolve some errors
        //with fault tolerant behavior and integration testing
        public override void SetVoltageDividerValues(int channelNum, out double topDividerValue, out double botDividerValue,
                                                        double? userSetTopDividerValue, double? userSetBotDividerValue)
        {
            // The equality test is exact on doubles. Only a Vout equal to Vref takes the fixed
            // branch, which sets a 10 kOhm top target and replaces the bottom divider with an
            // open-resistor element; the out value for the bottom is still 10 MOhm. Any other Vout
            // defers to the base class.
            double targetVout = _DesignSpecToUse.GetChannel(channelNum).Vout;
            //Vdiv = R14 / (R14+R15) *Vref
            double internalVref = _Controller.Vref;

            if (targetVout == internalVref)
            {
                topDividerValue = (10 * 1000);
                botDividerValue = (10 * 1000 * 1000);

                Socket resComp = Channels.getSocket(channelNum, ElementRoles.ResistorCompTopDivider);
                if (resComp != null)
                {
                    resComp.Target.ValueMax = topDividerValue;
                    resComp.Target.Tolerance = ToleranceSpecifications.OnePercent;
                    resComp.Target.WattageRatingTarget = Resistor.SixteenthWatt;
                }

                resComp = Channels.getSocket(channelNum, ElementRoles.ResistorCompBotDivider);
                if (resComp != null)
                {
                    Resistor openResistor = new Resistor();
                    openResistor.PopulateFromElementID(EmptyElementGUIDs.OpenResistor);
                    this.UpdateElementByRole(channelNum, ElementRoles.ResistorCompBotDivider, openResistor);
                }
            }
            else
            {
              base.SetVoltageDividerValues(channelNum, out topDividerValue, out botDividerValue,
                                                      userSetTopDividerValue, userSetBotDividerValue);
            }

        }

        //select the inductor from the database
        protected override OperationResult SelectInductor(DesignInput theInputSpec, int channelNum,
                                    DesignCalculations calculationsForSelection)
        {
            // Inductor choice is delegated to a database selector built from the spec, the
            // calculations and this design's channels.
            DatabaseInductorSelector inductorSelector = new DatabaseInductorSelector(theInputSpec, calculationsForSelection, Channels);

            return inductorSelector.SelectInductor(channelNum);
        }
        #endregion

        #region compensation selection code
        //run calculations for standard parts selection
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec,
            int channelNum, DesignPreference thePrefs)
        {
            DesignInputChannel theInputSpec = theInputsSpec.GetChannel(channelNum);
            OperationResult result;
            GainPhaseCalculators.GainPhaseCalculator calculations;
            Socket newSocket;
            double rawValue;

            //set voltage ratings on capacitors in here
            double reasonableVoltage = theInputSpec.VoRipple / 2 + theInputSpec.Vout;
            // Capacitor voltages are sized to Vout plus half the output ripple: 1.8 V with 0.04 V
            // ripple gives 1.82 V, which is then mapped to a rating.
            double reasonableVoltageRating = Capacitor.FindReasonableVoltageRatingForVoltage(reasonableVoltage);

            // The calculator chooses between type 2 and type 3 compensation; the same flag later
            // decides whether C8 is written.
            calculations = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, channelNum);
            if (!calculations.IsUsingType3Comp)
            {
                result = calculations.CalcType2CompensationValuesForNewDesign();
            }
            else
            {
                result = calculations.CalcType3CompensationValuesForNewDesign();
            }
            if (result.Success)
            {
                // Each computed value is rounded to the closest standard value before it becomes
                // the socket's maximum target.
                rawValue = DesignCalculations.FindStandardValueResistor(calculations.R3, StandardValueOptions.FindClosest);
                // The R3, C6, C7 and C8 roles all have entries in the fixed map built at
                // construction, and these socket lookups rely on that.
                newSocket = Channels.getSocket(channelNum, ElementRoles.ResistorCompR3);
                newSocket.Target.ValueMax = rawValue;
                newSocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;

                rawValue = DesignCalculations.FindStandardValueCapacitor(calculations.C6, StandardValueOptions.FindClosest);
                newSocket = Channels.getSocket(channelNum, ElementRoles.CapacitorCompC6);
                newSocket.Target.ValueMax = rawValue;
                newSocket.Target.VoltageMax = reasonableVoltage;
                newSocket.Target.VoltageRatingTarget = reasonableVoltageRating;

                rawValue = DesignCalculations.FindStandardValueCapacitor(calculations.C7, StandardValueOptions.FindClosest);
                newSocket = Channels.getSocket(channelNum, ElementRoles.CapacitorCompC7);
                newSocket.Target.ValueMax = rawValue;
                newSocket.Target.VoltageMax = reasonableVoltage;
                newSocket.Target.VoltageRatingTarget = reasonableVoltageRating;
                if (calculations.IsUsingType3Comp)
                {
                    rawValue = DesignCalculations.FindStandardValueCapacitor(calculations.C8, StandardValueOptions.FindClosest);
                    newSocket = Channels.getSocket(channelNum, ElementRoles.CapacitorCompC8);
                    newSocket.Target.ValueMax = rawValue;
                    newSocket.Target.VoltageMax = reasonableVoltage;
                    newSocket.Target.VoltageRatingTarget = reasonableVoltageRating;

                }
                // Overwrites any message returned by the compensation calculation.
                result.UserMessage = "\nCompensation calculation complete.";
            }

            return result;
        }
        #endregion      
    }
}
