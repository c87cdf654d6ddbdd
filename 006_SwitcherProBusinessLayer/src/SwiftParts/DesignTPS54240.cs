/*
 * Configures a TPS54240 design by reusing the TPS54260 design whole and then overwriting its
 * fields. C# runs the DesignTPS54260 constructor first, so the TPS54260 schematic and defaults are
 * loaded and then replaced here. The role, position and socket overrides come unchanged from
 * DesignTPS54260.
 */
using System.Xaml;
using System.Windows;
using System.Windows.Markup;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    public class DesignTPS54240 : DesignTPS54260
    {
        public DesignTPS54240()
        {
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorCurrentModeSWIFT();
            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 6,
             -0.5, 1);//Clamping 6V
            GateVoltageBehaviorLowSide = new GateVoltageNotAvailable();

            // The lookup result comes back through the ref argument, and a null result makes the
            // cast to int throw. _SchematicID is assigned before LoadSchematicXamlFile runs.
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter SchmAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? temp = 0;
            SchmAdapter.GetDataByBasePartReference("TPS54240", ref temp);
            _SchematicID = (int)temp;
            LoadSchematicXamlFile();

            // Same defaults as the TPS54260, except that 500000 is passed where that class passes
            // 300000.
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, false, false, false, 0.004,
                false, 25, 500000, ControllerApplicationTypes.Simple, 3.5);
            DesignInputChannel tempChannel = new DesignInputChannel(3.3, 7, 28, 3,
                 0.1, 2.7, 0.756, 0.35, DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP, DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP, 10, 60, 0);
            _DesignSpecDefaults.SetChannel(0, tempChannel);

            _NetListSupported = false;

            _KagrSpec = 0.031;
            Channels.getCalculation(0).Kfactor = 0.3;
        }

     
    }
}
