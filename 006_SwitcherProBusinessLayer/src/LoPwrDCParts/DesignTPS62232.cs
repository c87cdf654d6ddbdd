using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// Preset for the TPS62232 part; it inherits all behaviour from DesignTPS62230 and only
    /// replaces the schematic name, message source and default inputs.
    /// </summary>
    public class DesignTPS62232 : DesignTPS62230
    {
        public DesignTPS62232()
        {
            SchematicName = "TPS62232";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62230EVM-370", false);
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.0001, true, 25, 3000000, ControllerApplicationTypes.Simple, 0);
            var channel = new DesignInputChannel(1.2, 2.05, 6, 0.5, 0.06, 0.48, 0.05, 0.12, 10, 4, 10, 30, 0);
            _DesignSpecDefaults.SetChannel(0, channel);
        }
    }
}
