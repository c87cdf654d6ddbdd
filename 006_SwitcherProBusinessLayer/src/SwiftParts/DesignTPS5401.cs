/*
 * Reuses the TPS54040 design logic for the TPS5401 but supplies its own schematic map, controller
 * properties and loop-model blocks. The constructor only sets the schematic name, and Init must
 * run before the position and role lookups return anything. Init fills the private XamlMapper,
 * builds the power-stage controller properties and registers the CMT block types. The lookup
 * overrides then answer from that private map rather than from the base class. Decoupling picks
 * only the boot capacitor, and the LC target frequency is derived from the channel's crossover
 * target.
 */
using System;
using SwitcherPro.BusinessLayer.LoopResponse.LoopModelingDataObjects;
using SwitcherPro.BusinessLayer.XamlMap;
using SwitcherPro.BusinessLayer.Design;
using System.Diagnostics.CodeAnalysis;
using SwitcherPro.BusinessLayer.LoopResponse;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
    public class DesignTPS5401 : DesignTPS54040
    {
        /// <summary>
        /// This private map shadows whatever mapping the base class holds, and every lookup
        /// override below reads from it.
        /// </summary>
        private XamlMapper _xamlMap = new XamlMapper();

        public DesignTPS5401()
        {
            SchematicName = "TPS5401";
        }

        /// <summary>
        /// The order is fixed: map first, then controller properties, then CMT blocks. Before this
        /// call the map is empty and CmtConfiguration holds no entries from this class.
        /// </summary>
        public void Init()
        {
            InitializeXamlSchematic();
            PopulatePowerStageControllerProperties();
            ConfigureCmtBehaviors();
        }

        private void InitializeXamlSchematic()
        {
            // The map is cleared first, so calling Init again rebuilds the same 17 entries
            // (positions 0 to 16) instead of appending duplicates.
            _xamlMap.Clear();
            // U1 is the only entry here passed an explicit read-only flag of true; the others use
            // the four-argument overload.
            _xamlMap.Add(0, "U1", ElementRoles.Controller, SocketTypes.Normal, true);
            _xamlMap.Add(1, "C1", ElementRoles.CapacitorInBulk, SocketTypes.Normal);
            _xamlMap.Add(2, "C2", ElementRoles.CapacitorInHighFreq, SocketTypes.Normal);
            _xamlMap.Add(3, "R1", ElementRoles.ResistorUVLOTopDivider, SocketTypes.OnlyLabelCanBeChanged);
            _xamlMap.Add(4, "R2", ElementRoles.ResistorUVLOBotDivider, SocketTypes.OnlyLabelCanBeChanged);
            _xamlMap.Add(5, "C6", ElementRoles.CapacitorBoot, SocketTypes.OnlyLabelCanBeChanged);
            _xamlMap.Add(6, "C4", ElementRoles.CapacitorSlowStart, SocketTypes.OnlyLabelCanBeChanged);
            _xamlMap.Add(7, "D1", ElementRoles.DiodeRectifier, SocketTypes.Normal);
            _xamlMap.Add(8, "L1", ElementRoles.Inductor, SocketTypes.Normal);
            _xamlMap.Add(9, "R3", ElementRoles.ResistorTiming, SocketTypes.OnlyLabelCanBeChanged);
            _xamlMap.Add(10, "C9", ElementRoles.CapacitorOutBulk, SocketTypes.Normal);
            _xamlMap.Add(11, "C8", ElementRoles.CapacitorCompC7, SocketTypes.Compensation);
            _xamlMap.Add(12, "C7", ElementRoles.CapacitorCompC6, SocketTypes.Compensation);
            _xamlMap.Add(13, "R4", ElementRoles.ResistorCompR3, SocketTypes.Compensation);
            _xamlMap.Add(14, "R6", ElementRoles.ResistorCompTopDivider, SocketTypes.OuputVoltageDivider);
            _xamlMap.Add(15, "R7", ElementRoles.ResistorCompBotDivider, SocketTypes.Compensation);
            _xamlMap.Add(16, "C5", ElementRoles.CapacitorOutHighFreq, SocketTypes.Normal);
            _xamlMap.Validate();
        }


        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override int GetPartPositionByRole(int channelNumber, ElementRoles elementRole)
        {
            return _xamlMap.GetPartPositionByRole(elementRole);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override ElementRoles GetRoleByPartPosition(int position)
        {
            return _xamlMap.GetRoleByPartPosition(position);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override String GetDefaultRefDesByPosition(int position)
        {
            return _xamlMap.GetDefaultRefDesByPosition(position);
        }

        public override Array GetElementPositionsEnumerationArray()
        {
            return _xamlMap.GetElementPositionsEnumerationArray();
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override bool GetSocketReadOnlyInfoByPosition(int position)
        {
            return _xamlMap.GetSocketReadOnlyInfoByPosition(position);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override SocketTypes GetSocketTypeByPosition(int position)
        {
            return _xamlMap.GetSocketTypeByPosition(position);
        }

        /// <summary>
        /// The numeric arguments are fixed values for this part and do not depend on the user's
        /// design inputs.
        /// </summary>
        private void PopulatePowerStageControllerProperties()
        {
            Resistor resistorR = new Resistor(0.5263157894736842d, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
            double vinMaxVolts = 1.0d;
            Resistor topResistor = new Resistor(1.0E19d, ToleranceSpecifications.OnePercent, Resistor.SixteenthWatt, 1);
            Capacitor capacitorCNominal = new Capacitor(10.0E-18, 1);
            // The same topResistor instance fills three resistor arguments and the same
            // capacitorCNominal fills two, so those arguments share one object. _KagrSpec comes
            // from the base class, so it must already be set when Init runs.
            _powerStageControllerProperties = new PowerStageControllerProperties(vinMaxVolts, topResistor, topResistor, capacitorCNominal, 0d, 0.1d, 0.8050847d, true, 2000000.0d, resistorR, topResistor, capacitorCNominal, _KagrSpec);
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        protected override double CalculateFrequencyLCTarget(int channelNumber)
        {
            // This throws or misbehaves if channelNumber has no calculation, so it must be a valid
            // channel index.
            DesignChannelCalculation designChannelCalculation = Channels.getCalculation(channelNumber);
            return designChannelCalculation.FreqCrossOverTarget * 0.2d;
        }

        /// <summary>
        /// Each block type gets exactly one named block, which picks the model variants used for
        /// loop-response calculations. The artificial-pole block is registered explicitly as not
        /// present.
        /// </summary>
        private void ConfigureCmtBehaviors()
        {
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Gv, CmtBehaviorFactory.CmtBlockName.GVBuckVinOverVramp);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Xlc, CmtBehaviorFactory.CmtBlockName.XLCBuck);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Gi, CmtBehaviorFactory.CmtBlockName.GiBuck);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Ri, CmtBehaviorFactory.CmtBlockName.RiStandard);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.He, CmtBehaviorFactory.CmtBlockName.HeRidley);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Fm, CmtBehaviorFactory.CmtBlockName.FmCurrentTrailingEdge);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.Ge, CmtBehaviorFactory.CmtBlockName.GeTransAmp);
            CmtConfiguration.Add(CmtBehaviorFactory.CmtBehaviorType.GeArtificialPole, CmtBehaviorFactory.CmtBlockName.GeArtificialPoleNotPresent);
        }

        /// <summary>
        /// Returns true so that code checking this property treats the design as using the blocks
        /// registered in ConfigureCmtBehaviors.
        /// </summary>
        public override bool UseCmtBlocks => true;

        protected override OperationResult Decouple(int ChannelNum)
        {
            // The result starts as successful and accumulates user-facing messages; nothing in
            // this routine sets it to failure.
            OperationResult operationResult = new OperationResult(true, "\nDecouple Routine Started.");
            // Only the boot capacitor is chosen here: 100 nF, 16 V rating, 10 percent tolerance,
            // on the given channel.
            SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, 100.0E-9, 16d, ToleranceSpecifications.TenPercent);
            operationResult.AddToUserMessage("Standard Parts Selection Complete.");
            return operationResult;
        }
    }
}
