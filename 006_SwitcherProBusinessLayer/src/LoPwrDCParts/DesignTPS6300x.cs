//*************************************************************************************
//
// Name: DesignTPS6300x.cs  
//
// Purpose: SwitcherPro Business Logic Layer - Class file to contain all design layer 
// specific methods and properties to run a design for the TPS6300X Parts  
//
//*************************************************************************************
using System;

using System.Globalization;

using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.PartSpecification;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro2008.DataSets;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// Design definition for the TPS6300x buck-boost parts. It fixes seven element positions and
    /// maps them to roles, reference designators and socket types. It loads the schematic and
    /// default inputs. It sizes and selects the feedback resistor pair only when the controller
    /// type is TPS63000.
    /// </summary>
    public class DesignTPS6300x : DesignBuckBoost
    {
        /// <summary>
        /// Zero-based slot indexes of the design's elements. GetPartPositionByRole,
        /// GetRoleByPartPosition and GetSocketTypeByPosition all switch on these values, so
        /// renumbering one entry means changing every switch and DefaultRefDes with it.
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

        // while this looks redundant -> Since there is no element for fsw selection 
        // we just use the C1 reference designator 
        public enum DefaultRefDes //this must match refdes in schematic file.(xaml)
        {
            /// <summary>
            /// Each designator shares its integer value with the ElementPositions entry in the same
            /// slot, so U1 is the controller and C3 is the output bulk capacitor.
            /// GetDefaultRefDesByPosition depends on that parallel numbering.
            /// </summary>
            U1 = 0,
            C1 = 1,
            L1 = 2,
            R1 = 3,           
            R2 = 4,
            C2 = 5,
            C3 = 6
        }

        public DesignTPS6300x() : base()
        {
            // The output bulk capacitor uses a part-specific specification in place of the one the
            // base class sets up.
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorTPS6300x(); //Output Capacitor Override

            //this controller doesn't have plugins to overide the defaults
            GateVoltageBehaviorHighSide = new GateVoltageIsVin(0);
            // Both gate-voltage behaviors are built the same way, with GateVoltageIsVin(0).
            GateVoltageBehaviorLowSide = new GateVoltageIsVin(0);
            CustomMessagesBehavior = new CustomMessagesTPS6300x();

            // The adapter fills schID through the ref parameter. The cast on the next line throws
            // if the lookup leaves it null.
            int? schID = 0;
            new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter().GetDataByBasePartReference("TPS63000", ref schID);
            // _SchematicID is assigned before LoadSchematicXamlFile is called on the next step.
            _SchematicID = (int)schID;

            LoadSchematicXamlFile();

            // These are the default design-wide inputs offered to the user; the per-channel values
            // are added below.
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, true, false, 10, false, 25, 1400000, ControllerApplicationTypes.Simple, 0);

            DesignInputChannel Channel1Spec = new DesignInputChannel(3.3, 3.0, 5.5, 1.0, 0.001, 1.2, 0.1, 0.5, 10, 4, 10, 60, 0);

            // This part has a single channel, so the defaults for that channel go in slot 0.
            _DesignSpecDefaults.SetChannel(0,Channel1Spec);

        }

        //postion is a designer controlled element position , this is the 0 base index for the position of the parts 
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            // Positions do not depend on ChannelNum. Each of the seven roles returns its
            // ElementPositions value, and any other role returns -1.
            int returnvar=-1; //not found returns -1 or false
            switch (Role)
            {
                case ElementRoles.Controller:
                    returnvar = (int)ElementPositions.Controller;
                    break;

                case ElementRoles.CapacitorInHighFreq:
                    returnvar = (int)ElementPositions.CapInputHighFreq;
                    break;

                case ElementRoles.Inductor:
                    returnvar = (int)ElementPositions.Inductor;
                    break;
                
                case ElementRoles.ResistorCompTopDivider:
                    returnvar = (int)ElementPositions.ResDividerOutputTop;
                    break;

                case ElementRoles.ResistorCompBotDivider:
                    returnvar = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                
                case ElementRoles.CapacitorOutHighFreq:
                    returnvar = (int)ElementPositions.CapOutputHighFreq;
                    break;

                case ElementRoles.CapacitorOutBulk:
                    returnvar = (int)ElementPositions.CapOutputBulk;
                    break;

                default:
                    returnvar = -1;
                    break;
            }
            return returnvar;
        }

        //role is part of the CIS architecture itself ,say once by part or not at all (controller)
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            // The cast from int to the enum is not range-checked. A Pos outside 0–6 passes through
            // the switch to the default branch and yields RoleNotDefined.
            ElementPositions myPosition;
            try
            {
                myPosition = (ElementPositions)Pos;
            }
            catch (System.Exception) //if Pos is out of range of the enumeration
            {
                return ElementRoles.RoleNotDefined;

            }

            ElementRoles myReturnvarRole = ElementRoles.RoleNotDefined;


            switch (myPosition)
            {
                case ElementPositions.Controller:
                    myReturnvarRole = ElementRoles.Controller;
                    break;

                case ElementPositions.CapInputHighFreq:
                    myReturnvarRole = ElementRoles.CapacitorInHighFreq;
                    break;

                case ElementPositions.Inductor:
                    myReturnvarRole = ElementRoles.Inductor;
                    break;

                case ElementPositions.ResDividerOutputTop:
                    myReturnvarRole = ElementRoles.ResistorCompTopDivider;
                    break;

                case ElementPositions.ResDividerOutputBottom:
                    myReturnvarRole = ElementRoles.ResistorCompBotDivider;
                    break;

                case ElementPositions.CapOutputHighFreq:
                    myReturnvarRole = ElementRoles.CapacitorOutHighFreq;
                    break;

                case ElementPositions.CapOutputBulk:
                    myReturnvarRole = ElementRoles.CapacitorOutBulk;
                    break;

                default:
                    myReturnvarRole = ElementRoles.RoleNotDefined;
                    break;
            }
            
            return myReturnvarRole;
        }

        public override string GetDefaultRefDesByPosition(int Position)
        {
            // The lookup goes by integer value. Position 3 (ResDividerOutputTop) gives "R1", and
            // position 7 is not defined, so it gives "NoRefDes".
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
                return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
            else
                return "NoRefDes";
        }

        public override System.Array GetElementPositionsEnumerationArray()
        {
            // This returns the seven ElementPositions values, Controller through CapOutputBulk, in
            // numeric order.
            return Enum.GetValues(typeof(ElementPositions));
        }

        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool returnvar = false;
            // Only position 0, the controller, is reported read-only. Every other position,
            // including out-of-range values, returns false.
            ElementPositions myPosition = (ElementPositions)Pos;
            switch (myPosition)
            {
                case ElementPositions.Controller:
                    returnvar = true;
                    break;

                default:
                    returnvar = false;
                    break;
            }
            return returnvar;
        }

        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions myPosition;
            try
            {
                myPosition = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }
            SocketTypes mySocketTypeToReturn = SocketTypes.NotDefined;
            // Only the two divider resistors get special socket types. The bottom resistor is
            // OuputVoltageDivider, the top one is Compensation, and every other position is
            // Normal.
            switch (myPosition)
            {
                case ElementPositions.ResDividerOutputBottom:  //Divider bottom
                    mySocketTypeToReturn = SocketTypes.OuputVoltageDivider;
                    break;

                case ElementPositions.ResDividerOutputTop:  //Compensation top
                    mySocketTypeToReturn = SocketTypes.Compensation;
                    break;

                default:
                    mySocketTypeToReturn = SocketTypes.Normal;
                    break;
            }
            return mySocketTypeToReturn;
        }

        protected override OperationResult CalculateInductorSpecsForInductorSelection(DesignInput theInputSpec, int ChannelNumber, DesignPreference thePrefs)
        {
            // The base calculation must run first, because the scaling below multiplies the limits
            // it has just written.
            OperationResult success = base.CalculateInductorSpecsForInductorSelection(theInputSpec, ChannelNumber, thePrefs);

            //inductor specs for selection needs adjustment no matter which controller is being used.
            Socket IndSock = Channels.getSocket(0, ElementRoles.Inductor);
            // The socket is always taken from channel 0, whatever ChannelNumber is. A base
            // saturation limit of 1.0 A becomes 2.5 A here, and the RMS limit is scaled the same
            // way.
            IndSock.Target.CurrentSatMax = IndSock.Target.CurrentSatMax * 2.5;
            IndSock.Target.CurrentRmsMax = IndSock.Target.CurrentRmsMax * 2.5;
            
            return success;
        }

        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            DesignInputChannel InputChannel = theInputsSpec.GetChannel(ChannelNum);
            DesignChannelCalculation CalculationsForChannel = Channels.getCalculation(ChannelNum);

            // Only the TPS63000 controller type gets a resistor divider. Other types return
            // success without setting any resistor targets.
            if (_Controller.ControllerType == ControllerTypes.TPS63000)
            {
                Socket R2Sock = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                // Both divider resistors are limited to a sixteenth-watt rating.
                R2Sock.Target.WattageMax = Resistor.SixteenthWatt;
                Socket R3Sock = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
                R3Sock.Target.WattageMax = Resistor.SixteenthWatt;

                // The bottom resistor is fixed at 200 kΩ, and the top one is derived from it.
                double mResistorDivBottomValue = 200000;  //per calcHelp
                // Vout is read from _DesignSpecToUse, not from the theInputsSpec parameter.
                double Vout = _DesignSpecToUse.GetChannel(ChannelNum).Vout;
                double Vref = _Controller.Vref;


                // The top resistor is computed from the fixed bottom value, the channel's Vout and
                // the controller's Vref.
                double mResistorDivTopValue = DesignCalculations.CalculateResistorDividerTopResistor(mResistorDivBottomValue, Vout, Vref);

                R3Sock.Target.ValueMax = mResistorDivBottomValue;
                // The computed top value is moved to the next standard value at or above it. The
                // bottom target keeps the exact 200 kΩ.
                R2Sock.Target.ValueMax = DesignCalculations.FindStandardValueResistor(mResistorDivTopValue, StandardValueOptions.FindLargerOrEqual);
                
                return new OperationResult(true, "\nCompensation Calculation Complete.");
            }
            else
            {
                return new OperationResult(true, "\nFixed Output, No External Compensation Needed.");
            }

        }


        protected override OperationResult SelectResistorForDividerBottom(int ChannelNum, DesignInput theInputSpec)
        {
            // Selection of the divider bottom is routed through SelectCompensationComponents with
            // _DesignCalcs. A single call therefore picks both the top and the bottom resistor.
            return SelectCompensationComponents(theInputSpec, ChannelNum, _DesignCalcs);
        }

        protected override OperationResult SelectCompensationComponents(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            OperationResult SelectionResultOverall = new OperationResult(true, "Compensation Components Selection Started.");

            DesignInputChannel InputChannel = theInputSpec.GetChannel(ChannelNum);
            DesignChannelCalculation CalculationsForChannel = Channels.getCalculation(ChannelNum);

            if (_Controller.ControllerType == ControllerTypes.TPS63000)
            {

                //need to check the selection results and return them and log it to whole design object so processors can 
                OperationResult mySelResult = SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorCompTopDivider);
                // A failure stops selection at once. The result that is returned combines the
                // overall message with the failing selection's result.
                if (!mySelResult.Success)
                {
                    SelectionResultOverall.AddToUserMessage("Couldn't select an R2 Resistor from the Database.");
                    return (SelectionResultOverall + mySelResult);
                }

                // The bottom resistor is attempted only after the top resistor has been selected.
                mySelResult = SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorCompBotDivider);
                if (!mySelResult.Success)
                {
                    SelectionResultOverall.AddToUserMessage("Couldn't select and R2 Resistor from the Database.");
                    return (SelectionResultOverall + mySelResult);
                }
            }
            else
            {
                //select an empty R2 resistor 
                Resistor R2_Empty = new Resistor();
                // For controllers other than the TPS63000, both divider roles get the same
                // empty-resistor element with a quantity of 1. The schematic step then treats that
                // as having no external divider.
                R2_Empty.PopulateFromElementID(EmptyElementGUIDs.EmptyResistor);
                R2_Empty.Quantity = 1;
                UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompTopDivider, R2_Empty);
                UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompBotDivider, R2_Empty);
            }

            // This message is reached only when both selections succeeded or the empty branch was
            // taken.
            SelectionResultOverall.AddToUserMessage("Compensation Components Selected.");

            return SelectionResultOverall;

        }

        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            //for extcomp align the pictures
            Resistor r2 = (Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorCompTopDivider);
            // The check uses only the channel-0 top resistor. If it is missing or is the empty
            // resistor, the labels and pictures for both divider roles are removed.
            if ((r2 == null) || (r2.ElementType == ElementTypes.EmptyResistor))
            {
                //no external comp, get rid of it
                //this will work for vout dividers too!
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompBotDivider);
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompTopDivider);

                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompBotDivider);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompTopDivider);

                // The "ExtCompOff" picture is added after the divider pictures are removed.
                // Otherwise "ExtCompOn" is added and the divider drawing is left as it is.
                SchematicElementsAddNewPicture("ExtCompOff");
            }
            else
            {
                //is external comp, do nothing
                SchematicElementsAddNewPicture("ExtCompOn");
            }
        }


        #region DesignCompensationOverrides

        public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref DesignEngine.FrequencyTable FreqTable)
        {
            // This reports success without reading or filling FreqTable.
            return new OperationResult(true, "not needed for internally compensated parts.");
        }
        public override OperationResult SetDesignCompensationComponentsFromComponentTable(int ChannelNum, DesignEngine.ComponentTable CompTable)
        {
            // This reports success and leaves the design's components unchanged.
            return new OperationResult(true, "not needed for internally compensated parts.");
        }

        public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum, DesignEngine.FrequencyTable FreqTable)
        {

            // This reports success without using FreqTable.
            return new OperationResult(true, "not needed for internally compensated parts.");
        }

        #endregion
    }
}
