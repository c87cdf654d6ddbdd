using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS82671 : DesignTPS8267x
    {

        #region Constructor

        
        /// <summary>
        /// Sets the schematic by name rather than by a database lookup, and reports messages
        /// against measured data from the named board.
        /// </summary>
        public DesignTPS82671()
        {
            SchematicName = "TPS82671";
            CustomMessagesBehavior = new SwitcherPro.BusinessLayer.CustomMessages.CustomMessagesMeasuredData("TPS82671EVM-646", false);
            // The switching default is 5.45 MHz, far above the other parts, so frequency-derived
            // sizes scale down accordingly.
            _DesignSpecDefaults = new DesignInput(1,//fixed
                DesignPriorities.Efficiency,//Design Priority
                ElementTypes.CapCeramic,//Elements preferrence
                false,//reduced external component count
                true,//Thermal Concerns
                false,//badges( ie need a particular manufacturer, size, thickness, height)
                true,//Cost or BOM are concerned
                +1.2e-4,//Load Step Voltage
                true,//Slow Start
                25,//TemperatureAmbient
                5450000,//FrequencySwitching
                ControllerApplicationTypes.Simple,//Needs to be set at the right time, we dont use this so set it to simple
                0.0//input PWM linearization gain
                );
            
            // Default channel: 1.8 V out at up to 1.1 A with 0.06 ripple current per cycle.
            DesignInputChannel InChannel = new DesignInputChannel(1.8,//Vout
                2.3,//Vinmax
                4.8,//Vinnominal
                0.6,//Vinmin
                0.06,//AmountofRippleCurrentperSwitchingCycle
                1.1,//IoutMax
                0.05,//OuputCurrentMinimum
                0.05,//EfficiencyTarget
                10,//Transient current step
                4,//Transient voltage step
                10,//GateChargeUpper
                30,//TemperatureBoard
                0//VoutRipple as a percentage of Vout
                );
            _DesignSpecDefaults.SetChannel(0, InChannel);
        }

        #endregion
    }
}
