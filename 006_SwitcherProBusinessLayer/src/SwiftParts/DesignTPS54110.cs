/*
 * Sets up TPS54110 design defaults on top of its family base. The constructor replaces the channel
 * 0 inputs, sets switching to a fixed 700 kHz marked as externally programmed, and loads the
 * schematic registered under the 20-pin family reference.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    public class DesignTPS54110 : DesignTPS54x10Family
    {
        #region Constructor
        public DesignTPS54110()
            : base()
        {

            DesignInputChannel ch = _DesignSpecDefaults.GetChannel(0);            
            DesignInputChannel InChannel = new DesignInputChannel(1.5,//Vout
                3.0,//Vinmax
                6.0,//Vinnominal
                1.5,//Vinmin
                0.1,//AmountofRippleCurrentperSwitchingCycle
                3.0,//IoutMax
                0.035,//OuputCurrentMinimum
                0.2,//EfficiencyTarget
                DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,
                DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP,
                10,//GateChargeUpper
                45,//TemperatureBoard
                0//VoutRipple as a percentage of Vout
                );
            _DesignSpecDefaults.SetChannel(0, InChannel);

            _DesignSpecDefaults.OverrideFrequencySwitching(700000);
            FreqSetting = SwitchingFreqSetting.externallyProgrammed;

            SchematicsTableAdapter TA = new SchematicsTableAdapter();
            int? id = 0;
            // The schematic ID comes back through the ref parameter; if the lookup leaves id null,
            // id.Value throws InvalidOperationException.
            TA.GetDataByBasePartReference("TPS54x10-20pin", ref id);
            _SchematicID = id.Value;
            base.LoadSchematicXamlFile();
        }
        #endregion
    }
}
