/*
 * Sets up a buck design for a part whose inductor, capacitors and power-good resistor are fixed
 * part numbers rather than computed values. The constructor names the schematic, builds the socket
 * map, sets gate-voltage behavior and divider defaults, and stores one channel of default design
 * inputs. The selection overrides return fixed part numbers in place of calculated specs, and the
 * loop and efficiency steps are switched off. Decouple sizes the power-good resistor, and the
 * compensation step only fills the output divider. A subclass runs this setup first and then its
 * own over it.
 */
using System;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.XamlMap;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS62080 : DesignBuckWithXamlMap
    {
        #region Constructors
        public DesignTPS62080()
        {
            // Init is private and not virtual, so a subclass with its own Init still gets this one
            // run first, from this constructor, before its own overwrites the values.
            Init();
        }

        void Init()
        {
            this.SchematicName = "TPS62080";
            this.InitializeXamlSchematic();

            this.GateVoltageBehaviorHighSide = new GateVoltageEqualToVin();
            this.GateVoltageBehaviorLowSide = new GateVoltageEqualToVin();
            // FindSmaller asks for a standard value below 40 kΩ rather than the nearest one, which
            // Decouple asks for with FindClosest.
            this.ResistorDividerBotValueDefault = DesignCalculations.FindStandardValueResistor(40000, StandardValueOptions.FindSmaller);  //=SHEET1!$J$92
            this.ResistorDividerTopValueDefault = null;
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62080EVM", false);

            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false,
                true, false, true, 2e-4, true, 25, 2000000, ControllerApplicationTypes.Simple, 0.0);

            DesignInputChannel channelDefault = new DesignInputChannel(2.0, 2.3, 6.0, 1.2, .001, 3.0, 1.755,  //=OutputSpec!F13
                .35, 10, 4, 10, 45, 0.0);

            // Only channel 0 gets defaults; the arguments are positional and must stay in the
            // order the DesignInputChannel constructor expects.
            _DesignSpecDefaults.SetChannel(0, channelDefault);
        }

        void InitializeXamlSchematic()
        {
            // Clearing first means the map ends up holding only the seven sockets below, indices 0
            // to 6, whatever it held before.
            XamlMapClear();

            XamlMapAdd(0, "U1", ElementRoles.Controller, SocketTypes.Normal, true);
            XamlMapAdd(1, "C1", ElementRoles.CapacitorInHighFreq, SocketTypes.Normal, false);
            XamlMapAdd(2, "L1", ElementRoles.Inductor, SocketTypes.Normal, false);
            XamlMapAdd(3, "R1", ElementRoles.ResistorCompTopDivider, SocketTypes.OnlyLabelCanBeChanged, false);
            XamlMapAdd(4, "R2", ElementRoles.ResistorCompBotDivider, SocketTypes.OnlyLabelCanBeChanged, false);
            XamlMapAdd(5, "R3", ElementRoles.ResistorPowerGood, SocketTypes.OnlyLabelCanBeChanged, false);
            XamlMapAdd(6, "C2", ElementRoles.CapacitorOutBulk, SocketTypes.Normal, false);

            XamlMapValidate();
        }
        #endregion Constructors

        #region Virtual Overrides
        public override Boolean SkipLoopCalculations()
        {
            return true;
        }

        public override Boolean DisplayLoopMeasuredData()
        {
            return false;
        }

        public override Boolean IsEfficiencyCalculated()
        {
            return false;
        }

        /// <summary>
        /// Returns success without computing any spec, because SelectInductor below places one
        /// fixed part and there is nothing to size.
        /// </summary>
        protected override OperationResult CalculateInductorSpecsForInductorSelection(DesignInput inputSpec, int channelNum, DesignPreference preference)
        {
            return new OperationResult(true, "This part has specific inductor recommended.");
        }

        protected override OperationResult SelectInductor(DesignInput inputSpec, int channelNum, DesignCalculations calculationsForSelection)
        {
            return SetInductorSocket("XFL3012-102MEB", channelNum, ElementRoles.Inductor, 1);
        }

        protected override OperationResult SelectCapacitorOutput(ElementSpecification CapSpec, DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            return SetCapacitorSocket("GRM21BR60J226M", ChannelNum, ElementRoles.CapacitorOutBulk, 1);
        }

        protected override OperationResult SelectCapacitorInputHighFreq(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            return SetCapacitorSocket("GRM188R60J106M", ChannelNum, ElementRoles.CapacitorInHighFreq, 1);
        }

        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult result = new OperationResult(true, "\nDecouple Routine Started.");

            Socket thePGoodResSocket = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorPowerGood);

            // The socket target is set before selection so the virtual resistor is chosen at 1/16
            // W and at the standard value nearest 180 kΩ.
            thePGoodResSocket.Target.WattageMax = Resistor.SixteenthWatt;
            double pGoodResistance = 180000; //=DesignCalculations!$N$137
            thePGoodResSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(pGoodResistance, StandardValueOptions.FindClosest);

            // The selection outcome and the added message stay in result; the method returns a new
            // success with an empty message.
            result = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorPowerGood, thePGoodResSocket.Target.ValueMax, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            result.AddToUserMessage("R3 resistor selected");

            return new OperationResult(true, string.Empty);
        }

        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            double DividerTop, DividerBottom;
            // SetVoltageDividerValues fills both out values, which are not used here; the success
            // message does not depend on them.
            SetVoltageDividerValues(ChannelNum, out DividerTop, out DividerBottom);
            return new OperationResult(true, "Top and bottom divider calculated successfully");
        }
        #endregion Virtual Overrides
    }
}
