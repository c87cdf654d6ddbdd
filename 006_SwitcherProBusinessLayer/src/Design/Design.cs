using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Xml;
using System.Data;
using System.Globalization;

using SwitcherPro2008.DataSets.Core;
using InductorDataSet = SwitcherPro2008.DataSets.Core.InductorDataSet;
using SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.InductorDataSetTableAdapters;

using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentSwitch;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentRectifier;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInductor;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentOutputCapacitor;
using SwitcherPro.BusinessLayer.AnalogCalculations.OutputVoltageRipple;
using SwitcherPro.BusinessLayer.AnalogCalculations.DutyCycle;


namespace SwitcherPro.BusinessLayer.Design
{
    public partial class Design
    {

        #region Fields

        protected System.Nullable<int> _DesignID = new int?();

        protected DesignInputNullable _DesignSpecUserInput;
        protected DesignInput _DesignSpecToUse;
        protected DesignInput _DesignSpecDefaults;
        private string _schematicName = string.Empty;
        public DesignOperationMode _DesignMode;
        protected DesignMessages _DesignMessages;
        protected CustomMessages.ICustomMessages CustomMessagesBehavior;

        public ElementChannels Channels;

        protected List<SchematicNameValueLabel> SchematicNameValueLabels;
        protected List<SchematicPictureElement> SchematicPictureElements;
        protected List<SchematicHandle> SchematicHandles;
        protected XmlDocument _SchematicFile;

        protected DesignPreference _DesignPref;
        protected DesignOutput _designOutput;

        protected DesignCalculations _DesignCalcs;

        protected AnalogCalculations.InductorPeakToPeak.IInductorPeakToPeakCalculation IlppCalculation;
        protected IRMSCurrentSwitchCalculation RMSSwitchCalculation;
        protected IRMSCurrentRectifierCalculation RMSRectifierCalculation;
        protected IRMSCurrentCapacitorOutputCalculation RMSCurrentCapacitorOutputCalculation;
        protected IRMSCurrentInductorCalculation RMSCurrentInductorCalculation;
        protected IOutputRippleVoltageCalculation OutputRippleVoltageCalculation;
        protected IDutyCycleCalculation DutyCycleCalculation;
        protected AnalogCalculations.RMSCurrentInputCapacitor.IRMSCurrentCapacitorInputCalculation RMSCurrentCapacitorInputCalculation;
        protected PartSpecification.CapacitorSpec.IPartSpecificationCapacitor PartSpecificationCapacitorOutputBulk;
        protected AnalogCalculations.AdjustableSwitchingFrequency.ISwitchingFrequencyAdjustment FrequencyAdjustment;

        public AnalogCalculations.GateVoltage.IGateVoltageCalculation GateVoltageBehaviorHighSide;
        public AnalogCalculations.GateVoltage.IGateVoltageCalculation GateVoltageBehaviorLowSide;
        public AnalogCalculations.DiodeLoss.IDiodeLossCalculation DiodeLosses;
        protected LoopResponse.LoopModelingDataObjects.PowerStageControllerProperties _powerStageControllerProperties;
        public Dictionary<LoopResponse.CmtBehaviorFactory.CmtBehaviorType, LoopResponse.CmtBehaviorFactory.CmtBlockName> CmtConfiguration;

        System.Nullable<double> _ResistorDividerTopValueDefault;
        System.Nullable<double> _ResistorDividerBotValueDefault;

        protected Socket _InternalRsenseResistor;

        public BehaviorDebug.LogicDebug Logic_Debug;

        protected int _SchematicID;
        protected double _GateChargeUpperFETSpec;
        protected double _GateChargeLowerFETSpec;
        protected double _KagrSpec;

        protected bool _NetListSupported;

        protected List<XmlNode> SchematicTextLabels;


        #endregion

        #region Properties

        public System.Nullable<int> DesignID
        {
            get { return _DesignID; }
        }

        public List<SchematicHandle> SchematicHotSpots
        {
            get { return SchematicHandles; }
        }

        protected Controller _Controller
        {
            get { return (Controller)Channels.getSocketComponent(0, ElementRoles.Controller); }
        }

        public System.Nullable<double> ResistorDividerTopValueDefault
        {
            get { return _ResistorDividerTopValueDefault; }
            set
            {
                // Negative values are ignored and the previous default is kept; null clears the
                // default.
                if ((value >= 0) && (value != null))
                {
                    this._ResistorDividerTopValueDefault = value;
                }
                else if (value == null)
                {
                    _ResistorDividerTopValueDefault = null;
                }
            }
        }

        public System.Nullable<double> ResistorDividerBotValueDefault
        {
            get { return _ResistorDividerBotValueDefault; }
            set
            {
                if ((value >= 0) && (value != null))
                {
                    this._ResistorDividerBotValueDefault = value;
                }
                else if (value == null)
                {
                    _ResistorDividerBotValueDefault = null;
                }
            }
        }

