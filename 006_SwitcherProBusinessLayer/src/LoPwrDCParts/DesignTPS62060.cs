using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// Adjustable step-down converter with the parts of the TPS62080 schematic. It inherits all
    /// part selections from DesignTPS62080 and only replaces the schematic name, message source
    /// and default inputs; TPS62065 and TPS62067 are built on it the same way.
    /// </summary>
    public class DesignTPS62060 : DesignTPS62080
    {
        public DesignTPS62060()
        {
            Init();
        }

        void Init()
        {
            this.SchematicName = "TPS62060";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62060EVM", false);

            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false,
                true, false, true, 2e-4, true, 25, 3000000, ControllerApplicationTypes.Simple, 0.0);

            DesignInputChannel channelDefault = new DesignInputChannel(1.8, 2.9, 6.0, 1.6, .001, 2.0, 1.755,
                .35, 10, 4, 10, 45, 0.0);

            _DesignSpecDefaults.SetChannel(0, channelDefault);
        }
    }
}
