/*
 * Sets up design defaults for two part variants through constructors. Each constructor sets a
 * schematic name, a measured-data message behaviour and a one-channel default design input. Base
 * constructors run first, so these assignments replace whatever DesignTPS62361 or DesignTPS62360
 * set before.
 */
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS62360 : DesignTPS62361
    {
        public DesignTPS62360()
        {
            // Both gate-voltage behaviours are replaced with new objects built with argument 0.
            GateVoltageBehaviorHighSide = new GateVoltageIsVin(0);
            GateVoltageBehaviorLowSide = new GateVoltageIsVin(0);	
            SchematicName = "TPS62360";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62360EVM-655", false);
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.00065, true, 25, 2500000, ControllerApplicationTypes.Simple, 0);
            DesignInputChannel dInCh = new DesignInputChannel(1.4, 2.5, 5.5, 3, 0.001, 3, 1.755, 0.35, 10, 4, 10, 30,0);
            // The default input holds a single channel, so only slot 0 is filled.
            _DesignSpecDefaults.SetChannel(0, dInCh);        
        }
    }

    public class DesignTPS62362 : DesignTPS62360
    {
        /// <summary>
        /// Gate-voltage behaviours are not reassigned here, so this class keeps the ones set by the
        /// DesignTPS62360 constructor, which runs first.
        /// </summary>
        public DesignTPS62362()
        {
            SchematicName = "TPS62362";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS6236xEVM-655", false);
            // This builds a new DesignInput instead of reusing the inherited one, even though its
            // arguments currently match DesignTPS62360's.
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.00065, true, 25, 2500000, ControllerApplicationTypes.Simple, 0);
            DesignInputChannel dInCh = new DesignInputChannel(1.4, 2.5, 5.5, 3, 0.001, 3, 1.755, 0.35, 10, 4, 10, 30,0);
            _DesignSpecDefaults.SetChannel(0, dInCh);        
        }
    }
}