        public int SchematicID
        {
            get { return _SchematicID; }
        }

        public double GateChargeUpperFetSpec
        {
            get { return _GateChargeUpperFETSpec; }
        }

        public double GateChargeLowerFETSpec
        {
            get { return _GateChargeLowerFETSpec; }
        }

        public double KagrSpec
        {
            get
            {
                // A zero value means it is unset and falls back to 0.2. This also means 0 itself
                // can never be returned.
                if (_KagrSpec == 0)
                {
                    _KagrSpec = 0.2;
                }
                return _KagrSpec;
            }
        }		

        public bool NetListSupported
        {
            get { return _NetListSupported; }
        }

        public string SchematicName
        {
            get { return _schematicName; }
            set
            {
                // Null and empty are both stored as string.Empty, so the getter never returns
                // null.
                if (!String.IsNullOrEmpty(value))
                {
                    _schematicName = value;
                }
                else
                {
                    _schematicName = string.Empty;
                }

            }
        }

        public System.Drawing.Bitmap SchematicBitmap
        {
            get { return _schematicBitmap; }
        }
        System.Drawing.Bitmap _schematicBitmap;

        #endregion


        #region Constructors

        public Design()
        {
            _DesignCalcs = new DesignCalculations();

            // Both the input spec and the channels are sized from the same default channel count,
            // so channel indexes match between them.
            _DesignSpecUserInput = new DesignInputNullable(GetDefualtNumberOfChannels());  // so that the input spec is not empty initially...

            Channels = new ElementChannels(GetDefualtNumberOfChannels());

            SchematicHandles = new List<SchematicHandle>();
            SchematicPictureElements = new List<SchematicPictureElement>();
            SchematicNameValueLabels = new List<SchematicNameValueLabel>();
            SchematicTextLabels = new List<XmlNode>();
            _DesignMessages = new DesignMessages();
            _NetListSupported = false;
            Logic_Debug = new BehaviorDebug.LogicDebug();
            ResistorDividerBotValueDefault = null;
            // The top divider default is 10 kOhm and the bottom one starts unset.
            ResistorDividerTopValueDefault = 1.0E+04;

            CustomMessagesBehavior = new CustomMessages.CustomMessagesNotPresent();
            CmtConfiguration = new Dictionary<LoopResponse.CmtBehaviorFactory.CmtBehaviorType, LoopResponse.CmtBehaviorFactory.CmtBlockName>();

        }
        #endregion

        #region Methods

        /// <summary>
        /// Replaces the component in the socket at a position and carries the old RefDes over when
        /// the new element's RefDes is null or empty. If there is no socket, nothing happens and no
        /// error is reported.
        /// </summary>
        protected void UpdateElementByPosition(int Position, Element theElement)
        {
            Socket s = Channels.getSocket(Position);

            if (s == null)
            {
                // there is not socket with this element role in this controller
            }
            else
            {
                Element origE = s.Component;

                if (origE != null)
                {
                    // preserve the RefDes that was previously used for this component...
                    if (theElement.RefDes == null)
                    {
                        theElement.RefDes = origE.RefDes;
                    }
                    else
                    {
                        if (theElement.RefDes == "")
                        {
                            theElement.RefDes = origE.RefDes;
                        }
                    }
                }
                s.Component = theElement;
            }
        }

        /// <summary>
        /// Same RefDes rule as UpdateElementByPosition, but a missing role socket is reported as a
        /// failed result instead of being ignored.
        /// </summary>
        protected OperationResult UpdateElementByRole(int Channel, ElementRoles Role, Element theElement)
        {
            OperationResult retVal = new OperationResult(true, "");
            Socket s = Channels.getSocket(Channel, Role);

            if (s == null)
            {
                retVal.Success = false;
                retVal.UserMessage = "Failure in UpdateElementByRole. ElementRole " + Role.ToString() + " is not part of this controller.";
                // there is not socket with this element role in this controller
            }
            else
            {
                Element origE = s.Component;

                if (origE != null)
                {
                    // preserve the RefDes that was previously used for this component...
                    if (theElement.RefDes == null)
                    {
                        theElement.RefDes = origE.RefDes;
                    }
                    else
                    {
                        if (theElement.RefDes == "")
                        {
                            theElement.RefDes = origE.RefDes;
                        }
                    }
                }

                // set the new elemnt into the socket
                s.Component = theElement;
            }

            return retVal;

        }

