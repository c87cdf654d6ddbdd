/*
 * Defines the buck-boost design for the TPS6303x controllers. It maps seven fixed element
 * positions to design roles, default reference designators and socket kinds. It adjusts inductor
 * ratings after the base calculation and sizes a feedback resistor divider only when the
 * controller type is TPS63030. Other controller types get empty placeholder resistors instead. The
 * constructor fixes the gate-voltage behaviors, looks up the schematic row for "TPS63030", loads
 * that schematic and builds a one-channel default spec. The schematic overlay then shows
 * "ExtCompOn" or "ExtCompOff" depending on whether a real top divider resistor was placed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;

using System.Windows.Markup;

using System.Drawing.Imaging;

using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.CustomMessages;

using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;


namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS6303x: SwitcherPro.BusinessLayer.Design.DesignBuckBoost
    {
        #region enum
        /// <summary>
        /// Slot indices for the seven parts, numbered 0 to 6 with no gaps; the int form of these
        /// values is what the position-based overrides receive.
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0,
            CapInputHighFreq = 1,
            Inductor = 2,
            ResDividerOutputTop = 3,
            ResDividerOutputBottom = 4,
            CapOutputHighFreq = 5,
            CapOutputBulk = 6
        }
        /// <summary>
        /// Each designator shares its value with an ElementPositions member, so casting a position
        /// to this enum and calling ToString yields the designator name; for example, position 3
        /// (ResDividerOutputTop) gives "R1".
        /// </summary>
        public enum DefaultRefDes
        {
            U1 = (int)ElementPositions.Controller,
            C1 = (int)ElementPositions.CapInputHighFreq,
            L1 = (int)ElementPositions.Inductor,
            R1 = (int)ElementPositions.ResDividerOutputTop,
            R2 = (int)ElementPositions.ResDividerOutputBottom,
            C2 = (int)ElementPositions.CapOutputHighFreq,
            C3 = (int)ElementPositions.CapOutputBulk,
        }

        #endregion

        #region constructor

        /// <summary>
        /// Sets up behaviors, schematic and default inputs once; none of this depends on a later
        /// calculation.
        /// </summary>
        public DesignTPS6303x()
            : base()
        {

            // The bulk output capacitor uses the general output-capacitor specification.
            this.PartSpecificationCapacitorOutputBulk = new BusinessLayer.PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorGeneral();
            //these don't change so they are assigned here instead of during the calculations timespan.
            this.GateVoltageBehaviorHighSide = new AnalogCalculations.GateVoltage.GateVoltageIsVin(0);
            // Both the high-side and low-side gate voltage follow Vin, built with the same
            // argument.
            this.GateVoltageBehaviorLowSide = new AnalogCalculations.GateVoltage.GateVoltageIsVin(0);
            this.CustomMessagesBehavior = new CustomMessagesTPS6300x();
                                    
            // The schematic ID is looked up by the base part "TPS63030" for every controller in
            // this class, and it is assigned before the schematic load that follows.
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter TA = new SchematicsTableAdapter();
            int? n = 0;
            TA.GetDataByBasePartReference("TPS63030", ref n);
            // n starts at 0 and is passed by ref; if the adapter leaves it null, reading n.Value
            // throws InvalidOperationException and construction fails.
            this._SchematicID = n.Value;
            
            //Load schematic attributes and element Locations, but don't alter them.
            LoadSchematicXamlFile();            

            //Create default spec dataset
            _DesignSpecDefaults = new DesignInput(
                1, DesignPriorities.Efficiency, ElementTypes.CapCeramic,
                false, true, true, false,
                10, false, 25, 2400000,
                ControllerApplicationTypes.Simple,
                    0.0);
            
            //sample inputs for channel 0
            DesignInputChannel InputChannel0 = new DesignInputChannel(
                3.3, 3, 5.5,//vin typ and min max,
                1.0, .001, 1.2,//vout min typ max,
                .1, .5, //Imout min, Imout Max 
                10, 4, //Tset and Toperate
                10, 60, 0.0);

            
            // The default spec only fills channel 0.
            _DesignSpecDefaults.SetChannel(0, InputChannel0);

        }

        #endregion

        #region Design Methods

        #region  role and element methods
        /// <summary>
        /// Inverse of GetRoleByPartPosition for the seven roles listed; any other role returns -1,
        /// so callers must check for a negative position before indexing.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            
            int c = -1;

            switch (Role)
            {
                
                case ElementRoles.Controller:
                    c = (int)(ElementPositions.Controller);
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    c = (int)(ElementPositions.CapInputHighFreq);
                    break;
                case ElementRoles.Inductor:
                    c = (int)(ElementPositions.Inductor);
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    c = (int)(ElementPositions.ResDividerOutputTop);
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    c = (int)(ElementPositions.ResDividerOutputBottom);
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    c = (int)(ElementPositions.CapOutputHighFreq);
                    break;
                case ElementRoles.CapacitorOutBulk:
                    c = (int)(ElementPositions.CapOutputBulk);
                    break;

                default:
                    c = -1;
                    break;
            }
            return c;
        }
        /// <summary>
        /// Casting an int to an enum does not throw in C#, so an out-of-range Pos such as 9 casts
        /// without error, reaches the default branch and returns RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            
            ElementPositions thispos;
            try
            {
                thispos = (ElementPositions)Pos;
            }
            catch (Exception ex)
            {
                return ElementRoles.RoleNotDefined;
            }

            ElementRoles theRole = ElementRoles.RoleNotDefined;
            switch (thispos)
            {
                case ElementPositions.Controller:
                    theRole = ElementRoles.Controller;
                    break;
                case ElementPositions.CapInputHighFreq:
                    theRole = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.Inductor:
                    theRole = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    theRole = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    theRole = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    theRole = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    theRole = ElementRoles.CapacitorOutBulk;
                    break;
                default:
                    theRole = ElementRoles.RoleNotDefined;
                    break;

            }
            return theRole;

        }
        /// <summary>
        /// IsDefined checks the raw int against DefaultRefDes values; for example, 2 returns "L1"
        /// and 7 returns "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            bool want_to_try_parse = System.Enum.IsDefined(typeof(DesignTPS6303x.DefaultRefDes), Position);

            if (want_to_try_parse)
            {
                return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                return "NoRefDes";
            }


            

        }
        /// <summary>
        /// Enum.GetValues returns the seven positions sorted by value, from Controller (0) to
        /// CapOutputBulk (6).
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }
        /// <summary>
        /// Only the controller socket (position 0) is read-only; every other int, including
        /// undefined ones, returns false.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool rtn = false;
            ElementPositions pos = (ElementPositions)Pos;
            if (pos == ElementPositions.Controller)
            {
                rtn = true;
            }
            else
            {
                rtn = false;
            }
            return rtn;
        }
        /// <summary>
        /// Only the two divider resistors get special socket kinds; the top divider is typed
        /// Compensation and the bottom is typed OuputVoltageDivider.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {

            ElementPositions thepos;
            try
            {
                thepos = (ElementPositions)Pos;
            }
            catch (Exception ex)
            {
                return SocketTypes.NotDefined;
            }

            SocketTypes theRole = SocketTypes.NotDefined;
            switch (thepos)
            {
                case ElementPositions.ResDividerOutputBottom:
                    theRole = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    theRole = SocketTypes.Compensation;
                    break;
                // Undefined positions also land here after the cast and come back as Normal, not
                // NotDefined.
                default:
                    theRole = SocketTypes.Normal;
                    break;

            }
            return theRole;

        }

        #endregion

        #region calculation and selection methods
        /// <summary>
        /// Runs the base inductor calculation first, then widens its current targets on the result.
        /// </summary>
        protected override OperationResult CalculateInductorSpecsForInductorSelection(DesignInput theInputSpec, int ChannelNumber, DesignPreference thePrefs)
        {
 	        OperationResult ret = base.CalculateInductorSpecsForInductorSelection ( theInputSpec, ChannelNumber, thePrefs);

            //TPS63030 ONLY - Set Current Sat Rating, due to variable LIR
            //Subclass Hook to modify what's set in the base calculation.
            Socket lsocket = this.Channels.getSocket(0,ElementRoles.Inductor);
            // The socket is always taken from channel 0, whatever ChannelNumber is. Saturation and
            // RMS maxima are both multiplied by 1.5, so a base 1.0 A limit becomes 1.5 A. The
            // scaling runs even when ret reports failure, and ret is returned unchanged.
            lsocket.Target.CurrentSatMax = lsocket.Target.CurrentSatMax * 1.5;
            lsocket.Target.CurrentRmsMax = lsocket.Target.CurrentRmsMax * 1.5;

            return ret;
        }

        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            DesignInputChannel theInputs = theInputsSpec.GetChannel(ChannelNum);
            DesignChannelCalculation theCalc = this.Channels.getCalculation(ChannelNum);


            // Only the TPS63030 controller type gets external divider specs; any other type
            // returns success without touching the sockets.
            if (_Controller.ControllerType == ControllerTypes.TPS63030)
            {
                Socket socketCompensation_R2 = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                // Both divider resistors are capped at a sixteenth-watt rating.
                socketCompensation_R2.Target.WattageMax = Resistor.SixteenthWatt;

                
                Socket socketCompensation_R1 = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
                socketCompensation_R1.Target.WattageMax = Resistor.SixteenthWatt;

                //TPS63030 specific design settings.
                //fixed resistor to defined value.
                //The output feedback as a voltage divider.
                double UserR1Value = 100000.0;//100kOhm
                // Vout is read from _DesignSpecToUse, not from the theInputsSpec argument; Vref
                // comes from the selected controller.
                double Vout = _DesignSpecToUse.GetChannel(ChannelNum).Vout;
                double Vref = _Controller.Vref;
                // The bottom resistor is held at 100 kΩ, and the top value is derived from it
                // together with Vout and Vref.
                double R2DesignValue = DesignCalculations.CalculateResistorDividerTopResistor(UserR1Value, Vout, Vref);

                socketCompensation_R1.Target.ValueMax = UserR1Value;
                // The computed top value is rounded to a standard resistor value no larger than
                // the calculated one; the bottom resistor keeps exactly 100 kΩ.
                socketCompensation_R2.Target.ValueMax = DesignCalculations.FindStandardValueResistor(R2DesignValue,
                    StandardValueOptions.FindSmallerOrEqual);

                // Both result messages begin with a newline, so they print on a new line when
                // appended to earlier messages.
                return new OperationResult(true, "\nCompensation Calculation Complete.");
            }
            else
            {
                //not needed for fixed output
                return new OperationResult(true, "\nFixed Output, No External Compensation Needed.");
            }


        }
        protected override OperationResult SelectCompensationComponents(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
                        
            // The result starts as success and collects messages; a failed sub-selection is merged
            // into it with the + operator.
            OperationResult or = new OperationResult(true, "Compensation Components Selection Started.");

            DesignInputChannel theInputs = theInputSpec.GetChannel(ChannelNum);
            DesignChannelCalculation theCalc = this.Channels.getCalculation(ChannelNum);
            

            if (_Controller.ControllerType == ControllerTypes.TPS63030)
            {
                //external compensation components needed.
                OperationResult ors = this.SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorCompTopDivider);
                // A failed top-resistor selection returns at once, so the bottom resistor is not
                // attempted.
                if (ors.Success == false)
                {
                    or.AddToUserMessage("Couldn't select an R2 Resistor from the Database.");
                    return or = or + ors;
                }
                ors = this.SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorCompBotDivider);
                
                if (ors.Success == false)
                {
                    or.AddToUserMessage("Couldn't select and R2 Resistor from the Database.");
                    return or = or + ors;
                }
            }
            else
            {
                //Set the defualt empty for clean up
                SwitcherPro.BusinessLayer.Design.Resistor CompUnselected = new Design.Resistor();
                // The placeholder is filled from the empty-resistor element ID with quantity 1.
                // The same instance is handed to both divider roles, which clears any earlier
                // selection for that controller type.
                CompUnselected.PopulateFromElementID(EmptyElementGUIDs.EmptyResistor);
                CompUnselected.Quantity = 1;
                this.UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompTopDivider, CompUnselected);
                this.UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompBotDivider, CompUnselected);
                
            }
            
            or.AddToUserMessage("Compensation Components Selected.");
            return or;
        }

        /// <summary>
        /// Chooses the compensation overlay from channel 0's top divider component. The direct cast
        /// throws InvalidCastException if that socket holds a non-Resistor component.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels ( )
        {
            //add schematic overlay elements that change based on specific parts cal -> design
            //check to see if external cal or not.
            SwitcherPro.BusinessLayer.Design.Resistor R2 = (SwitcherPro.BusinessLayer.Design.Resistor)this.Channels.getSocketComponent(0, ElementRoles.ResistorCompTopDivider);
            
            // A missing top resistor or an empty placeholder counts as no external divider. In
            // that case the name/value labels and pictures of both divider roles are removed
            // before the "ExtCompOff" picture is added.
            if (R2 == null || R2.ElementType == ElementTypes.EmptyResistor)
            {
                this.SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompBotDivider);
                this.SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompTopDivider);

                this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompBotDivider);
                this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompTopDivider);
                //external compensation is off.
                this.SchematicElementsAddNewPicture("ExtCompOff");
            }
            else
            {
                //external compensation components needed.
                this.SchematicElementsAddNewPicture("ExtCompOn");
            }

        }

        /// <summary>
        /// Returns success without reading the channel or assigning FreqTable, so the caller's
        /// table stays as passed in.
        /// </summary>
        public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref DesignEngine.FrequencyTable FreqTable)
        {
            
 	        return new OperationResult(true, "not needed for internally compensated parts.");
            
        }
        /// <summary>
        /// Ignores the component table and returns success; no compensation components are changed.
        /// </summary>
        public override OperationResult SetDesignCompensationComponentsFromComponentTable(int ChannelNum, DesignEngine.ComponentTable CompTable)
        {
 	        return new OperationResult(true, "not needed for internally compensated parts.");
        }
        /// <summary>
        /// Ignores the frequency table and returns success; no compensation components are changed.
        /// </summary>
        public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum, DesignEngine.FrequencyTable FreqTable)
        {

 	        return new OperationResult(true, "not needed for internally compensated parts.");
        }


        #endregion
        #endregion



    }
}
