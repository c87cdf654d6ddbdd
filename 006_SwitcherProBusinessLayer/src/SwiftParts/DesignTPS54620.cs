/*
 * Specializes the SWIFT design flow for the TPS54620 controller. The constructor sets up the part
 * specification, gate-voltage behaviors, divider defaults, schematic lookup and default design
 * inputs. The overrides then replace the base calculations for the timing resistor, inductor, slow
 * start, UVLO divider, decoupling capacitors and type-2 compensation. Two parallel enumerations
 * give each of the 17 design elements a numeric position and a default reference designator, and
 * the role/position methods translate between base-class ElementRoles and those positions for
 * placing sockets and configuring the socket table. The selection methods read the active spec,
 * _DesignCalcs and _Controller, write targets into channel sockets, snap them to standard values
 * and return an OperationResult; the Analysis methods invert the slow-start and UVLO formulas from
 * parts already placed on channel 0.
 */
using System;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// This derived class of DesignSWIFT adds capabilities specific to the
    /// TPS54620 controller.
    /// </summary>
    public class DesignTPS54620 : DesignSWIFT
    {
        /// <summary>
        /// Encumerates the Default Ref. Des for elements in the design
        /// </summary>
        public enum DefaultRefDes : int
        {
            /// <summary>
            /// Values 0 through 16 use the same numbering as ElementPositions, so a position number
            /// also selects its designator here; for example position 7 (CapCompC6) maps to C6, and
            /// position 5 (CapOutputBulk) maps to C3, so designators are not in numeric order.
            /// GetDefaultRefDesByPosition depends on this alignment, so both enums must be changed
            /// together.
            /// </summary>
            U1 = 0,
            C1 = 1,
            L1 = 2,
            R1 = 3,
            R2 = 4,
            C3 = 5,
            C2 = 6,
            C6 = 7,
            C9 = 8,
            R3 = 9,
            C4 = 10,
            R4 = 11,
            C7 = 12,
            C8 = 13,
            C5 = 14,
            R5 = 15,
            R6 = 16
        }

        /// <summary>
        /// Enumerates the different elements by thier numeric position
        /// </summary>
        public enum ElementPositions : int
        {
            /// <summary>
            /// These contiguous values 0 to 16 are what GetPartPositionByRole returns, what
            /// GetRoleByPartPosition accepts, and what GetElementPositionsEnumerationArray lists;
            /// adding an element needs a matching case in both switch methods and an entry in
            /// DefaultRefDes.
            /// </summary>
            Controller = 0,
            CapInputBulk = 1,
            Inductor = 2,
            ResDividerOutputTop = 3,
            ResDividerOutputBottom = 4,
            CapOutputBulk = 5,
            CapOutputHighFreq = 6,
            CapCompC6 = 7,
            CapBoot = 8,
            ResCompR3 = 9,
            CapSlowStart = 10,
            ResistorTiming = 11,
            CapCompC7 = 12,
            CapInputHighFreq = 13,
            CapIn = 14,
            ResUVLOTop = 15,
            ResUVLOBottom = 16
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DesignTPS54620() : base()
        {
            // Member initialization
            //Update Part Specifications for SWIFT features
            PartSpecificationCapacitorOutputBulk = new SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorCurrentModeSWIFT();

            //TPS54620 specific initiations
            GateVoltageBehaviorHighSide = new AnalogCalculations.GateVoltage.GateVoltageIsVin(0d);
            // The low side is given the same GateVoltageIsVin(0d) behavior as the high side set
            // just above.
            GateVoltageBehaviorLowSide = new AnalogCalculations.GateVoltage.GateVoltageIsVin(0d);

            // The top output-divider default is left null while the bottom default is fixed at
            // 10000.
            this.ResistorDividerTopValueDefault = null;
            this.ResistorDividerBotValueDefault = 10000;

            // insert an instance of the custom messages for the TPS54620
            this.CustomMessagesBehavior = new SwitcherPro.BusinessLayer.CustomMessages.CustomMessagesTPS54620();

            // get the schematic ID for this part
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter schematicsTableAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // schemID starts at 0 and is passed by ref so the lookup for base part reference
            // "TPS54620" can write the schematic ID into it.
            int? schemID = 0;
            ((SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.SchematicsTableAdapter)schematicsTableAdapter).GetDataByBasePartReference("TPS54620", ref schemID);
            // The lookup must leave a value in schemID, because converting a null int? to int
            // throws InvalidOperationException; LoadSchematicXamlFile is called only after
            // _SchematicID has been stored.
            this._SchematicID = (int)schemID;

            // find schematic image and schematic Xaml file
            // for this derived design class
            this.LoadSchematicXamlFile();

            // set the parameters of this design object for default value
            this._DesignSpecDefaults = new SwitcherPro.BusinessLayer.Design.DesignInput(1, SwitcherPro.BusinessLayer.Enumerations.DesignPriorities.Efficiency, SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapCeramic, false, false, false, false, 6E-3, false, 25.0, 480000, SwitcherPro.BusinessLayer.Enumerations.ControllerApplicationTypes.Simple, 3.5);
            // The default channel takes the SWIFT transient current and voltage step constants
            // from DesignSWIFT rather than literal values.
            SwitcherPro.BusinessLayer.Design.DesignInputChannel theDesignInputChannel = new SwitcherPro.BusinessLayer.Design.DesignInputChannel(3.3, 8.0, 17.0, 6.0, .1, 10.0, .756, .35, DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP, DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP, 10, 60, 0.0);

            // Only channel 0 of the defaults is populated here, and DesignInputAdjustments later
            // writes into that same channel.
            this._DesignSpecDefaults.SetChannel(0, theDesignInputChannel);

            this._NetListSupported = false;
            // The Kfactor of 0.30 set just below on channel 0's calculation is a divisor in
            // CalculateInductorTargetValue, so raising it gives a smaller target inductance.
            _KagrSpec = .1;

            // TPS54620 specific Design values
            Channels.getCalculation(0).Kfactor = .30;
        }

        /// <summary>
        /// Determines the internal position and array position of each element for the TPS54620
        /// based on the element Role.
        /// </summary>
        /// <param name="ChannelNum">Index of the Design Channel</param>
        /// <param name="Role">Role to look for</param>
        /// <returns>The position of the role if found, else -1</returns>
        public override int GetPartPositionByRole(int ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles Role)
        {
            // -1 is the "not found" answer; ChannelNum does not influence the result, because
            // positions are the same for every channel.
            int result = -1;

            // Only the 17 roles listed map to a position; any other role, including
            // MosFETHighSide, CapacitorCompC8 and ResistorCompR5 that other methods of this class
            // look up, falls to the default and yields -1.
            switch (Role)
            {
                case SwitcherPro.BusinessLayer.Design.ElementRoles.Controller:
                    result = (int)DesignTPS54620.ElementPositions.Controller;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorInBulk:
                    result = (int)DesignTPS54620.ElementPositions.CapInputBulk;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorInHighFreq:
                    result = (int)DesignTPS54620.ElementPositions.CapInputHighFreq;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOTopDivider:
                    result = (int)DesignTPS54620.ElementPositions.ResUVLOTop;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOBotDivider:
                    result = (int)DesignTPS54620.ElementPositions.ResUVLOBottom;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorBoot:
                    result = (int)DesignTPS54620.ElementPositions.CapBoot;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorSlowStart:
                    result = (int)DesignTPS54620.ElementPositions.CapSlowStart;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.Inductor:
                    result = (int)DesignTPS54620.ElementPositions.Inductor;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorTiming:
                    result = (int)DesignTPS54620.ElementPositions.ResistorTiming;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorOutBulk:
                    result = (int)DesignTPS54620.ElementPositions.CapOutputBulk;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC7:
                    result = (int)DesignTPS54620.ElementPositions.CapCompC7;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC6:
                    result = (int)DesignTPS54620.ElementPositions.CapCompC6;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR3:
                    result = (int)DesignTPS54620.ElementPositions.ResCompR3;
                    break;
                // The compensation divider roles map onto the output voltage divider positions,
                // which is why GetSocketTypeByPosition treats ResDividerOutputTop and
                // ResDividerOutputBottom specially.
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompTopDivider:
                    result = (int)DesignTPS54620.ElementPositions.ResDividerOutputTop;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompBotDivider:
                    result = (int)DesignTPS54620.ElementPositions.ResDividerOutputBottom;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorIn:
                    result = (int)DesignTPS54620.ElementPositions.CapIn;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorOutHighFreq:
                    result = (int)DesignTPS54620.ElementPositions.CapOutputHighFreq;
                    break;
                default:
                    result = -1;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Determines the role of a particulat part position, specific to the TPS54620, given
        /// the position of that part.
        /// </summary>
        /// <param name="Pos">Position of the element according to the enumerations</param>
        /// <returns>The Role of the element</returns>
        public override SwitcherPro.BusinessLayer.Design.ElementRoles GetRoleByPartPosition(int Pos)
        {
            DesignTPS54620.ElementPositions thePosEnum;
            // RoleNotDefined is the answer for any position that is not matched below.
            SwitcherPro.BusinessLayer.Design.ElementRoles result = SwitcherPro.BusinessLayer.Design.ElementRoles.RoleNotDefined;

            try
            {
                // An integer outside 0 to 16 still converts to the enum type and then reaches the
                // default case below, so for example 17 or -1 returns RoleNotDefined.
                thePosEnum = (DesignTPS54620.ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SwitcherPro.BusinessLayer.Design.ElementRoles.RoleNotDefined;
            }

            // This switch is the inverse of GetPartPositionByRole; both must list the same
            // role/position pairs or round trips between role and position will disagree.
            switch (thePosEnum)
            {
                case DesignTPS54620.ElementPositions.Controller:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.Controller;
                    break;
                case DesignTPS54620.ElementPositions.CapInputBulk:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorInBulk;
                    break;
                case DesignTPS54620.ElementPositions.CapInputHighFreq:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorInHighFreq;
                    break;
                case DesignTPS54620.ElementPositions.ResUVLOTop:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOTopDivider;
                    break;
                case DesignTPS54620.ElementPositions.ResUVLOBottom:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOBotDivider;
                    break;
                case DesignTPS54620.ElementPositions.CapBoot:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorBoot;
                    break;
                case DesignTPS54620.ElementPositions.CapSlowStart:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorSlowStart;
                    break;
                case DesignTPS54620.ElementPositions.Inductor:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.Inductor;
                    break;
                case DesignTPS54620.ElementPositions.ResistorTiming:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorTiming;
                    break;
                case DesignTPS54620.ElementPositions.CapOutputBulk:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorOutBulk;
                    break;
                case DesignTPS54620.ElementPositions.CapCompC7:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC7;
                    break;
                case DesignTPS54620.ElementPositions.CapCompC6:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC6;
                    break;
                case DesignTPS54620.ElementPositions.ResCompR3:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR3;
                    break;
                case DesignTPS54620.ElementPositions.ResDividerOutputTop:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompTopDivider;
                    break;
                case DesignTPS54620.ElementPositions.ResDividerOutputBottom:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompBotDivider;
                    break;
                case DesignTPS54620.ElementPositions.CapIn:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorIn;
                    break;
                case DesignTPS54620.ElementPositions.CapOutputHighFreq:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorOutHighFreq;
                    break;
                default:
                    result = SwitcherPro.BusinessLayer.Design.ElementRoles.RoleNotDefined;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Retrieves the default Reference Designator for a given element position.  These
        /// are the Reference Designators the SwitcherPro generates automatically until
        /// the user changes the label.
        /// </summary>
        /// <param name="Position">Position of the element, based on the controllers ElementPosition enumeration</param>
        /// <returns>string representing the default Ref Des of the element.</returns>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // Position 8 returns "C9", while a value with no DefaultRefDes member, such as 20,
            // returns "NoRefDes".
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
                return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
            else
                return "NoRefDes";
        }

        /// <summary>
        /// Retrieves an array of all possible element positions based on the enumerations
        /// within this controller.
        /// </summary>
        /// <returns>Array of valid element positions in the design</returns>
        public override System.Array GetElementPositionsEnumerationArray()
        {
            // The array holds all 17 ElementPositions values in ascending order, Controller (0)
            // through ResUVLOBottom (16).
            return Enum.GetValues(typeof(DesignTPS54620.ElementPositions));
        }

        /// <summary>
        /// Determines whether an element should be set as readonly in the ElementSelector/SocketTable
        /// given the position of the element.  So far the only element that should be readonly in the
        /// SocketTable is the Controller. This function is specific to the TPS54620
        /// </summary>
        /// <param name="Pos">the position of the element based on the ElementPosition enumeration</param>
        /// <returns>True if the element should be ReadOnly, False if not.</returns>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool result = false;

            // No range check is made; any integer converts, and only the value 0 compares equal to
            // Controller.
            DesignTPS54620.ElementPositions thePos = (DesignTPS54620.ElementPositions)Pos;

            // Only the Controller position is read-only; every other position, including integers
            // with no enum member, returns false.
            if (thePos == DesignTPS54620.ElementPositions.Controller)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Determines datagridview widget style in the ElementSelector/SocketTable
        /// given the position of the element.
        /// </summary>
        /// <param name="Pos">the position of the element based on the ElementPositions enumeration</param>
        /// <returns>The Socket Type</returns>
        public override SwitcherPro.BusinessLayer.Enumerations.SocketTypes GetSocketTypeByPosition(int Pos)
        {
            DesignTPS54620.ElementPositions thePos;
            SwitcherPro.BusinessLayer.Enumerations.SocketTypes result = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.NotDefined;

            try
            {
                thePos = (DesignTPS54620.ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SwitcherPro.BusinessLayer.Enumerations.SocketTypes.NotDefined;
            }

            switch (thePos)
            {
                // These six positions (boot, slow start, timing resistor, CapIn and both UVLO
                // resistors) are computed by this class, so the socket table lets the user edit
                // only their labels.
                case DesignTPS54620.ElementPositions.CapBoot:
                case DesignTPS54620.ElementPositions.CapSlowStart:
                case DesignTPS54620.ElementPositions.ResistorTiming:
                case DesignTPS54620.ElementPositions.CapIn:
                case DesignTPS54620.ElementPositions.ResUVLOTop:
                case DesignTPS54620.ElementPositions.ResUVLOBottom:
                    result = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                    break;
                // Only the top output divider gets the OuputVoltageDivider socket type.
                case DesignTPS54620.ElementPositions.ResDividerOutputTop:
                    result = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.OuputVoltageDivider;
                    break;
                // The bottom divider is grouped with C6, R3 and C7 as a compensation socket,
                // matching the roles SetDesignCompensationComponentsFromFrequenciesTable writes.
                case DesignTPS54620.ElementPositions.ResDividerOutputBottom:
                case DesignTPS54620.ElementPositions.CapCompC6:
                case DesignTPS54620.ElementPositions.ResCompR3:
                case DesignTPS54620.ElementPositions.CapCompC7:
                    result = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.Compensation;
                    break;
                // Controller, both bulk and both high-frequency capacitors, the inductor, and any
                // undefined integer all fall here as Normal.
                default:
                    result = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.Normal;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Overridden version of the base function that calculates the timing resistor
        /// for the switching frequency of this part.
        /// </summary>
        /// <param name="ChannelNum">Index of the design specification channel</param>
        /// <returns></returns>
        protected override SwitcherPro.BusinessLayer.Design.OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            // The socket for ResistorTiming on the given channel is looked up by role and flagged
            // as needed before its target is filled in.
            SwitcherPro.BusinessLayer.Design.Socket theSocket = Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorTiming);

            theSocket.Target.IsNeeded = true;

            // FrequencySwitching is divided by 1000 and raised to -0.997, and the result is used
            // in kilo-ohms; for 480000 this gives 480^-0.997 ≈ 0.0021223, times 48000 ≈ 101.87,
            // minus 2 ≈ 99.87.
            double Rt = 48000 * Math.Pow((this._DesignSpecToUse.FrequencySwitching / 1000), (-0.997)) - 2;
            // The kilo-ohm result is scaled to ohms, so the example becomes about 99870 Ω.
            Rt = Rt * 1000;

            // The target maximum is the closest standard resistor to Rt, which may lie slightly
            // above or below the computed value, and the part is rated at one sixteenth of a watt.
            theSocket.Target.ValueMax = SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueResistor(Rt, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            theSocket.Target.WattageMax = Resistor.SixteenthWatt;
            
            return new SwitcherPro.BusinessLayer.Design.OperationResult(true, "Timing Resistor is selected.");

        }

        /// <summary>
        /// Overridden version of the function that sets the Rdson slope of the high side
        /// MOSFET before running the base voltage calculations.
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        protected override SwitcherPro.BusinessLayer.Design.OperationResult UpdateVoltageCalculations(int ChannelNum)
        {
            // The high-side MOSFET socket may be absent or empty, so both the socket and its
            // component are checked before the component is cast and changed.
            SwitcherPro.BusinessLayer.Design.Socket theHighSideSocket = Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.MosFETHighSide);

            // When present, the component's RdsonSlope25to125degC is overwritten with 0.002 on
            // each call, replacing whatever value the chosen part carried.
            if (theHighSideSocket != null &&
                theHighSideSocket.Component != null)
            {
                ((SwitcherPro.BusinessLayer.Design.MosFET)Channels.getSocketComponent(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.MosFETHighSide)).RdsonSlope25to125degC = .002;
            }
            // The slope is written before delegating, so the base voltage calculations run with
            // 0.002 for any use of that slope.
            return base.UpdateVoltageCalculations(ChannelNum);
        }

        
        /// <summary>
        /// Method to calculate the inductor value.  This method swaps where the Kfactor is
        /// applied slightly over the base version of this function.
        /// </summary>
        /// <param name="ChannelNum">Index of the Channel</param>
        /// <param name="IoutToUse">the current value from which you will calculate the inductor</param>
        /// <returns>Value of inductance calculated for</returns>
        protected override double CalculateInductorTargetValue(int ChannelNum, double IoutToUse)
        {
            double theTargetInductor;

            SwitcherPro.BusinessLayer.Design.DesignInputChannel theChannelSpec = this._DesignSpecToUse.GetChannel(ChannelNum);

            // The ripple formula is Vout·(VinMax−Vout)/(VinMax·FswMin·Iout·Kfactor); for Vout 3.3
            // V, VinMax 12 V, FswMin 371520 Hz, Iout 6 A and Kfactor 0.30 it gives 28.71/8024832 ≈
            // 3.58 µH.
            theTargetInductor = (((theChannelSpec.Vout * (theChannelSpec.VinMax - theChannelSpec.Vout)) /
                            (theChannelSpec.VinMax * this._DesignCalcs.FrequencySwitchingMin * IoutToUse * Channels.getCalculation(ChannelNum).Kfactor)));

            // The result is clamped to the controller's inductance range; because the maximum
            // check runs second, InductanceMax wins if the minimum ever exceeds it.
            if (this._Controller.InductanceMin > theTargetInductor)
            {
                theTargetInductor = this._Controller.InductanceMin;
            }

            if (this._Controller.InductanceMax < theTargetInductor)
            {
                theTargetInductor = this._Controller.InductanceMax;
            }

            // The clamped value is rounded down to a standard inductor (smaller or equal), so the
            // 3.58 µH example becomes the nearest standard value not above it.
            theTargetInductor = SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueInductor(theTargetInductor, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindSmallerOrEqual);
            return theTargetInductor;
        }

        /// <summary>
        /// Overridden version of this function that does the extra work of
        /// calculating the ResistorCompTopDivider based on the new ouput voltage
        /// calculation.
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <param name="FreqTable"></param>
        /// <returns></returns>
        public override SwitcherPro.BusinessLayer.Design.OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum, SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTable FreqTable)
        {
            SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes theFrequencyType;
            double theValue;
            // The peak output voltage and its rating are computed once and applied to both
            // compensation capacitors below.
            double thePeakVoltage = this.CalculatePeakOutputVoltage(ChannelNum);
            double theVoltageRating = Design.Capacitor.FindReasonableVoltageRatingForVoltage(thePeakVoltage);
            // The calculator comes already populated for this controller and channel, so any
            // frequency type absent from the table keeps the value it was populated with.
            GainPhaseCalculators.GainPhaseCalculator theQuery = this.RetrievePopulatedGainPhaseCalculator(this._Controller.ControllerType, ChannelNum);

            //Coefficients
            for (int k = 0; k < FreqTable.Rows.Count; k++)
            {
                // Both cells are parsed with the invariant culture; a cell that does not hold a
                // plain number throws FormatException and stops the method before any socket
                // changes.
                theFrequencyType = (DesignEngine.FrequencyTypes)Int32.Parse(FreqTable.Rows[k]["FrequencyType"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                theValue = Double.Parse(Convert.ToString(FreqTable.Rows[k]["Value"], System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);

                // Only first pole, first zero, second pole and crossover are read; rows of any
                // other FrequencyType are skipped, and duplicate rows of one type leave the last
                // row's value.
                switch (theFrequencyType)
                {
                    case DesignEngine.FrequencyTypes.FirstPole:
                        theQuery.Fp1 = theValue;
                        break;
                    case DesignEngine.FrequencyTypes.FirstZero:
                        theQuery.Fz1 = theValue;
                        break;
                    case DesignEngine.FrequencyTypes.SecondPole:
                        theQuery.Fp2 = theValue;
                        break;
                    case DesignEngine.FrequencyTypes.FreqCrossOver:
                        theQuery.FcrossOver = theValue;
                        break;
                    default:
                        //Do "nothing" here
                        break;
                }
            }

            // The component values R1, R2, R3, C6 and C7 read below are produced from the
            // frequencies just loaded.
            theQuery.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();

            //Set the r3 value
            SwitcherPro.BusinessLayer.Design.Socket theSocketR3 = this.Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompTopDivider);
            // R1 goes to the ResistorCompTopDivider socket without standard-value rounding, unlike
            // the other four targets written here.
            theSocketR3.Target.ValueMax = theQuery.R1;
            theSocketR3.Target.WattageMax = Resistor.SixteenthWatt;

            //Set the r6 value
            SwitcherPro.BusinessLayer.Design.Socket theSocketR6 = this.Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompBotDivider);
            // R2 is rounded down to a standard value (smaller or equal) for the
            // ResistorCompBotDivider socket.
            theSocketR6.Target.ValueMax = theQuery.R2;
            theSocketR6.Target.ValueMax = DesignCalculations.FindStandardValueResistor(theSocketR6.Target.ValueMax, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindSmallerOrEqual);
            theSocketR6.Target.WattageMax = Resistor.SixteenthWatt;

            //Set the r5 value
            SwitcherPro.BusinessLayer.Design.Socket theSocketR5 = this.Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR3);
            // R3 is written to the ResistorCompR3 socket and rounded to the closest standard
            // value; the local variable names here differ from the roles, and the role argument
            // decides which socket is written.
            theSocketR5.Target.ValueMax = theQuery.R3;
            theSocketR5.Target.ValueMax = DesignCalculations.FindStandardValueResistor(theSocketR5.Target.ValueMax, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            theSocketR5.Target.WattageMax = Resistor.SixteenthWatt;

            //set the c7 value
            SwitcherPro.BusinessLayer.Design.Socket theSocketC7 = this.Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC6);
            // The calculator's C6 goes to the CapacitorCompC6 socket, rounded to the closest
            // standard capacitor and rated from the output peak voltage.
            theSocketC7.Target.ValueMax = theQuery.C6;
            theSocketC7.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(theSocketC7.Target.ValueMax, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            theSocketC7.Target.VoltageMax = thePeakVoltage;
            theSocketC7.Target.VoltageRatingTarget = theVoltageRating;

            //set the c8 value
            SwitcherPro.BusinessLayer.Design.Socket theSocketC8 = this.Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC7);
            // The calculator's C7 goes to the CapacitorCompC7 socket with the same rounding and
            // voltage targets as C6.
            theSocketC8.Target.ValueMax = theQuery.C7;
            theSocketC8.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(theSocketC8.Target.ValueMax, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            theSocketC8.Target.VoltageMax = thePeakVoltage;
            theSocketC8.Target.VoltageRatingTarget = theVoltageRating;

            // Selection runs only after all five socket targets have been written, so the selected
            // parts reflect the new frequencies.
            SelectCompensationComponents(this._DesignSpecToUse, ChannelNum, this._DesignCalcs);

            return new SwitcherPro.BusinessLayer.Design.OperationResult(true, "Frequency Values Loaded into design.");
        }

        protected override void DesignInputAdjustments(int ChannelNum, SwitcherPro.BusinessLayer.Design.DesignInputNullable UsersInputSpec)
        {
            // The base adjustments run first, and the assignments below then override what they
            // set.
            base.DesignInputAdjustments(ChannelNum, UsersInputSpec);

            // The current limit is written into channel 0 of the defaults whatever ChannelNum is
            // passed.
            this._DesignSpecDefaults.GetChannel(0).IoutCurrentLimit = 10;

            // The switching-frequency window is derived from the default frequency in
            // _DesignSpecDefaults: for 480000 Hz the maximum is 576000 Hz and the minimum 371520
            // Hz, and CalculateInductorTargetValue divides by that minimum.
            this._DesignCalcs.FrequencySwitchingMax = _DesignSpecDefaults.FrequencySwitching * 1.20;
            this._DesignCalcs.FrequencySwitchingMin = _DesignSpecDefaults.FrequencySwitching * (1 - .226);

        }

        /// <summary>
        /// Overridden version of this function that retrieves the current values of the
        /// compensation components into the frequencies.
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <param name="FreqTable"></param>
        /// <returns></returns>
        public override SwitcherPro.BusinessLayer.Design.OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTable FreqTable)
        {
            // The table passed in is emptied first, so it ends with exactly the three rows built
            // below.
            FreqTable.Rows.Clear();
            System.Data.DataRow row;
            GainPhaseCalculators.GainPhaseCalculator theQuery = this.RetrievePopulatedGainPhaseCalculator(this._Controller.ControllerType, ChannelNum);

            // Each installed compensation component overrides the calculator's populated value;
            // for an empty socket the populated value is kept.
            if (Channels.getSocketComponent(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompTopDivider) != null)
            {
                theQuery.R1 = ((SwitcherPro.BusinessLayer.Design.Resistor)Channels.getSocketComponent(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompTopDivider)).Value;
            }

            if (Channels.getSocketComponent(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompBotDivider) != null)
            {
                theQuery.R2 = ((SwitcherPro.BusinessLayer.Design.Resistor)Channels.getSocketComponent(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompBotDivider)).Value;
            }

            if (Channels.getSocketComponent(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR3) != null)
            {
                theQuery.R3 = ((SwitcherPro.BusinessLayer.Design.Resistor)Channels.getSocketComponent(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR3)).Value;
            }

            if (Channels.getSocketComponent(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC6) != null)
            {
                theQuery.C6 = ((SwitcherPro.BusinessLayer.Design.Capacitor)Channels.getSocketComponent(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC6)).Value;
            }

            if (Channels.getSocketComponent(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC7) != null)
            {
                theQuery.C7 = ((SwitcherPro.BusinessLayer.Design.Capacitor)Channels.getSocketComponent(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC7)).Value;
            }

            // Poles and zeros are computed from the actual component values, the reverse of what
            // SetDesignCompensationComponentsFromFrequenciesTable does.
            theQuery.CalcPolesNZeroesType2BasedOnComponents();

            double ThirdPoleInHertz;
            // A first pole below 1 Hz is reported as 1 Hz; for example 0.3 Hz becomes 1, while
            // 150.6 Hz is passed on and rounded to 151.
            if (theQuery.Fp1 < 1)
                ThirdPoleInHertz = 1;
            else
                ThirdPoleInHertz = theQuery.Fp1;

            // Each row holds an integer FrequencyType, a display name, a value rounded to a whole
            // hertz with Math.Round's default to-even midpoint rule, and "Hz".
            row = FreqTable.NewRow();
            row["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FirstPole;
            row["Name"] = "First Pole";
            row["Value"] = Math.Round(ThirdPoleInHertz);
            row["Units"] = "Hz";
            FreqTable.Rows.Add(row);

            row = FreqTable.NewRow();
            row["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FirstZero;
            row["Name"] = "First Zero";
            row["Value"] = Math.Round(theQuery.Fz1);
            row["Units"] = "Hz";
            FreqTable.Rows.Add(row);

            // No crossover row is added, so sending this table back through
            // SetDesignCompensationComponentsFromFrequenciesTable never assigns FcrossOver.
            row = FreqTable.NewRow();
            row["FrequencyType"] = (int)DesignEngine.FrequencyTypes.SecondPole;
            row["Name"] = "Second Pole";
            row["Value"] = Math.Round(theQuery.Fp2);
            row["Units"] = "Hz";
            FreqTable.Rows.Add(row);

            // Type, name and units become read-only, leaving Value as the only editable column in
            // the returned table.
            FreqTable.Columns["FrequencyType"].ReadOnly = true;
            FreqTable.Columns["Name"].ReadOnly = true;
            FreqTable.Columns["Units"].ReadOnly = true;

            return new SwitcherPro.BusinessLayer.Design.OperationResult(true, "Compensation Frequencies Loaded.");
        }

        /// <summary>
        /// Calculate the Slow start target based on the SS capacitor value
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        protected override SwitcherPro.BusinessLayer.Design.OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            // Soft-start time is taken from the user input if it is positive, else from
            // _DesignSpecToUse if positive, else from the defaults.
            double theSoftStartTime = this._DesignSpecDefaults.SoftStartTime;
            if ((this._DesignSpecUserInput.SoftStartTime != null) && (this._DesignSpecUserInput.SoftStartTime > 0))
            {
                // Only the user-entered value is multiplied by 1e-6; the other two sources are
                // used as they are, so a user entry of 3500 becomes 3.5e-3.
                theSoftStartTime = (this._DesignSpecUserInput.SoftStartTime.Value * Math.Pow(10, -6));
            }
            else if (this._DesignSpecToUse.SoftStartTime > 0)
            {
                theSoftStartTime = this._DesignSpecToUse.SoftStartTime;
            }

            SwitcherPro.BusinessLayer.Design.Socket theCSS = this.Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorSlowStart);

            // Css = 2.3e-6·tss/Vref; for tss = 3.5e-3 and an example Vref of 0.8 V this is about
            // 1.006e-8 F, roughly 10 nF.
            theCSS.Target.ValueMax = (2.3 * Math.Pow(10, -6) * theSoftStartTime) / this._Controller.Vref;


            // The computed value is replaced by the closest standard capacitor.
            theCSS.Target.ValueMax = SwitcherPro.BusinessLayer.Design.DesignCalculations.FindStandardValueCapacitor(theCSS.Target.ValueMax, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);

            // The voltage target (3) and rating target (6.3) are fixed and do not depend on the
            // design's voltages.
            theCSS.Target.VoltageMax = 3;
            theCSS.Target.VoltageRatingTarget = 6.3;  //Closest greater or equal standard value

            return new SwitcherPro.BusinessLayer.Design.OperationResult(true, "Slow Start Component values Calculated.");
        }

        /// <summary>
        /// Analysis version of slow start calculation based on nominal values.
        /// </summary>
        /// <returns></returns>
        protected override double AnalysisCalculateSoftStartNom()
        {

            // Channel 0 must already hold a capacitor in the slow-start socket, since its Value is
            // read directly.
            double theCssValue = ((SwitcherPro.BusinessLayer.Design.Capacitor)Channels.getSocketComponent(0, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorSlowStart)).Value;
            // This inverts the selection formula: tss = Css·Vref/2.3e-6, so 10 nF at 0.8 V gives
            // about 3.48e-3 s.
            return (theCssValue * this._Controller.Vref) /
                        (2.3 * Math.Pow(10, -6));

        }

        /// <summary>
        /// UVLO calculation for the TPS54620
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        protected override SwitcherPro.BusinessLayer.Design.OperationResult CalculateSpecForUVLOComponentSelection(int ChannelNum)
        {
            SwitcherPro.BusinessLayer.Design.DesignInputChannel theChannelSpec = this._DesignSpecToUse.GetChannel(ChannelNum);

            // With Vout of 3.3 V this gives 3.667 V.
            double theOutputVoltage = theChannelSpec.Vout / .90; //[V] Set it to 90% of output as per the manufacturer recommendation.


            //[V] The stop voltage is kept higher than or equal to 4.5V.
            double theStopVoltage = theOutputVoltage;
            // The stop voltage is raised to 4.5 V when lower, so the 3.667 V example becomes 4.5
            // V.
            if (theStopVoltage < 4.5)
                theStopVoltage = 4.5;

            // The start voltage is always 0.5 V above the stop voltage, giving 5.0 V in the
            // example.
            double theStartVoltage = theStopVoltage + .50; //[V] The hysteresis is set to 0.50V.
            double theEnableThreshold = 1.210;                          //[V]
            double theThresholdHusteresisCurrent = 1.15e-6; //[A]
            double theInputBiasCurrent = 3.4e-6;            //[A]


            //[Ohms] Find the resistor value based on the data sheet equation
            double theUVLOTopDividerResistorValue = (theStartVoltage * (theEnableThreshold / 1.17) - theStopVoltage)
                                / (theThresholdHusteresisCurrent * (1 - (theEnableThreshold / 1.17)) + theInputBiasCurrent);

            //[Ohm] Pick up a standard value for the top resistor.      
            Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOTopDivider).Target.ValueMax = Design.DesignCalculations.FindStandardValueResistor(theUVLOTopDividerResistorValue, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            // The top resistor computed above (about 199.6 kΩ for a 4.5 V stop and 5.0 V start) is
            // rounded to the closest standard value and read back, so the bottom resistor is sized
            // from the rounded part.
            theUVLOTopDividerResistorValue = Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOTopDivider).Target.ValueMax;
            Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOTopDivider).Target.WattageMax = Resistor.SixteenthWatt;

            // With a 200 kΩ top resistor and a 4.5 V stop this is 242000/(3.29 + 0.91) ≈ 57.6 kΩ
            // before rounding.
            double theUVLOBotDividerResistorValue = (theUVLOTopDividerResistorValue * theEnableThreshold) / (theStopVoltage - theEnableThreshold + theUVLOTopDividerResistorValue * (theThresholdHusteresisCurrent + theInputBiasCurrent));

            //[Ohm] Pick up a standard value for bottom resistor.      
            Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOBotDivider).Target.ValueMax = Design.DesignCalculations.FindStandardValueResistor(theUVLOBotDividerResistorValue, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            // The bottom resistor is also snapped to the closest standard value and rated at one
            // sixteenth of a watt.
            Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOBotDivider).Target.WattageMax = Resistor.SixteenthWatt;


            return new SwitcherPro.BusinessLayer.Design.OperationResult(true, "UVLO Component values Calculated.");
        }



        /// <summary>
        /// Calculates the nominal turn-off input voltage set by the UVLO divider.
        /// </summary>
        /// <returns></returns>
        protected override double AnalysisCalculateUVLOVinStopNom()
        {
            // Both UVLO resistor components must already be placed on channel 0; the channel is
            // not a parameter here.
            double theUVLOTopDividerResistorValue = ((SwitcherPro.BusinessLayer.Design.Resistor)Channels.getSocketComponent(0, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOTopDivider)).Value;
            double theUVLOBotDividerResistorValue = ((SwitcherPro.BusinessLayer.Design.Resistor)Channels.getSocketComponent(0, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOBotDivider)).Value;

            double theEnableThreshold = 1.210;                          //[V]
            double theThresholdHusteresisCurrent = 1.15e-6; //[A]
            double theInputBiasCurrent = 3.4e-6;            //[A]
            // Vstop = Rtop·Ven/Rbot + Ven − Rtop·(Ihys+Ibias); the 200 kΩ / 57.6 kΩ example gives
            // 4.20 + 1.21 − 0.91 ≈ 4.50 V, matching the target.
            return theUVLOTopDividerResistorValue * theEnableThreshold / theUVLOBotDividerResistorValue + theEnableThreshold - theUVLOTopDividerResistorValue * (theThresholdHusteresisCurrent + theInputBiasCurrent);
        }


        /// <summary>
        /// Calculates the nominal turn-on input voltage set by the UVLO divider.
        /// </summary>
        /// <returns></returns>
        protected override double AnalysisCalculateUVLOVinStartNom()
        {


            double theUVLOTopDividerResistorValue = ((SwitcherPro.BusinessLayer.Design.Resistor)Channels.getSocketComponent(0, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorUVLOTopDivider)).Value;

            double theEnableThreshold = 1.210;                          //[V]
            // theOutputVoltageMin holds the same 1.17 used in the selection formula, so the two
            // methods invert each other.
            double theOutputVoltageMin = 1.170;
            double theThresholdHusteresisCurrent = 1.15e-6; //[A]
            double theInputBiasCurrent = 3.4e-6;            //[A]
            // The stop voltage is computed first, so this method has the same component
            // preconditions as AnalysisCalculateUVLOVinStopNom.
            double theTopVinStop = AnalysisCalculateUVLOVinStopNom();
            // For the example, 200 kΩ·3.36e-6 ≈ 0.672 plus 4.5 gives 5.172, and 5.172·(1.17/1.21)
            // ≈ 5.00 V, matching the chosen start voltage.
            return (theOutputVoltageMin / theEnableThreshold) * (theUVLOTopDividerResistorValue * (theThresholdHusteresisCurrent * (1 - theEnableThreshold / theOutputVoltageMin) + theInputBiasCurrent) + theTopVinStop);
        }


        /// <summary>
        /// Adds the needed & necessary Virtual passives that need to be selected by combinatorial
        /// methods.
        /// </summary>
        /// <param name="ChannelNum">Index of the element in the channel</param>
        /// <returns>OperationResult decribing success in selecting Virtual passives</returns>
        protected override SwitcherPro.BusinessLayer.Design.OperationResult Decouple(int ChannelNum)
        {
            SwitcherPro.BusinessLayer.Design.OperationResult theResult = new SwitcherPro.BusinessLayer.Design.OperationResult(true, "\nDecouple Routine Started.");

            // Both peak voltages are computed up front because the two capacitors below are rated
            // from different peaks.
            double thePeakCoutVoltage = this.CalculatePeakOutputVoltage(ChannelNum);
            double thePeakInputVoltage = this.CalculatePeakInputVoltage(ChannelNum);
            double theCinVoltageRatingTarget = SwitcherPro.BusinessLayer.Design.Capacitor.FindReasonableVoltageRatingForVoltage(thePeakCoutVoltage);

            // The boot capacitor is requested at 1e-7 F with ten-percent tolerance, and its rating
            // comes from the peak output voltage.
            SelectVirtualCapacitorForRole(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorBoot, Math.Pow(10, -7), theCinVoltageRatingTarget, SwitcherPro.BusinessLayer.Enumerations.ToleranceSpecifications.TenPercent);

            //Select Virtual passives             
            theCinVoltageRatingTarget = SwitcherPro.BusinessLayer.Design.Capacitor.FindReasonableVoltageRatingForVoltage(thePeakInputVoltage);
            // The rating variable was recomputed from the peak input voltage just above, so CapIn,
            // requested at 4.7e-6 F, is rated for the input side.
            SelectVirtualCapacitorForRole(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorIn, (47 * Math.Pow(10, -7)), theCinVoltageRatingTarget, SwitcherPro.BusinessLayer.Enumerations.ToleranceSpecifications.TenPercent);


            // The result started as a success with its opening message and only has this
            // completion text appended; the method reports success regardless of what the
            // selections did.
            theResult.AddToUserMessage("Standard Parts Selection Complete.");
            return theResult;
        }


        /// <summary>
        /// This method adds some parts that are specific to this controller for selection by the Combinatorial Engine.  These
        /// include C8 and R5 which are used in this controller to eliminate high-gain pole.
        /// </summary>
        /// <param name="theInputsSpec"></param>
        /// <param name="ChannelNum"></param>
        /// <param name="thePrefs"></param>
        /// <returns></returns>
        protected override SwitcherPro.BusinessLayer.Design.OperationResult CalculateSpecForCompensationSelection(SwitcherPro.BusinessLayer.Design.DesignInput theInputsSpec, int ChannelNum, SwitcherPro.BusinessLayer.Design.DesignPreference thePrefs)
        {
            bool shouldWeIncludeC8andR5 = false;

            double thePeakVoltage = this.CalculatePeakOutputVoltage(ChannelNum);
            double theVoltageRating = Capacitor.FindReasonableVoltageRatingForVoltage(thePeakVoltage);
            // The explicit cast requires RetrievePopulatedGainPhaseCalculator to return a
            // GainPhaseCalculatorTPS54620 for this controller type; any other type throws
            // InvalidCastException here.
            SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculatorTPS54620 theQuery =
                            (SwitcherPro.BusinessLayer.GainPhaseCalculators.GainPhaseCalculatorTPS54620)this.RetrievePopulatedGainPhaseCalculator(this._Controller.ControllerType, ChannelNum);

            // New-design values are computed here, unlike the what-if calculation used when
            // frequencies come from the table.
            theQuery.CalcType2CompensationValuesForNewDesign();

            // R3 is rounded to the next smaller standard resistor, whereas the frequency-table
            // path rounds it to the closest.
            double theComponentValue = DesignCalculations.FindStandardValueResistor(theQuery.R3, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindSmaller);
            SwitcherPro.BusinessLayer.Design.Socket theSocket = this.Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR3);
            theSocket.Target.ValueMax = theComponentValue;
            theSocket.Target.WattageMax = Resistor.SixteenthWatt;

            // C6 and C7 are also rounded to the next smaller standard capacitor and rated from the
            // output peak voltage.
            theSocket = this.Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC6);
            theSocket.Target.ValueMax = theQuery.C6;
            theSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(theSocket.Target.ValueMax, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindSmaller);
            theSocket.Target.VoltageMax = thePeakVoltage;
            theSocket.Target.VoltageRatingTarget = theVoltageRating;

            theSocket = this.Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC7);
            theSocket.Target.ValueMax = theQuery.C7;
            theSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(theSocket.Target.ValueMax, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindSmaller);
            theSocket.Target.VoltageMax = thePeakVoltage;
            theSocket.Target.VoltageRatingTarget = theVoltageRating;


            if (shouldWeIncludeC8andR5)
            {
                theComponentValue = DesignCalculations.FindStandardValueCapacitor(theQuery.C8, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
                theSocket = this.Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC8);
                theSocket.Target.ValueMax = theComponentValue;
                theSocket.Target.VoltageMax = thePeakVoltage;
                theSocket.Target.VoltageRatingTarget = theVoltageRating;

                theComponentValue = DesignCalculations.FindStandardValueResistor(theQuery.R5, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindSmaller);
                theSocket = this.Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR5);
                theSocket.Target.ValueMax = theComponentValue;
                theSocket.Target.WattageMax = Resistor.SixteenthWatt;
            }
            else
            {
                // The C8 and R5 sockets may not exist on a channel, so each is null-checked; when
                // present, its target maximum is set to 0.
                theSocket = this.Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC8);
                if (theSocket != null)
                    theSocket.Target.ValueMax = 0;

                theSocket = this.Channels.getSocket(ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR5);
                if (theSocket != null)
                    theSocket.Target.ValueMax = 0;
            }

            // Success is returned unconditionally once the targets are written; actual part
            // selection is not done in this method.
            return new SwitcherPro.BusinessLayer.Design.OperationResult(true, "\nCompensation Calculation Complete.");
        }

    }
}
