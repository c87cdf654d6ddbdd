/*
 * Builds the defaults for this part. It first looks up its schematic id by base part reference
 * through the table adapter and loads the schematic XAML. It then defines two default channels
 * with identical parameters except output voltage, 5 for channel 0 and 3.3 for channel 1. It also
 * sets the _KagrSpec value and gives both channel calculations a Kfactor of 0.3.
 */
namespace SwitcherPro.BusinessLayer.SwiftParts
{
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;

    public class DesignTPS54283 : DesignTPS5428xFamily
    {
        public DesignTPS54283()
        {
            SchematicsTableAdapter ta = new SchematicsTableAdapter();
            // Starts at 0 and is filled through the ref argument of the lookup before its value is
            // stored.
            int? schematicId = 0;
            ta.GetDataByBasePartReference("TPS54283", ref schematicId);
            _SchematicID = schematicId.Value;
            LoadSchematicXamlFile();
            _DesignSpecDefaults = new DesignInput(2, DesignPriorities.Efficiency, ElementTypes.CapPolymerAluminum, false, true, false, true, 0.0021, true, 25, 300000, ControllerApplicationTypes.Simple, 0);

            DesignInputChannel controller = new DesignInputChannel(5, 9.6, 13.2, 2.0, 0.1, 4, 0.1, 0.3, 10, 4, 10, 45, 0);  // nominal 12V

            DesignInputChannel otherVoltages = new DesignInputChannel(3.3, 9.6, 13.2, 2.0, 0.1, 4, 0.1, 0.3, 10, 4, 10, 45, 0);  // nominal 12V
            _DesignSpecDefaults.SetChannel(0, controller);
            _DesignSpecDefaults.SetChannel(1, otherVoltages);
            _KagrSpec = .2;
            // Channels 0 and 1 both get the same Kfactor, matching the two default channels set
            // above.
            Channels.getCalculation(0).Kfactor = 0.3;
            Channels.getCalculation(1).Kfactor = 0.3;
        }
    }
}
