/*
 * Derives from the TPS62230 design and overrides only the schematic name, the measured-data
 * message source and the default design spec.
 */
using JalroBex.ProTools.PartsLibrary;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS62233 : DesignTPS62230
    {
        public DesignTPS62233() :
            base()
        {
            SchematicName = "TPS62233";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62233EVM-574",false);
            // Assigned after base() has run, so it replaces the parent's defaults. Compared with
            // the TPS622311 variant, only the 3000000 argument and the first channel value, 3.0,
            // differ.
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.0001, true, 25, 3000000, ControllerApplicationTypes.Simple, 0);
            DesignInputChannel channel0 = new DesignInputChannel(3.0, 2.05, 6.0, 0.5, 0.060, 0.48, 0.050, 0.120, 10, 4, 10, 30, 0);
            _DesignSpecDefaults.SetChannel(0, channel0);
        }
    }
}
