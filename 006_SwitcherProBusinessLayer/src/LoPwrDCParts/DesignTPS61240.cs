namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using SwitcherPro.BusinessLayer.AnalogCalculations.AdjustableSwitchingFrequency;
    using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
    using SwitcherPro.BusinessLayer.CustomMessages;
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro.BusinessLayer.GainPhaseCalculators;
    using SwitcherPro.BusinessLayer.PartSpecification;
    using SwitcherPro2008.DataSets.Core;

    /// <summary>
    /// Design Object for TPS61240
    /// Made with copy from TPS54331
    /// </summary>
    public class DesignTPS61240 : DesignBoost
    {
        /// <summary>
        /// Initializes a new instance of the DesignTPS61240 class.
        /// Constructor
        /// </summary>
        public DesignTPS61240()
            : base()
        {
            // Both gate drive behaviours follow the input voltage, so gate drive losses scale with
            // Vin rather than with a regulated rail.
            this.GateVoltageBehaviorHighSide = new GateVoltageEqualToVin();
            this.GateVoltageBehaviorLowSide = new GateVoltageEqualToVin();
            this.FrequencyAdjustment = new SwitchingFrequencyAdjustmentTPS61240();
            // The output bulk capacitor is fixed to one part number instead of being sized from
            // ripple or capacitance targets.
            this.PartSpecificationCapacitorOutputBulk = new SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorByPartNumber();
            (this.PartSpecificationCapacitorOutputBulk as PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorByPartNumber).PartToChoose = "JMK105BJ475MV-F";

            // Chip-specific user messages replace the base class defaults.
            this.CustomMessagesBehavior = new CustomMessagesTPS61240();

            // New Framework Schematics XML support

            var tab = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // Starts at 0 so that Value below never throws if the adapter leaves the ref argument
            // untouched; a missing schematic then yields ID 0.
            int? schematicID = 0;
            // The schematic row is looked up by base part name, so this string must match the
            // database entry exactly.
            tab.GetDataByBasePartReference("TPS61240", ref schematicID);
            // The schematic ID must be set before LoadSchematicXamlFile, which reads the schematic
            // for this design.
            this._SchematicID = schematicID.Value;

            // Important, this will load and scale and open the X position array for supported component locations
            this.LoadSchematicXamlFile();

            // Tie Design Spec Default Variables
            this._DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, true, true, 3.0E-4, true, 25, 3500000, ControllerApplicationTypes.Simple, 0);
            // Channel defaults used when the user has not entered a design; channel 0 is the only
            // channel this part configures.
            var c_dsc = new DesignInputChannel(5, 2, 3, 0.5, 0.001, 4, 0.11, 0.06, 10, 4, 10, 60, 0);

            // Call set channel to fix any internal variables which need updating based on input variables
            this._DesignSpecDefaults.SetChannel(0, c_dsc);

            // Set the default values for the internal sensing resistor
            this._InternalRsenseResistor = new Socket();
            // The internal sense resistor is held as a socket with a fixed 0.203 value; it is not
            // selected from the parts database.
            this._InternalRsenseResistor.Component = new Resistor();
            (this._InternalRsenseResistor.Component as Resistor).Value = 0.203;
        }

        // Modified from TPS54231

        /// <summary>
        /// Parts used in High Power Design after Xaml Image completion
        /// Key = must map to "pos="
        /// Value 1 = Desired RefDes
        /// </summary>
        public enum DefaultRefDes
        {
            // Used only in Load/Save order
            /// <summary>
            /// Corresponds to IC refdes in Load/Save routines
            /// </summary>
            U1,

            /// <summary>
            /// Corresponds to C1 refdes in Load/Save routines
            /// </summary>
            C1,

            /// <summary>
            /// Corresponds to L1 refdes in Load/Save routines
            /// </summary>
            L1,

            /// <summary>
            /// Corresponds to C2 refdes in Load/Save routines
            /// </summary>
            C2,
        }

        /// <summary>
        /// Found in TPS61240.xaml
        /// These label the positions of the component image boxes
        /// </summary>
        public enum ElementPositions
        {
            /// <summary>
            /// Controller position, fixed
            /// </summary>
            Controller,

            /// <summary>
            /// Input high frequency capacitor, decoupling from source to ground
            /// </summary>
            CapInputHighFreq,

            /// <summary>
            /// Inductor position
            /// </summary>
            Inductor,

            /// <summary>
            /// Output bulk capacitor
            /// </summary>
            CapOutBulk,
        }

        /// <summary>
        /// Returns the position of the element based on the role.  This uses the ElementStringsPositions position in the enumeration turned into an integer
        /// </summary>
        /// <param name="ChannelNum">Channel Number selected</param>
        /// <param name="Role">The ElementRole enumeration of the element</param>
        /// <returns>
        /// Returns the position in the array of the element if the role is found.  -1 if the role is not found.
        /// </returns>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            // Starts at -1, the documented "role not found" result, so any role outside the four
            // below reports as unsupported.
            int pos = -1;
            switch (Role)
            {
                // Each case returns the ordinal of ElementPositions, which must stay in step with
                // the "pos=" numbering in the XAML schematic.
                case ElementRoles.Controller:
                    {
                        pos = (int)ElementPositions.Controller;
                        break;
                    }

                case ElementRoles.CapacitorInHighFreq:
                    {
                        pos = (int)ElementPositions.CapInputHighFreq;
                        break;
                    }

                case ElementRoles.CapacitorOutBulk:
                    {
                        pos = (int)ElementPositions.CapOutBulk;
                        break;
                    }

                case ElementRoles.Inductor:
                    {
                        pos = (int)ElementPositions.Inductor;
                        break;
                    }

                // Roles this chip has no component for, such as output high-frequency caps or
                // compensation parts, report -1.
                default:
                    {
                        pos = -1;
                        break;
                    }
            }

            return pos;
        }

        /// <summary>
        /// Gets the ElementRole of the passed integer position according to the mapping defined in this class file
        /// </summary>
        /// <param name="Pos">Pasted integer position of an element</param>
        /// <returns>Returns the ElementRole enumeration of the found element.  Return RoleNotDefined if the role cannot be found</returns>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            // Casting an int to an enum never throws in C#, so out-of-range values fall through to
            // the default case rather than the catch.
            ElementPositions p;
            try
            {
                p = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }

            // Inverse of GetPartPositionByRole; both switches must change together when a position
            // is added.
            ElementRoles role = ElementRoles.RoleNotDefined;
            switch (p)
            {
                case ElementPositions.Controller:
                    {
                        role = ElementRoles.Controller;
                        break;
                    }

                case ElementPositions.CapInputHighFreq:
                    {
                        role = ElementRoles.CapacitorInHighFreq;
                        break;
                    }

                case ElementPositions.Inductor:
                    {
                        role = ElementRoles.Inductor;
                        break;
                    }

                case ElementPositions.CapOutBulk:
                    {
                        role = ElementRoles.CapacitorOutBulk;
                        break;
                    }

                // Positions beyond CapOutBulk, e.g. 4 or -1, land here.
                default:
                    {
                        role = ElementRoles.RoleNotDefined;
                        break;
                    }
            }

            return role;
        }

        /// <summary>
        /// Returns the string value matching what the xaml image displays for RefDes and then iterates to the next available RefDes value
        /// </summary>
        /// <param name="Position">Position as defined in the xaml image from DefaultRefDes</param>
        /// <returns>String containing the name value to display</returns>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // IsDefined guards the cast, since an out-of-range int would otherwise print as a bare
            // number instead of a RefDes.
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                // DefaultRefDes shares ordinals with ElementPositions, so position 2 gives "L1",
                // matching the Inductor position.
                return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
            }

            return "NoRefDes";
        }

        /// <summary>
        /// Designer Method: This method returns an Array object with the enumeration for this controller's physical part layout.  Position values of the enumeration must be integers and start at 0 and should be serial and not getting.
        /// </summary>
        /// <returns>Array containing enumerations for the part to be displayed.</returns>
        public override Array GetElementPositionsEnumerationArray()
        {
            // Array order follows the enum values 0..3; callers treat the index as the schematic
            // position.
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Returns the socket type for the controller.
        /// </summary>
        /// <param name="Pos">Integer position of GetElementPositionsEnumerationArray of this device which represents an element</param>
        /// <returns>Returns true if read-only, else False</returns>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool readOnly = false;
            // No range check: an undefined position casts without error and is treated as
            // editable.
            ElementPositions p = (ElementPositions)Pos;

            // Only the controller is read-only; the user cannot swap the IC itself.
            if (p == ElementPositions.Controller)
            {
                readOnly = true;
            }
            else
            {
                readOnly = false;
            }

            return readOnly;
        }

        /// <summary>
        /// Returns the socket type for the controller.
        /// </summary>
        /// <param name="Pos">Integer position of GetElementPositionsEnumerationArray of this device which represents an element</param>
        /// <returns>Returns return the enumeration for the socket type for the element at the pos location</returns>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            // Every position of this chip uses the normal socket type; Pos is not consulted.
            return SocketTypes.Normal;
        }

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
            // No extra parts need decoupling for this chip, so this only reports success.
            OperationResult theResult = new OperationResult(true, "\nDecouple Routine Started.");
            theResult.AddToUserMessage("Standard Parts Selection Complete.");
            return theResult;
        }

        /// <summary>
        /// Designer Method: Perform problem specific validation checks to the user design input specifications values and return a gross error status and possibly a message.
        /// </summary>
        /// <returns>Return an OperationResult object with status true if the inputs passed all of the tests.  Non-gross error should return true.</returns>
        protected override OperationResult DesignInputChecks()
        {
            OperationResult operationResult;
            OperationResult ret = new OperationResult(true, string.Empty);

            // Base checks run first; a base failure is returned unchanged and the limit below is
            // skipped.
            operationResult = base.DesignInputChecks();
            if (!operationResult.Success)
            {
                return operationResult;
            }

            var myDesignInput = this._DesignSpecToUse;
            // Only channel 0 is checked, since this design configures a single channel.
            DesignInputChannel c1 = myDesignInput.GetChannel(0);

            // Do design input checks
            var myOutMax = 0.12 * c1.VinMax - 0.05;
            // Output current limit falls linearly with VinMax: at VinMax 5 V the limit is
            // 0.12*5-0.05 = 0.55 A, at 3 V it is 0.31 A.
            if (c1.IoutMax > myOutMax)
            {
                // A failure here stops the design; the message carries the computed limit in amps.
                ret.Success = false;
                ret.UserMessage = "According to the datasheet Iout must be lower than: " + myOutMax + "A at this VinMax.";
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// Designer Method: Input capacitors selection design calculations.  The calculationsForSelection object has been populated with min capacitance from the passed designSpecs and design calculations.  The designSpecs object parameters are used to set the maximum size constraints for the capicators.     /// This method should also call AddLargeInputCapacitorConstraints which assumes the first cap found below the target design max size is larger then 1uF.  This section has several possible ways to work listed first the preferred, second is better then nothing and present lists, the first two were not primary in consideration.
        /// </summary>
        /// <param name="theInputSpec">Copy of the input spec of the design with Vin max settings.</param>
        /// <param name="ChannelNum">Channel Number from 0 to 1.  Channel objects are constructed by the calling routine</param>
        /// <param name="CalculationsForSelection">Contains the correct parameters set for input voltage range and such</param>
        /// <returns>
        /// Return an OperationResult object with select status including a message for desired outputs to screen.
        /// </returns>
        protected override OperationResult SelectCapacitorInputHighFreq(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            // The input high-frequency cap is a fixed part number rather than one sized from
            // CalculationsForSelection.
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter t = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();
            ElementDataSet.ElementsDataTable dt = new ElementDataSet.ElementsDataTable();
            dt = t.GetDataByPartNumber("JMK105BJ225MV-F");
            // A part is only usable if its row exists, since the component is populated from the
            // row GUID.
            if (dt.Rows.Count > 0)
            {
                // Cint capacitor is found, must have GUID in the database for it to be available!
                OperationResult ret = new OperationResult(true, "JMK105BJ225MV-F recommended cap, found in the database.");
                Capacitor cap = new Capacitor();
                cap.PopulateFromElementID(dt[0].GUID);
                cap.Quantity = 1;
                // Always writes channel 0 regardless of ChannelNum.
                Channels.setSocketComponent(0, ElementRoles.CapacitorInHighFreq, cap);
                // Read back from the socket so the message shows the part number actually stored.
                Capacitor atheCap = (Capacitor)Channels.getSocketComponent(0, ElementRoles.CapacitorInHighFreq);
                ret.AddToUserMessage(atheCap.PartNumber + " selected.");

                return ret;
            }

            // Missing part means the design cannot proceed with the required cap, so this reports
            // failure rather than falling back to a search.
            return new OperationResult(false, "JMK105BJ225MV-F is recommended by DataSheet but is not found in Database.");
        }

        /// <summary>
        /// Designer Method: Select the inductor based on the provided design inputs and specifications.  The design should set the inductor component of the socket
        /// using the called methods inductance and current parameters.
        /// </summary>
        /// <param name="theInputSpec">Copy of the input spec of the design</param>
        /// <param name="ChannelNum">Channel Number from 0 to 1.  Channel objects are constructed by the calling routine</param>
        /// <param name="CalculationsForSelection">Contains the correct parameters set for input voltage range and such.  This object also contains the proper current calculations for inductor performance if needed. @remarks This Engine sets the PART not the socket for this element.</param>
        /// <returns>
        /// Return an OperationResult object with select status including a message for desired outputs to screen.
        /// </returns>
        protected override OperationResult SelectInductor(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            // The input spec and channel are read but not used; the inductor is fixed regardless
            // of input.
            DesignInput designInput = theInputSpec;
            DesignInputChannel c1 = designInput.GetChannel(0);
            string theInductorPN = "MDT2012-CH1R0AN";

            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter t = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();
            ElementDataSet.ElementsDataTable dt = new ElementDataSet.ElementsDataTable();
            // Same lookup pattern as the input cap: the part must exist in the element table with
            // a GUID.
            dt = t.GetDataByPartNumber(theInductorPN);
            if (dt.Rows.Count > 0)
            {
                // Inductor is found, must have GUID in the database for it to be available!
                OperationResult ret = new OperationResult(true, theInductorPN + " recommended Inductor, found in the database.");
                Inductor ind = new Inductor();
                ind.PopulateFromElementID(dt[0].GUID);
                ind.Quantity = 1;
                // Unlike the input cap, this one uses the ChannelNum passed in.
                Channels.setSocketComponent(ChannelNum, ElementRoles.Inductor, ind);
                Inductor anInd = (Inductor)Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor);
                ret.AddToUserMessage(anInd.PartNumber + " selected.");
                return ret;
            }

            // Reports failure instead of searching for an alternative inductor.
            return new OperationResult(false, theInductorPN + " is recommended by DataSheet but is not found in Database.");
        }

        // Methods that need to be overridden in child controllers
        /// <summary>
        /// Designer Method: This method returns a Table containing compensation frequencies in the design.  This method is called by the DesignEngineOO object and when completed the messages are added to the user.
        /// </summary>
        /// <param name="ChannelNum">channelNumber from 0 to 1.  Channel objects are constructed by the calling routine</param>
        /// <param name="FreqTable">FrequencyTable object to be filled with frequency data from the controller.</param>
        /// <returns>
        /// Returns an OperationResult object containing messages and status.  This is normally created here.
        /// </returns>
        public override OperationResult RetrieveDesignCompensationFrequenciesTable(
            int ChannelNum, ref DesignEngine.FrequencyTable FreqTable)
        {
            // frequencies at this time are Hard Coded for the one interesting combination of R1 and R2.
            FreqTable.Rows.Clear();
            // The table is cleared and left empty; only read-only flags are set below.
            DesignInputChannel c1 = this._DesignSpecToUse.GetChannel(ChannelNum);

            // Populate the Gain Phase Calculator for this controller
            GainPhaseCalculatorTPS61240 gainPhaseCalculator = (GainPhaseCalculatorTPS61240)this.RetrievePopulatedGainPhaseCalculator(this._Controller.ControllerType, ChannelNum);

            // Fixed divider values are loaded into the calculator instead of values taken from the
            // design sockets.
            gainPhaseCalculator.R1 = 760000;
            gainPhaseCalculator.R2 = 240000;

            // Locks identifying columns so only frequency values, if present, could be edited.
            FreqTable.Columns["FrequencyType"].ReadOnly = true;
            FreqTable.Columns["Name"].ReadOnly = true;
            FreqTable.Columns["Units"].ReadOnly = true;

            // Always reports success even though no frequency rows are added.
            return new OperationResult(true, "Compensation Frequencies Loaded.");
        }

        /// <summary>
        /// Designer Method: Select the compensation components.  Typically they will be based on a design compensation spec.
        /// </summary>
        /// <param name="theInputsSpec">copy of the input spec of the design</param>
        /// <param name="ChannelNum">Channel Number from 0 to 1.  Channel objects are constructed by the calling routine</param>
        /// <param name="thePrefs">Design preferences to help the algorithm improve the parameters as needed.  Contains Lcond, Ccond, and operational temperature. followed by thermal margin for capacitance change</param>
        /// <returns>
        /// Return an OperationResult object with select status including a message for desired outputs to screen.
        /// </returns>
        protected override OperationResult CalculateSpecForCompensationSelection(
            DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            // Compensation: Internal
            return new OperationResult(true, "Compensation internal compensation.");
        }

        /// <summary>
        /// Designer Method: This method sets resistors and capacitors values and operating ranges for all possible compensation components found in the table, but not those set by the SetComponentInRangeDictionary
        /// </summary>
        /// <param name="ChannelNum">Channel Number from 0 to 1.  Channel objects are constructed by the calling routine</param>
        /// <param name="CompTable">Value to be returned containing the new parameter values.</param>
        /// <returns>
        /// Returns an OperationResult object containing messages and status.  This is normally created here.
        /// </returns>
        public override OperationResult SetDesignCompensationComponentsFromComponentTable(
            int ChannelNum, DesignEngine.ComponentTable CompTable)
        {
            // Internal compensation leaves nothing to set from a component table.
            return new OperationResult(true, "not needed for internally compensated parts.");
        }

        /// <summary>
        /// Designer Method: This method sets resistors and capacitors values and operating ranges for all possible compensation components found in the table, but not those set by the SetComponentInRangeDictionary
        /// </summary>
        /// <param name="ChannelNum">Channel Number from 0 to 1.  Channel objects are constructed by the calling routine</param>
        /// <param name="FreqTable">List of frequencies and units from the GetDesignCompensationTable method</param>
        /// <returns>
        /// Returns an OperationResult object containing messages and status.  This is normally created here.
        /// </returns>
        public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(
            int ChannelNum, DesignEngine.FrequencyTable FreqTable)
        {
            // Same as above for the frequency table path.
            return new OperationResult(true, "not needed for internally compensated parts.");
        }
        // Methods that need to be coded for efficiency
        /// <summary>
        /// Hook function for parts which are approaching minimum current
        /// </summary>
        /// <param name="iMin">Minimum Current</param>
        /// <param name="iMax">Maximum Current</param>
        /// <returns>A derated min current</returns>
        public override double AdjustMinCurrentRangeForCurve(double iMin, double iMax)
        {
            // For loads of 50 mA or less the minimum is set just below iMax, e.g. iMax 0.03 gives
            // 0.0299999, keeping min below max.
            if (iMax <= 0.05)
            {
                return (iMax - 0.0000001);
            }

            // Otherwise the efficiency curve starts at a fixed 50 mA regardless of iMin.
            return 0.05;
        }

        /// <summary>
        /// Designer Method: Return the selected output voltage used in the design at the maximum temperature and output loading for the about 95 percentile of the design.
        /// </summary>
        /// <param name="ChannelNum">Channel Number from 0 to 1.  Channel objects are constructed by the calling routine</param>
        /// <returns>
        /// Returns a <see cref="double"/> ,  <see cref=" OperationResult"/> object containing the selected output voltage.
        /// </returns>
        protected override double AnalysisCalculateVoutMax(int ChannelNum)
        {
            // Vout tolerance is taken as +2%, e.g. 3.3 V gives 3.366 V.
            return this._DesignSpecToUse.GetChannel(ChannelNum).Vout * 1.02;
        }

        /// <summary>
        /// Designer Method: Return the selected output voltage used in the design at the maximum temperature and output loading for the about 95 percentile of the design.
        /// </summary>
        /// <param name="ChannelNum">Sets the Vout parameter on the specific channel.</param>
        /// <returns>
        /// Returns an operation result, with the return bool set to true, and a message for unsuccessful executions.
        /// </returns>
        protected override double AnalysisCalculateVoutMin(int ChannelNum)
        {
            // Vout tolerance is taken as -2%, e.g. 3.3 V gives 3.234 V.
            return this._DesignSpecToUse.GetChannel(ChannelNum).Vout * 0.98;
        }
    }
}
