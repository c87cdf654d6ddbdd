#define CODE_ANALYSIS

using SwitcherPro.BusinessLayer.XamlMap;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;

#if CODE_ANALYSIS
using System.Diagnostics.CodeAnalysis;
#endif

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS53313 : DesignBuckWithXamlMap
    {
        // constructor
        public DesignTPS53313()
            : base()
        {
            Init();
        }

        private void Init()
        {
            this.GateVoltageBehaviorHighSide = new GateVoltageIsVin(0);
            GateVoltageBehaviorLowSide = new GateVoltageIsVin(0);
            SchematicName = "TPS53313";
            _xamlMap = new XamlMapper();
            InitializeXamlSchematic();

            CustomMessagesBehavior = new SwitcherPro.BusinessLayer.CustomMessages.CustomMessagesMeasuredData("TPS53313EVM", false);
        }

        protected void InitializeXamlSchematic()
        {
            _xamlMap.Add(0, "U1", ElementRoles.Controller, SocketTypes.Normal, true);
            _xamlMap.Add(1, "C1", ElementRoles.CapacitorInBulk, SocketTypes.Normal, false);
            _xamlMap.Add(18, "C18", ElementRoles.CapacitorInHighFreq, SocketTypes.Normal, false);
            _xamlMap.Add(4, "C4", ElementRoles.CapacitorOutHighFreq, SocketTypes.Normal, false);
            _xamlMap.Add(8, "C8", ElementRoles.CapacitorOutBulk, SocketTypes.Normal, false);
            _xamlMap.Add(7, "C7", ElementRoles.CapacitorOutBulkExtra, SocketTypes.Normal, false);
            _xamlMap.Add(6, "L1", ElementRoles.Inductor, SocketTypes.Normal, false);
            _xamlMap.Add(9, "C9", ElementRoles.CapacitorBoot, SocketTypes.OnlyLabelCanBeChanged, true);
            _xamlMap.Add(21, "R21", ElementRoles.ResistorBoot, SocketTypes.OnlyLabelCanBeChanged, true);
            _xamlMap.Add(10, "C10", ElementRoles.CapacitorByPassExtra, SocketTypes.OnlyLabelCanBeChanged, false);
            _xamlMap.Add(11, "C11", ElementRoles.CapacitorByPass, SocketTypes.OnlyLabelCanBeChanged);
            _xamlMap.Add(22, "R5", ElementRoles.ResistorPowerGood, SocketTypes.OnlyLabelCanBeChanged);
            _xamlMap.Add(20, "R6A", ElementRoles.ResistorENABLEPullUp, SocketTypes.OnlyLabelCanBeChanged);

            // Loop Compensation
            _xamlMap.Add(19, "R2", ElementRoles.ResistorCompBotDivider, SocketTypes.OuputVoltageDivider);
            _xamlMap.Add(5, "R3", ElementRoles.ResistorCompR5, SocketTypes.Compensation);
            _xamlMap.Add(16, "R1", ElementRoles.ResistorCompTopDivider, SocketTypes.Compensation);
            _xamlMap.Add(17, "R4", ElementRoles.ResistorCompR3, SocketTypes.Compensation);
            _xamlMap.Add(12, "C12", ElementRoles.CapacitorCompC8, SocketTypes.Compensation);
            _xamlMap.Add(13, "C13", ElementRoles.CapacitorCompC6, SocketTypes.Compensation);
            _xamlMap.Add(14, "C14", ElementRoles.CapacitorCompC7, SocketTypes.Compensation);

            // Setting of Parameters
            _xamlMap.Add(15, "C15", ElementRoles.CapacitorSlowStart, SocketTypes.OnlyLabelCanBeChanged);
            _xamlMap.Add(2, "R15", ElementRoles.ResistorCurrentLimit, SocketTypes.OnlyLabelCanBeChanged);
            _xamlMap.Add(3, "R8", ElementRoles.ResistorTiming, SocketTypes.OnlyLabelCanBeChanged);

            _xamlMap.Validate();
        }

        public override bool SkipLoopCalculations()
        {
            return true;
        }

        public override bool DisplayLoopMeasuredData()
        {
            return false;
        }

        public override bool IsEfficiencyCalculated()
        {
            return false;
        }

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
            OperationResult theResult = new OperationResult(true, "");
            OperationResult virt = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, .10e-6, 6.3, ToleranceSpecifications.TwentyPercent);
            theResult.AddToUserMessage(virt.UserMessage);
            return theResult;
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        protected override OperationResult SelectInductor(DesignInput designInput, int channelNumber, DesignCalculations calculationsForSelection)
        {
            return SetInductorSocket("XFL4020-102ME", channelNumber, ElementRoles.Inductor, 1);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        protected override OperationResult CalculateInductorSpecsForInductorSelection(DesignInput designInput, int channelNumber, DesignPreference designPreference)
        {
            return new OperationResult(true, DesignMessageResource.SpecificInductorRecommended);
        }

        protected override OperationResult SelectCapacitorInputHighFreq(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            return SetCapacitorSocket("GCM188R71H104KA57B", ChannelNum, ElementRoles.CapacitorInHighFreq, 1);
        }

        protected override OperationResult SelectCapacitorInputBulk(DesignInput theInputSpec, DesignCalculations CalculationsForSelection)
        {
            return SetCapacitorSocket("GRM188R60J106ME47D", 0, ElementRoles.CapacitorInBulk, 1);
        }

        protected override OperationResult SelectCapacitorOutput(ElementSpecification CapSpec, DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            return SetCapacitorSocket("GRM188R60J106ME47D", ChannelNum, ElementRoles.CapacitorOutBulk, 1);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput designInput, int channelNumber, DesignPreference designPreference)
        {
            return new OperationResult(true, DesignMessageResource.InternalCompensationExclusive);
        }
    }
}
