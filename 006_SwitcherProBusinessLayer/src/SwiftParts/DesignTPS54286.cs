using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;

namespace SwitcherPro.BusinessLayer.SwiftParts 
{
    /// <summary>
    /// Dual-output TPS54286 defaults on top of the 5428x family.
    /// </summary>
    public class DesignTPS54286 : DesignTPS5428xFamily
    {
        #region Constructor




        public DesignTPS54286():base()
        {
            SchematicsTableAdapter TA = new SchematicsTableAdapter();
            int? id = 0;
            // The lookup uses the "TPS54283" schematic row, so both parts use the same drawing.
            TA.GetDataByBasePartReference("TPS54283", ref id);
            _SchematicID = id.Value;
            LoadSchematicXamlFile();


            // The first argument is 2 here, matching the two channels set below. Channel indices 0
            // and 1 must both be filled.
            _DesignSpecDefaults = new SwitcherPro.BusinessLayer.Design.DesignInput(2,//fixed
                DesignPriorities.Efficiency,//Design Priority
                ElementTypes.CapPolymerAluminum,//Elements preferrence
                false,//reduced external component count
                true,//Thermal Concerns
                false,//badges( ie need a particular manufacturer, size, thickness, height)
                true,//Cost or BOM are concerned
                +2.1e-3,//Load Step Voltage
                true,//Slow Start
                25,//TemperatureAmbient
                600000,//FrequencySwitching
                ControllerApplicationTypes.Simple,//Needs to be set at the right time, we dont use this so set it to simple
                0.0//input PWM linearization gain
                );
            // Both channels share the same input range and current limits and differ only in Vout
            // (5.0 V and 3.3 V).
            DesignInputChannel InChannel = new DesignInputChannel(5.0,//Vout
                9.6,//Vinmax
                13.2,//Vinnominal
                2.0,//Vinmin
                0.1,//AmountofRippleCurrentperSwitchingCycle
                4.0,//IoutMax
               0.1,//OuputCurrentMinimum
                0.3,//EfficiencyTarget
                10,//Transient current step
                4,//Transient voltage step
                10,//GateChargeUpper
                45,//TemperatureBoard
                0//VoutRipple as a percentage of Vout
                );

            DesignInputChannel InChannel2 = new DesignInputChannel(3.3,//Vout
                9.6,//Vinmax
                13.2,//Vinnominal
                2.0,//Vinmin
                0.1,//AmountofRippleCurrentperSwitchingCycle
                4.0,//IoutMax
               0.1,//OuputCurrentMinimum
                0.3,//EfficiencyTarget
                10,//Transient current step
                4,//Transient voltage step
                10,//GateChargeUpper
                45,//TemperatureBoard
                0//VoutRipple as a percentage of Vout
                );
            _DesignSpecDefaults.SetChannel(0, InChannel);
            _DesignSpecDefaults.SetChannel(1, InChannel2);

        }

        #endregion




    }
}
