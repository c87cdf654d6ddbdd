/*
 * Sets up a buck converter design for one controller part and supplies its part-specific rules.
 * The constructor loads default design inputs for channel 0, gate-drive clamps, loop constants and
 * the control-model block configuration. The ElementPositions numbering is shared by all the
 * lookup methods, which map between roles, positions, default reference designators, socket types
 * and read-only flags. The overridden calculations size the timing resistor from the switching
 * frequency and the soft-start capacitor from the charge current and Vref. They also fill the
 * decoupling and current-threshold parts and handle the divider when Vout equals Vref. The nested
 * fall-time calculator gets its VinNom during UpdateVoltageCalculations, which then writes the
 * high-side FET fall time.
 */
using System;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.AnalogCalculations.MosFET;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.LoopResponse;
using SwitcherPro.BusinessLayer.LoopResponse.LoopModelingDataObjects;
using SwitcherPro.BusinessLayer.SwiftParts;
using SwitcherPro.CustomExceptions;

namespace SwitcherPro.BusinessLayer.TPS56KParts
{
    /// <summary>
    /// Extends DesignBuck with the defaults, socket layout and component sizing rules for this
    /// controller; most overrides address channel 0 or take a channel number from the caller.
    /// </summary>
    public class DesignTPS56221 : DesignBuck
    {
        #region Constructor
        public DesignTPS56221()
        {
            // The calculator is created before anything else and keeps VinNom at 0 until
            // UpdateVoltageCalculations sets it, so a fall time read before then is 0.
            _TPS56221FallTimeCalculator = new TPS56221FallTimeCalculator();

            // Default top divider resistance of 20.5 kΩ, used when no user value is supplied.
            ResistorDividerTopValueDefault = 20.5e3;
            ResistorDividerBotValueDefault = null; // a void value here means use pre-biased software computed default
            // High-side and low-side gate drives get the same clamped behaviour with identical
            // arguments, so a change to one usually needs the same change to the other.
            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 6.5, 0, 1);
            GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 6.5, 0, 1);
            SchematicName = "TPS56221";

