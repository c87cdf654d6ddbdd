namespace SwitcherPro.BusinessLayer.SwiftParts
{
    using System.Diagnostics.CodeAnalysis;
    using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

    /// <summary>
    /// Abstract Controller Design for 4.5A, 600kHz, 18VIn Buck (internal sw)
    /// </summary>
    public class DesignTPS54527 : DesignSWIFTWithXamlMap
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the DesignTPS54527 class.
        /// Constructor
        /// </summary>
        public DesignTPS54527() : base()
        {
            // Both gate drives use the same clamped behaviour, so high and low side losses are
            // computed from identical gate voltages.
            this.GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 6, -0.5, 1);

            this.GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 6, -0.5, 1);

            // Abstract Class Identifier
            this.SchematicName = "TPS54527";

            // New Framework Schematics XML support
            this.InitializeXamlSchematic();

            // Framework Layout
            this.ResistorDividerTopValueDefault = null;
            // The bottom divider resistor is fixed and the top one is derived from it in
            // CalculateSpecForCompensationSelection, which casts this nullable, so it must not be
            // null there.
            this.ResistorDividerBotValueDefault = 22100;
            // Output bulk capacitance is a fixed part with quantity 2 rather than a size search.
            this.PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorByPartNumber();

            (this.PartSpecificationCapacitorOutputBulk as PartSpecificationOutputCapacitorByPartNumber).PartToChoose = "C3216X5R0J226M";
            (this.PartSpecificationCapacitorOutputBulk as PartSpecificationOutputCapacitorByPartNumber).Quantity = 2;

            // Tie Design Spec Default Variables
            this._DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 1.15E-3, true, 25, 650000, ControllerApplicationTypes.Simple, 0);
            // Channel defaults: 3 designates the first value passed; VinMin 4.5 and VinMax 18
            // match the 18 V input rating in the class summary.
            DesignInputChannel c_dsc = new DesignInputChannel(3, 4.5, 18, 5.0, 1.0E-3, 10, 1.755, 0.350, 10, 4, 10, 30, 0);

            // Call set channel to fix any internal variables which need updating based on input variables
            this._DesignSpecDefaults.SetChannel(0, c_dsc);
        }
        #endregion

        /// <summary>
        /// Test the behavior needed for High Frequency vs Regular design routines in SwitchPro
        /// </summary>
        /// <returns>Skip High Frequency Calculations Always True</returns>
        public override bool SkipLoopCalculations()
        {
            // Do not conduct a fast search by default in this case
            return true;
        }

        #region Xaml Map Initializer
        private void InitializeXamlSchematic()
        {
            // Start the map, clearing old data from memory
            this.XamlMapClear();

            // The trailing true marks the controller socket specially, unlike the other entries.
            this.XamlMapAdd(0, "U1", ElementRoles.Controller, SocketTypes.Normal, true);

            // Bulk Cap is now flexible for XAML and can be adjusted to, allowing for parallel caps
            this.XamlMapAdd(1, "C1", ElementRoles.CapacitorInBulk, SocketTypes.Normal);

            // These capacitor are directly across the controller Manual states 2x cap near by.
            this.XamlMapAdd(2, "C2", ElementRoles.CapacitorInHighFreq2, SocketTypes.Normal);
            // C2 and C3 form the pair of input high-frequency caps near the controller.
            this.XamlMapAdd(3, "C3", ElementRoles.CapacitorInHighFreq, SocketTypes.Normal);

            // Compensation components.
            this.XamlMapAdd(4, "R1", ElementRoles.ResistorCompTopDivider, SocketTypes.OuputVoltageDivider);
            // Divider resistors use different socket types, so the top and bottom are edited
            // through different UI paths.
            this.XamlMapAdd(5, "R2", ElementRoles.ResistorCompBotDivider, SocketTypes.Compensation);

            // Optional input to VOSENSE from Vout via Cap for noise suppression
            // Setting to only change label to indicate this is allowed, but in manual any value is OK from 0-1uF on DC Bias graph
            this.XamlMapAdd(6, "C5", ElementRoles.CapacitorOptional1, SocketTypes.OnlyLabelCanBeChanged);

            // Setting to only change label to indicate this is allowed
            this.XamlMapAdd(7, "C6", ElementRoles.CapacitorSlowStart, SocketTypes.OnlyLabelCanBeChanged);

            // ENABLE Pull Up Resistor
            this.XamlMapAdd(8, "R3", ElementRoles.ResistorENABLEPullUp, SocketTypes.OnlyLabelCanBeChanged);

            // Label-only sockets are filled with virtual parts in Decouple, not selected from the
            // database.
            this.XamlMapAdd(9, "C7", ElementRoles.CapacitorBoot, SocketTypes.OnlyLabelCanBeChanged);

            // power components
            this.XamlMapAdd(10, "L1", ElementRoles.Inductor, SocketTypes.Normal);
            // Positions 0..13 must match the "pos=" indexes in the XAML schematic.
            this.XamlMapAdd(11, "C8", ElementRoles.CapacitorOutHighFreq, SocketTypes.Normal);
            this.XamlMapAdd(12, "C9", ElementRoles.CapacitorOutBulk, SocketTypes.Normal);
            this.XamlMapAdd(
                13, "C4", ElementRoles.CapacitorByPass, SocketTypes.OnlyLabelCanBeChanged);

            // Run after all adds so the whole map is checked at once.
            this.XamlMapValidate();
        }
        #endregion

        #region Schematic Interface Control supporting Calculations

        /// <summary>
        /// Designer Method: Decoupling Circuit and Skipped Elements Routine
        /// This method is called to decouple parts for the design.  Examples include the Bias circuit for the TPS54331 and skipped parts for a ladder design such as Cboot, Css, Cbypass
        /// All routines must add parts to the Channels object and set them up with VirtualSizes and ratings.  Other data could be required if the algorithm must decouple
        /// due to special configurations.
        /// </summary>
        /// <param name="ChannelNum">Channel Number from 0 to 1.  Channel objects are constructed by the calling routine</param>
        /// <returns>
        /// Return an OperationResult object with status true if the decoupling worked.  False Otherwise.
        /// </returns>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult overallOperationResult = new OperationResult(true, "\nDecouple Routine Started.");

            // ElementRoles.CapacitorSlowState This needs to be based on Vref and the loading of the circuit due to DCM issues expects 1.1 to be the multiplier Valid equation
            /*
             ISS = CSS * 6V / (1.1 * Vref) * 1e-9
             where
                6V is the internal source current charging of the cap for soft start
                1.1 is due to having variation in both current and internal voltage bands.
                Vref is the reference voltage of the controller
                1e-9 is constant to engineering nuetral
                CSS is calculated in nF
             */
            double myVref = this._Controller.Vref;
            // The soft-start charging current from the formula above, in microamps.
            const double myCss = 6;
            // The soft-start time is converted to milliseconds as the formula's units require.
            double mySoftStartTime = this._DesignSpecToUse.SoftStartTime * 1000; // Must be in mS for Css in nF
            // Example: Vref 0.765 and 1 ms give 6*1/(1.1*0.765)*1e-9 ≈ 7.13 nF.
            double nomVal = myCss * mySoftStartTime / (1.1 * myVref) * 1e-9;
            // The same 25 V rating is not reused; later parts reassign myVoltage.
            double myVoltage = 25.0; // Arbitrary voltage to use, 25V chosen for minimum size in Farrads and is also ok for Vmax variations in Vout
            OperationResult aResult;
            aResult = this.SelectVirtualCapacitorForRole(
                ChannelNum, ElementRoles.CapacitorSlowStart, nomVal, myVoltage, ToleranceSpecifications.TenPercent);
            overallOperationResult.AddToUserMessage(aResult.UserMessage);
            // Success is ANDed so any failed selection fails the whole routine but later parts are
            // still attempted.
            overallOperationResult.Success = overallOperationResult.Success & aResult.Success;

            // Locate the Optional 1 uF capacitor from Vout to VOSENSE, rated at 16V
            nomVal = 0.000001;
            myVoltage = 16;
            aResult = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorOptional1, nomVal, myVoltage, ToleranceSpecifications.TenPercent);
            overallOperationResult.AddToUserMessage(aResult.UserMessage);
            overallOperationResult.Success = overallOperationResult.Success & aResult.Success;

            // Boot cap will be 0.1uF typical with 50V Vmax and +/- 10% tolerance
            nomVal = 0.0000001;
            myVoltage = 50.0;
            aResult = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, nomVal, myVoltage, ToleranceSpecifications.TenPercent);
            overallOperationResult.AddToUserMessage(aResult.UserMessage);
            overallOperationResult.Success = overallOperationResult.Success & aResult.Success;

            // Bypass cap value depends on the nominal output voltage.
            var myDesignInput = this._DesignSpecToUse;
            DesignInputChannel c1 = myDesignInput.GetChannel(ChannelNum);
            double voutNominal = c1.Vout;
            // The bypass cap steps with Vout: below 1.65 V none, then 10, 12, 18 and 22 pF at the
            // 2.15, 2.9 and 4.15 V breakpoints.
            nomVal = voutNominal < 1.65 ? 0 : voutNominal < 2.15 ? 0.000000000010 : voutNominal < 2.9 ? 0.0000000000120 : voutNominal < 4.15 ? 0.000000000018 : 0.0000000000220;
            // The 50 V rating is carried into the CapacitorInHighFreq2 selection below.
            myVoltage = 50.0;
            aResult = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPass, nomVal, myVoltage, ToleranceSpecifications.TenPercent);
            overallOperationResult.AddToUserMessage(aResult.UserMessage);
            overallOperationResult.Success = overallOperationResult.Success & aResult.Success;

            // ENABLE pull up.  The enable pin enables the chip
            double resVal = 10000;
            // A 10 kΩ pull-up dissipates little, so a sixteenth-watt rating is used.
            double resWatt = Resistor.SixteenthWatt;

            aResult = this.SelectVirtualResistorForRole(
                ChannelNum, ElementRoles.ResistorENABLEPullUp, resVal, resWatt, ToleranceSpecifications.OnePercent);
            overallOperationResult.AddToUserMessage(aResult.UserMessage);
            overallOperationResult.Success = overallOperationResult.Success & aResult.Success;

            // Second input high frequency cap
            const double capVal = 0;
            // A zero value leaves the second input high-frequency position effectively
            // unpopulated.
            aResult = this.SelectVirtualCapacitorForRole(
                ChannelNum, ElementRoles.CapacitorInHighFreq2, capVal, myVoltage, ToleranceSpecifications.TenPercent);
            // Uses myVoltage still at 50 V from the bypass step.
            overallOperationResult.AddToUserMessage(aResult.UserMessage);
            overallOperationResult.Success = overallOperationResult.Success & aResult.Success;

            return overallOperationResult;
        }

        #endregion

        #region Design Calculation Overloads

        /// <summary>
        /// Designer Method: Updates the voltage calculations and the high-side MosFET fall time.
        /// </summary>
        /// <param name="channelNum">Channel Number from 0 to 1.  Channel objects are constructed by the calling routine</param>
        /// <returns>
        /// Returns an OperationResult object with status and messages.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        protected override OperationResult UpdateVoltageCalculations(int channelNum)
        {
            // Base calculations run first; the fall time below overrides what they set.
            OperationResult myResult = base.UpdateVoltageCalculations(channelNum);

            var c1 = this._DesignSpecToUse.GetChannel(channelNum);
            var vin = c1.VinMax;
            var vout = c1.Vout;

            // Get a pointer to the High Side MosFET
            var hiSideMosfet = (MosFET)Channels.getSocketComponent(channelNum, ElementRoles.MosFETHighSide);
            // A missing MOSFET fails the result but the base messages are kept.
            if (hiSideMosfet == null)
            {
                myResult.Success = false;
                myResult.AddToUserMessage("UpdateVoltageCalculations failed.  No high-side MosFET in socket.");
            }
            else
            {
                // Linear fit in ns: VinMax 12 V and Vout 3.3 V give about 1.34+7.88 = 9.2 ns.
                hiSideMosfet.FallTime = 1.0E-9 * (0.111946950575854 * vin + 2.38894900445196 * vout);
                myResult.AddToUserMessage("UpdateVoltageCalculations custom update for FallTimeCalculator");
            }

            return myResult;
        }

        #endregion

        #region Design Part Selection for Passives

        /// <summary>
        /// Designer Method: This method sets resistors and capacitors values and operating ranges 
        /// for all possible compensation components found in the table, but not those set by the 
        /// SetComponentInRangeDictionary
        /// </summary>
        /// <param name="inputsSpecifications">copy of the input spec of the design</param>
        /// <param name="channelNumber">Channel Number from 0 to 1.  Channel objects are constructed by the calling routine</param>
        /// <param name="thePrefs">Design preferences to help the algorithm improve the parameters as needed.  Contains Lcond, Ccond, and operational temperature. followed by thermal margin for capacitance change</param>
        /// <returns>Return an OperationResult object with select status including a message for desired outputs to screen.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        protected override OperationResult CalculateSpecForCompensationSelection(
                                            DesignInput inputsSpecifications,
                                            int channelNumber, 
                                            DesignPreference thePrefs)
        {
            // Set the bottom resistor to 1% accuracy
            Socket resistorBottomDividerSocket = this.Channels.getSocket(channelNumber, ElementRoles.ResistorCompBotDivider);
            // A missing bottom socket is skipped silently, but the top value is still derived from
            // the default.
            if (resistorBottomDividerSocket != null)
            {
                // Default 22100 snaps to the nearest standard value.
                resistorBottomDividerSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor((double)this.ResistorDividerBotValueDefault, StandardValueOptions.FindClosest);
                resistorBottomDividerSocket.Target.WattageMax = Resistor.SixteenthWatt;
                resistorBottomDividerSocket.Target.Tolerance = ToleranceSpecifications.OnePercent;
            }

            // Calculate Top resistor based on Vref, Bottom resistor.
            var myDesignInput = this._DesignSpecToUse;
            DesignInputChannel c1 = myDesignInput.GetChannel(channelNumber);
            double tempVoutNominal = c1.Vout;

            // Guards the divider formula below against a non-numeric Vout.
            if (double.IsNaN(tempVoutNominal) || double.IsInfinity(tempVoutNominal))
            {
                return new OperationResult(false, "Top divider calculation failed: Vout not a valid number.");
            }

            // Reference voltage fixed here instead of read from the controller.
            const double myActualVref = 0.765;
            double botResistance = (double)this.ResistorDividerBotValueDefault;
            // Top = Rbot*(Vout/Vref-1): 3.3 V with 22.1 kΩ gives about 73.2 kΩ; a Vout under 0.765
            // V gives a negative value.
            double topResistance = (botResistance * ((tempVoutNominal / myActualVref) - 1));
            Socket resistorTopDividerSocket = this.Channels.getSocket(channelNumber, ElementRoles.ResistorCompTopDivider);
            if (resistorTopDividerSocket != null)
            {
                resistorTopDividerSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(topResistance, StandardValueOptions.FindClosest);
                resistorTopDividerSocket.Target.WattageMax = Resistor.SixteenthWatt;
                resistorTopDividerSocket.Target.Tolerance = ToleranceSpecifications.OnePercent;
            }
            else
            {
                // Unlike the bottom socket, a missing top socket fails the routine.
                return new OperationResult(false, "Top divider calculation failed: resistorTopDividerSocket is null");
            }

            return new OperationResult(true, "Top and bottom divider calculated successfully");
        }

        /// <summary>
        /// Designer Method: Select the inductor based on the provided design inputs and specifications.  The design should set the inductor component of the socket
        /// using the called methods inductance and current parameters.
        /// </summary>
        /// <param name="theInputSpec">copy of the input spec of the design</param>
        /// <param name="channelNumber">Channel Number from 0 to 1.  Channel objects are constructed by the calling routine</param>
        /// <param name="calculationsForSelection">Contains the correct parameters set for input voltage range and such.  This object also contains the proper current calculations for inductor performance if needed. @remarks This Engine sets the PART not the socket for this element.</param>
        /// <returns>Return an OperationResult object with select status including a message for desired outputs to screen.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        protected override OperationResult SelectInductor(DesignInput theInputSpec, int channelNumber, DesignCalculations calculationsForSelection)
        {
            // light load tests have found this range is valid for all input voltage conditions.
            var myDesignInput = this._DesignSpecToUse;
            DesignInputChannel c1 = myDesignInput.GetChannel(channelNumber);
            // Inductance steps with Vout: 1.5 µH below 2.15 V, 2.2 µH below 4.15 V, 3.3 µH above,
            // following the part suffixes.
            if (c1.Vout < 2.15)
            {
                return this.SetInductorSocket("SPM6530T-1R5M", channelNumber, ElementRoles.Inductor, 1);
            }

            if (c1.Vout < 4.15)
            {
                return this.SetInductorSocket("SPM6530T-2R2M", channelNumber, ElementRoles.Inductor, 1);
            }

            return this.SetInductorSocket("SPM6530T-3R3M", channelNumber, ElementRoles.Inductor, 1);
        }

        /// <summary>
        /// Designer Method: Input capacitors selection design calculations.  The calculationsForSelection object has been populated with min capacitance from the passed designSpecs and design calculations.  The designSpecs object parameters are used to set the maximum size constraints for the capicators.     /// This method should also call AddLargeInputCapacitorConstraints which assumes the first cap found below the target design max size is larger then 1uF.  This section has several possible ways to work listed first the preferred, second is better then nothing and present lists, the first two were not primary in consideration.
        /// </summary>
        /// <param name="theInputSpec">copy of the input spec of the design</param>
        /// <param name="CalculationsForSelection">Contains the correct parameters set for input voltage range and such.  This object also contains the proper current calculations for inductor performance if needed.</param>
        /// <returns>
        /// Return an OperationResult object with select status including a message for desired outputs to screen.@remarks This Engine sets the PART not the socket for this element.</returns>
        protected override OperationResult SelectCapacitorInputBulk(DesignInput theInputSpec, DesignCalculations CalculationsForSelection)
        {
            // Bulk input caps are always placed on channel 0.
            const int ChannelNum = 0;

            // Two parallel caps of this part.
            return this.SetCapacitorSocket(
                "C3225X5R1E106K", ChannelNum, ElementRoles.CapacitorInBulk, 2);
        }

        /// <summary>
        /// Designer Method: Input capacitors selection design calculations.  The calculationsForSelection object has been populated with min capacitance from the passed designSpecs and design calculations.  The designSpecs object parameters are used to set the maximum size constraints for the capicators.     /// This method should also call AddLargeInputCapacitorConstraints which assumes the first cap found below the target design max size is larger then 1uF.  This section has several possible ways to work listed first the preferred, second is better then nothing and present lists, the first two were not primary in consideration.
        /// </summary>
        /// <param name="designInput">copy of the input spec of the design</param>
        /// <param name="channelNum">Channel Number from 0 to 1.  Channel objects are constructed by the calling routine</param>
        /// <param name="calculationsForSelection">Contains the correct parameters set for input voltage range and such</param>
        /// <returns>
        /// Return an OperationResult object with select status including a message for desired outputs to screen.                          should also call AddLargeInputCapacitorConstraints which assumes the first cap found below the target design max size is larger then 1uF.  This section has several possible ways to work listed first the preferred, second is better then nothing and present lists, the first two were not primary in consideration.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        protected override OperationResult SelectCapacitorInputHighFreq(DesignInput designInput, int channelNum, DesignCalculations calculationsForSelection)
        {
            // One cap of this part per input high-frequency position.
            return this.SetCapacitorSocket(
                "C1608JB1H104K", channelNum, ElementRoles.CapacitorInHighFreq, 1);
        }
        #endregion
    }
}
