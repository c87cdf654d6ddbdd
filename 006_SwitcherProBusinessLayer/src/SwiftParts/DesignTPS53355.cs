/*
 * Configures and sizes the external parts of a controller-based switching regulator design. The
 * class is a DesignSWIFTWithXamlMap subclass whose override steps are run by the base design flow.
 * Init sets fixed behaviours, a default specification and a map from schematic designators to
 * element roles. The override steps then read _DesignSpecToUse and the parts already placed in
 * Channels, and fill the remaining sockets. Some steps need earlier results: SetExtraComponents
 * needs the chosen inductor and output capacitors, and UpdateVoltageCalculations needs both MOSFET
 * sockets filled. Loop compensation is skipped, and most support parts come from fixed values or
 * range tables rather than formulas.
 */
using System;
using SwitcherPro.BusinessLayer.AnalogCalculations.AdjustableSwitchingFrequency;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.AnalogCalculations.MosFET;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.XamlMap;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// This is a Part/Chip specific design used in DesignFactory.
    /// TP53355 is a Synchronous, Synchronous Link, Half-Bridge FET Driver.
    /// </summary>
    public class DesignTPS53355 : DesignSWIFTWithXamlMap
    {
        /// <summary>
        /// Shared with UpdateVoltageCalculations, which loads Vin and Vout into it before asking
        /// for a fall time; created in Init, so it is never null after construction.
        /// </summary>
        private TPS53355FallTimeCalculator _fallTimeCalculator;

        #region - Constructors ------------------------------------------

        /// <summary>
        /// The one and only constructor available.
        /// Requires no arguments because it will initialize itself from the DesignSpecDefaults object
        /// which is already populated with specs for the part type.
        /// </summary>
        /// <remarks>
        /// The net effect of this constructor is to establish the designer
        /// and assign default behaviors to its members.
        /// </remarks>
        public DesignTPS53355()
        {
            Init();
        }

        /// <summary>
        /// Rebuilds every per-part member from scratch, so calling it again resets behaviours, the
        /// schematic map and the default spec to the values below.
        /// </summary>
        public void Init()
        {
            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 5, 0, 1);
            GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 5, 0, 1);

            FrequencyAdjustment = new SwitchingFrequencyAdjustmentTPS53355();
            _fallTimeCalculator = new TPS53355FallTimeCalculator();

            // A null top default leaves the top divider resistor to be computed by
            // SetOutputVoltageDivider; the 10 kΩ bottom default is the scaling base of that
            // formula.
            ResistorDividerTopValueDefault = null;
            ResistorDividerBotValueDefault = 10000;

            // Attaches one informational message, in the efficiency category, that is reported
            // through CustomMessagesBehavior.
            var customMessage = new DesignMessage();
            customMessage.Text = DesignMessageResource.EcoModeNotAvailable;
            customMessage.Type = DesignMessage.DesignMessageTypes.Info;
            customMessage.Category = DesignMessage.DesignMesssageCategory.Efficiency;
            CustomMessagesBehavior = new CustomMessageGeneric(customMessage);

            SchematicName = "TPS53355";

            // The mapper must exist before InitializeXamlSchematic runs, because that method adds
            // entries to it straight away.
            _xamlMap = new XamlMapper();
            InitializeXamlSchematic();

            // The 0.0028 s soft-start default falls in the 200 kΩ band of
            // CalculateSpecForSlowStartComponentSelection. The 500 kHz default selects an open
            // timing resistor in CalculateResistorSpecForTimingResistor.
            _DesignSpecDefaults = new DesignInput(1,
                                                        DesignPriorities.Efficiency,
                                                        ElementTypes.CapCeramic, //outputCapacitorTypes,
                                                        false, //useInputInductor,
                                                        true, //outputRippleRmsUsed,
                                                        false, //outputCurrentRippleUsed,
                                                        true, //isOutputRipplePercent,
                                                        0.0028, //slowStartTime, 2.8ms
                                                        true, //outputVoltageRippleAboveDc,
                                                        25, //ambientTemperature,
                                                        500000, //frequencySwitching,
                                                        ControllerApplicationTypes.Simple, //controllerApplication,
                                                        0); //oscilloscopeProbeInductance

            // Only channel 0 is given defaults; with Vout 3.0 V these values give a current-sense
            // coefficient of 3 and, under 2 V, no low-output inductor choice.
            var channel0Spec = new DesignInputChannel(1.2, //ioutMin,
                                                          2.5, //ioutMax,
                                                          5.5, //vinMax,
                                                          3.0, //vinMin,
                                                          0.001, //voutRippleMax,
                                                          3.0, //vout (3V3)
                                                          1.7550, //voutRippleRmsMax 1.7550Vrms  
                                                          0.35, //ioutRippleMax,
                                                          10, //decouplingCurrentInductance;
                                                          4, //decouplingVoltageTopInductance
                                                          10, //decouplingVoltageBotInductance;
                                                          30, //decouplingPcbTraceLength;
                                                          0); //junctionCapacitance

             // Stores the channel spec into slot 0 of the defaults built just above.
             _DesignSpecDefaults.SetChannel(0, channel0Spec);
        }
        #endregion
        /// <summary>
        /// Assigns indexes 0 to 23 to schematic designators and their roles. Sockets marked
        /// OnlyLabelCanBeChanged hold values fixed by this class, while Normal sockets take
        /// selected parts. The two divider sockets use the OuputVoltageDivider type.
        /// </summary>
        protected void InitializeXamlSchematic()
        {
            _xamlMap.Add(0, "U1", ElementRoles.Controller, SocketTypes.Normal, true);
            _xamlMap.Add(1, "C9", ElementRoles.CapacitorVBias, SocketTypes.OnlyLabelCanBeChanged, false); //0.1uF
            _xamlMap.Add(2, "C19", ElementRoles.CapacitorByPass, SocketTypes.OnlyLabelCanBeChanged, false); //1nF

            _xamlMap.Add(3, "C11", ElementRoles.CapacitorOvth1, SocketTypes.OnlyLabelCanBeChanged, false);

            _xamlMap.Add(4, "C8", ElementRoles.CapacitorVINAFilter, SocketTypes.OnlyLabelCanBeChanged, false); //1uF
            _xamlMap.Add(5, "C7", ElementRoles.CapacitorVdd, SocketTypes.OnlyLabelCanBeChanged, false); //4.7uF
            _xamlMap.Add(6, "C1", ElementRoles.CapacitorInHighFreq, SocketTypes.Normal, false);

            _xamlMap.Add(7, "L1", ElementRoles.Inductor, SocketTypes.Normal, false);

            _xamlMap.Add(8, "R14", ElementRoles.ResistorTiming, SocketTypes.OnlyLabelCanBeChanged, false);   //Fsw
            _xamlMap.Add(9, "R13", ElementRoles.ResistorSlowStart, SocketTypes.OnlyLabelCanBeChanged, false);  //Soft start
            _xamlMap.Add(10, "C5", ElementRoles.CapacitorInBulk, SocketTypes.Normal, false);
            _xamlMap.Add(11, "C12", ElementRoles.CapacitorOutHighFreq, SocketTypes.Normal, false);
            _xamlMap.Add(12, "C16", ElementRoles.CapacitorOutBulk, SocketTypes.Normal, false);
            _xamlMap.Add(13, "R9", ElementRoles.ResistorPowerGood, SocketTypes.OnlyLabelCanBeChanged, false);

            _xamlMap.Add(14, "C10", ElementRoles.CapacitorBoost, SocketTypes.OnlyLabelCanBeChanged, false); //2.2nF
            _xamlMap.Add(15, "R1", ElementRoles.ResistorTh2, SocketTypes.OnlyLabelCanBeChanged, false); //OverCurrent
            _xamlMap.Add(16, "R4", ElementRoles.ResistorENABLEPullUp, SocketTypes.OnlyLabelCanBeChanged, false); //1k
            _xamlMap.Add(17, "R10", ElementRoles.ResistorCompTopDivider, SocketTypes.OuputVoltageDivider, false);  //Top Value
            _xamlMap.Add(18, "R7", ElementRoles.ResistorSYNC, SocketTypes.OnlyLabelCanBeChanged, false);  //Output current ripple (Optional)
            _xamlMap.Add(19, "R12", ElementRoles.ResistorCompBotDivider, SocketTypes.OuputVoltageDivider, false);  //Bottom Value

            _xamlMap.Add(20, "R5", ElementRoles.ResistorTh1, SocketTypes.OnlyLabelCanBeChanged, false); //100K
            _xamlMap.Add(21, "R3", ElementRoles.ResistorTh3, SocketTypes.OnlyLabelCanBeChanged, false);  //VIN CONFIG: 100K=5V/9V  200K = 12.6/16V
            _xamlMap.Add(22, "R8", ElementRoles.ResistorBoost, SocketTypes.OnlyLabelCanBeChanged, false);   //3
            _xamlMap.Add(23, "R6", ElementRoles.ResistorVddFilter, SocketTypes.OnlyLabelCanBeChanged, false); //2.05

            // Checks the assembled map once all 24 entries are added, so any new entry must be
            // placed before this call.
            _xamlMap.Validate();
        }

        #region - Methods ------------------------------------------

        /// <summary>
        /// Loop calculations are not needed for this design.
        /// </summary>
        public override bool SkipLoopCalculations()
        {
            // Returning true makes the base flow skip loop work;
            // CalculateSpecForCompensationSelection likewise reports success without choosing
            // parts.
            return true;
        }

        /// <summary>
        /// Places the fixed-value support resistors and capacitors for the channel. Any exception
        /// turns the result into a failure, but selections already made before it are not undone
        /// here.
        /// </summary>
        protected override OperationResult Decouple(int channelNumber)
        {
            var result = new OperationResult(true, "Decoupled pass.");

            // The resistors are always placed on channel 0, while the capacitors use the
            // channelNumber passed in.
            try
            {
                //Design every time
                SelectVirtualResistorForRole(0, ElementRoles.ResistorVddFilter, 2.05, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
                SelectVirtualResistorForRole(0, ElementRoles.ResistorBoost, 3.01, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
                SelectVirtualResistorForRole(0, ElementRoles.ResistorENABLEPullUp, 1E3, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
                SelectVirtualResistorForRole(0, ElementRoles.ResistorPowerGood, 1E5, Resistor.SixteenthWatt, ToleranceSpecifications.FivePercent);

                // Capacitor arguments are value in farads, a voltage rating and a tolerance, e.g.
                // 1 µF at 45 for the VIN filter.
                SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorVINAFilter, 1E-6, 45, ToleranceSpecifications.TwentyPercent);
                SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorVdd, 4.7E-6, 20, ToleranceSpecifications.TwentyPercent);
                SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorBoost, 2.2E-9, 45, ToleranceSpecifications.TwentyPercent);
                SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorVBias, 1E-7, 45, ToleranceSpecifications.TwentyPercent);
                SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorByPass, 1E-9, 45, ToleranceSpecifications.TwentyPercent);

                //Temp Sense Resistor Circuit 
                SelectVirtualResistorForRole(0, ElementRoles.ResistorTh1, 1E5, Resistor.SixteenthWatt, ToleranceSpecifications.FivePercent);  //Max range for NTCLE100E3104JB0 14.59K to 9,011K
                // VinMax, not VinMin, decides the configuration resistor below.
                double vin = _DesignSpecToUse.GetChannel(channelNumber).VinMax;

                //VIN Config Res
                if (vin >= 10.0 && vin <= 15.0)
                {
                    // Used only when VinMax is from 10 V to 15 V inclusive.
                    SelectVirtualResistorForRole(0, ElementRoles.ResistorTh3, 2.0E5, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent); //Voltages between 10V-15V
                }
                else
                {
                    // Covers every other VinMax, including the 5.5 V default.
                    SelectVirtualResistorForRole(0, ElementRoles.ResistorTh3, 1E5, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent); //Voltages between 5V-9V
                }
            }
            catch
            {
                // Catches all exceptions from the selections above and reports them as one generic
                // failure.
                result = new OperationResult(false, "Decouple failed.");
            }
            return result;
        }

        /// <summary>
        /// Setup extra components which requires some values to be calculated.
        /// Configure Current Sense Reducing Capacitor, Output Divider, and Trip Resistor
        /// </summary>
        /// <returns>Success flag and message.</returns>
        protected override OperationResult SetExtraComponents()
        {
            // Starts as a failure and becomes a success only if all three sub-steps succeed.
            var result = new OperationResult(false, "Extra component selection failed.");

            int channelNumber = 0;
            // This design works on channel 0 only; the cast inductor is null when SelectInductor
            // has not yet filled the socket.
            var inductor = (Inductor)Channels.getSocketComponent(channelNumber, ElementRoles.Inductor);
            var operationResult = CalculateResistorCurrentSense(channelNumber, inductor);
            // The && order matters. If the current-sense step fails, for example because the
            // inductor is null, the later calls are skipped and inductor.Value is never read. The
            // divider and trip steps run only after the current-sense resistor and capacitor are
            // placed.
            bool booleanResult = operationResult.Success && 
                                       SetOutputVoltageDivider(channelNumber).Success &&
                                       CalculateRtripResistorValue(channelNumber, inductor.Value).Success;

            if (booleanResult)
            {
                result = new OperationResult(true, "Extra component selection complete.");
            }

            return result;
        }

        /// <summary>
        /// Sizes the SYNC resistor and the Ovth1 capacitor from the inductor, the output
        /// capacitance and the duty cycle. It fails without selecting anything when the inductor is
        /// null or the derived time is not a positive finite number.
        /// </summary>
        protected OperationResult CalculateResistorCurrentSense(int channelNumber, Inductor inductor)
        {
            var result = new OperationResult(false, string.Empty);
            if (inductor != null)
            {
                // 2 below 1.8 V, 3 up to 3.3 V, 4 from 3.3 V, as traced in GetCoefficient.
                double coefficient = GetCoefficient(channelNumber);
                double tpsin = 2.2E-08; //SYNC Pin Current Sense Filter Time constant presets
                // The duty cycle comes from the channel's existing calculations, so the base flow
                // must have computed it first.
                double dutyCycleMax = Channels.getCalculation(channelNumber).DutyCycleMax;
                // Duty cycle divided by switching frequency gives a time in seconds, e.g. 0.6 /
                // 500000 = 1.2 µs; a zero frequency yields infinity or NaN and is rejected just
                // below.
                double dutyCycleOff = dutyCycleMax / _DesignSpecToUse.FrequencySwitching;
                if (!(Double.IsNaN(dutyCycleOff) ||
                      Double.IsInfinity(dutyCycleOff) ||
                      dutyCycleOff <= 0))
                {
                    double inductorValue = inductor.Value;
                    const double TPSIN_RATIO = 0.9;
                    //Turn off is the worse case for current sense time-constant, therefore duty cycle is factored in as "off" percentage
                    double inductorVoltageSpan = inductorValue * GetTotalOutputCapacitorValue(channelNumber) * 2;
                    // Example: 2.2e-8 × 3 × 1.2e-6 × 0.9 = 7.128e-14, in the same units as the L ×
                    // C × 2 numerator.
                    double timeConstant = tpsin * coefficient * dutyCycleOff * TPSIN_RATIO;
                    // Example: L = 1 µH and 100 µF of output capacitance give 2e-10 / 7.128e-14 ≈
                    // 2806 Ω before rounding.
                    double syncResistance = inductorVoltageSpan / timeConstant;
                    // FindSmaller rounds down to a standard resistor value rather than to the
                    // nearest one.
                    syncResistance = DesignCalculations.FindStandardValueResistor(syncResistance,
                                                                             StandardValueOptions.FindSmaller);
                    SelectVirtualResistorForRole(channelNumber, ElementRoles.ResistorSYNC, syncResistance,
                                                  Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
                    double vinMax = _DesignSpecToUse.GetChannel(channelNumber).VinMax;
                    double vout = _DesignSpecToUse.GetChannel(channelNumber).Vout;
                    // Ratio check: the (VinMax − Vout) × time product is compared against tpsin ×
                    // the rounded resistance; the default 5.5 V and 3.0 V with 1.2 µs gives 3e-6.
                    double overcurrentCheck = (vinMax - vout)*dutyCycleOff;
                    double overcurrentPreCheck = tpsin*syncResistance;
                    if ((overcurrentCheck/(overcurrentPreCheck))>0.05)
                    {
                        // When the ratio exceeds 0.05, tpsin is scaled up to bring it back to 0.05
                        // and then raised 10%; e.g. a ratio of 0.1 gives 2.2e-8 × 2 × 1.1 =
                        // 4.84e-8.
                        tpsin = tpsin*(overcurrentCheck/(overcurrentPreCheck*(0.05)))*1.1; //10% margin added for extra overcurrent prevention 
                    }
                    // The possibly scaled tpsin is used directly as the Ovth1 capacitance in
                    // farads, with a 45 rating and 20% tolerance.
                    SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorOvth1, tpsin, 45d, ToleranceSpecifications.TwentyPercent);
                    result = new OperationResult(true, string.Empty);
                }
            }
            return result;
        }

        protected OperationResult SetOutputVoltageDivider(int channelNumber)
        {
            // Fails unless both divider sockets exist and the computed top value is finite.
            var result = new OperationResult(false, DesignMessageResource.ResistorDividerTopSelectionFailed);
            var socketBottom = Channels.getSocket(channelNumber, ElementRoles.ResistorCompBotDivider);
            if (socketBottom != null)
            {
                if (ResistorDividerBotValueDefault != null)
                {
                    // The bottom resistor becomes the standard value closest to the 10 kΩ default.
                    double resistorBotValue = DesignCalculations.FindStandardValueResistor((double)ResistorDividerBotValueDefault, StandardValueOptions.FindClosest);
                    SelectVirtualResistorForRole(channelNumber, ElementRoles.ResistorCompBotDivider, resistorBotValue, 
                                                 Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);

                    DesignInput inputSpecUsed = _DesignSpecToUse;
                    DesignInputChannel channelSpec = inputSpecUsed.GetChannel(channelNumber);
                    double vout = channelSpec.Vout;
                    // Top = (Vout − Vref) / Vref × bottom default, using the unrounded default.
                    // For example, Vout 3.0 V and Vref 0.6 V give 4 × 10000 = 40 kΩ. A zero Vref
                    // gives infinity or NaN and is rejected.
                    double resistorValue = (vout - _Controller.Vref) / _Controller.Vref * (double)ResistorDividerBotValueDefault;
                    if (!(Double.IsNaN(resistorValue) || Double.IsInfinity(resistorValue)))
                    {
                        var socketTop = Channels.getSocket(channelNumber, ElementRoles.ResistorCompTopDivider);
                        if (socketTop != null)
                        {
                            // Rounded down to a standard value, while the bottom is rounded to the
                            // closest one.
                            double resistorTopValue = DesignCalculations.FindStandardValueResistor(resistorValue, StandardValueOptions.FindSmaller);
                            SelectVirtualResistorForRole(channelNumber, ElementRoles.ResistorCompTopDivider, resistorTopValue,
                                                         Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);

                            result = new OperationResult(true, DesignMessageResource.ResistorDividerTopSelectionComplete);
                        }
                    }
                }
            }

            return result;
        }

        protected OperationResult CalculateRtripResistorValue(int channelNumber, double inductorValue)
        {
            // The trip current target is IoutMax plus 30%, e.g. 2.5 A × 1.3 = 3.25 A with the
            // defaults.
            double iout = _DesignSpecToUse.GetChannel(channelNumber).IoutMax*1.3;
            double vin = _DesignSpecToUse.GetChannel(channelNumber).VinMax;
            double vout = _DesignSpecToUse.GetChannel(channelNumber).Vout;
            double f = _DesignSpecToUse.FrequencySwitching;
            // Subtracts half the inductor ripple current, (Vin − Vout) × Vout / Vin / (L × f), at
            // VinMax. With 5.5 V, 3.0 V, 500 kHz and 1 µH the ripple term is 1.364 A, leaving
            // 1.886 A.
            double current = iout - (1d / (2d*inductorValue * f)) * (((vin - vout)*vout)/vin);
            const double tempA = 1.6; //Sense current average 1.6uA
            // Example: 1.886 × 32 × 1.6 / 10.6 ≈ 9.11, which the next line scales by 1000 to about
            // 9.11 kΩ before choosing the closest standard value.
            double rtripValue = (current * 32 * tempA) / 10.6;
            rtripValue = DesignCalculations.FindStandardValueResistor((rtripValue*1000), StandardValueOptions.FindClosest);
            SelectVirtualResistorForRole(channelNumber, ElementRoles.ResistorTh2, rtripValue,
                                               Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            // Always reports success; a zero inductance or frequency is not checked and flows into
            // the division above.
            return new OperationResult(true, string.Empty);
        }

        /// <summary>
        /// Gets the current sense coefficient for the channel's output voltage.
        /// </summary>
        /// <returns>
        /// 2 below 1.8V, 3 between 1.8V and 3.3V, 4 from 3.3V.
        /// </returns>
        protected double  GetCoefficient(int channelNumber)
        {
            // Exactly 1.8 V fails the strict > test and keeps the coefficient 2, while exactly 3.3
            // V reaches the >= branch and gives 4.
            double vout = _DesignSpecToUse.GetChannel(channelNumber).Vout;
            double  coefficient = 2; //Vout < 1.8V

            if (vout > 1.8 && vout < 3.3)
            {
                coefficient = 3;
            }
            else if (vout >= 3.3)
            {
                coefficient = 4;
            }

            return coefficient;
        }

        /// <summary>
        /// Sums derated value × quantity over the bulk and high-frequency output capacitor sockets.
        /// Empty or missing sockets add nothing, so the result is 0 before any output capacitors
        /// are chosen.
        /// </summary>
        protected double GetTotalOutputCapacitorValue(int channelNumber)
        {
            double totalValue = 0;
            var capacitorBulk = Channels.getSocket(channelNumber, ElementRoles.CapacitorOutBulk);
            if (capacitorBulk != null && capacitorBulk.Component != null)
            {
                totalValue = capacitorBulk.ValueDerated * capacitorBulk.Component.Quantity;
            }

            var capacitorFast = Channels.getSocket(channelNumber, ElementRoles.CapacitorOutHighFreq);
            if (capacitorFast != null && capacitorFast.Component != null)
            {
                totalValue = totalValue + (capacitorFast.ValueDerated * capacitorFast.Component.Quantity);
            }

            return totalValue;
        }

        protected override OperationResult UpdateVoltageCalculations(int channelNumber)
        {
            // Keeps the base results and messages, then adds MOSFET fall times; a missing MOSFET
            // turns the combined result into a failure.
            OperationResult voltagesResult = base.UpdateVoltageCalculations(channelNumber);

            double vinMax = _DesignSpecToUse.GetChannel(channelNumber).VinMax;
            double vinMin = _DesignSpecToUse.GetChannel(channelNumber).VinMin;
            // The midpoint of the input range is used as the nominal input, e.g. (5.5 + 3.0) / 2 =
            // 4.25 V.
            _fallTimeCalculator.Vin = (vinMax + vinMin) / 2;
            _fallTimeCalculator.Vout = _DesignSpecToUse.GetChannel(channelNumber).Vout;
            var mosfetHighSide = (MosFET)Channels.getSocketComponent(channelNumber, ElementRoles.MosFETHighSide);
            if (mosfetHighSide == null)
            {
                voltagesResult.Success = false;
                voltagesResult.AddToUserMessage("UpdateVoltageCalculations failed.  No high-side MosFET in socket.");
            }
            else
            {
                // With 4.25 V in and 3.0 V out the calculator gives about 2.82 ns; the same value
                // is assigned to both switches.
                mosfetHighSide.FallTime = _fallTimeCalculator.CalculateFallTime();
                voltagesResult.AddToUserMessage("UpdateVoltageCalculations used to set VinNom for FallTimeCalculator");
            }

            var mosfetLowSide = (MosFET)Channels.getSocketComponent(channelNumber, ElementRoles.MosFETLowSide);
            if (mosfetLowSide == null)
            {
                voltagesResult.Success = false;
                voltagesResult.AddToUserMessage("UpdateVoltageCalculations failed.  No low-side MosFET in socket.");
            }
            else
            {
                mosfetLowSide.FallTime = _fallTimeCalculator.CalculateFallTime();
                voltagesResult.AddToUserMessage("UpdateVoltageCalculations used to set VinNom for FallTimeCalculator");
            }

            return voltagesResult;
        }

        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput inputsSpecifications, int channelNumber, DesignPreference thePrefs)
        {
            // Reports success without selecting compensation parts, in line with
            // SkipLoopCalculations.
            return new OperationResult(true, "Compensation components not needed.");
        }

        /// <summary>
        /// Selects Inductor.
        /// </summary>
        /// <param name="theInputSpec">The input spec.</param>
        /// <param name="channelNumber">The channel number.</param>
        /// <param name="calculationsForSelection">The calculations for selection.</param>
        /// <returns>Success flag and message.</returns>
        protected override OperationResult SelectInductor(DesignInput theInputSpec, int channelNumber, DesignCalculations calculationsForSelection)
        {
            // Chooses one of three fixed inductor parts by output voltage and maximum current.
            // Both conditions use Vout < 2 V, so any Vout of 2 V or more takes the last branch
            // regardless of current.
            double vout = _DesignSpecToUse.GetChannel(channelNumber).Vout;
            double iout = _DesignSpecToUse.GetChannel(channelNumber).IoutMax;
            try
            {
                // Current is compared with 25 A; exactly 25 A stays in this first branch.
                if (vout < 2.0 && iout <= 25)
                {
                    SetInductorSocket("PA0513.441NLT", channelNumber, ElementRoles.Inductor, 1);
                }
                else if (vout < 2.0 && iout > 25)
                {
                    SetInductorSocket("SC5021-R50M", channelNumber, ElementRoles.Inductor, 1);

                }
                else
                {
                    SetInductorSocket("PCMC135T-R82MF", channelNumber, ElementRoles.Inductor, 1);
                }

                return new OperationResult(true, DesignMessageResource.InductorSelectionComplete);
            }
            catch
            {
                // Any exception while placing the part is reported as an inductor selection
                // failure.
                return new OperationResult(false, DesignMessageResource.InductorSelectionFailed);
            }
        }


        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int channelNumber)
        {
            OperationResult result = new OperationResult(false, DesignMessageResource.SlowStartCalculationsFailed);


            // Falls back to the class default of 0.0028 s unless a positive user or working value
            // replaces it below.
            double  softStartTimeToUse = _DesignSpecDefaults.SoftStartTime;//_DesignSpecUserInput.SoftStartTime is in µS but hasn't been converted to seconds.
            if (_DesignSpecUserInput.SoftStartTime > 0 && _DesignSpecUserInput.SoftStartTime != null)
            {
                // The user value is treated as microseconds, e.g. 1400 × 1e-6 = 0.0014 s, which
                // maps to 100 kΩ.
                softStartTimeToUse = ((double)_DesignSpecUserInput.SoftStartTime) * 0.000001;
            }
            else
            {
                // Used only when the user gave no positive value.
                if (_DesignSpecToUse.SoftStartTime > 0)
                {
                    softStartTimeToUse = _DesignSpecToUse.SoftStartTime;
                }
            }

            // 475 kΩ covers every time outside the bands below, i.e. under 0.7 ms or from 5.6 ms
            // upward.
            double resistorValue = 475E3d; //Default
            if ((softStartTimeToUse >= 0.0028) && (softStartTimeToUse < 0.0056))
            {
                resistorValue = 200E3;
            }
            else if ((softStartTimeToUse >= 0.0014) && (softStartTimeToUse < 0.0028))
            {
                resistorValue = 100E3;
            }
            else if ((softStartTimeToUse >= 0.0007) && (softStartTimeToUse < 0.0014))
            {
                resistorValue = 39E3;
            }
            var slowStartResistorSocket = Channels.getSocket(channelNumber, ElementRoles.ResistorSlowStart);
            if (slowStartResistorSocket != null)
            {
                // The table value is snapped to the closest standard resistor before the socket is
                // set.
                resistorValue = DesignCalculations.FindStandardValueResistor(resistorValue, StandardValueOptions.FindClosest);
                SetResistorSocket (channelNumber, ElementRoles.ResistorSlowStart, resistorValue, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent, StandardValueOptions.FindClosest);
                // Marks the socket as needed so the resistor is part of the design; without a
                // socket the method keeps its failure result.
                slowStartResistorSocket.Target.IsNeeded = true;
                result = new OperationResult(true, DesignMessageResource.SlowStartCalculationsComplete);
            }

            return result;
        }

        protected override double AnalysisCalculateSoftStartNom()
        {
            // Estimates soft-start time from the channel 0 slow-start capacitor, or returns NaN
            // when that socket holds no capacitor.
            double softStartSeconds = 0;
            var slowStartCapacitor = (Capacitor)Channels.getSocketComponent(0, ElementRoles.CapacitorSlowStart);
            if (slowStartCapacitor == null)
            {
                softStartSeconds = Double.NaN;
            } 
            else
            {
                // Farads to nanofarads, then 3 nF per millisecond; e.g. 3.3 nF gives 1.1 ms,
                // returned as 0.0011 s.
                double capacitorValueNanoFarads = slowStartCapacitor.Value / 1E-9;
                double slowStartMilliSeconds = capacitorValueNanoFarads / 3.0;
                softStartSeconds = slowStartMilliSeconds * 0.001;

            }

            return softStartSeconds;
        }

        protected override OperationResult CalculateResistorSpecForTimingResistor (int channelNumber)
        {
            OperationResult result;
            // Chooses the timing resistor from the switching frequency by a band table.
            var timingResistorSocket = Channels.getSocket(channelNumber, ElementRoles.ResistorTiming);
            if (timingResistorSocket != null)
            {
                // The socket is marked as needed even when the chosen outcome is an empty or open
                // position.
                timingResistorSocket.Target.IsNeeded = true;
                double fsw = _DesignSpecToUse.FrequencySwitching;
                double resistorValue = 0;
                if ((fsw >= 750000) && (fsw < 850000)) //750 - 850
                {
                    resistorValue = 124E3;
                }
                else if ((fsw >= 650000) && (fsw < 750000))
                {
                    resistorValue = 866E3;
                }
                else if ((fsw >=500000) && (fsw < 650000))
                {
                    // 1E18 acts as a marker for an open position, which is the outcome for the 500
                    // kHz default.
                    resistorValue = 1E18;
                }
                else if ((fsw >= 400000) && (fsw < 500000))
                {
                    resistorValue = 619E3;
                }
                else if ((fsw >= 300000) && (fsw < 400000)) 
                {
                    resistorValue = 187E3;
                }

                // 0 means no band matched, i.e. below 300 kHz or from 850 kHz upward, and leaves
                // the position empty.
                if (resistorValue == 0d)
                {
                    SelectEmptyResitorForRole(channelNumber, ElementRoles.ResistorTiming);
                }
                else if (resistorValue == 1E18)
                {
                    SelectOpenResitorForRole(channelNumber, ElementRoles.ResistorTiming);
                }
                else
                {
                    SetResistorSocket(channelNumber, ElementRoles.ResistorTiming, resistorValue, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent, StandardValueOptions.FindClosest);
                }

                // Any frequency counts as success once the socket exists, including the empty and
                // open cases.
                result = new OperationResult(true, DesignMessageResource.TimingResistorCalculationsComplete);
            }
            else
            {
                result = new OperationResult(false, DesignMessageResource.TimingResistorCalculationsFailed);
            }
            return result;

        }

        public override double PercentageCorrectionForLowsideFetTemperature()
        {
            // The same 0.92 factor is returned for both the low-side and high-side FET temperature
            // corrections.
            return 0.92;
        }

        public override double PercentageCorrectionForHighsideFetTemperature()
        {
            return 0.92;
        }
        #endregion

        #region [SelectInputCapacitorHighFreq] - Common for Simple/Complicated --
        /// <summary>
        /// Part specific designer class method.
        /// </summary>
        protected override OperationResult SelectCapacitorInputHighFreq(DesignInput theInputSpec, int channelNumber, DesignCalculations designCalculations)
        {
          // Always places four of one fixed capacitor part in the input high-frequency socket,
          // regardless of the spec.
          return SetCapacitorSocket("GRM32ER61C226KE20L", channelNumber, ElementRoles.CapacitorInHighFreq, 4);
        }
        #endregion

        #region - Nested Classes --------------------------------------

        /// <summary>
        /// Holds the two voltages that UpdateVoltageCalculations sets before each call. Both start
        /// at 0, which yields a fall time of 0.
        /// </summary>
        protected class TPS53355FallTimeCalculator :IFallTimeCalculator
        {
            public double Vin { get; set; }
            public double Vout { get; set; }

            public TPS53355FallTimeCalculator()
            {
                Vin = 0;
                Vout = 0;
            }

            public double CalculateFallTime()
            {
                // A linear fit in nanoseconds: e.g. Vin 4.25 V and Vout 3.0 V give 4.199 − 1.382 ≈
                // 2.82 ns, converted to seconds on return.
                double fallTime = 0.988051175 * Vin - 0.460579463335132 * Vout;
                return fallTime*1E-9;
            }
        }
        #endregion
    }
}
