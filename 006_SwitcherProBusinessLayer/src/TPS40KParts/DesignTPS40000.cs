/*
 * Describes one switching-controller design: a fixed table of 25 element positions, with the role,
 * default reference designator, socket type and read-only flag of each, plus routines that size or
 * pick parts for a channel. The constructor binds the design to a schematic found by base part
 * reference and sets the default switching frequency and the gate charge of both FETs.
 * GetPartPositionByRole and GetRoleByPartPosition translate between roles and position integers.
 * Every other position-based lookup uses the same ElementPositions integers. Decouple, the
 * slow-start spec and the two MosFET selectors fill sockets of a channel through the inherited
 * Channels object and selection helpers, and each reports back through an OperationResult.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    /// <summary>
    /// Each position-based override below works on the integer values of the nested
    /// ElementPositions enum, so the numbers callers pass in and get back follow that enum's
    /// declaration order.
    /// </summary>
    public class DesignTPS40000:DesignTPS40K
    {

        /// <summary>
        /// The base constructor runs before this body, so the schematic, frequency and gate charge
        /// values assigned here override anything it may have set.
        /// </summary>
        public DesignTPS40000() : base()
        {

            //Handle an element specific information the class knows about itself, no need for the person creating the design to know.
            SchematicsTableAdapter tableAdap = new SchematicsTableAdapter();
            // Starts at 0 and is passed by ref so the adapter call can write the looked-up
            // schematic ID into it; if the call leaves it null, .Value below throws
            // InvalidOperationException.
            int? theSchematicID = 0;
            // The base part reference string is fixed here, so every instance of this class binds
            // to the same schematic row.
            tableAdap.GetDataByBasePartReference("TPS40007", ref theSchematicID);
            this._SchematicID = theSchematicID.Value;
            // Runs only after _SchematicID has been assigned on the line above; moving it earlier
            // would run it before this design's ID is in place.
            LoadSchematicXamlFile();
            
            //Override so this is the default frequency.
            _DesignSpecDefaults.OverrideFrequencySwitching(300000);
            //Here we will define the Gate charge of the two FETs to use the calculations of the design.
            _GateChargeLowerFETSpec = 30.00 * Math.Pow(10,-9);
            // 30.00 * 10^-9 gives 3.0e-8 for each FET, so the upper and lower gate charge specs
            // are equal.
            _GateChargeUpperFETSpec = 30.00 * Math.Pow(10,-9);
        }

        #region Required Overrides

        //Technical Report CheckList (1)
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            // Starts at -1, the value returned for any role that has no position in this design;
            // ChannelNum plays no part in the result.
            int Place = -1;
            switch (Role)
            {
                // Each of the 25 cases pairs one role with one position, and GetRoleByPartPosition
                // holds the same pairs in reverse, so the two methods undo each other for every
                // defined position.
                case ElementRoles.Controller:
                    Place = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    Place = (int)ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    Place = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.CapacitorBoot:
                    Place = (int)ElementPositions.CapBoot;
                    break;
                case ElementRoles.CapacitorCompC6:
                    Place = (int)ElementPositions.CapCompC6;
                    break;
                case ElementRoles.CapacitorCompC7:
                    Place = (int)ElementPositions.CapCompC7;
                    break;
                case ElementRoles.CapacitorCompC8:
                    Place = (int)ElementPositions.CapCompC8;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    Place = (int)ElementPositions.CapSlowStart;
                    break;
                case ElementRoles.CapacitorVdd:
                    Place = (int)ElementPositions.CapVdd;
                    break;
                case ElementRoles.CapacitorSnubber:
                    Place = (int)ElementPositions.CapSnubber;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    Place = (int)ElementPositions.CapOutputHighFreq;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    Place = (int)ElementPositions.CapOutputBulk;
                    break;
                case ElementRoles.CapacitorOutBulkExtra:
                    Place = (int)ElementPositions.CapOutputExtra;
                    break;
                case ElementRoles.Inductor:
                    Place = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.ResistorCurrentLimit:
                    Place = (int)ElementPositions.ResCurrentLimit;
                    break;
                case ElementRoles.ResistorCompR3:
                    Place = (int)ElementPositions.ResCompR3;
                    break;
                case ElementRoles.ResistorCompR5:
                    Place = (int)ElementPositions.ResCompR5;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    Place = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    Place = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.ResistorGateTop:
                    Place = (int)ElementPositions.ResGateTop;
                    break;
                case ElementRoles.ResistorSwitchNode:
                    Place = (int)ElementPositions.ResSwitchNode;
                    break;
                case ElementRoles.ResistorGateBot:
                    Place = (int)ElementPositions.ResGateBottom;
                    break;
                case ElementRoles.ResistorSnubber:
                    Place = (int)ElementPositions.ResSnubber;
                    break;
                case ElementRoles.MosFETHighSide:
                    Place = (int)ElementPositions.MosFetTop;
                    break;
                case ElementRoles.MosFETLowSide:
                    Place = (int)ElementPositions.MosFetBottom;
                    break;
                // Any other role, such as RoleNotDefined, gives -1, which is not a defined
                // ElementPositions value; GetDefaultRefDesByPosition maps it to NoRefDes.
                default:
                    Place = -1;
                    break;
            }
            return Place;
        }

        //Technical Report CheckList (2)
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions BePos;
            try
            {
                // Casting an int to an enum does not check the value, so numbers outside 0 to 24
                // pass through here and reach the default case below.
                BePos = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }
            ElementRoles ReturnRole;
            // RoleNotDefined is the result for any integer without a case, for example the -1 that
            // GetPartPositionByRole returns for an unknown role.
            ElementRoles DefaultRole = ElementRoles.RoleNotDefined;
            switch (BePos)
            {
                case ElementPositions.CapBoot:
                    ReturnRole = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapInputBulk:
                    ReturnRole = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    ReturnRole = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    ReturnRole = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapOutputExtra:
                    ReturnRole = ElementRoles.CapacitorOutBulkExtra;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    ReturnRole = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.Controller:
                    ReturnRole = ElementRoles.Controller;
                    break;
                case ElementPositions.CapSnubber:
                    ReturnRole = ElementRoles.CapacitorSnubber;
                    break;
                case ElementPositions.CapVdd:
                    ReturnRole = ElementRoles.CapacitorVdd;
                    break;
                case ElementPositions.CapSlowStart:
                    ReturnRole = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapCompC6:
                    ReturnRole = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapCompC7:
                    ReturnRole = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapCompC8:
                    ReturnRole = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.Inductor:
                    ReturnRole = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResCurrentLimit:
                    ReturnRole = ElementRoles.ResistorCurrentLimit;
                    break;
                case ElementPositions.ResSnubber:
                    ReturnRole = ElementRoles.ResistorSnubber;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    ReturnRole = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    ReturnRole = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResCompR3:
                    ReturnRole = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResCompR5:
                    ReturnRole = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.ResGateTop:
                    ReturnRole = ElementRoles.ResistorGateTop;
                    break;
                case ElementPositions.ResGateBottom:
                    ReturnRole = ElementRoles.ResistorGateBot;
                    break;
                case ElementPositions.ResSwitchNode:
                    ReturnRole = ElementRoles.ResistorSwitchNode;
                    break;
                case ElementPositions.MosFetTop:
                    ReturnRole = ElementRoles.MosFETHighSide;
                    break;
                case ElementPositions.MosFetBottom:
                    ReturnRole = ElementRoles.MosFETLowSide;
                    break;
                default:
                    ReturnRole = DefaultRole;
                    break;
            }
            return ReturnRole;
        }

        /// <summary>
        /// Each designator's numeric value is the integer of its ElementPositions member; for
        /// example R8 equals 13 because ResGateTop is the fourteenth member counting from
        /// Controller = 0, and U1 equals 0.
        /// </summary>
        public enum DefaultRefDes
        {
            U1 = (int)ElementPositions.Controller,
            C1 = (int)ElementPositions.CapInputBulk,
            C9 = (int)ElementPositions.CapInputHighFreq,
            R6 = (int)ElementPositions.ResCurrentLimit,
            C6 = (int)ElementPositions.CapCompC6,
            R3 = (int)ElementPositions.ResCompR3,
            C7 = (int)ElementPositions.CapCompC7,
            C5 = (int)ElementPositions.CapSlowStart,
            C8 = (int)ElementPositions.CapCompC8,
            R5 = (int)ElementPositions.ResCompR5,
            R1 = (int)ElementPositions.ResDividerOutputTop,
            R2 = (int)ElementPositions.ResDividerOutputBottom,
            C3 = (int)ElementPositions.CapBoot,
            R8 = (int)ElementPositions.ResGateTop,
            Q1 = (int)ElementPositions.MosFetTop,
            L1 = (int)ElementPositions.Inductor,
            Q2 = (int)ElementPositions.MosFetBottom,
            C12 = (int)ElementPositions.CapVdd,
            R9 = (int)ElementPositions.ResGateBottom,
            R10 = (int)ElementPositions.ResSnubber,
            C11 = (int)ElementPositions.CapSnubber,
            C10 = (int)ElementPositions.CapOutputHighFreq,
            C14 = (int)ElementPositions.CapOutputExtra,
            C2 = (int)ElementPositions.CapOutputBulk,
            R13 = (int)ElementPositions.ResSwitchNode
        }

        /// <summary>
        /// Turns a position integer into its default reference designator text by way of
        /// DefaultRefDes.
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // Enum.IsDefined accepts only the 25 integers DefaultRefDes declares, so 13 gives R8
            // while 25 or -1 give NoRefDes.
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                // The member name is the designator string, so renaming a DefaultRefDes member
                // changes the text shown for that position.
                return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                return "NoRefDes";
            }
        }

        /// <summary>
        /// Values are implicit and count up from Controller = 0 to ResSwitchNode = 24 in
        /// declaration order. Inserting or reordering members changes the integer each method here
        /// takes and returns. DefaultRefDes refers to these members and follows along, but any
        /// integer saved elsewhere would then point at a different element.
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0,
            CapInputBulk,
            CapInputHighFreq,
            ResCurrentLimit,
            CapCompC6,
            ResCompR3,
            CapCompC7,
            CapSlowStart,
            CapCompC8,
            ResCompR5,
            ResDividerOutputTop,
            ResDividerOutputBottom,
            CapBoot,
            ResGateTop,
            MosFetTop,
            Inductor,
            MosFetBottom,
            CapVdd,
            ResGateBottom,
            ResSnubber,
            CapSnubber,
            CapOutputHighFreq,
            CapOutputExtra,
            CapOutputBulk,
            ResSwitchNode
        }


        /// <summary>
        /// Enum.GetValues returns all 25 positions as ElementPositions values, sorted by value from
        /// 0 to 24.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }

        //Technical Report CheckList (7)/
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            // Only the Controller position is read-only; every other integer, including undefined
            // ones, gives false.
            bool IsReadOnly = false;
            // The cast is unchecked, so any integer is accepted and every value but 0 lands in the
            // default branch.
            ElementPositions BePos = (ElementPositions)Pos;
            switch (BePos)
            {
                case ElementPositions.Controller:
                    IsReadOnly = true;
                    break;
                default:
                    IsReadOnly = false;
                    break;
            }
            return IsReadOnly;
        }

        //Technical Checklist (7)
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            // Integers outside the enum are not rejected by the cast, so they fall through to the
            // default case and come back as Normal.
            ElementPositions BePos;
            try
            {
                BePos = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }
            SocketTypes ReturnType;
            ReturnType = SocketTypes.NotDefined;
            switch (BePos)
            {
                // OnlyLabelCanBeChanged goes to the boot, output high-frequency, Vdd and
                // slow-start capacitors and to the current-limit, switch-node and both gate
                // resistors.
                case ElementPositions.CapBoot:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapSnubber:
                    ReturnType = SocketTypes.SnubberCapacitor;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapVdd:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapSlowStart:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                // C6, C7 and C8 together with R3, R5 and the top divider resistor make up the six
                // Compensation sockets.
                case ElementPositions.CapCompC6:
                    ReturnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCompC7:
                    ReturnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCompC8:
                    ReturnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResCurrentLimit:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResSwitchNode:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResSnubber:
                    ReturnType = SocketTypes.SnubberResistor;
                    break;
                // The bottom divider resistor is the only OuputVoltageDivider socket, while the
                // top divider resistor below is grouped with the compensation parts.
                case ElementPositions.ResDividerOutputBottom:
                    ReturnType = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    ReturnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResCompR3:
                    ReturnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResCompR5:
                    ReturnType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResGateTop:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResGateBottom:
                    ReturnType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                // Eight positions have no case and get Normal: Controller, both input capacitors,
                // both output bulk capacitors, Inductor and both MosFETs.
                default:
                    ReturnType = SocketTypes.Normal;
                    break;
            }
            return ReturnType;
        }

        /// <summary>
        /// Returns a gate drive level for one side from the input voltage, using 8 both as the
        /// switch-over point and as the ceiling.
        /// </summary>
        public double CalculateGateVoltage(bool ForHighSide, double Vin)
        {
            if (ForHighSide)
            {
                // High side: below 8 the result is a fixed 4.5, otherwise 8; for example Vin 5
                // gives 4.5, and Vin 8 or 12 gives 8.
                if (Vin < 8)
                    return 4.5;
                else
                    return 8;
            }
            else
            {
                // Low side follows Vin below 8 and is held at 8 from there up; for example Vin 5
                // gives 5 and Vin 12 gives 8, while zero or negative Vin comes back unchanged.
                if (Vin < 8)
                    return Vin;
                else
                    return 8;
            }
        }

        /// <summary>
        /// Select Stock Parts Using Virtual Parts.
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        protected override OperationResult Decouple(int ChannelNum)
        {

            // Starts as a success whose message collects one line per part picked. A failing
            // step's result is merged into it with += and returned at once, so the parts after it
            // are not attempted.
            OperationResult UseResult = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult InternalResult;

            // Boot capacitor target: 0.1 * 10^-6 = 1e-7, ten percent tolerance and 16 as the
            // voltage constraint.
            double CapDesignValueBoot = .1 * Math.Pow(10, -6);
            ToleranceSpecifications CapToleranceBoot = ToleranceSpecifications.TenPercent;
            double CapVoltageConstraintBoot = 16;
            InternalResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, CapDesignValueBoot, CapVoltageConstraintBoot, CapToleranceBoot);
            if (!InternalResult.Success)
            {
                return (UseResult += InternalResult);
            }
            UseResult.AddToUserMessage("Boot Cap Selected.");

            // Vdd capacitor target: 1.00 * 10^-6 = 1e-6, with the same tolerance and voltage
            // constraint as the boot capacitor.
            double CapDesignValueVdd = 1.00 * Math.Pow(10, -6);
            ToleranceSpecifications CapToleranceVdd = ToleranceSpecifications.TenPercent;
            double CapVoltageConstraintVdd = 16;
            InternalResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, CapDesignValueVdd, CapVoltageConstraintVdd, CapToleranceVdd);
            if (!InternalResult.Success)
            {
                return (UseResult += InternalResult);
            }
            UseResult.AddToUserMessage("VDD Cap Selected.");

            // One set of values (1.8 at one percent with a 0.1 power constraint) serves both gate
            // resistors, so a change here affects the top and bottom resistor together.
            double ResDesignValue = 1.8;
            ToleranceSpecifications ResTolerance = ToleranceSpecifications.OnePercent;
            double ResPowerConstraint = .1;
            InternalResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorGateTop, ResDesignValue, ResPowerConstraint, ResTolerance);
            if (!InternalResult.Success)
            {
                return (UseResult += InternalResult);
            }
            UseResult.AddToUserMessage("Top Gate Res Selected.");

            // The bottom gate resistor is tried only after the top one succeeded, and it uses the
            // same value, power and tolerance.
            InternalResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorGateBot, ResDesignValue, ResPowerConstraint, ResTolerance);
            if (!InternalResult.Success)
            {
                return (UseResult += InternalResult);
            }
            UseResult.AddToUserMessage("Bot Gate Res Selected.");

            // The switch-node resistor has its own target: 3.3 at one percent, with the
            // sixteenth-watt power constant from Resistor.
            double ResDesignValueNode = 3.3;
            ToleranceSpecifications ResToleranceNode = ToleranceSpecifications.OnePercent;
            double ResPowerConstraintNode = Resistor.SixteenthWatt;
            InternalResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorSwitchNode, ResDesignValueNode, ResPowerConstraintNode, ResToleranceNode);
            if (!InternalResult.Success)
            {
                return (UseResult += InternalResult);
            }
            UseResult.AddToUserMessage("Switch Node Res Selected.");

            // Reached only when all five selections succeed, in the order boot, Vdd, top gate,
            // bottom gate and switch node; the result then carries each of their messages.
            UseResult.AddToUserMessage("Standard Parts Selection Complete.");
            return UseResult;
        }


        /// <summary>
        /// Choose Soft Start Cap For Lowest Charge Current.
        /// </summary>
        /// <returns></returns>
        protected override double AnalysisCalculateSoftStartMin()
        {
            // The minimum soft-start time is read straight from the controller's internal value,
            // so no capacitor value enters this figure.
            return this._Controller.SoftStartInternalTimeMin;
        }

        /// <summary>
        /// Choose Soft Start Cap For Highest Charge Current.
        /// </summary>
        /// <returns></returns>
        protected override double AnalysisCalculateSoftStartMax()
        {
            // The maximum counterpart of the method above, also taken unchanged from the
            // controller.
            return this._Controller.SoftStartInternalTimeMax;
        }

        /// <summary>
        /// Total Loss Dissipated Within the Controller.
        /// </summary>
        /// <returns></returns>
        protected override double AnalysisCalculateControllerLoss(double Vin)
        {
            // Controller loss is bias current times input voltage; for example, a bias current of
            // 0.005 at Vin 12 gives 0.06.
            return this._Controller.BiasCurrent * Vin;
        }
        
        /// <summary>
        /// Calculate Soft Start Cap Spec Based On Input/Frequency
        /// </summary>
        /// <returns></returns>
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            // Fetches the slow-start socket of this channel; its target is marked as needed and
            // given a value, maximum voltage and rating below.
            Socket theSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);

            theSocket.Target.IsNeeded = true;
            // A fixed reference voltage, used both to size the capacitor and as its maximum
            // voltage.
            double Vreference = 0.65;
            // C = t * I / V: for example, a soft-start time of 0.002 and a nominal charge current
            // of 5e-6 give 0.002 * 5e-6 / 0.65, about 1.54e-8.
            theSocket.Target.ValueMax = this._DesignSpecToUse.SoftStartTime * this._Controller.SoftStartChargeCurrentNominal /  Vreference;
            // Overwrites the raw result with the closest standard capacitor value, so ValueMax
            // holds that standard value rather than the exact quotient.
            theSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(theSocket.Target.ValueMax,StandardValueOptions.FindClosest);
            theSocket.Target.VoltageMax = Vreference;
            //This is a special case for parts that don't test to such a low voltage.  Because in
            //practice no part is made with a rating below 10V in that value.
            theSocket.Target.VoltageRatingTarget = Capacitor.FindReasonableVoltageRatingForVoltage(theSocket.Target.VoltageMax);
            // Returns success on every path; the socket's target fields have been set by this
            // point.
            return new OperationResult(true, "Slow Start Cap Value Calculated.");
        }

        /// <summary>
        /// Calculate Spec For Lower MosFET
        /// </summary>
        /// <param name="theInputsSpec"></param>
        /// <param name="ChannelNum"></param>
        /// <param name="thePrefs"></param>
        /// <returns></returns>
        protected override OperationResult CalculateMosFETSpecForLowerFETSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            return new OperationResult(true, "\nMosFET Spec Temporarily Hardcode for testing to Si4866DY.");
        }

        /// <summary>
        /// Select Lower Fet From the Database.
        /// </summary>
        /// <param name="theInputsSpec"></param>
        /// <param name="ChannelNum"></param>
        /// <param name="CalculationsForSelection"></param>
        /// <returns></returns>
        protected override OperationResult SelectMosFETLower(DesignInput theInputsSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            //To get the input voltage range and whether a constant voltage, or a variable voltage.
            DesignInputChannel UseChannel = theInputsSpec.GetChannel(ChannelNum);

            // Starts empty and is filled from the database row found below.
            MosFET UseMosFet = new MosFET();

            SwitcherPro2008.DataSets.MosFETDataSetTableAdapters.MosFETViewTableAdapter MosFETAdapter = new SwitcherPro2008.DataSets.MosFETDataSetTableAdapters.MosFETViewTableAdapter();
            SwitcherPro2008.DataSets.MosFETDataSet.MosFETViewDataTable FetDataTable = new SwitcherPro2008.DataSets.MosFETDataSet.MosFETViewDataTable();

            // Looks up one fixed part number, so the result depends neither on the channel's
            // inputs nor on CalculationsForSelection.
            FetDataTable = MosFETAdapter.GetDataByPartNumber("Si4866DY");

            // With no matching row the method fails and leaves the low-side socket unchanged; with
            // several rows only the first row's GUID is used.
            if (FetDataTable.Rows.Count < 1)
                return new OperationResult(false, "\nMosFET not found in the datbase.");

            //Fill in the mosfet.
            bool result = UseMosFet.PopulateFromElementID(FetDataTable[0].GUID);
            
            //Set the Mosfet.
            if (result)
            {
                // The socket is set only when PopulateFromElementID reports true; on false a
                // failure is returned and the socket is not touched.
                Channels.setSocketComponent(ChannelNum, ElementRoles.MosFETLowSide, UseMosFet);
                return new OperationResult(true, "\nMosFET Selection Complete.");
            }
            return new OperationResult(false, "\nMosFET Selection Failed, couldn't populate the FET from the database.");
        }

        /// <summary>
        /// Calculate Spec For Upper MosFET
        /// </summary>
        /// <param name="theInputsSpec"></param>
        /// <param name="ChannelNum"></param>
        /// <param name="thePrefs"></param>
        /// <returns></returns>
        protected override OperationResult CalculateMosFETSpecForUpperFETSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            return new OperationResult(true, "\nMosFET Spec Temporarily Hardcode for testing to Si4866DY.");
        }

        /// <summary>
        /// Select Upper Fet From the Database.
        /// </summary>
        /// <param name="theInputsSpec"></param>
        /// <param name="ChannelNum"></param>
        /// <param name="CalculationsForSelection"></param>
        /// <returns></returns>
        protected override OperationResult SelectMosFETUpper(DesignInput theInputsSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            //To get the input voltage range and whether a constant voltage, or a variable voltage.
            DesignInputChannel UseChannel = theInputsSpec.GetChannel(0);

            MosFET UseMosFet = new MosFET();

            SwitcherPro2008.DataSets.MosFETDataSetTableAdapters.MosFETViewTableAdapter MosFETAdapter = new SwitcherPro2008.DataSets.MosFETDataSetTableAdapters.MosFETViewTableAdapter();
            SwitcherPro2008.DataSets.MosFETDataSet.MosFETViewDataTable FetDataTable = new SwitcherPro2008.DataSets.MosFETDataSet.MosFETViewDataTable();

            // The same fixed part number as the lower FET, so both sides of the channel get the
            // same device.
            FetDataTable = MosFETAdapter.GetDataByPartNumber("Si4866DY");

            // With no matching row the method fails and leaves the high-side socket unchanged;
            // with several rows only the first row's GUID is used.
            if (FetDataTable.Rows.Count < 1)
                return new OperationResult(false, "\nMosFET not found in the datbase.");

            //Fill in the mosfet.
            bool result = UseMosFet.PopulateFromElementID(FetDataTable[0].GUID);

            //Set the Mosfet.
            if (result)
            {
                // Fills the high-side socket of ChannelNum; apart from this role the steps match
                // SelectMosFETLower.
                Channels.setSocketComponent(ChannelNum, ElementRoles.MosFETHighSide, UseMosFet);
                return new OperationResult(true, "\nMosFET Selection Complete.");
            }
            return new OperationResult(false, "\nMosFET Selection Failed, couldn't populate the FET from the database.");
        }       
        #endregion
    }
}