        protected OperationResult SelectResistorGenericForRole(int ChannelNum, ElementRoles theRole)
        {
            Socket s = Channels.getSocket(ChannelNum, theRole);

            if (s == null)
            {
                return new OperationResult(true, "Resistor for " + theRole.ToString() + " role not needed.");
            }
            else
            {
                // An open resistor that is already placed is kept open: it is placed again and the
                // target is never checked.
                if (s.Component != null && s.Component.ElementType == ElementTypes.OpenResistor)
                {
                    SelectOpenResitorForRole(ChannelNum, theRole);
                    return new OperationResult(true, "Open resistor selected");
                }

                if (s.Target.IsNeeded)
                {
                    // The wattage rating is recomputed when it is missing or below the expected
                    // dissipation, so the chosen part can carry WattageMax.
                    if (s.Target.WattageRatingTarget <= 0 || s.Target.WattageMax > s.Target.WattageRatingTarget)
                    {
                        s.Target.WattageRatingTarget = Resistor.FindReasonableWattageRatingForWattage(s.Target.WattageMax);
                    }

                    SelectVirtualResistorForRole(ChannelNum, theRole, s.Target.ValueMax, s.Target.WattageRatingTarget, s.Target.Tolerance);

                    return new OperationResult(true, "Resistor for " + theRole.ToString() + " role selected.");

                }
                else
                {
                    SelectEmptyResitorForRole(ChannelNum, theRole);
                    return new OperationResult(true, "Resistor for " + theRole.ToString() + " role left empty.");
                }
            }
        }

        protected OperationResult SelectCapacitorGenericForRole(int ChannelNum, ElementRoles theRole)
        {
            Socket s = Channels.getSocket(ChannelNum, theRole);

            if (s == null)
            {
                return new OperationResult(true, "Capacitor for " + theRole.ToString() + " role not needed.");
            }
            else
            {

                // The voltage rating is at least the maximum voltage seen, even if the target
                // rating was set lower.
                double voltageRating = s.Target.VoltageRatingTarget;
                if (voltageRating < s.Target.VoltageMax)
                { voltageRating = s.Target.VoltageMax; }

                if (s.Target.IsNeeded)
                {
                    SelectVirtualCapacitorForRole(ChannelNum, theRole, s.Target.ValueMax, voltageRating, s.Target.Tolerance);
                    return new OperationResult(true, "Capacitor for " + theRole.ToString() + " role Selected.");
                }
                else
                {
                    SelectEmptyCapacitorForRole(ChannelNum, theRole);
                    return new OperationResult(true, "Capacitor for " + theRole.ToString() + " role left empty.");
                }
            }

        }

        public OperationResult SelectVirtualCapacitorForRole(int ChannelNum, ElementRoles theRole, double CapValue, double CapVoltage, ToleranceSpecifications CapTol)
        {
            Capacitor theC;
            OperationResult retVal = new OperationResult();

            retVal = DesignEngine._SelectVirtualCapacitor(CapValue, CapVoltage, CapTol, out theC, true);

            // When no virtual part can be made, the socket is emptied so that an earlier part does
            // not stay in place.
            if (!retVal.Success)
            {
                SelectEmptyCapacitorForRole(ChannelNum, theRole);
                return retVal;
            }

            OperationResult updateR = UpdateElementByRole(ChannelNum, theRole, theC);
            if (updateR.Success)
            {
                updateR.UserMessage = "update succeeded.";
            }

            return updateR;
        }


        public OperationResult SelectVirtualResistorForRole(int ChannelNum, ElementRoles theRole, double ResValue, double ResWattage, ToleranceSpecifications ResTol)
        {
            Resistor theR;
            OperationResult retVal = new OperationResult();

            // Requests under 1/16 W are rounded up to Resistor.SixteenthWatt, which sets the
            // smallest rating that is ever asked for.
            if (ResWattage < Resistor.SixteenthWatt)
            { ResWattage = Resistor.SixteenthWatt; }

            retVal = DesignEngine._SelectVirtualResistor(ResValue, ResWattage, ResTol, out theR);

            if (!retVal.Success)
            {
                SelectEmptyResitorForRole(ChannelNum, theRole);
                return retVal;
            }

            return UpdateElementByRole(ChannelNum, theRole, theR);

        }

        public OperationResult SelectEmptyResitorForRole(int ChannelNum, ElementRoles theRole)
        {
            OperationResult retVal = new OperationResult();
            Resistor theR = new Resistor();

            retVal.Success = theR.PopulateFromElementID(EmptyElementGUIDs.EmptyResistor);

            if (retVal.Success)
            {
                retVal = UpdateElementByRole(ChannelNum, theRole, theR);
            }

            return retVal;
        }

        public OperationResult SelectEmptyCapacitorForRole(int ChannelNum, ElementRoles theRole)
        {
            OperationResult retVal = new OperationResult();
            Capacitor theC = new Capacitor();

            retVal.Success = theC.PopulateFromElementID(EmptyElementGUIDs.EmptyCapacitor);

            if (retVal.Success)
            {
                retVal = UpdateElementByRole(ChannelNum, theRole, theC);
            }

            return retVal;



        }

