/*
 * Sets up a design object whose constructor looks up a schematic ID by the base part reference
 * "TPS5420", loads that schematic's XAML, and fills in default design inputs with one input
 * channel.
 */
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro2008.DataSets;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    public class DesignTPS5410 : DesignTPS542xFamily
    {
        public DesignTPS5410()
        {
            int? schematicID = 0;
            // The table adapter writes the found ID back through the ref parameter, replacing the
            // starting value of 0.
            new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter().GetDataByBasePartReference("TPS5420", ref schematicID);
            // If the lookup leaves the ID null, .Value throws InvalidOperationException.
            this._SchematicID = schematicID.Value;
            LoadSchematicXamlFile();
            _DesignSpecDefaults = new DesignInput( 
                1,
                DesignPriorities.Efficiency, 
                SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapPolymerAluminum, 
                false, false, false, true, 
                0.008, 
                true, 25, 
                500000, 
                ControllerApplicationTypes.Simple,
                0);

            DesignInputChannel defaultInput = new DesignInputChannel( 
                5, 7, 36, 
                1, 0.1, 1.5, 0.08, 0.05,
                DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP, 
                DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP, 
                10, 60, 0);

            // The default channel is stored at index 0 of the design inputs.
            _DesignSpecDefaults.SetChannel(0, defaultInput);
        }
    }
}
