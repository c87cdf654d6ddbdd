using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.PartSpecification;
using JalroBex.ProTools.Elements;
using SwitcherPro2008.DataSets.Core.ElementDataSetTableAdapters;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// This class contains the part specific stuff for designing with a TPS5420.
    /// this includes Schematic, Part Spec Limits, Bill of Material Specs, Limits, and other stuff.
    /// </summary>
    public class DesignTPS5420 : DesignTPS542xFamily
    {
        #region Constructor: DesignTPS5420()
        /// <summary>
        /// Only the schematic and the default specification are set here; the remaining part rules
        /// come from DesignTPS542xFamily.
        /// </summary>
        public DesignTPS5420()
        {
            //Schematics & Bill Of Materials          
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter theTA = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? theID=0;
            theTA.GetDataByBasePartReference("TPS5420", ref theID );
            // A null ID from the lookup makes this cast throw during construction.
            _SchematicID = (int)theID;//default schematic ID.
            LoadSchematicXamlFile();

            //Default Design Specification; 
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapPolymerAluminum, false, false,
                                        false, true, 0.008, true, 25, 500000, ControllerApplicationTypes.Simple, 0);
            // Channel defaults for the TPS5420, paired with the 500000 Hz switching frequency in
            // the default spec above.
            DesignInputChannel defaultInputChannelSpecMain = new DesignInputChannel(1.8, 5.5, 6.5, 1, 0.1, 4, 0.036, 0.3, TRANSIENT_SWIFT_CURRENT_STEP, TRANSIENT_SWIFT_VOLTAGE_STEP, 10, 60, 0.0);
            _DesignSpecDefaults.SetChannel(0, defaultInputChannelSpecMain);

        }
        #endregion
    }
}
