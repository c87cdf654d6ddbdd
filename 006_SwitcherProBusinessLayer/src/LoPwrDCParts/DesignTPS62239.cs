/*
 * Sets up one part variant on top of its base design class by giving it its own schematic name, a
 * measured-data message behavior and default design inputs with one channel.
 */
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS62239 : DesignTPS62230
    {
        public DesignTPS62239()
        {
            this.SchematicName = "TPS62239";
            this.CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62239EVM-574", false);
            this._DesignSpecDefaults = new DesignInput(0x1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.0001, true, 0x19, 0x2dc6c0, ControllerApplicationTypes.Simple, 0.0);
            DesignInputChannel channel = new DesignInputChannel(1.0, 2.05, 6.0, 0.5, 0.06, 0.48, 0.05, 0.12, 10, 4, 10, 0x1e, 0.0);
            // The single channel is stored at index 0 of the defaults.
            this._DesignSpecDefaults.SetChannel(0, channel);
        }
    }
}
