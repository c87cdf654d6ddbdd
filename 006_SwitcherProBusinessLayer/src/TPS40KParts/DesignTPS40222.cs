/*
 * Sets up a single-channel TPS40222 design: the constructor fixes the gate-voltage behaviour,
 * looks up and loads the schematic, and stores a default 4.5–5.5 V to 1.0 V specification. The
 * ElementPositions and DefaultRefDes enums are matched by position, and the lookup methods use
 * them to translate between socket positions, element roles, reference designators and socket
 * types. Part selection works through the channel sockets: the rectifier diode is a fixed
 * catalogue part, decoupling adds one boot capacitor, and the compensation spec step writes
 * resistor targets into the divider sockets. Those targets are then read back by the selection
 * step, so the spec step must run first. The frequency-table method reads the values of the
 * resistors that selection placed.
 */
using System;
using System.Linq;

using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
	/// <summary>
	/// Simple DesignTPS40222 class used for initial development of designengine and other classes
	/// in the program.
	/// 
	/// 
	/// No need to describe the Public variables, or Public Methods this is a subclass of DesignEngine; 
	/// go there for method, and public variables reference.
	/// 
	/// </summary>
	public class DesignTPS40222: DesignTPS40K
	{

        #region - Class Specific Enumerations -

        /// <summary>
        /// Socket positions 0 to 9 for this layout. GetPartPositionByRole and GetRoleByPartPosition
        /// must stay exact inverses over these ten values, so a position added here needs a case in
        /// both switches.
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0,
            CapInputBulk = 1,
            CapInputHighFreq = 2,
            CapBoot = 3,
            DiodeRectifier = 4,
            Inductor = 5,
            CapOutputHighFreq = 6,
            CapOutputBulk = 7,
            ResDividerOutputTop = 8,
            ResDividerOutputBottom = 9 
        }
        /// <summary>
        /// The members take the implicit values 0 to 9 and pair by order with ElementPositions. For
        /// example, position 5 (Inductor) gives "L1" and position 2 (CapInputHighFreq) gives "C9".
        /// Reordering either enum silently changes every designator after the moved entry.
        /// </summary>
        public enum DefaultRefDes
        {
            U1,
            C1,
            C9,
            C3,
            D1, 
            L1,
            C10,
            C2,
            R1,
            R2
        }
        #endregion - Class Spefic Enumerations -

        #region - Class Initializations -
        public DesignTPS40222()
        {
            // The high-side gate drive is modelled as a constant 4.5 V. The low side gets no gate
            // voltage, since this layout rectifies with the diode at position 4 rather than a
            // second switch.
            GateVoltageBehaviorHighSide = new SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage.GateVoltageIsFixed(4.5);
            GateVoltageBehaviorLowSide = new SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage.GateVoltageNotAvailable();

            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter taSchematic = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // The value starts at 0 and is passed by ref so the adapter can overwrite it. If the
            // call leaves it null, the int cast on the next line throws InvalidOperationException.
            int? schematicID = 0;
            taSchematic.GetDataByBasePartReference("TPS40222", ref schematicID);
            _SchematicID = (int)schematicID;

            // Runs only after _SchematicID has been assigned from the lookup above.
            LoadSchematicXamlFile();

            // The default design is one channel, prioritises efficiency, uses ceramic input
            // capacitors and switches at 1,250,000 Hz (1.25 MHz) with a 25 percent duty-cycle
            // margin.
            SwitcherPro.BusinessLayer.Design.DesignInput theGenericDesignInputs = new DesignInput (1, //bNumberOfChannels
                                                        DesignPriorities.Efficiency,//prioritiese
                                                        ElementTypes.CapCeramic,//input cap type
                                                        false,//b priority to smallest
                                                        false,//b priotiry to low esr
                                                        false, //b priority to low profile
                                                        true, //b allow seven series cascode
                                                        0.003,  //ripple duty cycle percentage
                                                        true, //bopen drain pgood
                                                        25, //percent duty cycle saftey margin
                                                        1250000, // switching frequency
                                                       ControllerApplicationTypes.Simple, 
                                                       0); //delay stop at 0

            // The channel spec is an input range of 4.5 V to 5.5 V, a 1.0 V output and a 1.2 A
            // minimum load, with the remaining arguments as labelled.
            SwitcherPro.BusinessLayer.Design.DesignInputChannel theFirstChannel = new DesignInputChannel(1.2, //minimum load current
                                                                         4.5, //input voltage min
                                                                         5.5, //input voltage max
                                                                         1.0, //output voltage
                                                                         0.100, //vripple percent
                                                                         2.5, //vin start voltage
                                                                         .024, //rdson
                                                                         .3, //dvout /dt in V/u. from enable to
                                                                         10, //von to vout delay
                                                                         4,  //vstart voltage
                                                                         10, //delay 1
                                                                         30, //delay 2
                                                                         0); //delay 3

            // The channel is stored at index 0, and the finished input set becomes the default
            // specification the design starts from.
            theGenericDesignInputs.SetChannel(0, theFirstChannel);
            this._DesignSpecDefaults = theGenericDesignInputs;
        }
        #endregion - Class Initializations -

        /// <summary>
        /// The role is translated to its socket position through ElementPositions. For example,
        /// ElementRoles.Inductor gives 5, and any role without a case, such as one used only by
        /// other parts, gives -1 so callers can tell it has no socket here.
        /// </summary>
        public override int  GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int positionReturned = -1;
            switch (Role)
            {
                case ElementRoles.Controller:
                    positionReturned = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    positionReturned = (int)ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    positionReturned = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.CapacitorBoot:
                    positionReturned = (int)ElementPositions.CapBoot;
                    break;
                case ElementRoles.DiodeRectifier:
                    positionReturned = (int)ElementPositions.DiodeRectifier;
                    break;
                case ElementRoles.Inductor:
                    positionReturned = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    positionReturned = (int)ElementPositions.CapOutputHighFreq;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    positionReturned = (int)ElementPositions.CapOutputBulk;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    positionReturned = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    positionReturned = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                default:
                    positionReturned = -1;
                    break;
            }
            return positionReturned;
        }
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions theElement;
            try
            {
                // Casting an int to an enum does not check the range, so a value such as 12 passes
                // through unchanged and ends in the default branch below as RoleNotDefined.
                theElement = (ElementPositions)Pos;
            }
            catch (System.Exception)
            {
                return ElementRoles.RoleNotDefined;
            }
            ElementRoles roleToReturn = ElementRoles.RoleNotDefined;
            switch (theElement)
            {
                case ElementPositions.CapBoot:
                    roleToReturn = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapInputBulk:
                    roleToReturn = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    roleToReturn = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    roleToReturn = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    roleToReturn = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.Controller:
                    roleToReturn = ElementRoles.Controller;
                    break;
                case ElementPositions.DiodeRectifier:
                    roleToReturn = ElementRoles.DiodeRectifier;
                    break;
                case ElementPositions.Inductor:
                    roleToReturn = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    roleToReturn = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    roleToReturn = ElementRoles.ResistorCompTopDivider;
                    break;
                default:
                    roleToReturn = ElementRoles.RoleNotDefined;
                    break;
            }
            return roleToReturn;
        }
        /// <summary>
        /// Positions outside 0 to 9 return the literal "NoRefDes". Otherwise the enum member name
        /// is the designator, so position 9 returns "R2".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            if (!Enum.IsDefined(typeof(DefaultRefDes), Position))
                return "NoRefDes";

            return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        #region - Location Information By Position Functions -

        //This is the Read only controllers, as designated by the new datastrucutures defined in the xaml files.
        // the xaml defines which parts in the layout are completely 'hands off' with respect to the end user.
        public override Array GetElementPositionsEnumerationArray()
        {
            // Enum.GetValues is reached here through the enum type name. It returns the ten
            // ElementPositions values, sorted by their underlying value from Controller to
            // ResDividerOutputBottom.
            return ElementPositions.GetValues(typeof(ElementPositions));
        }
        
        /// <summary>
        /// Only the controller at position 0 is read-only. Every other value, including an
        /// out-of-range one, returns false.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool boolReadOnlyInfo = false;
            if ((ElementPositions)Pos == ElementPositions.Controller)
            {
                boolReadOnlyInfo = true;
            }
            else
            {
                boolReadOnlyInfo = false;
            }
            return boolReadOnlyInfo;
        }

        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions thePos;
            try
            {
                // As in GetRoleByPartPosition, this cast does not fail on out-of-range values. Any
                // position without a case, even 15, therefore reaches the default branch and comes
                // back as Normal rather than NotDefined.
                thePos = (ElementPositions)Pos;
            }
            catch (System.Exception)
            {
                return SocketTypes.NotDefined;
            }
            SocketTypes SocketTypeToReturn = SocketTypes.NotDefined;
            switch (thePos)
            {
                case ElementPositions.CapBoot:
                    SocketTypeToReturn = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    SocketTypeToReturn =  SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    SocketTypeToReturn =  SocketTypes.Compensation;
                    break;
                default:
                    SocketTypeToReturn =  SocketTypes.Normal;
                    break;

            }
            return SocketTypeToReturn;
        }
        #endregion - Location Information By Position Functions -

        /// <summary>
        /// Nothing is computed and success is always reported, because SelectDiodeRectifier uses a
        /// fixed part number and does not read any calculated diode spec.
        /// </summary>
        protected override OperationResult CalculateDiodeSpecForRectifierDiodeSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            return new OperationResult(true, "\nCalculated Spec For Rectifier Diode.");
        }

        /// <summary>
        /// Select the Diode,
        /// </summary>
        /// <param name="theInputSpec"></param>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        protected override OperationResult SelectDiodeRectifier(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            // The diode is always this catalogue part, whatever the input spec or calculations.
            // The lookup must return at least one row, and only the first row is used if there are
            // several.
            string PartNumberToLookup = "RSX501L-20";
            bool bSuccess;
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter taElements = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable partTable = taElements.GetDataByPartNumber(PartNumberToLookup);
            if (partTable.Rows.Count < 1)
            {
                return new OperationResult(false, "Could Not Find RSX501L-20 in the datbase.");
            }
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsRow checkElement = (SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsRow)partTable.Rows[0];
            Diode theSchottky = new Diode();
            // The diode's data is loaded by the row's GUID. A failed load is reported as no diode
            // meeting spec.
            bSuccess = theSchottky.PopulateFromElementID(checkElement.GUID);
            if (!bSuccess)
            {
                return new OperationResult(false, "No Rectifier Diode Met Spec For this Design.");
            }
            theSchottky.Quantity = 1;

            // The diode is placed in the DiodeRectifier socket of the given channel, which is
            // position 4 in this layout.
            this.Channels.setSocketComponent(ChannelNum, ElementRoles.DiodeRectifier, theSchottky);

            return new OperationResult(true, string.Format("Rectifier Diode Selected.\nPN {0} Selected.", theSchottky.PartNumber));
        }

        #region - Selection Of Individual Parts -

        #region - Decoupling Functions -
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult op = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult partSelectionResult;

            #region -Select CapacitorBoot-
            // The boot capacitor target is 33 nF (33 × 10^-9 F) with 10 percent tolerance and a 16
            // V minimum rating.
            double capMiniumCapacitance = 33 * Math.Pow(10, -9);
            ToleranceSpecifications capMinTolerance = ToleranceSpecifications.TenPercent;
            double capMinVoltageRating = 16;
            partSelectionResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, capMiniumCapacitance, 
                                                                    capMinVoltageRating, capMinTolerance);
            if (!partSelectionResult.Success)
            {
                // On failure, the selection result is merged into op and returned at once, so
                // neither the "Boot Cap Selected." nor the completion message is added.
                return (op += partSelectionResult);
            }
            op.AddToUserMessage("Boot Cap Selected.");
            #endregion - Select CapacitorBoot -
            op.AddToUserMessage("Standard Parts Selection Complete.");
            return op;
        }
        #endregion - Decoupling Functions -

        #region - CompensationFuctions -

        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            DesignInputChannel channel = theInputsSpec.GetChannel(ChannelNum);
            Socket theR1;
            double R1Max;
            double R2Max;
            // SetVoltageDividerValues supplies the maximum resistances for both divider resistors.
            // They are stored in the socket targets, along with a 1/16 W rating and 1 percent
            // tolerance, for SelectCompensationComponents and SelectResistorForDividerBottom to
            // read later.
            SetVoltageDividerValues(ChannelNum, out R1Max, out R2Max);
            theR1 = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            theR1.Target.ValueMax = R1Max;
            theR1.Target.WattageMax = Resistor.SixteenthWatt;
            theR1.Target.Tolerance = ToleranceSpecifications.OnePercent;
            Socket theR2;
            theR2 = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            theR2.Target.ValueMax = R2Max;
            theR2.Target.WattageMax = Resistor.SixteenthWatt;
            theR2.Target.Tolerance = ToleranceSpecifications.OnePercent;
            return new OperationResult(true, "\nCompensation Calculation Complete.");
        }

        protected override OperationResult SelectCompensationComponents(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            OperationResult op = new OperationResult(true, "Compensation Components Selection Started.");
            OperationResult sel;

            Socket theR1Socket = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            // R1 is chosen purely from the target values this socket received in
            // CalculateSpecForCompensationSelection, so that method must have run for this channel
            // first.
            sel = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompTopDivider, theR1Socket.Target.ValueMax,
                                                     theR1Socket.Target.WattageMax, theR1Socket.Target.Tolerance);
            if (!sel.Success)
            {
                op.AddToUserMessage("Couldn't select and R1 Resistor from the Database.");
                // The explanatory message is added before the failed result is merged, so it
                // appears ahead of the selector's own messages. R2 is not attempted once R1 has
                // failed.
                return op += sel;
            }

            #region - Establish R2 Specification -
            // R2 is selected through the overridable helper, which reads its spec from the
            // bottom-divider socket target in the same way R1 did.
            sel = SelectResistorForDividerBottom(ChannelNum, theInputSpec);
            if (!sel.Success)
            {
                op.AddToUserMessage("Couldn't select and R2 Resistor from the Database.");
                return op += sel;
            }
            #endregion - Establish R2 Specification -
            op.AddToUserMessage("Compensation Components Selected.");

            return op;
        }

        protected override OperationResult SelectResistorForDividerBottom(int ChannelNum, DesignInput theInputSpec)
        {
            Socket theR2Socket = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            // Only the socket target set during the compensation spec step drives this choice.
            return SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompBotDivider, theR2Socket.Target.ValueMax,
                                                         theR2Socket.Target.WattageMax, theR2Socket.Target.Tolerance);
        }

        
        #endregion - CompensationFuctions -
        #endregion - Selection Of Individual Parts -

        #region - Public Overridden Fucntions -

        /// <summary>
        /// The resistor values come from the components already placed in the two divider sockets,
        /// so compensation selection must be done first. The double cast through object throws
        /// InvalidCastException if either socket holds a non-resistor component.
        /// </summary>
        public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref DesignEngine.FrequencyTable FreqTable)
        {
            //clear the table.
            FreqTable.Rows.Clear();
            GainPhaseCalculators.GainPhaseCalculator calc = this.RetrievePopulatedGainPhaseCalculator(this._Controller.ControllerType, ChannelNum);
            calc.R1 = ((Resistor)(object)this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value;
            calc.R2 = ((Resistor)(object)this.Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value;
            //and various values on the relative capacitors if needed. Although on this part we aren't doing that.
            calc.CalcPolesNZeroesInternalComponents();

            // These three columns are set read-only after the calculation, and the remaining
            // columns keep their existing setting.
            FreqTable.Columns["FrequencyType"].ReadOnly = true;
            FreqTable.Columns["Name"].ReadOnly = true;
            FreqTable.Columns["Units"].ReadOnly = true;

            // Success is reported unconditionally once the calculator has run.
            return new OperationResult(true, "Compensation Frequencies Loaded.");
        }
        #endregion - Public Overridden Functions -
    }
}
