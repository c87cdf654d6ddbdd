/*
 * Sets up the TPS54233 as a variant of the TPS54331 design. It looks up the schematic ID by part
 * reference, loads the schematic and replaces the default design inputs with one channel at index
 * 0. It also sets part-specific tuning values, overwriting what the implicit base constructor
 * assigned.
 */
using System.Linq;
using System.Windows;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro2008.DataSets;
namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Design object to generate SWIFT design for TPS54233
    /// </summary>
    public class DesignTPS54233 : DesignTPS54331 
    {
        public DesignTPS54233()
        {
            //Needed to access name from SQLDB
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter schematicsTableAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // The ID is passed by ref starting at 0; if the lookup leaves it null, .Value throws
            // InvalidOperationException.
            int? schematicID = 0;
            schematicsTableAdapter.GetDataByBasePartReference("TPS54233", ref schematicID);
            _SchematicID = schematicID.Value;
            LoadSchematicXamlFile();
            // Must run before SetChannel below, since it creates the DesignInput that the channel
            // is stored into.
            SetDefaultInputs();
           

            DesignInputChannel channel = SetDesignInputForChannel();
            _DesignSpecDefaults.SetChannel(0, channel );
            _NetListSupported = false;

            _KagrSpec = 0.05;
            // Changes only the calculation object for channel 0 held in Channels.
            Channels.getCalculation(0).Kfactor = 0.3;

           

        }

        private DesignInputChannel SetDesignInputForChannel()
        {
            return new DesignInputChannel(0.8, 4.5, 5.5, 3.0, 0.100, 6.5, .066, .3, DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,
                             DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP, 10, 60, 0.0);

        }

        private void SetDefaultInputs()
        {
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true,
                                                            true, true, .003, true, 25, 300000, ControllerApplicationTypes.Simple, 0);
        }





    }



}
