using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Sets the TPS5450 defaults on top of the shared 542x family behaviour.
    /// </summary>
    public class DesignTPS5450 : DesignTPS542xFamily
    {
        #region Constructor



        public DesignTPS5450():base()
        {
            SchematicsTableAdapter TA = new SchematicsTableAdapter();
            int? id = 0;
            // The lookup uses the "TPS5430" schematic row, so both parts use the same drawing.
            TA.GetDataByBasePartReference("TPS5430", ref id);
            _SchematicID = id.Value;
            LoadSchematicXamlFile();


            // Replaces the defaults from the base constructor, with 500 kHz switching and a 5 V to
            // 6.5 V input range.
            _DesignSpecDefaults = new SwitcherPro.BusinessLayer.Design.DesignInput(1,//fixed
                DesignPriorities.Efficiency,//Design Priority
                ElementTypes.CapPolymerAluminum,//Elements preferrence
                false,//reduced external component count
                false,//Thermal Concerns
                false,//badges( ie need a particular manufacturer, size, thickness, height)
                true,//Cost or BOM are concerned
                +8.0e-3,//Load Step Voltage
                true,//Slow Start
                25,//TemperatureAmbient
                500000,//FrequencySwitching
                ControllerApplicationTypes.Simple,//Needs to be set at the right time, we dont use this so set it to simple
                0.0//input PWM linearization gain
                );
            DesignInputChannel InChannel = new DesignInputChannel(1.8,//Vout
                5.5,//Vinmax
                6.5,//Vinnominal
                5.0,//Vinmin//5.0V, it said 5.09V that is just the rounding up
                0.1,//AmountofRippleCurrentperSwitchingCycle
                7.5,//IoutMax
               0.036,//OuputCurrentMinimum
                0.3,//EfficiencyTarget
                DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,
                DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP,
                10,//GateChargeUpper
                60,//TemperatureBoard
                0//VoutRipple as a percentage of Vout
                );
            _DesignSpecDefaults.SetChannel(0, InChannel);
        }

        #endregion




    }
}
