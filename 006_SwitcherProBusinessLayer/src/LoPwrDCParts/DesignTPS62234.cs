/*
 * Another DesignTPS62230 variant whose constructor overrides the schematic name, measured-data
 * message source and default design inputs.
 */
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS62234 : DesignTPS62230
    {
        public DesignTPS62234()
        {
            SchematicName = "TPS62234";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62236EVM-574", false);
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.0001, true, 25, 3000000, ControllerApplicationTypes.Simple, 0);
            // Matches DesignTPS622312's channel except the first argument, 2.1 rather than 2.
            var channel = new DesignInputChannel(2.1, 2.05, 6, 0.5, 0.06, 0.48, 0.05, 0.12, 10, 4, 10, 30, 0);
            // Set after the inherited defaults are replaced.
            _DesignSpecDefaults.SetChannel(0, channel);
        }
    }
}
