/*
 * Fills the channel 0 defaults using the SWIFT transient current and voltage steps. It then finds
 * the schematic by its base part reference and loads its XAML.
 */
namespace SwitcherPro.BusinessLayer.SwiftParts
{
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;

    public class DesignTPS54010 : DesignTPS54x10Family
    {
        public DesignTPS54010()
        {
            this._DesignSpecDefaults.GetChannel(0);
            DesignInputChannel channel = new DesignInputChannel(1.5, 3.0, 3.6, 14.0, 0.1, 21.0, 0.03, 0.3, DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP, DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP, 10.0, 45.0, 0.0);
            this._DesignSpecDefaults.SetChannel(0, channel);
            int? pIDSchematic = 0;
            // The lookup writes the ID through the ref argument. _SchematicID must be set before
            // LoadSchematicXamlFile runs, and a null result makes .Value throw.
            new SchematicsTableAdapter().GetDataByBasePartReference("TPS54x10-28pin", ref pIDSchematic);
            this._SchematicID = pIDSchematic.Value;
            this.LoadSchematicXamlFile();
        }
    }
}
