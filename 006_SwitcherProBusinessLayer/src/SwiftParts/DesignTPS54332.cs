/*
 * Sets up the TPS54332 as a variant of the TPS54331 design. After the base constructor, it
 * resolves its own schematic ID, loads the schematic and replaces the default design inputs with
 * one channel at index 0. It then sets part-specific tuning values, all of which overwrite
 * anything base() stored in the same members.
 */
using SwitcherPro2008.DataSets;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;


namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Design object to generate SWIFT design for TPS54332
    /// </summary>
    public class DesignTPS54332 : DesignTPS54331 
    {
        public DesignTPS54332()
            : base()
        {
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter schematicsTableAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? schematicID = 0;
            schematicsTableAdapter.GetDataByBasePartReference("TPS54332", ref schematicID);
            // Same lookup pattern as the TPS54233: a null ID left by the query makes .Value throw.
            _SchematicID = schematicID.Value;
            LoadSchematicXamlFile();

            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, false,
                                                    false, false, .006, false, 25, 1000000, ControllerApplicationTypes.Simple, 3.5);
            DesignInputChannel channel = new DesignInputChannel(3.3, 7.0, 28.0, 3.5, 0.100, 5.8, .756, .35,
                                                                DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,
                                                                DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP, 10, 60, 0.0);
            _DesignSpecDefaults.SetChannel(0, channel);

            _NetListSupported = false;
            _KagrSpec = 0.1;
            // _KagrSpec is 0.1 here versus 0.05 for the TPS54233, and Kfactor is set on channel 0
            // only.
            Channels.getCalculation(0).Kfactor = 0.3;



        }
    }



}
