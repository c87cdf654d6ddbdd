/*
 * Sets this part's name, its measured-data message source and its default inputs, and takes every
 * other behaviour from DesignTPS62060 unchanged.
 */
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// Inherits all behaviour from DesignTPS62060 and only replaces the schematic name,
    /// measured-data messages and default inputs.
    /// </summary>
    public class DesignTPS62067 : DesignTPS62060
    {
        /// <summary>
        /// The base constructor runs first with the TPS62060 values, and these assignments then
        /// replace them. Apart from the part name, these defaults are the same as DesignTPS62065's.
        /// </summary>
        public DesignTPS62067()
        {
            this.SchematicName = "TPS62067";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62067EVM", false);

            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false,
                true, false, true, 2e-4, true, 25, 3000000, ControllerApplicationTypes.Simple, 0.0);

            DesignInputChannel channelDefault = new DesignInputChannel(1.8, 2.9, 6.0, 2.0, .001, 2.5, 1.755,
                .35, 10, 4, 10, 45, 0.0);

            _DesignSpecDefaults.SetChannel(0, channelDefault);
        }
    }
}
