using System;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.SwiftParts;
using Jalrobex.DesignReport;
using SwitcherPro2008.DataSets;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// TPS54610 is a 2.4-V to 6-V Input, 6-A Output, Synchronous Step-Down SWIFT Converter.
    /// </summary>
    public class DesignTPS54610 : DesignTPS54x10Family 
    {
        /// <summary>
        /// Sets channel 0 to the base-class defaults, changing only the maximum output current to 6
        /// A, then loads the shared 28-pin schematic.
        /// </summary>
        public DesignTPS54610()
        {
            //TPS54610-specific code that overrides base-class assumptions goes here.
            DesignInputChannel temp = _DesignSpecDefaults.GetChannel(0);
            //TPS54610 Specific current max. 
            DesignInputChannel chan1 = new DesignInputChannel(temp.Vout, temp.VinMin, temp.VinMax, 6.0, temp.IoutMin, 
                temp.IoutCurrentLimit, temp.VoRipple, temp.VinRipple, temp.WorstCaseTransientStep, temp.TransientStepVoltageMax, 
                temp.GainMarginMin, temp.PhaseMarginMin, temp.DCMThreshold);
            // Channel 0 is replaced whole, so any later edit to the base defaults carries through
            // except the 6.0 passed here.
            _DesignSpecDefaults.SetChannel(0, chan1);
            SchematicsTableAdapter tempAdapter = new SchematicsTableAdapter();
            int? basePartID = 0;
            tempAdapter.GetDataByBasePartReference("TPS54x10-28pin", ref basePartID);
            // Reading Value throws if the lookup leaves basePartID null, so the schematic
            // reference must exist in the database.
            _SchematicID = basePartID.Value;
            LoadSchematicXamlFile();
        }
    }
}