        public OperationResult SelectOpenResitorForRole(int channelNumber, ElementRoles openResistorRole)
        {
            OperationResult retVal = new OperationResult();
            Resistor theR = new Resistor();

            retVal.Success = theR.PopulateFromElementID(EmptyElementGUIDs.OpenResistor);

            // The socket is updated whether or not populating the element worked. The result from
            // the update is discarded, so only the populate result is returned.
            UpdateElementByRole(channelNumber, openResistorRole, theR);

            return retVal;
        }

        public void GetLowSideResitanceForChannel(int channelNum, out double resistanceAtVinMin, out double resistanceAtVinMax)
        {
            Socket s = Channels.getSocket(channelNum, ElementRoles.MosFETLowSide);
            // In non-synchronous designs the rectifier diode socket supplies the low-side
            // resistance instead of the low-side FET.
            Socket rectifierSocket = Channels.getSocket(channelNum, ElementRoles.DiodeRectifier);

            if (_DesignCalcs.IsSynchronous)
            {
                if (s != null)
                {
                    resistanceAtVinMin = s.ActualCalulatedWithVinMin.Resistance;
                    resistanceAtVinMax = s.ActualCalulatedWithVinMax.Resistance;
                }
                else
                {
                    resistanceAtVinMin = 0.0d;
                    resistanceAtVinMax = 0.0d;
                }
            }
            else
            {
                if (rectifierSocket != null)
                {
                    resistanceAtVinMin = rectifierSocket.ActualCalulatedWithVinMin.Resistance;
                    resistanceAtVinMax = rectifierSocket.ActualCalulatedWithVinMax.Resistance;
                }
                else
                {
                    resistanceAtVinMin = 0.0d;
                    resistanceAtVinMax = 0.0d;
                }
            }

            // A missing or zero resistance falls back to 10 mOhm, so later calculations never get
            // zero.
            if (resistanceAtVinMax <= 0)
            {
                resistanceAtVinMax = 0.010;
            }

            if (resistanceAtVinMin <= 0)
            {
                resistanceAtVinMin = 0.010;
            }
        }


        /// <summary>
        /// This method calculates all inductor specifications.
        /// Note that it only modifies the "Target" values of the inductor socket.
        /// </summary>
        /// <param name="theInputSpec"></param>
        /// <returns></returns>
        protected virtual OperationResult CalculateInductorSpecsForInductorSelection(DesignInput theInputSpec, int ChannelNumber, DesignPreference thePrefs)
        {
            DesignInputChannel inputChannel = theInputSpec.GetChannel(ChannelNumber);

            Socket s = Channels.getSocket(ChannelNumber, ElementRoles.Inductor);

            // determine if there is an inductor in this controller(pwm stage / chanel)
            // if not, this operation cannot be performed.  In this case, return an OperationResult object so indicating.
            if (s == null)
            {
                return new OperationResult(false, "Unable to select an inductor because no inductor socket was found in this design!");
            }

            // calculate the target inductor value....
            double inductorMinStandard = CalculateInductorTargetValue(ChannelNumber, inputChannel.IoutMax);

            // if the minimum calculation had an error calculating a standard value, "-1" indicates no standard value found,
            // and OperationResult message will be set to false and return it...
            if (inductorMinStandard == -1)
            {

                OperationResult retVal = new OperationResult();
                retVal.Success = false;

                if (inputChannel.IoutMax < 0.1)
                {
                    retVal.AddToUserMessage("Iout Max of less than " + 0.1 + " is too low, and is causing problems calculating the minimum inductor value for this design.");
                }
                else
                {
                    retVal.AddToUserMessage("Error finding a standard value for inductor value = " + string.Format("{0:0.000000}", (inductorMinStandard * 1.0E+06)) + " uH.");
                }
                return retVal;
            }

            // ValueMin is raised to the controller minimum, and ValueMax then becomes at least
            // ValueMin. This keeps the range valid even when the controller's maximum is below the
            // computed minimum.
            s.Target.ValueMin = inductorMinStandard;
            // this is the maximum standard value in which we are interested...
            s.Target.ValueMax = _Controller.InductanceMax;

            // if the min is less than the controller minimum, use the controller minimum
            if (s.Target.ValueMin < _Controller.InductanceMin)
            {
                s.Target.ValueMin = _Controller.InductanceMin;
            }

            // if the max is less than min, make max = min
            if (s.Target.ValueMax < s.Target.ValueMin)
            {
                s.Target.ValueMax = s.Target.ValueMin;
            }

            // calculate specs for inductor selection...
            // use the RMS current at maximum input voltage.
            double rmsCurrentForInductor = CalculateRMSCurrentForInductorVinMax(ChannelNumber);

            // set rms current for this Inductor
            rmsCurrentForInductor = RMSCurrentInductorCalculation.CalculateInductorRMSRatingBuffer(rmsCurrentForInductor, inputChannel.IoutMax);
            s.Target.CurrentRmsMax = rmsCurrentForInductor;

            // calculate saturation current for Inductor
            double saturationCurrentForInductor = RMSCurrentInductorCalculation.CalculateInductorSATRating(inputChannel.IoutMax, s.ActualCalulatedWithVinMax.PeakToPeakCurrent);
            saturationCurrentForInductor = RMSCurrentInductorCalculation.CalculateInductorSATRatingBuffer(saturationCurrentForInductor);
            // set saturation current for this Inductor
            s.Target.CurrentSatMax = saturationCurrentForInductor;

            return new OperationResult(true, string.Format("\nCalculated Specs for Inductor are:\nInductor Value = {0}" +
                ", RMS Current Rating = {1}", Formatter.ConvertToUserFriendlyValue(inductorMinStandard.ToString(CultureInfo.InvariantCulture), ElementTypes.Inductor),
                Formatter.ConvertToUserFriendlyValue(rmsCurrentForInductor.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps)));
        }

