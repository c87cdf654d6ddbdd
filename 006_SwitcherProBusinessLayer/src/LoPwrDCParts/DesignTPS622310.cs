/*
 * Variant of the DesignTPS62230 design that only changes identity and defaults. Its constructor
 * names the schematic, sets the measured-data messages for its EVM, and builds a new
 * single-channel default spec. The DesignTPS62230 constructor runs first, so these assignments
 * replace any values it gave the same members.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS622310 : DesignTPS62230
    {
        public DesignTPS622310()
        {
            SchematicName = "TPS622310";
            CustomMessagesBehavior = new CustomMessages.CustomMessagesMeasuredData("TPS62233EVM-574", false);
           

            // Replaces the parent's default spec; channel 0 is then filled with this part's
            // default channel.
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false,
                                                    true, false, true, 100E-6, true, 25, 3E6, ControllerApplicationTypes.Simple, 0);

            DesignInputChannel theDesignInputChannel =
                new DesignInputChannel(2.3, 2.05, 6, 500E-3, 60E-3, 480E-3, 50E-3, 120E-3, 10, 4, 10, 30, 0);
            _DesignSpecDefaults.SetChannel(0, theDesignInputChannel);
        }
    }
}
