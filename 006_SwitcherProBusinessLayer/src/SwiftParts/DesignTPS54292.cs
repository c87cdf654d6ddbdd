/*
 * Sets up a two-channel TPS54292 design: it looks up this part's schematic, loads its XAML, and
 * fills default design inputs for both channels along with the aggressiveness and K factors.
 */
namespace SwitcherPro.BusinessLayer.SwiftParts {
    public class DesignTPS54292 : DesignTPS5429xFamily {
        public DesignTPS54292():base() {
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter designDataSetSchematicsTableAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            System.Nullable<int> numSchematicID = 0;
            // numSchematicID is passed by ref and then read with .Value, which throws if the
            // lookup leaves it null.
            designDataSetSchematicsTableAdapter.GetDataByBasePartReference("TPS54292", ref numSchematicID);
            this._SchematicID = numSchematicID.Value;
            LoadSchematicXamlFile();
            this._DesignSpecDefaults = new Design.DesignInput(2, Enumerations.DesignPriorities.Efficiency, Enumerations.ElementTypes.CapPolymerAluminum, false, true, false, true, 0.0013, true, 25, 1200000, Enumerations.ControllerApplicationTypes.Simple,0.0);
            SwitcherPro.BusinessLayer.Design.DesignInputChannel ch1_InputSpecDefaults = new SwitcherPro.BusinessLayer.Design.DesignInputChannel(5.0, 9.6, 13.2, 3.0, 0.1, 3.8, 0.1, 0.3, 10, 4, 10, 45, 0);
            SwitcherPro.BusinessLayer.Design.DesignInputChannel ch2_InputSpecDefaults = new SwitcherPro.BusinessLayer.Design.DesignInputChannel(3.3, 9.6, 13.2, 3.0, 0.1, 3.8, 0.1, 0.3, 10, 4, 10, 45, 0);
            // The channel 0 and channel 1 defaults differ only in their first value, 5.0 versus
            // 3.3; all other values are shared.
            this._DesignSpecDefaults.SetChannel(0, ch1_InputSpecDefaults);
            this._DesignSpecDefaults.SetChannel(1, ch2_InputSpecDefaults);
            this._KagrSpec = 0.2;

            // Both channel calculations get the same K factor of 0.3.
            this.Channels.getCalculation(0).Kfactor = 0.3;
            this.Channels.getCalculation(1).Kfactor = 0.3;

        }
    }

}
