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
            // 5450000 Hz switching frequency; CCM is allowed and Icc ripple mode is not.
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic,
                false, true /*CcmModeAllowed*/, false /*IccRippleModeAllowed*/, true, 0.00012 /*ApproxIccrms*/, true /*CustomLowStartup*/,
                25 /*MinOperatingTempC*/, 5450000 /*FreqSwitching*/, ControllerApplicationTypes.Simple, 0);
            // VoutDesired of 4.8 V is above VinMax of 2.3 V, so these defaults describe a step-up
            // conversion.
            DesignInputChannel DesignSpecSecondDefaults = new DesignInputChannel(VinMin: 1.2d, VinMax: 2.3d, VoutDesired: 4.8d,
                DropoutVoltageMax: 0.6d, DeltaVoutMax: 0.06d, DeltaVoutMaxStaticOffset: 1.1d, VinAcRippleMax: 0.05d, VoutAcRippleMax: 0.05d,
                DeltaIoutTransient: 10.0d, pctDeltaIout: 4, RLCr: 10.0d, RLCc: 30.0d, 0);
            // Index 0 is the only channel set, which matches the channel count of 1 passed above.
            _DesignSpecDefaults.SetChannel(0, DesignSpecSecondDefaults);
        }
    }
}
