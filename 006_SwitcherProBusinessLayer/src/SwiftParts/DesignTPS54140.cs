/*
 * Sets up the defaults for this part on top of the DesignTPS54160 design, whose constructor runs
 * first, so these assignments are the last applied. The defaults hold a single channel with
 * efficiency priority, ceramic capacitors and a 500000 switching frequency. Netlist support is
 * turned off and channel 0's Kfactor is set to 0.3.
 */
namespace SwitcherPro.BusinessLayer.SwiftParts
{
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;


    public class DesignTPS54140 : DesignTPS54160
    {
        public DesignTPS54140()
        {
            SchematicName = "TPS54140";
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, false, false, false, 0.006, false, 25, 500000, ControllerApplicationTypes.Simple, 3.5);
            // The transient current and voltage steps come from the shared DesignSWIFT constants
            // rather than literals.
            DesignInputChannel controller = new DesignInputChannel(3.3, 7, 28, 3.0, 0.1, 2.7, 0.756, 0.35, DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP, DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP, 10, 60, 0);
            _DesignSpecDefaults.SetChannel(0, controller);
            _NetListSupported = false;
            _KagrSpec = .1;
            Channels.getCalculation(0).Kfactor = 0.3;
        }
    }
}
