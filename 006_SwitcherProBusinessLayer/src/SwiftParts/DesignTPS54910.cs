using SwitcherPro2008.DataSets.Core;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// SWIFT design for the TPS54910 controller, using the 28-pin TPS54x10 schematic.
    /// </summary>
    public class DesignTPS54910 : DesignTPS54x10Family
    {
        /// <summary>
        /// The base constructor first loads the 20-pin schematic and its defaults. This constructor
        /// replaces both.
        /// </summary>
        public DesignTPS54910() : base()
        {
            //Set the desing input information for no control option main page
            _DesignSpecDefaults = new DesignInput(
                1,                                  //Number of Channels
                DesignPriorities.Efficiency,        //DesignPriorities
                ElementTypes.CapPolymerAluminum,    //CapType
                false,                              //DCM
                true,                               //ControlOptimized
                false,                              //CurrentLimit
                false,                              //SoftStart
                0.003,                              //SoftStart Time
                true,                               //Internal Softstart
                25,                                 //Operating Ambient Temp
                550000,                             //Frequency Switching
                ControllerApplicationTypes.Simple,  //ControllerApplicationTypes
                0                                   //Frequency Crossover Target, when 0 then the selection process is used
                );

            //Set the design input information for transient channels
            DesignInputChannel tempChannel = new DesignInputChannel(
                1.8,       //Output Voltage
                3,         //Minimum Input Voltage              
                4.0,       //Maximum Input Voltage
                9.0,       //Maximum Output Current
                0.1,       //Minimum Output Current
                11.0,      //Maximum Input Current
                0.036,      //Output Ripple (Peak to Peak) as % of Vout
                0.3,       //Allowable Transient Voltage (if zero, then transient criteria ignored)
                DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,//Load Step as % of Output Current
                DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP,       //SWIFT TRANSIENT VOLTAGE STEP
                10,        //Maximum Power Estimate in Watts
                45,        //Minimum Estimated Efficiency
                0          //Actual Efficiency (secondary output)
                );
            _DesignSpecDefaults.SetChannel(0, tempChannel);

            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter SchematicsAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? id = 0;
            // This lookup runs after base() and replaces the 20-pin schematic ID and file that the
            // base constructor loaded.
            SchematicsAdapter.GetDataByBasePartReference("TPS54x10-28pin", ref id); //either 20 or 28 pin can be used
            _SchematicID = id.Value;
            LoadSchematicXamlFile();
        }
    }
}
