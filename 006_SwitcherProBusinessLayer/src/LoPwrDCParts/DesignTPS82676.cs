/*
 * Configures the TPS82676 on top of the TPS8267x base. After the base constructor runs, it sets
 * the schematic name, the measured-data custom messages and the default design spec, then stores
 * one default channel in slot 0.
 */
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;


namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS82676 : DesignTPS8267x
    {
        public DesignTPS82676()
            : base()
        {
            SchematicName = "TPS82676";
            //============== Custom Messages ==============//

            this.CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS82676 device", false);

            //============== Design Spec Defaults ==============//
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic,
                false, true, false, true, 0.12 / 1000, // 120nA is typical for TPS82676 and 400nA is max for TPS82676
                true, 25, 5450000, ControllerApplicationTypes.Simple, 0.0);

            DesignInputChannel deviceDefaults = new DesignInputChannel(1.1, 2.3, 4.8, 0.6, 0.001, 1.1, 0.05, 0.05, 10, 4, 10, 30, 0);
            // This must follow the creation of _DesignSpecDefaults, since the channel defaults are
            // stored into that object.
            _DesignSpecDefaults.SetChannel(0, deviceDefaults);
        }
    }
}
