/*
 * Describes a part with a fixed schematic and fixed components, built on the buck base with its
 * own eleven-socket map. The constructor sets gate-voltage behavior, the schematic name, the map
 * and the measured-data messages, but sets no default design inputs. The overrides switch off
 * loop, efficiency, duty-cycle and minimum on-time output and place fixed inductor and capacitor
 * part numbers. Compensation is reported as internal, and Decouple picks only a virtual Vdd
 * capacitor. A subclass reuses all of this with a new name and a fresh mapper.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.XamlMap;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS63060 : DesignBuckWithXamlMap
    {
        #region Constructors
        public DesignTPS63060()
        {
            Init();
        }

        private void Init()
        {
            this.GateVoltageBehaviorHighSide = new GateVoltageIsVin(0);
            this.GateVoltageBehaviorLowSide = new GateVoltageIsVin(0);
            this.SchematicName = "TPS63060";
            this.InitializeXamlSchematic();
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS63060EVM-619", false);
        }

        /// <summary>
        /// Unlike the map setup of the TPS6208x parts, this method does not clear the map first, so
        /// running it again needs an empty mapper, as the subclass supplies. Init ignores the
        /// validation result it returns.
        /// </summary>
        protected bool InitializeXamlSchematic()
        {
            // Indices need not be in call order: 7 (R3) is added after 8. They must leave no gap,
            // or XamlMapValidate throws; index 3 is the Vdd cap that Decouple selects.
            XamlMapAdd(0, "U1", ElementRoles.Controller, SocketTypes.Normal, true);
            XamlMapAdd(1, "C1", ElementRoles.CapacitorInHighFreq, SocketTypes.Normal, false);
            XamlMapAdd(2, "C2", ElementRoles.CapacitorInBulk, SocketTypes.Normal, false);
            XamlMapAdd(3, "C3", ElementRoles.CapacitorVdd, SocketTypes.OnlyLabelCanBeChanged, true);
            XamlMapAdd(4, "C4", ElementRoles.CapacitorOutHighFreq, SocketTypes.Normal, false);
            XamlMapAdd(5, "C5", ElementRoles.CapacitorOutBulk, SocketTypes.Normal, false);
            XamlMapAdd(6, "L1", ElementRoles.Inductor, SocketTypes.Normal, false);
            XamlMapAdd(8, "C8", ElementRoles.CapacitorVINAFilter, SocketTypes.OnlyLabelCanBeChanged, true);
            XamlMapAdd(7, "R3", ElementRoles.ResistorPowerGood, SocketTypes.OnlyLabelCanBeChanged, true);
            XamlMapAdd(9, "R2", ElementRoles.ResistorCompBotDivider, SocketTypes.OnlyLabelCanBeChanged, false);
            XamlMapAdd(10, "R1", ElementRoles.ResistorCompTopDivider, SocketTypes.OuputVoltageDivider, false);

            return XamlMapValidate();
        }
        #endregion Constructors

        #region Overrides
        public override Boolean SkipLoopCalculations()
        {
            return true;
        }
        public override Boolean DisplayLoopMeasuredData()
        {
            return false;
        }
        public override bool IsEfficiencyCalculated()
        {
            return false;
        }
        /// <summary>
        /// This override and the next hide the duty-cycle and minimum on-time values from the
        /// analysis; the TPS6208x parts leave these as the base class has them.
        /// </summary>
        public override bool ShowDutyCycleValueInAnalysis()
        {
            return false;
        }
        public override bool ShowOnTimeMinValueInAnalysis()
        {
            return false;
        }
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult result = new OperationResult(true, DesignMessageResource.CountineJobAndRecordMessage);

            // Picks a virtual 100 nF (0.0000001 F), 6.3 V, 20 % capacitor for the Vdd role. Its
            // message is appended, while the returned result keeps the success set on the line
            // above.
            OperationResult res = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, 0.0000001, 6.3, ToleranceSpecifications.TwentyPercent);
            result.AddToUserMessage(res.UserMessage);
            return result;
        }
        protected override OperationResult SelectInductor(DesignInput designInput, int channelNumber, DesignCalculations calculationsForSelection)
        {
            return SetInductorSocket("XFL4020-102ME", channelNumber, ElementRoles.Inductor, 1);
        }
        protected override OperationResult CalculateInductorSpecsForInductorSelection(DesignInput designInput, int channelNumber, DesignPreference designPreference)
        {
            return new OperationResult(true, DesignMessageResource.SpecificInductorRecommended);
        }
        protected override OperationResult SelectCapacitorInputHighFreq(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            return SetCapacitorSocket("GCM188R71H104KA57B", ChannelNum, ElementRoles.CapacitorInHighFreq, 1);
        }
        /// <summary>
        /// This override has no channel parameter, so the input bulk capacitor is placed on channel
        /// 0.
        /// </summary>
        protected override OperationResult SelectCapacitorInputBulk(DesignInput theInputSpec, DesignCalculations CalculationsForSelection)
        {
            return SetCapacitorSocket("GRM188R60J106ME47D", 0, ElementRoles.CapacitorInBulk, 1);
        }
        protected override OperationResult SelectCapacitorOutput(ElementSpecification CapSpec, DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            return SetCapacitorSocket("GRM188R60J106ME47D", ChannelNum, ElementRoles.CapacitorOutBulk, 1);
        }
        /// <summary>
        /// No divider values are computed here; the message marks the compensation as internal.
        /// </summary>
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput designInput, int channelNumber, DesignPreference designPreference)
        {
            return new OperationResult(true, DesignMessageResource.InternalCompensationExclusive);
        }
        #endregion Overrides
    }
}