            // DesignSpec Defaults - these may be overriden by user settings or by results of the validator
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false,
                                                  true, true, true, 0.00132, true,
                                                  25, 500000,
                                                  ControllerApplicationTypes.Simple, 4);
            // The channel defaults are passed by position; reordering these arguments silently
            // changes which spec each number feeds.
            DesignInputChannel dsc = new DesignInputChannel(
                1.2,
                8.0,
                14.0,
                25.0,
                0.001,
                54.0,
                0.03,
                0.3,
                DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,
                DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP,
                10,
                60,
                0.0);

            // Only channel 0 receives defaults here, and the Kfactor below is also set on channel
            // 0 only.
            const int channelNum = 0;
            _DesignSpecDefaults.SetChannel(channelNum, dsc);

            _NetListSupported = false;

            // Written straight into channel 0's calculation object rather than into the design
            // spec, so it is in place before any later calculation reads it.
            Channels.getCalculation(channelNum).Kfactor = 0.3;

            // Agreement spec value for this design; it matches the kv passed to the power-stage
            // properties below.
            _KagrSpec = 0.15;

            PopulatePowerStageControllerProperties(); // This must be called AFTER _DesignSpecDefaults are populated

            ConfigureCmtBehaviors(); // This must be called AFTER _NetListSupported is set to false

        }//end of constructor
        #endregion

        #region Public Methods
        /// <summary>
        /// Runs the base voltage calculations first, then sets VinNom to the midpoint of VinMin and
        /// VinMax and writes the resulting fall time onto the high-side FET. For example, VinMin 8
        /// and VinMax 14 give VinNom 11 and a fall time of 0.5 × 11 × 1e-9 = 5.5 ns. A failure
        /// reported by the base is kept in retVal and is not checked again here.
        /// </summary>
        protected override OperationResult UpdateVoltageCalculations(int channelNum)
        {
            OperationResult retVal = base.UpdateVoltageCalculations(channelNum);
            double VinMax = _DesignSpecToUse.GetChannel(channelNum).VinMax;
            double VinMin = _DesignSpecToUse.GetChannel(channelNum).VinMin;
            // If the midpoint is negative, the VinNom setter throws before any FET is touched.
            _TPS56221FallTimeCalculator.VinNom = ((VinMax + VinMin) / 2);

            var fet = (MosFET) Channels.getSocketComponent(channelNum, ElementRoles.MosFETHighSide);
            // With no high-side FET, the result is marked failed and its fall time is left
            // unchanged, but VinNom has already been updated.
            if(fet == null)
            {
                retVal.Success = false;
                retVal.AddToUserMessage("UpdateVoltageCalculations failed.  No high-side MosFET in socket.");
                return retVal;
            }

            fet.FallTime = _TPS56221FallTimeCalculator.CalculateFallTime();
            // This message is added even when the base call reported failure.
            retVal.AddToUserMessage("UpdateVoltageCalculations used to set VinNom for FallTimeCalculator");

            return retVal;
        }

        /// <summary>
        /// Virtual and called from the constructor, so an override in a subclass runs before that
        /// subclass's own constructor body. Any fields the override needs must therefore be set up
        /// without relying on that body.
        /// </summary>
        protected virtual void PopulatePowerStageControllerProperties()
        {
            // The designer is responsible to set these values in a particular designs' PopulatePowerStageControllerProperties().
            double loopDelay = 8; // No delay could equal 0
            double kx = 1; // No phase shift could equal 1
            // Same 0.15 as _KagrSpec set in the constructor.
            double kv = 0.15;
            _powerStageControllerProperties = new PowerStageControllerProperties(loopDelay, kx, kv);
        }

        /// <summary>
        /// Adds one block per behaviour type. The Gi, Ri, He and GeArtificialPole slots are marked
        /// not present, leaving voltage feed-forward, the buck LC block, a fixed modulator and an
        /// op-amp error amplifier.
        /// </summary>
        private void ConfigureCmtBehaviors()
        {
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Gv, CmtBehaviorFactory.CmtBlockName.GVFeedForward);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Xlc, CmtBehaviorFactory.CmtBlockName.XLCBuck);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Gi, CmtBehaviorFactory.CmtBlockName.GiNotPresent);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Ri, CmtBehaviorFactory.CmtBlockName.RiNotPresent);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.He, CmtBehaviorFactory.CmtBlockName.HeNotPresent);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Fm, CmtBehaviorFactory.CmtBlockName.FmFixed);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Ge, CmtBehaviorFactory.CmtBlockName.GeOpAmp);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.GeArtificialPole, CmtBehaviorFactory.CmtBlockName.GeArtificialPoleNotPresent);
        }
        /// <summary>
        /// Always true for this design, so the block configuration added in the constructor
        /// applies.
        /// </summary>
        public override bool UseCmtBlocks { get { return true; } }
        /// <summary>
        /// Maps a role to its socket position in ElementPositions; the channel number is ignored.
        /// For example, ResistorTh1 gives ResCurrentThreshold, which is 4.
        /// </summary>
        public override int GetPartPositionByRole(int channelNumber, ElementRoles role)
        {
            // -1 is returned for any role not listed, such as the MosFET roles, which have no
            // position in this layout.
            int retVal = -1;
            switch(role)
            {
                case ElementRoles.Controller:
                    retVal = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.ResistorTh1:
                    retVal = (int)ElementPositions.ResCurrentThreshold;
                    break;
                case ElementRoles.ResistorBoot:
                    retVal = (int)ElementPositions.ResBoot;
                    break;
                case ElementRoles.ResistorCompR3:
                    retVal = (int)ElementPositions.ResCompR3;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    retVal = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorTiming:
                    retVal = (int)ElementPositions.ResTiming;
                    break;
                case ElementRoles.ResistorCompR5:
                    retVal = (int)ElementPositions.ResCompR5;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    retVal = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.CapacitorInBulk:
                    retVal = (int)ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    retVal = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    retVal = (int)ElementPositions.CapOutputHighFreq;
                    break;
                case ElementRoles.CapacitorOutBulkExtra:
                    retVal = (int)ElementPositions.CapOutputExtra;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    retVal = (int)ElementPositions.CapOutputBulk;
                    break;
                case ElementRoles.CapacitorVdd:
                    retVal = (int)ElementPositions.CapVdd;
                    break;
                case ElementRoles.CapacitorByPass:
                    retVal = (int)ElementPositions.CapBP;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    retVal = (int)ElementPositions.CapSlowStart;
                    break;
                case ElementRoles.CapacitorBoot:
                    retVal = (int)ElementPositions.CapBoot;
                    break;
                case ElementRoles.CapacitorCompC6:
                    retVal = (int)ElementPositions.CapCompC6;
                    break;
                case ElementRoles.CapacitorCompC7:
                    retVal = (int)ElementPositions.CapCompC7;
                    break;
                case ElementRoles.CapacitorCompC8:
                    retVal = (int)ElementPositions.CapCompC8;
                    break;
                case ElementRoles.Inductor:
                    retVal = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.CapacitorInHighFreq2:
                    retVal = (int)ElementPositions.CapInputHighFreq2;
                    // Each of the 22 roles here has the inverse case in GetRoleByPartPosition, so
                    // both switches must be changed together.
                    break;
            }// end switch
            return retVal;
        }// end getPartPositionByRole

        /// <summary>
        /// Inverse of GetPartPositionByRole: a negative position returns RoleNotDefined without
        /// casting, and a non-negative number outside the enum falls to the default case.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int position)
        {
            var retVal = ElementRoles.RoleNotDefined;
            if(position >= 0)
            {
                // Casting any int to the enum succeeds in C#, so the switch default is what
                // catches undefined numbers such as 22.
                var refDes = (ElementPositions)position;
                switch(refDes)
                {
                    case (ElementPositions.Controller):
                        retVal = ElementRoles.Controller;
                        break;
                    case (ElementPositions.ResCurrentThreshold):
                        retVal = ElementRoles.ResistorTh1;
                        break;
                    case (ElementPositions.ResBoot):
                        retVal = ElementRoles.ResistorBoot;
                        break;
                    case (ElementPositions.ResCompR3):
                        retVal = ElementRoles.ResistorCompR3;
                        break;
                    case (ElementPositions.ResDividerOutputTop):
                        retVal = ElementRoles.ResistorCompTopDivider;
                        break;
                    case (ElementPositions.ResTiming):
                        retVal = ElementRoles.ResistorTiming;
                        break;
                    case (ElementPositions.ResCompR5):
                        retVal = ElementRoles.ResistorCompR5;
                        break;
                    case (ElementPositions.ResDividerOutputBottom):
                        retVal = ElementRoles.ResistorCompBotDivider;
                        break;
                    case (ElementPositions.CapInputBulk):
                        retVal = ElementRoles.CapacitorInBulk;
                        break;
                    case (ElementPositions.CapInputHighFreq):
                        retVal = ElementRoles.CapacitorInHighFreq;
                        break;
                    case (ElementPositions.CapInputHighFreq2):
                        retVal = ElementRoles.CapacitorInHighFreq2;
                        break;
                    case (ElementPositions.CapOutputHighFreq):
                        retVal = ElementRoles.CapacitorOutHighFreq;
                        break;
                    case (ElementPositions.CapOutputExtra):
                        retVal = ElementRoles.CapacitorOutBulkExtra;
                        break;
                    case (ElementPositions.CapOutputBulk):
                        retVal = ElementRoles.CapacitorOutBulk;
                        break;
                    case (ElementPositions.CapVdd):
                        retVal = ElementRoles.CapacitorVdd;
                        break;
                    case (ElementPositions.CapBP):
                        retVal = ElementRoles.CapacitorByPass;
                        break;
                    case (ElementPositions.CapSlowStart):
                        retVal = ElementRoles.CapacitorSlowStart;
                        break;
                    case (ElementPositions.CapBoot):
                        retVal = ElementRoles.CapacitorBoot;
                        break;
                    case (ElementPositions.CapCompC6):
                        retVal = ElementRoles.CapacitorCompC6;
                        break;
                    case (ElementPositions.CapCompC7):
                        retVal = ElementRoles.CapacitorCompC7;
                        break;
                    case (ElementPositions.CapCompC8):
                        retVal = ElementRoles.CapacitorCompC8;
                        break;
                    case (ElementPositions.Inductor):
                        retVal = ElementRoles.Inductor;
                        break;
                    default:
                        retVal = ElementRoles.RoleNotDefined;
                        break;
                }// end switch
            }// end if
            return retVal;
        }// end getRoleByPartPosition

        /// <summary>
        /// Uses the shared numbering between ElementPositions and DefaultRefDes, so position 1
        /// (ResTiming) gives "R5" and 19 (ResDividerOutputBottom) gives "R7". Numbers outside 0–21,
        /// including negatives, give "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int position)
        {
            string retVal;

            if(Enum.IsDefined(typeof(DefaultRefDes),position))
            {
                retVal = ((DefaultRefDes)position).ToString();
            }
            else
            {
                retVal = "NoRefDes";
            }

            return retVal;
        }// end getDefaultRefDesByPosition

        /// <summary>
        /// Enum.GetValues returns the 22 positions sorted by value, 0 through 21.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }// end GetElementPositionsEnumerationArray

        /// <summary>
        /// Only Controller, ResTiming, ResBoot and CapBoot are read-only; the other 18 positions
        /// are editable. Unlike the other lookups, any number outside the enum, including a
        /// negative one, throws instead of returning a default.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int position)
        {
            bool retVal;
            var elPos = (ElementPositions)position;
            switch(elPos)
            {
                case ElementPositions.ResCompR5:
                case ElementPositions.ResCurrentThreshold:
                case ElementPositions.CapInputBulk:
                case ElementPositions.CapInputHighFreq:
                case ElementPositions.CapInputHighFreq2:
                case ElementPositions.CapOutputHighFreq:
                case ElementPositions.CapOutputExtra:
                case ElementPositions.CapOutputBulk:
                case ElementPositions.CapVdd:
                case ElementPositions.CapBP:
                case ElementPositions.CapSlowStart:
                case ElementPositions.CapCompC6:
                case ElementPositions.CapCompC7:
                case ElementPositions.CapCompC8:
                case ElementPositions.Inductor:
                // ResDividerOutputTop and ResCurrentThreshold are editable here but count as
                // OnlyLabelCanBeChanged in GetSocketTypeByPosition, so the two classifications do
                // not line up one to one.
                case ElementPositions.ResDividerOutputBottom:
                case ElementPositions.ResDividerOutputTop:
                case ElementPositions.ResCompR3:
                    retVal = false;
                    break;
                case ElementPositions.Controller:
                case ElementPositions.ResTiming:
                case ElementPositions.ResBoot:
                case ElementPositions.CapBoot:
                    retVal = true;
                    break;
                default:
                    // Reached for any value not in ElementPositions, so a new position must be
                    // added to this switch or every call for it will throw.
                    throw new BusinessLayerException(string.Format("DesignTPS56221.GetSocketReadOnlyInfoByPosition: unknown position={0}", position));
            }
            return retVal;
        }// end getSocketReadOnlyInfoByPosition

        /// <summary>
        /// Sorts the 22 positions into six OnlyLabelCanBeChanged, six Compensation and ten Normal
        /// sockets. Negative or undefined positions give NotDefined.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int position)
        {
            var retval = SocketTypes.NotDefined;
            if(position >= 0)
            {
                var elPos = (ElementPositions)position;

                switch(elPos)
                {
                    case ElementPositions.Controller:
                    case ElementPositions.ResTiming:
                    case ElementPositions.ResBoot:
                    case ElementPositions.ResCurrentThreshold:
                    case ElementPositions.CapBoot:
                    case ElementPositions.ResDividerOutputTop:
                        retval = SocketTypes.OnlyLabelCanBeChanged;
                        break;
                    case ElementPositions.ResCompR5:
                    case ElementPositions.CapCompC6:
                    case ElementPositions.CapCompC7:
                    case ElementPositions.CapCompC8:
                    case ElementPositions.ResDividerOutputBottom:
                    case ElementPositions.ResCompR3:
                        retval = SocketTypes.Compensation;
                        break;
                    case ElementPositions.CapInputBulk:
                    case ElementPositions.CapInputHighFreq:
                    case ElementPositions.CapInputHighFreq2:
                    case ElementPositions.CapOutputHighFreq:
                    case ElementPositions.CapOutputExtra:
                    case ElementPositions.CapOutputBulk:
                    case ElementPositions.CapVdd:
                    case ElementPositions.CapBP:
                    case ElementPositions.CapSlowStart:
                    case ElementPositions.Inductor:
                        retval = SocketTypes.Normal;
                        break;
                    default:
                        retval = SocketTypes.NotDefined;
                        break;
                }// end switch
            }// end if
            return retval;
        }// end GetSocketTypeByPosition

        #endregion

        #region Protected Methods

        /// <summary>
        /// Chooses the timing resistor by frequency band. Above 600 kHz it targets 13.3 kΩ and
        /// below 450 kHz it targets 40.2 kΩ, both marked as needed. From 450 kHz to 600 kHz
        /// inclusive it targets 1 GΩ and marks the part not needed. For example, 500 kHz falls in
        /// the middle band.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int channelNumber)
        {
            var timingResistor = Channels.getSocket(channelNumber, ElementRoles.ResistorTiming);
            // Without a timing-resistor socket, it returns failure before any target is written.
            if(timingResistor == null)
            {
                return new OperationResult(false, DesignMessageResource.TimingResistorCalculationsFailed);
            }

            double switchingFrequency = _DesignSpecToUse.FrequencySwitching;
            // Reads the design-wide switching frequency, not a per-channel value, so every channel
            // gets the same timing choice.
            if(switchingFrequency > 600000)
            {
                SetResistorSocket(channelNumber, ElementRoles.ResistorTiming, 13300,
                                                    Resistor.SixteenthWatt, ToleranceSpecifications.TenPercent,
                                                    StandardValueOptions.FindClosest);
                // IsNeeded is set on the socket fetched above, after SetResistorSocket has written
                // the value target.
                timingResistor.Target.IsNeeded = true;
            }
            else if(switchingFrequency < 450000)
            {
                SetResistorSocket(channelNumber, ElementRoles.ResistorTiming, 40200,                                                
                                                    Resistor.SixteenthWatt, ToleranceSpecifications.TenPercent,
                                                    StandardValueOptions.FindClosest);
                timingResistor.Target.IsNeeded = true;
            }
            else
            {
                SetResistorSocket(channelNumber, ElementRoles.ResistorTiming, 1000000000.0,                                                   
                                                    Resistor.SixteenthWatt, ToleranceSpecifications.TenPercent,
                                                    StandardValueOptions.FindClosest);
                timingResistor.Target.IsNeeded = false;
            }

            return new OperationResult(true, DesignMessageResource.TimingResistorCalculationsComplete);
        }

        /// <summary>
        /// Computes the capacitance as charge current × soft-start time ÷ Vref and rounds it to the
        /// nearest standard capacitor. For example, current 2, time 0.003 and Vref 0.6 give 0.01
        /// before rounding. Both Vref and the charge current must be positive; otherwise the result
        /// fails and lists both values.
        /// </summary>
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int channelNumber)
        {
            var retVal = new OperationResult(false, DesignMessageResource.SlowStartCalculationsFailed);

            if((_Controller.Vref > 0) && (_Controller.SoftStartChargeCurrentNominal > 0))
            {
                // Starts from the design default and replaces it only with a positive user value.
                var userSoftStartTime = _DesignSpecDefaults.SoftStartTime;
                // A lifted comparison with null is false, so a null user value keeps the default,
                // as does zero or a negative.
                if((_DesignSpecUserInput.SoftStartTime > 0) && (_DesignSpecUserInput.SoftStartTime != null))
                {
                    if(_DesignSpecUserInput.SoftStartTime != null)
                    {
                        userSoftStartTime = (double)_DesignSpecUserInput.SoftStartTime;
                    }
                }

                Socket cSoftStart = Channels.getSocket(channelNumber, ElementRoles.CapacitorSlowStart);
                if(cSoftStart != null)
                {
                    double softStartChargeCurrentNominal = _Controller.SoftStartChargeCurrentNominal;
                    // Uses the nominal charge current as stored, without the 1e6 division that
                    // AnalysisCalculateSoftStartNom applies.
                    double capCalc = (softStartChargeCurrentNominal * userSoftStartTime) / _Controller.Vref;
                    // The computed value goes into ValueMax as a standard value, chosen as the
                    // closest rather than rounded up or down.
                    cSoftStart.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(capCalc, StandardValueOptions.FindClosest);                    
                    cSoftStart.Target.VoltageRatingTarget = 3; // Is a constant
                    cSoftStart.Target.Tolerance = ToleranceSpecifications.TwentyPercent;
                    cSoftStart.Target.IsNeeded = true;
                    retVal.Success = true;
                    retVal.AddToUserMessage(DesignMessageResource.SlowStartCalculationsComplete);
                }//end if(cSoftStart != null)
                else
                {
                    // A missing socket leaves the result failed but still carries the failure
                    // message set at construction.
                    retVal.AddToUserMessage(DesignMessageResource.SlowStartCapacitorUnavailable);
                }
            }//end if((_Controller.Vref > 0) && (_Controller.SoftStartChargeCurrentNominal > 0))
            else
            {
                retVal.AddToUserMessage(DesignMessageResource.SlowStartCalculationsFailed);
                retVal.AddToUserMessage(String.Format("  Controller.Vref = {0}", _Controller.Vref));
                retVal.AddToUserMessage(String.Format("  Controller.SoftStartChargeCurrentNominal = {0}", _Controller.SoftStartChargeCurrentNominal));
            }

            return retVal;
        }

        /// <summary>
        /// Recovers the nominal soft-start time from the fitted channel-0 capacitor as C × Vref ÷
        /// (current / 1e6). For example, C = 10e-9, Vref 0.6 and current 5 give 6e-9 / 5e-6 =
        /// 1.2e-3. It returns NaN when the current is zero or no capacitor component is present.
        /// </summary>
        protected override double AnalysisCalculateSoftStartNom()
        {
            var retVal = double.NaN;

            double ssChargeCurrentNominal = _Controller.SoftStartChargeCurrentNominal / 1000000;  // Convert to micros for current
            double vref = _Controller.Vref;
            var cSS = (Capacitor)Channels.getSocketComponent(0, ElementRoles.CapacitorSlowStart);
            if((ssChargeCurrentNominal != 0) && (cSS != null))
            {               
                retVal = (cSS.Value * vref) / ssChargeCurrentNominal;                
            }

            return retVal;
        }

        /// <summary>
        /// Fills the standard parts: a 0.1 µF boot capacitor, a 4.7 µF bypass capacitor, a 1 µF Vdd
        /// capacitor, a 5.1 Ω boot resistor, an empty second input high-frequency capacitor and the
        /// current-threshold resistor. Each failure it checks turns retVal false and appends that
        /// step's message.
        /// </summary>
        protected override OperationResult Decouple(int channelNumber)
        {
            OperationResult retVal = SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorBoot, 0.1e-6,
                                                                    10.0, ToleranceSpecifications.TwentyPercent);

            OperationResult ret2 = SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorByPass, 4.7e-6,
                                                                    10.0, ToleranceSpecifications.TwentyPercent);
            if(!ret2.Success)
            {
                retVal.Success = false;
                retVal.AddToUserMessage(ret2.UserMessage);
            }

            // This result is overwritten by the next call before anyone reads it, so a Vdd
            // capacitor failure does not change retVal.
            ret2 = SelectVirtualCapacitorForRole(channelNumber, ElementRoles.CapacitorVdd, 1e-6,
                                                                    23, ToleranceSpecifications.TenPercent);

            ret2 = SelectVirtualResistorForRole(channelNumber, ElementRoles.ResistorBoot, 5.1,
                                                                    Resistor.SixteenthWatt, ToleranceSpecifications.TenPercent);
            if(!ret2.Success)
            {
                retVal.Success = false;
                retVal.AddToUserMessage(ret2.UserMessage);
            }

            ret2 = SelectEmptyCapacitorForRole(channelNumber, ElementRoles.CapacitorInHighFreq2);
            if(!ret2.Success)
            {
                retVal.Success = false;
                retVal.AddToUserMessage(ret2.UserMessage);
            }

            // Reads the inductor socket's peak-to-peak ripple from its VinMax calculation, so the
            // inductor socket must exist and that calculation must already be filled in.
            double iac = Channels.getSocket(channelNumber, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent;
            double ioutMax = _DesignSpecToUse.GetChannel(channelNumber).IoutMax;
            // Threshold resistance = (IoutMax − ripple/2) × 95 + 500. For example, IoutMax 25 A
            // and ripple 6 A give 22 × 95 + 500 = 2590 Ω, before rounding to the closest standard
            // value.
            double topResistorCalculated = (ioutMax - iac / 2) * 95.0 + 500.0;

            topResistorCalculated = DesignCalculations.FindStandardValueResistor(topResistorCalculated, StandardValueOptions.FindClosest);
            // The 1% tolerance here is tighter than the 10% used for the boot and timing
            // resistors.
            ret2 = SelectVirtualResistorForRole(channelNumber, ElementRoles.ResistorTh1, topResistorCalculated,
                Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);

            if(!ret2.Success)
            {
                retVal.Success = false;
                retVal.AddToUserMessage(ret2.UserMessage);
            }

            // Added whether or not earlier steps failed; Success is what tells the caller the
            // outcome.
            retVal.AddToUserMessage("Standard Parts Selection Complete.");
            return retVal;
        }
        /// <summary>
        /// Targets the LC frequency at one fifth of the channel's crossover target; for example, a
        /// 50 kHz crossover gives 10 kHz.
        /// </summary>
        protected override double CalculateFrequencyLCTarget(int ChannelNum)
        {
            var dcc = Channels.getCalculation(ChannelNum);
            return (dcc.FreqCrossOverTarget * 0.2);
        }// end CalculateFrequencyLCTarget



        /// <summary>
        /// When Vout exactly equals Vref, it outputs a 10 kΩ top and a 10 MΩ bottom value, sets the
        /// top socket's target and replaces the bottom part with the empty resistor. Any user-set
        /// divider values are ignored in that case. Otherwise the base calculation runs with the
        /// user values.
        /// </summary>
        public override void SetVoltageDividerValues(int ChannelNum, out double TopDividerValue, out double BotDividerValue,
                                                                        double? UserSetTopDividerValue, double? UserSetBotDividerValue)
        {
            double Vout = _DesignSpecToUse.GetChannel(ChannelNum).Vout;
            double Vref = _Controller.Vref;

            // Exact floating-point equality, so a Vout only slightly different from Vref takes the
            // base divider path.
            if(Vout == Vref)
            {
                TopDividerValue = 10000.0;
                BotDividerValue = 10000000;

                Socket s = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                if(s != null)
                {
                    s.Target.ValueMax = TopDividerValue;
                    s.Target.Tolerance = ToleranceSpecifications.OnePercent;
                    s.Target.WattageRatingTarget = Resistor.SixteenthWatt;
                }

                // The out value is still 10 MΩ even though the socket receives an empty part;
                // callers that read BotDividerValue see the number, not the emptied socket.
                s = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
                if(s != null)
                {
                    // The empty resistor is loaded from its element ID, which is what lets the
                    // schematic methods below detect it by ElementType.
                    var resEmpty = new Resistor();
                    resEmpty.PopulateFromElementID(EmptyElementGUIDs.EmptyResistor);
                    UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompBotDivider, resEmpty);
                }
            }
            else
            {
                base.SetVoltageDividerValues(ChannelNum, out TopDividerValue, out BotDividerValue,
                    UserSetTopDividerValue, UserSetBotDividerValue);
            }

        }// end SetVoltageDividerValues

        /// <summary>
        /// Adjusts the channel-0 schematic to the fitted parts. An empty timing resistor or an
        /// empty-type bottom divider has its label and pictures removed; otherwise the matching
        /// pictures are added. The timing resistor is tested with isEmpty() while the divider is
        /// tested by ElementType, so each follows a different notion of empty.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            var timingResistor = (Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorTiming);
            if(timingResistor != null)
            {
                if(timingResistor.isEmpty())
                {
                    SchematicNameValueLabelRemove(0, ElementRoles.ResistorTiming);
                    SchematicPictureElementRemovePicturesBasedOnElementRole(0,
                                                                                ElementRoles.ResistorTiming);
                }
                else
                {
                    // Both timing-resistor pictures are added together, so the part and its top
                    // connection appear as a pair.
                    SchematicElementsAddNewPicture("TimingResistor");
                    SchematicElementsAddNewPicture("TimingResistorTopConnect");
                }
            }

            var botResistorCompSocket =
                    (Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorCompBotDivider);
            if(botResistorCompSocket != null)
            {
                // The empty type comes from SetVoltageDividerValues when Vout equals Vref, which
                // is when the bottom divider drops out of the drawing.
                if(botResistorCompSocket.ElementType == ElementTypes.EmptyResistor)
                {
                    SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompBotDivider);
                    SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompBotDivider);
                }
                else
                {
                    SchematicElementsAddNewPicture("BotResistorDivider");
                }
            }// end if    
        }// end schematicAddRemoveSpecialPicturesAndNameValueLabels

        /// <summary>
        /// Removes the channel-0 handles for the same two cases in which the picture method removes
        /// labels and pictures, using the same empty tests, so both methods must be changed
        /// together.
        /// </summary>
        protected override void SchematicAddRemoveSpecialHandles()
        {
            var res = (Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorTiming);
            if(res != null)
            {
                if(res.isEmpty())
                {
                    SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorTiming);
                }
            }

            var botResistorCompSocket =
                    (Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorCompBotDivider);
            if(botResistorCompSocket != null && botResistorCompSocket.ElementType == ElementTypes.EmptyResistor)
            {
                SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorCompBotDivider);
            }
        }// end schematicAddRemoveSpecialHandles

        #endregion

        #region Private Data Elements, Structures, Enumerations, Classes

        /// <summary>
        /// Shared between the constructor, which creates it, and UpdateVoltageCalculations, which
        /// sets VinNom and reads the fall time.
        /// </summary>
        private TPS56221FallTimeCalculator _TPS56221FallTimeCalculator;

        /// <summary>
        /// Models fall time as 0.5 ns per volt of VinNom; for example, 12 V gives 6e-9 s.
        /// </summary>
        protected class TPS56221FallTimeCalculator : IFallTimeCalculator
        {
            private double _vinNom;

            public TPS56221FallTimeCalculator()
            {
                _vinNom = 0;
            }

            public double VinNom
            {
                get { return _vinNom; }
                // Zero is accepted and gives a zero fall time; negative values throw a plain
                // Exception and leave the old value in place.
                set { if(value >= 0)
                      {
                          _vinNom = value;
                      }
                      else
                      {
                          throw new Exception("Error at TPS56221FallTimeCalculator.  Attempted to pass in VinNom < 0.");
                      }
                }
            }

            public double CalculateFallTime()
            {
                return 0.5 * _vinNom * 1e-9;
            }
        }

        /// <summary>
        /// Numbered to match ElementPositions value for value. For example, 4 is R1 and
        /// ResCurrentThreshold, and 21 is R3 and ResCompR3; the names follow their own order, so a
        /// name cannot be inferred from its position.
        /// </summary>
        public enum DefaultRefDes
        {
            U1 = 0,
            R5 = 1,
            R2 = 2,
            R6 = 3,
            R1 = 4,
            C5 = 5,
            C6 = 6,
            C7 = 7,
            C8 = 8,
            C9 = 9,
            C10 = 10,
            C11 = 11,
            C12 = 12,
            C13 = 13,
            C14 = 14,
            C15 = 15,
            C16 = 16,
            C17 = 17,
            L1 = 18,
            R7 = 19,
            R4 = 20,
            R3 = 21
        }

        /// <summary>
        /// Positions run from 0 to 21 with no gaps and are the indexes shared by every lookup here.
        /// A new entry needs matching cases in every switch and a DefaultRefDes entry, or
        /// GetSocketReadOnlyInfoByPosition will throw for it.
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0,
            ResTiming = 1,
            ResBoot = 2,
            ResCompR5 = 3,
            ResCurrentThreshold = 4,
            CapInputBulk = 5,
            CapInputHighFreq = 6,
            CapInputHighFreq2 = 7,
            CapOutputHighFreq = 8,
            CapOutputExtra = 9,
            CapOutputBulk = 10,
            CapVdd = 11,
            CapBP = 12,
            CapSlowStart = 13,
            CapBoot = 14,
            CapCompC6 = 15,
            CapCompC7 = 16,
            CapCompC8 = 17,
            Inductor = 18,
            ResDividerOutputBottom = 19,
            ResDividerOutputTop = 20,
            ResCompR3 = 21
        }
        #endregion
    }
}
