/*
 * Sets up a fixed-part design built on the buck-boost base class. The constructor sets the
 * gate-voltage models, an output bulk capacitor chosen by part number, the divider defaults,
 * measured-data messages, the schematic, and the default specification for a single channel. Two
 * parallel enumerations tie each socket position to a design role and to a default reference
 * designator, and the mapping methods convert between positions, roles, labels and socket types.
 * During design, the selection overrides look up fixed part numbers in the element table, place
 * each part they find into its socket, and read it back for the user message; Decouple fills the
 * small support parts with virtual components. Compensation reduces to the voltage divider, and
 * the input checks reject a minimum input below 2.3 V.
 */
using System;
using SwitcherPro.BusinessLayer;
using Enumerations = SwitcherPro.BusinessLayer.Enumerations;
using System.Globalization;
using MelviDor;
using System.Windows;
using SwitcherPro.BusinessLayer.CustomMessages;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// Design for TPS63020
    /// </summary>
    public class DesignTPS63020 : Design.DesignBuckBoost
    {
        //
        // Enumerations for this particular design
        //      They map onto the Role Enumeration as well
        //
        #region Enumerations

        /// <summary>
        ///  Identifiers for each of the 'Socket' parts that define the design.
        ///  These define a position within a 3 dimensional array that was defined in the base class
        /// </summary>
        public enum ElementPositions
        {
            /// <summary>
            /// The positions run consecutively from zero, so Controller is 0 and Inductor is 9.
            /// GetPartPositionByRole returns these integers, and the other position-based methods
            /// cast them back.
            /// </summary>
            Controller = 0,
            CapacitorInBulk,
            CapacitorInHighFreq,
            CapacitorVINAFilter,
            CapacitorOutHighFreq,
            CapacitorOutBulk,
            ResistorPowerGood,
            ResistorCompTopDivider,
            ResistorCompBotDivider,
            Inductor
        }

        /// <summary>
        /// This enum must stay in the same order as ElementPositions, because
        /// GetDefaultRefDesByPosition casts a position straight to it. For example, position 3
        /// (CapacitorVINAFilter) yields C8, and position 9 (Inductor) yields L1; reordering either
        /// enum would put the wrong label on a part.
        /// </summary>
        public enum DefaultRefDes
        {
            U1,
            C2,
            C1,
            C8,
            C4,
            C6,
            R3,
            R1,
            R2,
            L1
        }

        #endregion Enumerations

        //*************************************************************************************************
        // Constructor
        //    - initializes the design specific defaults
        public DesignTPS63020()
        {
            // The high-side and low-side gate-voltage behaviors both use the same Vin-based model,
            // each with the argument 0.0.
            GateVoltageBehaviorHighSide = new AnalogCalculations.GateVoltage.GateVoltageIsVin(0.0);
            GateVoltageBehaviorLowSide = new AnalogCalculations.GateVoltage.GateVoltageIsVin(0.0);

            // The output bulk capacitor is not calculated. A by-part-number specification is
            // installed here, and the two casts below give it the part to take and a quantity of
            // three.
            this.PartSpecificationCapacitorOutputBulk = new PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorByPartNumber();

            ((PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorByPartNumber)this.PartSpecificationCapacitorOutputBulk).PartToChoose = "GRM188R60J226MEA0L";
            ((PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorByPartNumber)this.PartSpecificationCapacitorOutputBulk).Quantity = 3;

            // Define the grey box defaults
            ResistorDividerBotValueDefault = 182000;
            // Only the bottom divider resistor gets a default value, 182000 ohms (182 kΩ); the top
            // divider default is left null.
            ResistorDividerTopValueDefault = null;

            // Setup Custom Messages
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS63020EVM-487",true);

            // LOAD SCHEMATIC FOR THIS DESIGN
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter theSchematicTable = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // The ID starts at 0 and is passed by reference so that the lookup on the base part
            // reference can fill it. If the lookup leaves it null, the cast to int below throws
            // InvalidOperationException and construction fails.
            int? SchematicID = 0;
            theSchematicTable.GetDataByBasePartReference("TPS63020", ref SchematicID);
            _SchematicID = (int)SchematicID;
            // This runs only after _SchematicID has been assigned from the lookup.
            LoadSchematicXamlFile();

            // CHANNEL SPECIFIC INITIALIZATION ROUTINES
            //     These perform the channel specific design specification initializations
            _DesignSpecDefaults = new Design.DesignInput(
                 1,
                 Enumerations.DesignPriorities.Efficiency,
                 Enumerations.ElementTypes.CapCeramic,
                 false,
                 true,
                 true,
                 false,
                 .0006,
                 false,
                 25,
                 2400000,
                 Enumerations.ControllerApplicationTypes.Simple,
                 0.0);

            // The channel defaults are built separately from the design-wide defaults and stored
            // as channel 0, the only channel this constructor sets. DesignInputChecks later amends
            // channel 0 of these defaults.
            Design.DesignInputChannel theChannelInput = new Design.DesignInputChannel(
                 3.3,
                 1.8,
                 5.5,
                 3,
                 0.001,
                 4,
                 0.1,
                 0.5,
                 10,
                 4,
                 10,
                 60,
                 0.0);

            // The channel must be attached after _DesignSpecDefaults is created, since SetChannel
            // is called on that object.
            _DesignSpecDefaults.SetChannel(0, theChannelInput);
            // End Data Initialization
        }

        //*************************************************************************************************
        #region User Interface Methods

        /// <summary>
        /// Return the location in the array of a specific part if the design requires it
        /// </summary>
        /// <param name="Role"></param>
        /// <returns></returns>
        public override int GetPartPositionByRole(int ChannelNum, Design.ElementRoles Role)
        {
            // ChannelNum is not consulted, so every channel maps roles to the same positions.
            int thePosition = -1;

            switch (Role)
            {
                // Each case returns the ordinal of the matching ElementPositions member. For
                // example, Inductor maps to 9 and CapacitorOutBulk maps to 5.
                case Design.ElementRoles.Controller:
                    thePosition = (int)ElementPositions.Controller;
                    break;
                case Design.ElementRoles.CapacitorInBulk:
                    thePosition = (int)ElementPositions.CapacitorInBulk;
                    break;
                case Design.ElementRoles.CapacitorInHighFreq:
                    thePosition = (int)ElementPositions.CapacitorInHighFreq;
                    break;
                case Design.ElementRoles.CapacitorVINAFilter:
                    thePosition = (int)ElementPositions.CapacitorVINAFilter;
                    break;
                case Design.ElementRoles.CapacitorOutHighFreq:
                    thePosition = (int)ElementPositions.CapacitorOutHighFreq;
                    break;
                case Design.ElementRoles.CapacitorOutBulk:
                    thePosition = (int)ElementPositions.CapacitorOutBulk;
                    break;
                case Design.ElementRoles.ResistorPowerGood:
                    thePosition = (int)ElementPositions.ResistorPowerGood;
                    break;
                case Design.ElementRoles.ResistorCompTopDivider:
                    thePosition = (int)ElementPositions.ResistorCompTopDivider;
                    break;
                case Design.ElementRoles.ResistorCompBotDivider:
                    thePosition = (int)ElementPositions.ResistorCompBotDivider;
                    break;
                case Design.ElementRoles.Inductor:
                    thePosition = (int)ElementPositions.Inductor;
                    break;
                // Any role that has no socket in this design falls through to -1.
                default:
                    thePosition = -1;
                    break;
            }
            // The result is either -1 or an index from 0 to 9 into the position-based tables.
            return thePosition;
        }

        public override Design.ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions ePos;
            try
            {
                ePos = (ElementPositions)Pos;
            }
            catch (Exception ex)
            {
                return Design.ElementRoles.RoleNotDefined;
            }

            // Because eRole starts as RoleNotDefined, any position with no matching case, such as
            // 10 or -1, returns RoleNotDefined.
            Design.ElementRoles eRole = Design.ElementRoles.RoleNotDefined;
            // This switch is the inverse of GetPartPositionByRole: each of the ten positions maps
            // back to the role that produces it.
            switch (ePos)
            {
                case ElementPositions.Controller:
                    eRole = Design.ElementRoles.Controller;
                    break;
                case ElementPositions.CapacitorInBulk:
                    eRole = Design.ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapacitorInHighFreq:
                    eRole = Design.ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapacitorVINAFilter:
                    eRole = Design.ElementRoles.CapacitorVINAFilter;
                    break;
                case ElementPositions.CapacitorOutHighFreq:
                    eRole = Design.ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapacitorOutBulk:
                    eRole = Design.ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.ResistorPowerGood:
                    eRole = Design.ElementRoles.ResistorPowerGood;
                    break;
                case ElementPositions.ResistorCompTopDivider:
                    eRole = Design.ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResistorCompBotDivider:
                    eRole = Design.ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.Inductor:
                    eRole = Design.ElementRoles.Inductor;
                    break;
            }
            // The switch has no default branch, so only the ten declared positions yield a defined
            // role.
            return eRole;
        }
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // Enum.IsDefined accepts only the declared values 0 to 9. Anything else, such as the
            // -1 that an unknown role produces, gets the NoRefDes label.
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                // Calling ToString on the enum returns the member name itself; for example,
                // position 0 gives U1.
                return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // This fixed label marks a position that has no reference designator in this
                // design.
                return "NoRefDes";
            }
        }
        #endregion User Interface Methods

        #region Data Operations

        public override Array GetElementPositionsEnumerationArray()
        {
            // Returns all ten ElementPositions values in ascending order, from Controller (0) to
            // Inductor (9).
            return Enum.GetValues(typeof(ElementPositions));
        }

        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool ReadOnlyInfo = false;
            ElementPositions ePos = (ElementPositions)Pos;
            // Only the controller socket is read-only. Every other position returns false, and
            // that includes integers outside 0 to 9.
            if (ePos == ElementPositions.Controller)
            {
                ReadOnlyInfo = true;
            }
            else
            {
                ReadOnlyInfo = false;
            }
            return ReadOnlyInfo;
        }
        public override Enumerations.SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions ePos;
            try
            {
                ePos = (ElementPositions)Pos;
            }
            catch (Exception ex)
            {
                return Enumerations.SocketTypes.NotDefined;
            }
            // The initial NotDefined value is always replaced, because the switch has a default
            // branch.
            Enumerations.SocketTypes stypeForPosition = Enumerations.SocketTypes.NotDefined;
            // The top divider resistor is the only output-voltage-divider socket. The VINA filter
            // capacitor, the power-good resistor and the bottom divider allow only their label to
            // change. Every other position, including an out-of-range integer, is a normal socket.
            switch (ePos)
            {
                case ElementPositions.ResistorCompTopDivider:
                    stypeForPosition = Enumerations.SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.CapacitorVINAFilter:
                case ElementPositions.ResistorPowerGood:
                case ElementPositions.ResistorCompBotDivider:
                    stypeForPosition = Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                    break;
                default:
                    stypeForPosition = Enumerations.SocketTypes.Normal;
                    break;
            }
            return stypeForPosition;
        }

        #endregion Data Operations
        //*************************************************************************************************
        #region Protected Methods
        // These methods in the product of programmers


        //*************************************************************************************************
        protected override Design.OperationResult Decouple(int ChannelNum)
        {
            // The result starts out successful with a start message. Each selection below only
            // appends its user message, so a failed selection shows in the text but does not
            // change Success.
            Design.OperationResult SelectionResult = new Design.OperationResult(true, "\nDecouple Routine Started.");

            //--------
            // Select C8 - Filter Capacitor (100nF, 12V Rating)
            //--------
            Design.OperationResult selResult1 = SelectVirtualCapacitorForRole(ChannelNum, Design.ElementRoles.CapacitorVINAFilter, 0.1 * Math.Pow(10, -6), 12,
                       Enumerations.ToleranceSpecifications.TenPercent);
            // The call above asks for 0.1 × 10^-6 F, which is 100 nF, with a 12 V rating and ten
            // percent tolerance, as a virtual part in the VINA filter role.
            SelectionResult.AddToUserMessage(selResult1.UserMessage);

            //--------
            // Select R3 - Power Good Pull up resistor
            //--------
            Design.OperationResult selResult2 = SelectVirtualResistorForRole(ChannelNum, Design.ElementRoles.ResistorPowerGood, 1E6, Design.Resistor.SixteenthWatt,
                       Enumerations.ToleranceSpecifications.OnePercent);
            // The power-good pull-up is 1E6 ohms (1 MΩ), rated at one-sixteenth watt with one
            // percent tolerance.
            SelectionResult.AddToUserMessage(selResult2.UserMessage);

            //--------
            // Add pull-up to default socket and select it on decoupling to have it defined versus having a blank design.
            // ENABLE is active high
            //--------
            Design.OperationResult selResult3 = SelectVirtualResistorForRole(ChannelNum, Design.ElementRoles.ResistorENABLEPullUp, 1E6, Design.Resistor.SixteenthWatt,
                       Enumerations.ToleranceSpecifications.OnePercent);
            // The enable pull-up uses the same 1 MΩ, sixteenth-watt, one-percent virtual resistor,
            // so that its socket has a part after decoupling.
            SelectionResult.AddToUserMessage(selResult3.UserMessage);
            // The returned result carries the start message followed by the three selection
            // messages, in the order the selections were made.
            return SelectionResult;
        }

        public override bool SkipLoopCalculations()
        {
            return true;
        }

        //*************************************************************************************************

        protected override Design.OperationResult CalculateSpecForCompensationSelection(Design.DesignInput theInputsSpec, int ChannelNum, Design.DesignPreference thePrefs)
        {
            double topDividerResistor = 0;
            double bottomDividerResistor = 0;
            // The divider values come back through out parameters, but nothing here uses them
            // afterwards.
            SetVoltageDividerValues(ChannelNum, out topDividerResistor, out bottomDividerResistor);
            // Success is reported without checking the divider values, and the inputs and
            // preferences passed in are not read.
            return new Design.OperationResult(true, "Top and bottom divider calculated successfully");
        }

        /// <summary>
        /// Here we want to select the first recommended Inductor value from datasheet. We want to select from database "XFL4020-152ME".
        /// Here we are doing this by making use of PopulateFromElementID.
        /// </summary>
        /// <param name="theInputSpec"></param>
        /// <param name="ChannelNum"></param>
        /// <param name="CalculationsForSelection"></param>
        /// <returns>Selection Result</returns>
        protected override Design.OperationResult SelectInductor(Design.DesignInput theInputSpec,
            int ChannelNum, Design.DesignCalculations CalculationsForSelection)
        {
            // The inductor is a fixed part number, not a value derived from the calculations
            // passed in.
            string partNo = "XFL4020-152ME";
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter theElementsTable = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable elementsData = new SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable();
            elementsData = theElementsTable.GetDataByPartNumber(partNo);
            // If the element table has no row for the part number, the else branch returns a
            // failed result and the socket is left unchanged.
            if (elementsData.Rows.Count > 0)
            {
                Design.OperationResult selectedInductorPartNo = new Design.OperationResult(true, partNo + " recommended Inductor, found in the database.");
                Design.Inductor selInductor = new Design.Inductor();
                // Only the first matching row's GUID is used to populate the part, so any further
                // rows with the same part number are ignored.
                selInductor.PopulateFromElementID(elementsData[0].GUID);
                selInductor.Quantity = 1;

                //--------
                // assign the selected component to the socket
                //--------
                Channels.setSocketComponent(ChannelNum, Design.ElementRoles.Inductor, selInductor);
                // The component is read back from the socket instead of reusing selInductor, so
                // the message reports what the socket holds after setSocketComponent.
                Design.Inductor chosenInductor = (Design.Inductor)Channels.getSocketComponent(ChannelNum, Design.ElementRoles.Inductor);
                selectedInductorPartNo.AddToUserMessage(chosenInductor.PartNumber + " selected.");

                return selectedInductorPartNo;
            }
            else
            {
                // The failure result names the missing part number so the user can see which
                // database entry is absent.
                return new Design.OperationResult(false, partNo + " is recommended by DataSheet but is not found in Database.");
            }
        }
        /// <summary>
        /// Here we want to select the recommended OUTPUT CAPACITOR HIGH FREQ value from datasheet. We want to select from database "GRM155R60J225ME15D".
        /// Here we are doing this by making use of PopulateFromElementID.
        /// </summary>
        /// <param name="theInputSpec"></param>
        /// <param name="ChannelNum"></param>
        /// <param name="CalculationsForSelection"></param>
        /// <returns>Selection Result</returns>
        protected override Design.OperationResult SelectCapacitorOutputHighFreq(Design.DesignInput theInputSpec, int ChannelNum,
           Design.DesignCalculations CalculationsForSelection)
        {
            // This follows the same lookup, place and read-back steps as SelectInductor, placing
            // one unit in the output high-frequency capacitor socket of the given channel.
            string partNo = "GRM155R60J225ME15D";
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter theElementsTable = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable elementsData = new SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable();
            elementsData = theElementsTable.GetDataByPartNumber(partNo);
            // When no row matches, the method returns a failed result and the output
            // high-frequency socket keeps whatever part it held before.
            if (elementsData.Rows.Count > 0)
            {
                Design.OperationResult selectedOutputCapacitorHightFreqPartNo = new Design.OperationResult(true, partNo + " recommended Inductor, found in the database.");
                Design.Capacitor selOutputCapacitorHightFreq = new Design.Capacitor();
                selOutputCapacitorHightFreq.PopulateFromElementID(elementsData[0].GUID);
                selOutputCapacitorHightFreq.Quantity = 1;

                //--------
                // assign the selected component to the socket
                //--------
                Channels.setSocketComponent(ChannelNum, Design.ElementRoles.CapacitorOutHighFreq, selOutputCapacitorHightFreq);
                Design.Capacitor chosenOutputCapacitorHightFreq = (Design.Capacitor)Channels.getSocketComponent(ChannelNum, Design.ElementRoles.CapacitorOutHighFreq);
                selectedOutputCapacitorHightFreqPartNo.AddToUserMessage(chosenOutputCapacitorHightFreq.PartNumber + " selected.");

                return selectedOutputCapacitorHightFreqPartNo;
            }
            else
            {
                return new Design.OperationResult(false, partNo + " is recommended by DataSheet but is not found in Database.");
            }
        }

        /// <summary>
        /// Here we want to select the recommended Capacitor In High Freq value from datasheet. We want to select from database "GRM155R60J225ME15D".
        /// Here we are doing this by making use of PopulateFromElementID.
        /// </summary>
        /// <param name="theInputSpec"></param>
        /// <param name="ChannelNum"></param>
        /// <param name="CalculationsForSelection"></param>
        /// <returns>Selection Result</returns>
        protected override Design.OperationResult SelectCapacitorInputHighFreq(Design.DesignInput theInputSpec, int ChannelNum,
         Design.DesignCalculations CalculationsForSelection)
        {
            // This uses the same part number as the output high-frequency capacitor, with one unit
            // going into the input high-frequency socket of the given channel.
            string partNo = "GRM155R60J225ME15D";
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter theElementsTable = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable elementsData = new SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable();
            elementsData = theElementsTable.GetDataByPartNumber(partNo);
            // The lookup result decides the outcome: a missing row returns failure without
            // touching the input high-frequency socket.
            if (elementsData.Rows.Count > 0)
            {
                Design.OperationResult selectedInputCapacitorHighFreqPartNo = new Design.OperationResult(true, partNo + " recommended Inductor, found in the database.");
                Design.Capacitor selInputCapacitorHighFreq = new Design.Capacitor();
                selInputCapacitorHighFreq.PopulateFromElementID(elementsData[0].GUID);
                selInputCapacitorHighFreq.Quantity = 1;

                //--------
                // assign the selected component to the socket
                //--------
                Channels.setSocketComponent(ChannelNum, Design.ElementRoles.CapacitorInHighFreq, selInputCapacitorHighFreq);
                Design.Capacitor chosenInputCapacitorHighFreq = (Design.Capacitor)Channels.getSocketComponent(ChannelNum, Design.ElementRoles.CapacitorInHighFreq);
                selectedInputCapacitorHighFreqPartNo.AddToUserMessage(chosenInputCapacitorHighFreq.PartNumber + " selected.");

                return selectedInputCapacitorHighFreqPartNo;
            }
            else
            {
                return new Design.OperationResult(false, partNo + " is recommended by DataSheet but is not found in Database.");
            }
        }

        /// <summary>
        /// Here we want to select the recommended Capacitor In Bulk value from datasheet. We want to select from database "GRM188R60J226MEA0L".
        /// Here we are doing this by making use of PopulateFromElementID.
        /// </summary>
        /// <param name="theInputSpec"></param>
        /// <param name="CalculationsForSelection"></param>
        /// <returns>Selection Result</returns>
        protected override Design.OperationResult SelectCapacitorInputBulk(Design.DesignInput theInputSpec,
            Design.DesignCalculations CalculationsForSelection)
        {
            // This override takes no channel parameter, so the part is always written to and read
            // back from the input bulk socket of channel 0.
            string partNo = "GRM188R60J226MEA0L";
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter theElementsTable = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable elementsData = new SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable();
            elementsData = theElementsTable.GetDataByPartNumber(partNo);
            if (elementsData.Rows.Count > 0)
            {
                Design.OperationResult selectedInputCapacitorBulkPartNo = new Design.OperationResult(true, partNo + " recommended Inductor, found in the database.");
                Design.Capacitor selInputCapacitorBulk = new Design.Capacitor();
                selInputCapacitorBulk.PopulateFromElementID(elementsData[0].GUID);
                // Two units of the part are used for the input bulk position.
                selInputCapacitorBulk.Quantity = 2;

                //--------
                // assign the selected component to the socket
                //--------
                Channels.setSocketComponent(0, Design.ElementRoles.CapacitorInBulk, selInputCapacitorBulk);
                Design.Capacitor chosenInBulk = (Design.Capacitor)Channels.getSocketComponent(0, Design.ElementRoles.CapacitorInBulk);
                selectedInputCapacitorBulkPartNo.AddToUserMessage(chosenInBulk.PartNumber + " selected.");

                return selectedInputCapacitorBulkPartNo;
            }
            else
            {
                return new Design.OperationResult(false, partNo + " is recommended by DataSheet but is not found in Database.");
            }
        }

        /// <summary>
        /// Efficiency is not calculated for this design
        /// </summary>
        public override bool IsEfficiencyCalculated()
        {
            return false;
        }


        #endregion Protected Methods

        //*************************************************************************************************
        #region Public Methods

        public override bool DisplayLoopMeasuredData()
        {
            return true;
        }


        /// <summary>
        /// This method is left empty, so the user's input specification reaches the checks without
        /// any design-specific adjustment.
        /// </summary>
        protected override void DesignInputAdjustments(int ChannelNum, Design.DesignInputNullable UsersInputSpec)
        {
        }

        protected override Design.OperationResult DesignInputChecks()
        {
            Design.OperationResult inputOk;
            Design.OperationResult inputReturn = new Design.OperationResult(true, "");

            // The base checks run first, and a failure from them is returned unchanged, so the
            // checks below only run on inputs that already passed.
            inputOk = base.DesignInputChecks();
            if (!inputOk.Success)
            {
                return inputOk;
            }

            // This sets the current limit to 4 on channel 0 of the defaults, not of
            // _DesignSpecToUse, and it happens before the Vin test whether or not that test
            // passes.
            _DesignSpecDefaults.GetChannel(0).IoutCurrentLimit = 4;

            // The comparison is strictly less than, so a VinMin of 2.3 passes and 2.29 fails with
            // the message below. Only channel 0 of the specification in use is checked.
            if (_DesignSpecToUse.GetChannel(0).VinMin < 2.3)
            {
                inputReturn.Success = false;
                inputReturn.UserMessage = "SwitcherPro does not model TPS63020 designs with Vin less than 2.3V." +
                    "  With input voltages below 2.3V, Dynamic Power Management is active and switch current limit is reduced." +
                    "  Consult Data Sheet for more information.";
                return inputReturn;
            }
            // Reaching this line means every check passed, and the result is successful with an
            // empty message.
            return inputReturn;
        }

        #endregion Public Methods
    }
}
