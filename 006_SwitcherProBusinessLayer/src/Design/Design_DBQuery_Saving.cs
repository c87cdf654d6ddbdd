/*
 * Loads a saved switching-power design from the database into this Design object, and writes its
 * socket-to-element assignments back. RetrieveDesignFromDatabase reads the design row, the
 * per-channel design input rows (through GetDesignInputChannelRowFromDatabase) and the design
 * element rows. It builds the controller first, fills each channel socket by role, reruns the
 * per-channel calculations and rebuilds the schematic handles and labels. The save methods walk
 * the same Channels sockets: one inserts a row per filled socket, and the others update either
 * every row or only the row at one schematic position. Outcomes are reported through
 * OperationResult objects, with database exceptions in the save paths turned into failed results.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.Core;
using SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters;
using System.Resources;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.Design
{
    public partial class Design
    {
        #region Database Query Methods
        /// <summary>
        /// Rebuilds the design for DesignID in a fixed order: design row, design-wide inputs from
        /// channel 0, per-channel inputs, controller, remaining components, internal parts, then
        /// calculations and schematic display data. Each lookup failure returns a false
        /// OperationResult at once, which can leave the object partly loaded. A calculation failure
        /// is different: it stops the channel loop, but the schematic handles are still rebuilt and
        /// the failure is recorded as a design message before returning.
        /// </summary>
        protected OperationResult RetrieveDesignFromDatabase(int DesignID)
        {
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.DesignsTableAdapter _DesignsAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.DesignsTableAdapter();
            SwitcherPro2008.DataSets.Core.DesignDataSet.DesignsDataTable _Designs = new SwitcherPro2008.DataSets.Core.DesignDataSet.DesignsDataTable();
            // GetDataByID returns its own table, so the empty table created above is replaced;
            // zero rows means no design has this ID.
            _Designs = _DesignsAdapter.GetDataByID(DesignID);

            if (_Designs.Rows.Count == 0)
            {
                return new OperationResult(false, "The design was not found in the database.");
            }
            else
            {
                // ID and SchematicID are tested with IsNull first because typed DataSet row
                // properties throw on DBNull; _DesignID and _SchematicID are assigned only when
                // the column holds a value.
                if (_Designs[0].IsNull("ID"))
                {
                    return new OperationResult(false, "The design has no ID.");
                }
                else
                {
                    _DesignID = _Designs[0].ID;
                }

                if (_Designs[0].IsNull("SchematicID"))
                {
                    return new OperationResult(false, "The schematic for this design has no ID.");
                }
                else
                {
                    _SchematicID = _Designs[0].SchematicID;
                }
            }
            OperationResult returnResult;
            SwitcherPro2008.DataSets.DesignInputDataSet.DesignInputsRow DIR;

            // Design-wide settings (application type, priority, phase count and option flags) are
            // read from the channel 0 input row only; the per-channel loop below reads channel 0
            // again along with the other channels.
            returnResult = GetDesignInputChannelRowFromDatabase((int)_DesignID, 0, out DIR);
            if (!returnResult.Success)
            {
                return returnResult;
            }

            // ControllerApplicationType and DesignPriority take the _DesignSpecDefaults value when
            // the column is null, whereas the optional fields that follow are left null.
            if (DIR.IsNull("ControllerApplicationTypeID"))
            {

                this._DesignSpecUserInput.ControllerApplicationType = _DesignSpecDefaults.ControllerApplicationType;

            }
            else
            {
                this._DesignSpecUserInput.ControllerApplicationType = (BusinessLayer.Enumerations.ControllerApplicationTypes)DIR.ControllerApplicationTypeID;
            }

            if (DIR.IsNull("DesignPriority"))
            {
                this._DesignSpecUserInput.DesignPriority = _DesignSpecDefaults.DesignPriority;
            }
            else
            {
                this._DesignSpecUserInput.DesignPriority = (BusinessLayer.Enumerations.DesignPriorities)DIR.DesignPriority;
            }

            if (DIR.IsNull("FrequencySwitching"))
            {
                this._DesignSpecUserInput.FrequencySwitching = null;
            }
            else
            {
                this._DesignSpecUserInput.FrequencySwitching = DIR.FrequencySwitching;
            }

            if (DIR.IsNull("HeightMax"))
            {
                this._DesignSpecUserInput.HeightMax = null;
            }
            else
            {
                this._DesignSpecUserInput.HeightMax = DIR.HeightMax;
            }

            if (DIR.IsNull("InternalSoftStart"))
            {
                this._DesignSpecUserInput.InternalSoftStart = null;
            }
            else
            {
                this._DesignSpecUserInput.InternalSoftStart = DIR.InternalSoftStart;
            }

            if (DIR.IsNull("InternalUVLO"))
            {
                this._DesignSpecUserInput.InternalUVLO = null;
            }
            else
            {
                this._DesignSpecUserInput.InternalUVLO = DIR.InternalUVLO;
            }

            if (DIR.IsNull("OutputCapacitorType"))
            {
                this._DesignSpecUserInput.OutputCapacitorTypes = null;
            }
            else
            {
                this._DesignSpecUserInput.OutputCapacitorTypes = (BusinessLayer.Enumerations.ElementTypes)DIR.OutputCapacitorType;
            }

            if (DIR.IsNull("SoftStartTime"))
            {
                this._DesignSpecUserInput.SoftStartTime = null;
            }
            else
            {
                this._DesignSpecUserInput.SoftStartTime = DIR.SoftStartTime;
            }


            if (DIR.IsNull("SurfaceMountOnly"))
            {
                this._DesignSpecUserInput.SurfaceMountOnly = null;
            }
            else
            {
                this._DesignSpecUserInput.SurfaceMountOnly = DIR.SurfaceMountOnly;
            }

            if (DIR.IsNull("SynchronousSwitchingOnly"))
            {
                this._DesignSpecUserInput.SynchronousSwitchingOnly = null;
            }
            else
            {
                this._DesignSpecUserInput.SynchronousSwitchingOnly = DIR.SynchronousSwitchingOnly;
            }

            if (DIR.IsNull("UseSheildedInductorOnly"))
            {

                this._DesignSpecUserInput.UseSheildedInductorOnly = null;

            }
            else
            {
                this._DesignSpecUserInput.UseSheildedInductorOnly = DIR.UseSheildedInductorOnly;
            }

            // NumberOfPhases falls back to 1 rather than null, and it must be set before the
            // channel loop because IoutMax is divided by it there.
            if (DIR.IsNull("NumberOfPhases"))
            {
                this._DesignSpecUserInput.NumberOfPhases = 1;

            }
            else
            {
                this._DesignSpecUserInput.NumberOfPhases = DIR.NumberOfPhases;
            }



            DesignInputChannelNullable _DIC;
            // One DesignInputChannelNullable is built per channel, from 0 up to
            // GetDefualtNumberOfChannels() minus one, and stored with SetChannel; a missing input
            // row for any channel aborts the whole load.
            for (int I = 0; I < GetDefualtNumberOfChannels(); I++)
            {
                _DIC = new DesignInputChannelNullable();

                returnResult = GetDesignInputChannelRowFromDatabase((int)_DesignID, I, out DIR);
                if (!returnResult.Success)
                {
                    return returnResult;
                }

                if (DIR.IsNull("DCMThreshold"))
                {
                    _DIC.DCMThreshold = null;
                }
                else
                {
                    _DIC.DCMThreshold = DIR.DCMThreshold;
                }

                if (DIR.IsNull("GainMarginMin"))
                {
                    _DIC.GainMarginMin = null;
                }
                else
                {
                    _DIC.GainMarginMin = DIR.GainMarginMin;
                }

                if (DIR.IsNull("IoutCurrentLimit"))
                {
                    _DIC.IoutCurrentLimit = null;
                }
                else
                {
                    _DIC.IoutCurrentLimit = DIR.IoutCurrentLimit;
                }

                if (DIR.IsNull("IoutMax"))
                {
                    _DIC.IoutMax = null;

                }
                else
                {
                    _DIC.IoutMax = DIR.IoutMax;

                    // The stored IoutMax is divided across the phases: 20 with NumberOfPhases 4
                    // gives 5 per phase, while a single phase keeps the value unchanged.
                    if (_DesignSpecUserInput.NumberOfPhases > 1)
                    {
                        _DIC.IoutMax = _DIC.IoutMax / _DesignSpecUserInput.NumberOfPhases;
                    }

                }

                if (DIR.IsNull("IoutMin"))
                {
                    _DIC.IoutMin = null;
                }
                else
                {
                    _DIC.IoutMin = DIR.IoutMin;
                }

                if (DIR.IsNull("PhaseMarginMin"))
                {
                    _DIC.PhaseMarginMin = null;
                }
                else
                {
                    _DIC.PhaseMarginMin = DIR.PhaseMarginMin;
                }

                if (DIR.IsNull("TransientStepVoltageMax"))
                {
                    _DIC.TransientStepVoltageMax = null;
                }
                else
                {
                    _DIC.TransientStepVoltageMax = DIR.TransientStepVoltageMax;
                }

                if (DIR.IsNull("VinMax"))
                {
                    _DIC.VinMax = null;
                }
                else
                {
                    _DIC.VinMax = DIR.VinMax;
                }

                if (DIR.IsNull("VinMin"))
                {
                    _DIC.VinMin = null;
                }
                else
                {
                    _DIC.VinMin = DIR.VinMin;
                }

                if (DIR.IsNull("VinRipple"))
                {
                    _DIC.VinRipple = null;
                }
                else
                {
                    _DIC.VinRipple = DIR.VinRipple;
                }

                if (DIR.IsNull("VoRipple"))
                {
                    _DIC.VoRipple = null;
                }
                else
                {
                    _DIC.VoRipple = DIR.VoRipple;
                }

                if (DIR.IsNull("Vout"))
                {
                    _DIC.Vout = null;
                }
                else
                {
                    _DIC.Vout = DIR.Vout;
                }

                if (DIR.IsNull("WorstCaseTransientStep"))
                {
                    _DIC.WorstCaseTransientStep = null;
                }
                else
                {
                    _DIC.WorstCaseTransientStep = DIR.WorstCaseTransientStep;
                }

                _DesignSpecUserInput.SetChannel(I, _DIC);
            }

            //Retrieve the list of element ID's from the design.
            DesignElementsTableAdapter _DesignElementsAdapter = new DesignElementsTableAdapter();
            SwitcherPro2008.DataSets.Core.DesignElementDataSet.DesignElementsDataTable _DBElements = new SwitcherPro2008.DataSets.Core.DesignElementDataSet.DesignElementsDataTable();
            _DBElements = _DesignElementsAdapter.GetData(DesignID);

            // The element table is cached under a key such as Design_42_ElementTable, with an
            // absolute expiry 5 seconds from now and no sliding expiration. It is inserted before
            // the empty check, so an empty table is cached as well; the invariant culture keeps
            // the digits of the key in a fixed format.
            string key = "Design_" + DesignID.ToString(CultureInfo.InvariantCulture) + "_ElementTable";
            HttpRuntime.Cache.Insert(key, _DBElements, null,
  DateTime.UtcNow.AddSeconds(5), System.Web.Caching.Cache.NoSlidingExpiration);

            if (_DBElements.Rows.Count == 0)
            {
                return new OperationResult(false, "No elements were found for this design");
            }
            //We need to populate a controller right here. It's needed to populate the design channels.
            int pos;
            // The controller's schematic position for channel 0 is found by role and matched
            // against ElementPosition in the loaded rows; if several rows match, only the first is
            // used.
            pos = this.GetPartPositionByRole(0, ElementRoles.Controller);
            string selectString = "ElementPosition =" + pos.ToString(CultureInfo.InvariantCulture);
            SwitcherPro2008.DataSets.Core.DesignElementDataSet.DesignElementsRow[] _Rows = (SwitcherPro2008.DataSets.Core.DesignElementDataSet.DesignElementsRow[])_DBElements.Select(selectString);
            if (_Rows.Length == 0)
            {
                return new OperationResult(false, "No controller was found for this design");

            }
            Controller newController = new Controller();

            bool controllerFound = newController.PopulateFromElementID(_Rows[0].ElementGUID);
            // The controller's quantity is forced to 1 whatever the stored row holds, and this is
            // set before the found check.
            newController.Quantity = 1;

            if (!controllerFound)
            {
                return new OperationResult(false, "Controller not found in the database.");
            }
            // This must run before the role loop below, which writes components into Channels by
            // channel and role.
            this.PopulateSocketsInDesignChannels(newController);



            Element newElement;
            // Every ElementRoles value is tried for every channel, and a position of -1 is skipped
            // as a role with no socket in that channel.
            Array myEnumArray = Enum.GetValues(typeof(ElementRoles));

            Guid? elementID = null;
            int elementQty;
            bool partLocked,
                partHidden,
                partReadOnlySocket;
            string partRefDes;

            ElementTypes EType;

            int schemPos;
            //Need to do this for each channel.
            for (int chanNo = 0; chanNo < GetDefualtNumberOfChannels(); chanNo++)
            {
                foreach (object role in myEnumArray)
                {
                    schemPos = this.GetPartPositionByRole(chanNo, (ElementRoles)role);
                    if (schemPos != -1)
                    {
                        // Only elementID is used from this lookup; when no element is stored at
                        // the position, elementID has no value and that socket is not set here.
                        Element.GetElementIDAndQtyFromDesignPosition((int)this.DesignID, schemPos, out elementID, out elementQty, out partLocked, out partRefDes, out partHidden, out partReadOnlySocket);

                        if (elementID.HasValue)
                        {
                            EType = Element.GetElementTypeByID((Guid)elementID);

                            // Maps the stored element type to the class that loads it, so Virtual,
                            // Empty, Open and Internal variants share the class of their real
                            // part. Invalid and any type not listed give null, which ends the load
                            // with an error naming the role.
                            switch (EType)
                            {
                                case ElementTypes.Invalid:
                                    newElement = null;
                                    break;

                                case ElementTypes.VirtualCapacitor:
                                case ElementTypes.CapAluminum:
                                case ElementTypes.CapCeramic:
                                case ElementTypes.CapPolymerAluminum:
                                case ElementTypes.EmptyCapacitor:
                                case ElementTypes.Electrolytic:
                                    newElement = new Capacitor();
                                    break;

                                case ElementTypes.Controller:
                                    newElement = new Controller();
                                    break;

                                case ElementTypes.Diode:
                                case ElementTypes.EmptyDiode:
                                    newElement = new Diode();
                                    break;

                                case ElementTypes.Inductor:
                                    newElement = new Inductor();
                                    break;

                                case ElementTypes.MosFET:
                                case ElementTypes.InternalMosFET:
                                case ElementTypes.EmptyMosFET:
                                    newElement = new MosFET();
                                    break;

                                case ElementTypes.EmptyResistor:
                                case ElementTypes.VirtualResistor:
                                case ElementTypes.OpenResistor:
                                    newElement = new Resistor();
                                    break;
                                case ElementTypes.OptionalLine:
                                    newElement = new OptionalLine();
                                    break;
                                default:
                                    newElement = null;
                                    break;
                            }

                            if (newElement != null)
                            {
                                // The position is looked up again with the same channel and role,
                                // so it matches schemPos; the element loads its own data from that
                                // design position before it is placed in the socket.
                                newElement.PopulateFromDesignPosition(this.DesignID.Value, this.GetPartPositionByRole(chanNo, (ElementRoles)role));
                                Channels.setSocketComponent(chanNo, (ElementRoles)role, newElement);
                            }
                            else
                            {
                                return new OperationResult(false, "Retrieving design from database failed because element role " + ((ElementRoles)role) + " had no type of element specified for it.");
                            }
                        }
                    }
                }
            }
            //Since the controller has already been populated, it is safe to try these for an internal FET
            if (_Controller.MosFETInternalHighSide)
            {
                MosFET tempFET;
                for (int I = 0; I < GetDefualtNumberOfChannels(); I++)
                {
                    // This runs after the role loop, so for each channel the internal high-side
                    // MOSFET replaces whatever the stored rows put in that socket; a null lookup
                    // for any channel aborts the load.
                    tempFET = this.GetInternalMosfetByChannelAndRole(I, ElementRoles.MosFETHighSide);
                    if (tempFET == null)
                    {
                        return new OperationResult(false, "The controller specifies an internal high-side MOSFET that is not available in the database. ");
                    }
                    Channels.getSocket(I, ElementRoles.MosFETHighSide).Component = tempFET;
                }
            }

            if (_Controller.MosFETInternalLowSide)
            {
                MosFET tempFET;
                for (int I = 0; I < GetDefualtNumberOfChannels(); I++)
                {
                    // The low-side sockets are overridden in the same way, and a missing internal
                    // low-side part on any channel aborts the load.
                    tempFET = this.GetInternalMosfetByChannelAndRole(I, ElementRoles.MosFETLowSide);
                    if (tempFET == null)
                    {
                        return new OperationResult(false, "The controller specifies an internal low-side MOSFET that is not available in the database. ");
                    }
                    Channels.getSocket(I, ElementRoles.MosFETLowSide).Component = tempFET;
                }
            }


            if (HasInternalInductor)
            {
                int channelNum = 0;
                // An internal inductor is chosen through SelectInductor for channel 0 only, with
                // null passed for the other two arguments.
                this.SelectInductor(null, channelNum, null);
            }

            /* Load the Controller Role data into the DesignInput */

            int chanNo2 = 0;
            // Channel 0 user input is adjusted before it is merged with _DesignSpecDefaults into
            // _DesignSpecToUse, which every channel's calculations below read.
            this.DesignInputAdjustments(chanNo2, this._DesignSpecUserInput);

            this._DesignSpecToUse = this._DesignSpecUserInput.GetNonNullVersion(this._DesignSpecDefaults);

            OperationResult _Result;


            _Result = new OperationResult();
            // Each channel is first pre-calculated from _DesignSpecToUse and then updated. The
            // first failure appends a user message and breaks the loop, so later channels are not
            // calculated; with zero channels, the default-constructed result is what gets checked
            // afterwards.
            for (int CurrentChanNo = 0; CurrentChanNo < this.Channels.Count; CurrentChanNo++)
            {
                _Result = this.PreCalculate_Basic_Design_Information_For_Part_Selection(_DesignSpecToUse, CurrentChanNo);
                if (!_Result.Success)
                {
                    _Result.AddToUserMessage("Failed to finish basic calculations after loading design.");
                    break;
                }

                _Result = Update_Basic_Design_Calculations(CurrentChanNo, true, false); //DesignInputAdjustments must be called before this 
                if (!_Result.Success)
                {
                    _Result.AddToUserMessage("Failed to finish updating calculations after loading design.");
                    break;
                }

            }



            // Schematic handles and labels are rebuilt whether or not the calculations succeeded.
            this.PopulateSchematicHandlesFromDatabase();


            // On failure, the existing design messages are replaced by a single error carrying the
            // accumulated user message. On success, the returned result is replaced by a fresh
            // success message, so messages from the calculation results are not passed back.
            if (!_Result.Success)
            {
                this._DesignMessages.ClearAll();
                this._DesignMessages.Add(new DesignMessage(_Result.UserMessage, DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.General, 0));
            }
            else
            {

                _Result = new OperationResult(true, "Design successfully retrieved from database. All calculations succeeded.");

            }


            return _Result;
        }

        /// <summary>
        /// Rebuilds SchematicHandles and SchematicNameValueLabels from the current socket contents,
        /// one handle and one label per filled socket, skipping positions whose role is
        /// RoleNotDefined and OptionalLine elements. Both lists are cleared first, so calling this
        /// again does not duplicate entries.
        /// </summary>
        private void PopulateSchematicHandlesFromDatabase()
        {
            //Populate the schematic handles and display information
            SchematicHandles.Clear();
            SchematicNameValueLabels.Clear();

            SchematicHandle _SchematicHandle;
            Element _Element;
            ElementRoles _Role;
            List<Socket> _SocketList = this.Channels.getSockets();
            SchematicNameValueLabel _SchematicNameValueLabel;
            string _Value;

            foreach (Socket _Socket in _SocketList)
            {
                if (_Socket.Component != null)
                {
                    _Role = this.GetRoleByPartPosition(_Socket.Position);

                    if (_Role == ElementRoles.RoleNotDefined)
                    {
                        continue;
                    }

                    _Element = _Socket.Component;
                    if (_Element.ElementType == ElementTypes.OptionalLine)
                    {
                        continue;
                    }

                    _SchematicHandle = new SchematicHandle();
                    _SchematicHandle.DesignID = (int)DesignID;
                    _SchematicHandle.ElementPosition = _Socket.Position;
                    _SchematicHandle.ElementType = (int)_Element.ElementType;
                    _SchematicHandle.SocketType = (int)this.GetSocketTypeByPosition(_Socket.Position);
                    _SchematicHandle.ToolTip_HTML = _Element.ToolTip_HTML;
                    SchematicHandles.Add(_SchematicHandle);

                    _SchematicNameValueLabel = new SchematicNameValueLabel();
                    _SchematicNameValueLabel.Name = new BaseLabel(_Element.RefDes);
                    _Value = "";
                    // The label value depends on the element type: capacitors, inductors and
                    // virtual resistors are formatted with their unit, discrete parts show their
                    // part number, and placeholder types show Open or Short. Any type not listed
                    // keeps an empty string.
                    switch (_Element.ElementType)
                    {
                        case ElementTypes.VirtualCapacitor:
                        case ElementTypes.CapAluminum:
                        case ElementTypes.CapCeramic:
                        case ElementTypes.CapPolymerAluminum:
                        case ElementTypes.Electrolytic:
                            double _ptemp = ((Capacitor)_Element).Value;
                            // The number is written with the invariant culture, so the formatter
                            // receives a period as the decimal separator regardless of the
                            // server's culture.
                            _Value = Mathematics.Formatter.ConvertToUserFriendlyValue(_ptemp.ToString(CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Farads);
                            break;
                        case ElementTypes.Controller:
                        case ElementTypes.MosFET:
                        case ElementTypes.Diode:
                        case ElementTypes.InternalMosFET:
                            _Value = _Element.PartNumber;
                            break;
                        case ElementTypes.Inductor:
                            double _temp = ((Inductor)_Element).Value;
                            _Value = Mathematics.Formatter.ConvertToUserFriendlyValue(_temp.ToString(CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Henrys);
                            break;
                        case ElementTypes.VirtualResistor:
                            _Value = Mathematics.Formatter.ConvertToUserFriendlyValue(((Resistor)_Element).Value.ToString(CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Ohms);
                            break;
                        case ElementTypes.EmptyCapacitor:
                        case ElementTypes.EmptyMosFET:
                        case ElementTypes.EmptyDiode:
                        case ElementTypes.OpenResistor:
                            _Value = "Open";
                            break;
                        case ElementTypes.EmptyResistor:
                            _Value = "Short";
                            break;
                    }
                    // A quantity above 1 adds a count prefix: a quantity of 3 gives 3x followed by
                    // a space and the formatted value, and an empty value becomes just that
                    // prefix.
                    if (_Element.Quantity > 1)
                    {
                        _Value = _Element.Quantity + "x " + _Value;
                    }
                    _SchematicNameValueLabel.Value = new BaseLabel(_Value);
                    _SchematicNameValueLabel.SocketNumber = _Socket.Position;


                    SchematicNameValueLabels.Add(_SchematicNameValueLabel);


                }

            }
        }

        /// <summary>
        /// Returns the design input row for one zero-based channel through DIR, which is null on
        /// every failure path. With a single row, only channel 0 is accepted. With several rows,
        /// the row is chosen by its ChannelNo column: three rows and channel 2 select ChannelNo =
        /// 2, while channel 3 fails the count check before any select.
        /// </summary>
        protected OperationResult GetDesignInputChannelRowFromDatabase(int ID, int ChannelNumZeroBased, out SwitcherPro2008.DataSets.DesignInputDataSet.DesignInputsRow DIR)
        {
            SwitcherPro2008.DataSets.DesignInputDataSetTableAdapters.DesignInputsTableAdapter _DesignInputsAdapter = new SwitcherPro2008.DataSets.DesignInputDataSetTableAdapters.DesignInputsTableAdapter();
            SwitcherPro2008.DataSets.DesignInputDataSet.DesignInputsDataTable _DesignInputs = new SwitcherPro2008.DataSets.DesignInputDataSet.DesignInputsDataTable();
            _DesignInputsAdapter.Fill(_DesignInputs, DesignID);

            if (_DesignInputs.Rows.Count == 0)
            {
                DIR = null;
                return new OperationResult(false, "The design inputs were not found in the database.");
            }
            else
            {
                if (_DesignInputs.Rows.Count == 1)
                {
                    if (ChannelNumZeroBased > 0)
                    {
                        DIR = null;
                        return new OperationResult(false, "There is only one input channel in this design and it is channel zero");
                    }
                    else
                    {
                        DIR = (SwitcherPro2008.DataSets.DesignInputDataSet.DesignInputsRow)_DesignInputs.Rows[0];
                        return new OperationResult(true, "success");
                    }
                }
                else
                {
                    // Only the first row's ChannelNo is tested for null before the rows are
                    // treated as numbered channels.
                    if (_DesignInputs[0].IsNull("ChannelNo"))
                    {
                        DIR = null;
                        return new OperationResult(false, "There is more than one design input channel in this design but the ChannelNo field is null, unable to determine which input is which.");
                    }
                    else
                    {
                        //We know there is more than one and they are valid
                        if (_DesignInputs.Rows.Count > ChannelNumZeroBased)
                        {
                            // A row count above the channel number does not guarantee a row with
                            // that ChannelNo, so an empty select still returns a failure.
                            SwitcherPro2008.DataSets.DesignInputDataSet.DesignInputsRow[] _Rows = (SwitcherPro2008.DataSets.DesignInputDataSet.DesignInputsRow[])_DesignInputs.Select("ChannelNo =" + ChannelNumZeroBased);
                            if (_Rows.Length == 0)
                            {
                                DIR = null;
                                return new OperationResult(false, "The design input for channel 0 was not found in the database.");
                            }
                            else
                            {
                                DIR = _Rows[0];
                                return new OperationResult(true, "success");
                            }
                        }
                        else
                        {
                            DIR = null;
                            return new OperationResult(false, "The design input channel record you need is greater than the collection of Design input records.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts one DesignElements row for each socket that has a component and a non-negative
        /// position. The first insert that throws stops the loop and returns a failure naming the
        /// position, and rows inserted before it stay in the table.
        /// </summary>
        protected virtual OperationResult SaveNewDesignElementsToDesignElementXRefTable()
        {
            SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters.DesignElementsTableAdapter _Adapter = new DesignElementsTableAdapter();
            List<Socket> _Sockets = this.Channels.getSockets();
            foreach (Socket _Socket in _Sockets)
            {

                if ((_Socket.Component != null) && (_Socket.Position >= 0))
                {
                    try
                    {
                        // The stored ref des is the position's default, not the component's own
                        // RefDes, and it is cut to its first 10 characters; a 12-character default
                        // keeps only characters 1 to 10.
                        string refdes = this.GetDefaultRefDesByPosition(_Socket.Position);
                        if (refdes.Length > 10)
                        {
                            refdes = refdes.Substring(0, 10);
                        }

                        // GUID, quantity, lock and visibility come from the component, while
                        // socket type and read-only information are looked up on the design by
                        // position.
                        _Adapter.Insert(
                            this.DesignID,
                            _Socket.Component.GUID,
                            _Socket.Position,
                            (byte)_Socket.Component.Quantity,
                            refdes,
                            _Socket.Component.isLocked,
                            _Socket.Component.isVisible,
                            (byte)this.GetSocketTypeByPosition(_Socket.Position),
                            this.GetSocketReadOnlyInfoByPosition(_Socket.Position));
                    }
                    catch (Exception)
                    {

                        return new OperationResult(false, "\nFailed to save an element reference to the database for position " + _Socket.Position);
                    }
                }
            }
            return new OperationResult(true, "All element references saved To DesignXRef table.");
        }

        /// <summary>
        /// Updates the stored row of every filled socket with a non-negative position, using the
        /// design ID. A component without a RefDes first gets its position's default in memory,
        /// even on a socket with a negative position that is not written. The first update that
        /// throws stops the loop with a failure naming the position.
        /// </summary>
        protected virtual OperationResult SaveUpdateDesignElementsInDesignElementXRefTable()
        {
            SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters.DesignElementsTableAdapter _Adapter = new DesignElementsTableAdapter();
            List<Socket> _Sockets = this.Channels.getSockets();
            foreach (Socket _Socket in _Sockets)
            {
                if (_Socket.Component != null)
                {
                    if (string.IsNullOrEmpty(_Socket.Component.RefDes))
                    {
                        _Socket.Component.RefDes = this.GetDefaultRefDesByPosition(_Socket.Position);
                    }
                    if (_Socket.Position >= 0)
                    {
                        try
                        {
                            _Adapter.UpdateDesignElementByDesignID(
                                this.DesignID,
                                _Socket.Component.GUID,
                                _Socket.Position,
                                (byte)_Socket.Component.Quantity,
                                _Socket.Component.RefDes,
                                _Socket.Component.isLocked,
                                _Socket.Component.isVisible,
                                (byte)this.GetSocketTypeByPosition(_Socket.Position),
                                this.GetSocketReadOnlyInfoByPosition(_Socket.Position));
                        }
                        catch (Exception)
                        {

                            return new OperationResult(false, "\nFailed to save an element reference to the database for position " + _Socket.Position);
                        }
                    }
                }
            }
            return new OperationResult(true, "All element references updated in DesignXRef table.");
        }

        /// <summary>
        /// Works like the parameterless overload but writes only the socket whose Position equals
        /// schematicPosition, while every other filled socket still gets a missing RefDes filled in
        /// memory. If no socket matches, nothing is written and success is still returned.
        /// </summary>
        protected virtual OperationResult SaveUpdateDesignElementsInDesignElementXRefTable(int schematicPosition)
        {
            SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters.DesignElementsTableAdapter _Adapter = new DesignElementsTableAdapter();
            List<Socket> _Sockets = this.Channels.getSockets();
            foreach (Socket _Socket in _Sockets)
            {
                if (_Socket.Component != null)
                {
                    if (string.IsNullOrEmpty(_Socket.Component.RefDes))
                    {
                        _Socket.Component.RefDes = this.GetDefaultRefDesByPosition(_Socket.Position);
                    }

                    try
                    {
                        if (_Socket.Position == schematicPosition)
                        {
                            _Adapter.UpdateDesignElementByDesignID(
                                this.DesignID,
                                _Socket.Component.GUID,
                                _Socket.Position,
                                (byte)_Socket.Component.Quantity,
                                _Socket.Component.RefDes,
                                _Socket.Component.isLocked,
                                _Socket.Component.isVisible,
                                (byte)this.GetSocketTypeByPosition(_Socket.Position),
                                this.GetSocketReadOnlyInfoByPosition(_Socket.Position));
                        }
                    }
                    catch (Exception)
                    {

                        return new OperationResult(false, "\nFailed to save an element reference to the database for position " + _Socket.Position);
                    }
                }
            }
            return new OperationResult(true, "All element references updated in DesignXRef table.");
        }

        #endregion Database Query Methods
    }
}
