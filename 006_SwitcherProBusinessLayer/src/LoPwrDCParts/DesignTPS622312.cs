/*
 * Reuses the DesignTPS62230 design logic and only swaps in its own schematic name, measured-data
 * message source and default design inputs.
 */
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS622312 : DesignTPS62230
    {
        public DesignTPS622312()
        {
            SchematicName = "TPS622312";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS622312EVM", false);
            // Base constructor runs first, so these assignments replace any defaults it set.
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.0001, true, 25, 3000000, ControllerApplicationTypes.Simple, 0);
            var channel = new DesignInputChannel(2, 2.05, 6, 0.5, 0.06, 0.48, 0.05, 0.12, 10, 4, 10, 30, 0);
            // Stores the channel in slot 0.
            _DesignSpecDefaults.SetChannel(0, channel);
        }
    }
}
