/*
 * Builds the defaults for this design on top of its TPS8267x base class. It sets the schematic
 * name and attaches measured-data custom messages keyed by the string "TPS82675EVM-646". It then
 * sets default design inputs: efficiency priority, ceramic capacitors, CCM allowed, and a 5.45 MHz
 * switching frequency.
 */
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS82675 : DesignTPS8267x
    {
        public DesignTPS82675()
        {
            SchematicName = "TPS82675";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS82675EVM-646", false);
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic,
                false, true /*CcmModeAllowed*/, false /*IccRippleModeAllowed*/, true, 0.00012 /*ApproxIccrms*/, true /*CustomLowStartup*/,
                25 /*MinOperatingTempC*/, 5450000 /*FreqSwitching*/, ControllerApplicationTypes.Simple, 0);
            // Default channel: 1.2 V out from 2.3 V to 4.8 V in.
            DesignInputChannel DesignSpecSecondDefaults = new DesignInputChannel(1.2d, 2.3d, 4.8d,
                0.6d, 0.06d, 1.1d, 0.05d, 0.05d,
                10.0d, 4, 10.0d, 30.0d, 0);
            // Channel 0 of the defaults is replaced with the channel built above, so new designs
            // start from it.
            _DesignSpecDefaults.SetChannel(0, DesignSpecSecondDefaults);
        }
    }
}