        /// <summary>
        /// This method calculates the correct RMS value of current for the Inductor.
        /// Note that this should use the _DesignSpecToUse spec and 
        /// make sure any calculations resulting from it have been performed 
        /// prior to calling this method.
        /// </summary>
        /// <returns></returns>
        protected virtual double CalculateRMSCurrentForInductorVinMax(int ChannelNum)
        {
            return RMSCurrentInductorCalculation.CalculateRMSCurrentForInductorVinMax(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
            
        }

        /// <summary>
        /// This method calculates the correct RMS value of current for the Inductor.
        /// Note that this should use the _DesignSpecToUse spec and 
        /// make sure any calculations resulting from it have been performed 
        /// prior to calling this method.
        /// </summary>
        /// <returns></returns>
        protected virtual double CalculateRMSCurrentForInductorVinMin(int ChannelNum)
        {
            return RMSCurrentInductorCalculation.CalculateRMSCurrentForInductorVinMin(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
        }

        /// <summary>
        /// Calculates RMS Rectifier Current for VinMin
        /// Note that this should use the _DesignSpecToUse spec and 
        /// make sure any calculations resulting from it have been performed 
        /// prior to calling this method.
        /// </summary>
        /// <returns></returns>
        protected virtual double CalculateRMSCurrentRectifierVinMin(int ChannelNum)
        {
            return RMSRectifierCalculation.CalculateRMSCurrentRectifierVinMin(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
        }

        /// <summary>
        /// Calculates RMS Rectifier Current for VinMax
        /// Note that this should use the _DesignSpecToUse spec and 
        /// make sure any calculations resulting from it have been performed 
        /// prior to calling this method.
        /// </summary>
        /// <returns></returns>
        protected virtual double CalculateRMSCurrentRectifierVinMax(int ChannelNum)
        {
            return RMSRectifierCalculation.CalculateRMSCurrentRectifierVinMax(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
        }

        /// <summary>
        /// Calculates RMS Switch Current for VinMin
        /// Note that this should use the _DesignSpecToUse spec and 
        /// make sure any calculations resulting from it have been performed 
        /// prior to calling this method.
        /// </summary>
        /// <returns></returns>
        protected virtual double CalculateRMSCurrentSwitchVinMin(int ChannelNum)
        {
            return RMSSwitchCalculation.CalculateRMSCurrentSwitchVinMin(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
        }

        /// <summary>
        /// Calculates RMS Switch Current for VinMax
        /// Note that this should use the _DesignSpecToUse spec and 
        /// make sure any calculations resulting from it have been performed 
        /// prior to calling this method.
        /// </summary>
        /// <returns></returns>
        protected virtual double CalculateRMSCurrentSwitchVinMax(int ChannelNum)
        {
            return RMSSwitchCalculation.CalculateRMSCurrentSwitchVinMax(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
        }

        /// <summary>
        /// Derived designs must override this; the base version always throws. The caller treats a
        /// return of -1 as failure.
        /// </summary>
        protected virtual double CalculateInductorTargetValue(int ChannelNum, double IoutToUse)
        {
            throw new Exception("the method or operation is not implemented.");
        }

        /// <summary>
        /// At the point of calling this method, the "Target" values are assumed
        /// to indicate the proper value range for inductor selection.
        /// 
        /// The method CalculateInductorSpecsForInductorSelection calculates
        /// the correct inductor target for selection.
        /// 
        /// </summary>
        /// <returns></returns>
        protected virtual OperationResult SelectInductor(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            // Relies on CalculateInductorSpecsForInductorSelection having set the Target limits
            // first. There is no null check on the socket, so a design with no inductor socket
            // throws here.
            double miminumInductance, maxInductance, rmsCurrentReQ, rmsCurrentMaxMultiple;
            double SATCurrentReq, SATCurrentMaxMultiple;

            Socket s = Channels.getSocket(ChannelNum, ElementRoles.Inductor);

            // set target values for Inductance....
            miminumInductance = s.Target.ValueMin;
            maxInductance = s.Target.ValueMax;

            // set RMS and SAT current requirements...
            double headRoomFactor = 1.0d;

            // some other soft transient requirements for Boost
            double maxMultipleFactor = 1.5;
            // Boost designs ask for 35% more headroom and a wider window. For example, 2 A RMS
            // needs 2.7 A, with an upper bound of 2.7 * 1.75 = 4.725 A.
            if (_Controller.Topology == ControllerTopologies.Boost)
            {
                headRoomFactor = 1.35;
                maxMultipleFactor = 1.75;
            }

            rmsCurrentReQ = s.Target.CurrentRmsMax * headRoomFactor;
            rmsCurrentMaxMultiple = rmsCurrentReQ * maxMultipleFactor;
            SATCurrentReq = s.Target.CurrentSatMax * headRoomFactor;
            SATCurrentMaxMultiple = SATCurrentReq * maxMultipleFactor;

            // In the event that we will be breaking some of the known requirements (which may happen when
            // we try to select an inductor for a rate low current, for instance 22uH at 0.05A.)
            // Breaking the requirements will be some combination of size of inductor, and transient capability.
            // We are going to retry the database query with more relaxed spec requirements.  This will be bounded
            // so that the second pass query does not break any IC, interface, or ESR requirements.
            if (rmsCurrentReQ < 0.5 || SATCurrentReq < 0.5)
            {
                rmsCurrentReQ = Math.Max(rmsCurrentReQ, 0.75);
                rmsCurrentMaxMultiple = Math.Max(rmsCurrentMaxMultiple, 1.5);
                SATCurrentReq = Math.Max(SATCurrentReq, 0.75);
                SATCurrentMaxMultiple = Math.Max(SATCurrentMaxMultiple, 1.5);
            }

            // set height from design requirements
            System.Nullable<Int16> heightReq = new System.Nullable<Int16>((Int16)theInputSpec.HeightMax);

            InductorDataSet.InductorViewDataTable theData = new InductorDataSet.InductorViewDataTable();
            InductorViewTableAdapter theAdapter = new InductorViewTableAdapter();

            // First database query: an exact value match (both value arguments are the minimum
            // inductance), with RMS and SAT ratings between the requirement and its multiple,
            // capped at the design's maximum height. Each later pass only widens the window; it
            // never lowers the required minimum current.
            theData = theAdapter.GetDataByValueAndRmsAndSATandHeightAndRegion(new System.Nullable<decimal>((decimal)miminumInductance),
                new System.Nullable<decimal>((decimal)miminumInductance),
                new System.Nullable<decimal>((decimal)rmsCurrentReQ),
                new System.Nullable<decimal>((decimal)rmsCurrentMaxMultiple),
                new System.Nullable<decimal>((decimal)SATCurrentReq),
                new System.Nullable<decimal>((decimal)SATCurrentMaxMultiple),
                heightReq, null);

            double testForStandardInductorValue;

            if (theData.Rows.Count == 0)
            {

                // Second pass: same inductance, but the upper current bound grows by 1.5x, so
                // larger parts are allowed. With a 2 A requirement and a 1.5 multiple, the window
                // of 2 to 3 A becomes 2 to 4.5 A.
                SATCurrentMaxMultiple *= 1.5;
                rmsCurrentMaxMultiple *= 1.5;


                theData = theAdapter.GetDataByValueAndRmsAndSATandHeightAndRegion(new System.Nullable<decimal>((decimal)miminumInductance),
                    new System.Nullable<decimal>((decimal)miminumInductance),
                    new System.Nullable<decimal>((decimal)rmsCurrentReQ),
                    new System.Nullable<decimal>((decimal)rmsCurrentMaxMultiple),
                    new System.Nullable<decimal>((decimal)SATCurrentReq),
                    new System.Nullable<decimal>((decimal)SATCurrentMaxMultiple),
                    heightReq, null);

                if (theData.Rows.Count == 0)
                {
                    // find a bigger standard inductor value (useful for low instantaneous current situations)...
                    testForStandardInductorValue = DesignCalculations.FindStandardValueInductor(miminumInductance, StandardValueOptions.FindLarger);
                    if (testForStandardInductorValue > maxInductance) { testForStandardInductorValue = maxInductance; }

                    // Each pass multiplies the ceilings it inherits from the pass before. After
                    // the last pass the upper bound is 1.5 * 1.5 * 1.8 * 2.0 * 5.0 = 40.5 times
                    // the required current.
                    SATCurrentMaxMultiple *= 1.8;
                    rmsCurrentMaxMultiple *= 1.8;

                    theData = theAdapter.GetDataByValueAndRmsAndSATandHeightAndRegion(new System.Nullable<decimal>((decimal)testForStandardInductorValue),
                        new System.Nullable<decimal>((decimal)miminumInductance),
                        new System.Nullable<decimal>((decimal)rmsCurrentReQ),
                        new System.Nullable<decimal>((decimal)rmsCurrentMaxMultiple),
                        new System.Nullable<decimal>((decimal)SATCurrentReq),
                        new System.Nullable<decimal>((decimal)SATCurrentMaxMultiple),
                        heightReq, null);

                    if (theData.Rows.Count == 0)
                    {
                        // Fourth pass: one more standard step up from the value found on the
                        // previous pass, again clamped to the maximum inductance.
                        testForStandardInductorValue = DesignCalculations.FindStandardValueInductor(testForStandardInductorValue, StandardValueOptions.FindLarger);
                        if (testForStandardInductorValue > maxInductance) { testForStandardInductorValue = maxInductance; }


                        SATCurrentMaxMultiple *= 2.0;
                        rmsCurrentMaxMultiple *= 2.0;

                        theData = theAdapter.GetDataByValueAndRmsAndSATandHeightAndRegion(new System.Nullable<decimal>((decimal)testForStandardInductorValue),
                            new System.Nullable<decimal>((decimal)miminumInductance),
                            new System.Nullable<decimal>((decimal)rmsCurrentReQ),
                            new System.Nullable<decimal>((decimal)rmsCurrentMaxMultiple),
                            new System.Nullable<decimal>((decimal)SATCurrentReq),
                            new System.Nullable<decimal>((decimal)SATCurrentMaxMultiple),
                            heightReq, null);

                        // try it using the next size bigger standard value...
                        if (theData.Rows.Count == 0 && theData.Rows.Count == 0)
                        {

                            // Fifth and last pass: another standard step up, with the widest
                            // current ceiling (the 5x factor).
                            testForStandardInductorValue = DesignCalculations.FindStandardValueInductor(testForStandardInductorValue, StandardValueOptions.FindLarger);
                            if (testForStandardInductorValue > maxInductance) { testForStandardInductorValue = maxInductance; }

                            SATCurrentMaxMultiple *= 5.0;
                            rmsCurrentMaxMultiple *= 5.0;

                            theData = theAdapter.GetDataByValueAndRmsAndSATandHeightAndRegion(new System.Nullable<decimal>((decimal)testForStandardInductorValue),
                                new System.Nullable<decimal>((decimal)miminumInductance),
                                new System.Nullable<decimal>((decimal)rmsCurrentReQ),
                                new System.Nullable<decimal>((decimal)rmsCurrentMaxMultiple),
                                new System.Nullable<decimal>((decimal)SATCurrentReq),
                                new System.Nullable<decimal>((decimal)SATCurrentMaxMultiple),
                                heightReq, null);

                            // if no inductors are found under these conditions, then there are no inductors in the database
                            // (according to our requirements).  We should bail...

                            if (theData.Rows.Count == 0)
                            {


                                // The message reports the bounds of the last query: the inductance
                                // range, which may have been clamped to the maximum, and the
                                // current windows after all multiplications.
                                OperationResult toReturn = new OperationResult(false, string.Format("No inductors found in the database that have the following parameters.\n" +
                                    "Inductance = {0} to {1} and\n" +
                                    "RMS Current rating between {2} and {3} Amps, and \n" +
                                    "SAT current rating between {4} and {5} Amps.",
                                    Formatter.ConvertToUserFriendlyValue(miminumInductance.ToString(CultureInfo.InvariantCulture), ElementTypes.Inductor),
                                    Formatter.ConvertToUserFriendlyValue(testForStandardInductorValue.ToString(CultureInfo.InvariantCulture), ElementTypes.Inductor),
                                    string.Format("{0:0.000}", rmsCurrentReQ), string.Format("{0:0.000}", rmsCurrentMaxMultiple),
                                    string.Format("{0:0.000}", SATCurrentReq), string.Format("{0:0.000}", SATCurrentMaxMultiple)));


                                // this number converts to 150uH.  Only give this information when this inductance is encountered...

                                double inductanceNoticeValue = 0.00015;

                                // The hint only appears when the search reached at least 150 uH
                                // and IoutMax is under 1 A. A low output current pushes the
                                // inductance target up, so raising IoutMax can bring it back down.
                                if (testForStandardInductorValue >= inductanceNoticeValue && theInputSpec.GetChannel(ChannelNum).IoutMax < 1)
                                {
                                    toReturn.AddToUserMessage("\n" +
                                        "The inductor value the software is looking for is very large." +
                                        " It's possible to lower the inductor value by raising the IoutMax spec in your inputs.");
                                }

                                return toReturn;

                            }
                        }
                    }
                }
            }

            // at this point, we should have data, so interpret the data...


            // sort the data....
            // lookup preferences...
            switch (_DesignSpecToUse.DesignPriority)
            {
                case DesignPriorities.Size:
                    theData.DefaultView.Sort = "Area,InductorDCR,ElementPartNumber";
                    break;
                case DesignPriorities.Efficiency:
                    theData.DefaultView.Sort = "InductorDCR,Area,ElementPartNumber";
                    break;
                default:
                    theData.DefaultView.Sort = "Cost1K,Area,ElementPartNumber";
                    break;
            }


            OperationResult retVal = new OperationResult(true, string.Format("{0} Inductors found in the database.", theData.DefaultView.Count));

            foreach (DataRowView r in theData.DefaultView)
            {
                retVal.AddToUserMessage(string.Format("{0}, value = {1}. DCR = {2}.", r["ElementPartNumber"],
                    Formatter.ConvertToUserFriendlyValue(r["ElementValue"].ToString(), ElementTypes.Inductor),
                    Formatter.ConvertToUserFriendlyValue(r["InductorDCR"].ToString(), ElectricalUnitTypes.Ohms)));
            }


            // The view is known to be non-empty here, because every empty-result path above has
            // already returned.
            Guid selection = (Guid)theData.DefaultView[0][DataBaseSchemaMapping.InductorTableColumnName.GUID];

            Inductor i = new Inductor();
            i.PopulateFromElementID(selection);
            i.Quantity = 1;
            // The inductor is placed with setSocketComponent and not UpdateElementByRole, so the
            // socket's earlier RefDes is not copied onto it.
            Channels.setSocketComponent(ChannelNum, ElementRoles.Inductor, i);

            retVal.AddToUserMessage(i.PartNumber + " selected.");

            return retVal;
        }

        /// <summary>
        /// This method calculates the correct RMS value of current for the input capacitor.
        /// Note that this should use the _DesignSpecToUse spec and 
        /// make sure any calculations resulting from it have been performed 
        /// prior to calling this method.
        /// </summary>
        /// <returns></returns>
        protected virtual double CalculateRMSCurrentForInputCapVinMin(int ChannelNum)
        {
            return RMSCurrentCapacitorInputCalculation.CalculateRMSCurrentCapacitorInputVinMin(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
        }

        /// <summary>
        /// This method calculates the correct RMS value of current for the input capacitor.
        /// Note that this should use the _DesignSpecToUse spec and 
        /// make sure any calculations resulting from it have been performed 
        /// prior to calling this method.
        /// </summary>
        /// <returns></returns>
        protected virtual double CalculateRMSCurrentForInputCapVinMax(int ChannelNum)
        {
            return RMSCurrentCapacitorInputCalculation.CalculateRMSCurrentCapacitorInputVinMax(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
        }

        /// <summary>
        /// This method calculates the correct RMS value of current for the output capacitor.
        /// Note that this should use the _DesignSpecToUse spec and 
        /// make sure any calculations resulting from it have been performed 
        /// prior to calling this method.
        /// </summary>
        /// <returns></returns>
        protected virtual double CalculateRMSCurrentForOutputCapVinMin(int ChannelNum)
        {
            return RMSCurrentCapacitorOutputCalculation.CalculateRMSCurrentCapacitorOutputVinMin(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
        }

        /// <summary>
        /// This method calculates the correct RMS value of current for the output capacitor.
        /// Note that this should use the _DesignSpecToUse spec and 
        /// make sure any calculations resulting from it have been performed 
        /// prior to calling this method.
        /// </summary>
        /// <returns></returns>
        protected virtual double CalculateRMSCurrentForOutputCapVinMax(int ChannelNum)
        {
            return RMSCurrentCapacitorOutputCalculation.CalculateRMSCurrentCapacitorOutputVinMax(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
        }

        /// <summary>
        /// Returns true if this design has an internal inductor.
        /// This value is false by default.
        /// </summary>
        protected virtual bool HasInternalInductor
        {
            get { return false; }
        }

        /// <summary>
        /// This hook returns the spec unchanged by default; derived designs can override it to
        /// change the bulk cap spec.
        /// </summary>
        protected virtual ElementSpecification RespecifyBulkCap(ElementSpecification spec)
        {
            return spec;
        }


        protected virtual bool ReselectLowESRBulkCap()
        {
            return false;
        }

        protected virtual OperationResult CalculateCapacitorSpecForOutputCapacitorHighFreqSelection(DesignInput theInputSpec, int ChannelNum, DesignPreference thePrefs)
        {

						// all supported controllers use the same High Freq Output Cap...
            Socket fromDesign = Channels.getSocket(0, ElementRoles.CapacitorOutHighFreq);
						if(fromDesign != null)
						{
								if(fromDesign.Component != null)
								{	
									Socket outSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutHighFreq);	
						
									outSocket.Target.TargetType = ElementTypes.EmptyCapacitor;
								}
						
						}	

 
						return new OperationResult(true, "\nNo High Freq Output Cap Needed.");
        }

        #endregion


    }
}
