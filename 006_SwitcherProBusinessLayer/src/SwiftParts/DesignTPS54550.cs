using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;


namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Inherits the TPS54350 design and only replaces its schematic and default inputs.
    /// </summary>
    public class DesignTPS54550 : DesignTPS54350
    {
        public DesignTPS54550()
        {
            
            SchematicsTableAdapter TA = new SchematicsTableAdapter();
            int? id = 0;
            TA.GetDataByBasePartReference("TPS54550", ref id);
            _SchematicID = id.Value;
            LoadSchematicXamlFile();

            // This replaces whatever defaults the base constructor set. Polymer-aluminium caps are
            // preferred, with a 500 kHz switching default.
            _DesignSpecDefaults = new SwitcherPro.BusinessLayer.Design.DesignInput(1,//fixed
                DesignPriorities.Efficiency,//Design Priority
                ElementTypes.CapPolymerAluminum,//Elements preferrence
                false,//reduced external component count
                false,//Thermal Concerns
                false,//badges( ie need a particular manufacturer, size, thickness, height)
                true,//Cost or BOM are concerned
                4.0e-3,//Load Step Voltage
                true,//Slow Start
                25,//TemperatureAmbient
                500000,//FrequencySwitching
                ControllerApplicationTypes.Simple,//Needs to be set at the right time, we dont use this so set it to simple
                0.0//input PWM linearization gain
                );
            // Default channel: 3.3 V out from a 6 V to 18 V input at up to 4.2 A.
            DesignInputChannel InChannel = new DesignInputChannel(3.3,//Vout
                6.0,//Vinmax
                18.0,//Vinnominal
                6.0,//Vinmin
                0.1,//AmountofRippleCurrentperSwitchingCycle
                4.2,//IoutMax
                0.066,//OuputCurrentMinimum
                0.3,//EfficiencyTarget
                DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,
                DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP,
                10,//GateChargeUpper
                60,//TemperatureBoard
                0//VoutRipple as a percentage of Vout
                );
            _DesignSpecDefaults.SetChannel(0, InChannel);

            _NetListSupported = false;
            _KagrSpec = 1e-1;
            // Gate charge defaults differ per FET: 35 nC for the low side and 15 nC for the high
            // side.
            _GateChargeLowerFETSpec = 35.0 * Math.Pow(10, -9);
            _GateChargeUpperFETSpec = 15.0 * Math.Pow(10, -9);

        }

    }
}
