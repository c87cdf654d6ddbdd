using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// Fixed output step-down converter with the same parts as the TPS6223x family: controller,
    /// input cap, inductor and output cap. It inherits all behaviour from DesignTPS62230 and only
    /// replaces the schematic name, message source and default inputs.
    /// </summary>
    public class DesignTPS62730 : DesignTPS62230
    {
        public DesignTPS62730()
        {
            SchematicName = "TPS62730";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62730EVM", false);
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.0001, true, 25, 3000000, ControllerApplicationTypes.Simple, 0);
            var channel = new DesignInputChannel(2.1, 2.3, 3.9, 0.1, 0.01, 0.13, 0.05, 0.12, 10, 4, 10, 30, 0);
            _DesignSpecDefaults.SetChannel(0, channel);
        }
    }
}
