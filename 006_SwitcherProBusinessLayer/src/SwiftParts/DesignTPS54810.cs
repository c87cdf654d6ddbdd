using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    public class DesignTPS54810 : DesignTPS54x10Family
    {
        public DesignTPS54810()
        {
            // These are the default design inputs for this part, used to pre-fill a new design.
            _DesignSpecDefaults = new DesignInput(
                 1, //degrees ambient
                 DesignPriorities.Efficiency,
                 ElementTypes.CapPolymerAluminum, /*recommended in datasheet*/
                 false, /*use two div resistors*/
                 true, // allow trief
                 /*tref rising fet gate fallingdroop*/ false,
                 false,
                 0.003, //target time rising fet
                 true, //allow external top divider, hide fromuser
                 25, /*freq switching*/
                 550000, /*freq crossover*/
                 ControllerApplicationTypes.Simple,
                 0.0); //crossover offset

            DesignInputChannel defaultChanCurrentnow = new DesignInputChannel(
                1.8, // voltage ref
                3.0, //x at vmin
                4.0, //xmax
                8.0, //iout max
                0.1, //static bias current
                11.0, //slewrate
                0.036, //dc load reg 
                0.3, //dynamic load reg initial guess
                DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,
                DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP,
                10, // max qty
                45, // phase margin
                0.0);

            //fill in 1st channel with intial defaults
            _DesignSpecDefaults.SetChannel(0, defaultChanCurrentnow);

            //get the schematic ID
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter schematicsAdaptor =
                new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();

            // Starts at zero and is filled through the ref parameter by the database query for the
            // base part reference.
            int? partNumberForVariants = 0;

            schematicsAdaptor.GetDataByBasePartReference("TPS54x10-28pin", ref partNumberForVariants);

            // .Value throws if the query set the value to null.
            _SchematicID = partNumberForVariants.Value;

            // The schematic ID must be resolved before the schematic file is loaded.
            LoadSchematicXamlFile();
        }
    }
}
