/*
 * Loads the schematic for this part first. It then sets two-output defaults whose channels differ
 * only in their first value, 5.0 and 3.3.
 */
namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;

    public class DesignTPS55383 : DesignTPS5538xFamily
    {
        public DesignTPS55383()
        {
            int? pIDSchematic = 0;
            // The ID arrives through the ref argument, and .Value throws if it is left null.
            new SchematicsTableAdapter().GetDataByBasePartReference("TPS55383", ref pIDSchematic);
            this._SchematicID = pIDSchematic.Value;
            this.LoadSchematicXamlFile();
            this._DesignSpecDefaults = new DesignInput(2, DesignPriorities.Efficiency, ElementTypes.CapPolymerAluminum, false, true, false, true, 0.0021, true, 25.0, 0x4baf0, ControllerApplicationTypes.Simple, 0.0);
            DesignInputChannel channel = new DesignInputChannel(5.0, 9.6, 13.2, 3.0, 0.1, 4.5, 0.1, 0.3, 10.0, 4.0, 10.0, 45.0, 0.0);
            DesignInputChannel channel2 = new DesignInputChannel(3.3, 9.6, 13.2, 3.0, 0.1, 4.5, 0.1, 0.3, 10.0, 4.0, 10.0, 45.0, 0.0);
            this._DesignSpecDefaults.SetChannel(0, channel);
            this._DesignSpecDefaults.SetChannel(1, channel2);
            // After the defaults, _KagrSpec is set to 0.2 and each of the two channel calculations
            // gets a Kfactor of 0.3.
            this._KagrSpec = 0.2;
            this.Channels.getCalculation(0).Kfactor = 0.3;
            this.Channels.getCalculation(1).Kfactor = 0.3;
        }
    }
}
