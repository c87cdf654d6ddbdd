using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// Power module with the same companion parts as the TPS84620. It inherits all behaviour from
    /// DesignTPS84620 and only replaces the schematic name, message source and default inputs.
    /// </summary>
    public class DesignTPS84410 : DesignTPS84620
    {
        public DesignTPS84410()
        {
            SchematicName = "TPS84410";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS84410EVM", true);
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic,
                                                    false, true, true, true, 2.8 / 1000.0, true, 25, 480000, ControllerApplicationTypes.Simple, 0.0);
            DesignInputChannel dic = new DesignInputChannel(3.3, 4.5, 14.5, 4.0, 0.1, 4.0, 67.0 / 1000.0, 0.19, 10, 4, 10, 60, 0.0);
            _DesignSpecDefaults.SetChannel(0, dic);
        }
    }
}
