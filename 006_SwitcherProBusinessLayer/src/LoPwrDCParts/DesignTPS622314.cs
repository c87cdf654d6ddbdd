/*
 * Sets up a DesignTPS62230 variant with its own schematic name, a measured-data message source
 * keyed by a board string, and single-output default inputs. The design-level defaults are built
 * first, and the one channel is then stored at index 0.
 */
namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    using SwitcherPro.BusinessLayer.CustomMessages;
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro.BusinessLayer.Mathematics;

    public class DesignTPS622314 : DesignTPS62230
    {
        public DesignTPS622314()
        {
            this.SchematicName = "TPS622314";
            this.CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS622314EVM", false);
            this._DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.0001, true, 25.0, 0x2dc6c0, ControllerApplicationTypes.Simple, 0.0);
            DesignInputChannel channel = new DesignInputChannel(1.5, 2.05, 6.0, 0.5, 0.06, 0.48, 0.05, 0.12, 10.0, 4.0, 10.0, 30.0, 0.0);
            this._DesignSpecDefaults.SetChannel(0, channel);
        }
    }
}
