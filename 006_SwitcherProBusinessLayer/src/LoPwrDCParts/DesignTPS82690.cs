/*
 * Configures the TPS82690 as a TPS8267x module design, setting its schematic name, its
 * measured-data message source and its default inputs.
 */
using JalroBex.ProTools.PartsLibrary;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS82690 : DesignTPS8267x
    {
        public DesignTPS82690() : base()
        {
            SchematicName = "TPS82690";

            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS82690EVM-646", false);
            
            // The base constructor has already set the gate-voltage behaviour. These defaults
            // replace any that the parent chain set, and channel 0 is supplied separately through
            // SetChannel.
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.00035, true, 25, 4000000, ControllerApplicationTypes.Simple, 0);
            DesignInputChannel channel0 = new DesignInputChannel(2.85, 2.3, 4.8, 0.5, 0.060, 1.1, 0.050, 0.050, 10, 4, 10, 30, 0);
            _DesignSpecDefaults.SetChannel(0, channel0);
        }
    }
}
