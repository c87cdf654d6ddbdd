/*
 * Reuses the TPS62230 design and replaces only its schematic name, its measured-data message
 * source and its default design inputs.
 */
using JalroBex.ProTools.PartsLibrary;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS622311 : DesignTPS62230
    {
        public DesignTPS622311()
            : base()
        {
            SchematicName = "TPS622311";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62239EVM-574", false);
            // The base constructor runs first, so these defaults replace whatever DesignTPS62230
            // set; channel 0 is attached afterwards with SetChannel.
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.0001, true, 25, 2000000, ControllerApplicationTypes.Simple, 0);
            DesignInputChannel channel0 = new DesignInputChannel(1.1, 2.05, 6.0, 0.5, 0.060, 0.48, 0.050, 0.120, 10, 4, 10, 30, 0);
            _DesignSpecDefaults.SetChannel(0, channel0);
        }
    }
}
