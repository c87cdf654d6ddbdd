
/*
 * Configures a design that inherits from DesignTPS62230. Its constructor replaces the schematic
 * name, the measured-data message behavior and the default design inputs, whose only channel is
 * placed at index 0.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;

using JalroBex.ProTools.Elements;
using JalroBex.ProTools.PartsLibrary;


namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS62237 : DesignTPS62230
    {

        public DesignTPS62237()
        {
            SchematicName = "TPS62237";
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62233EVM-574", false );
            _DesignSpecDefaults = new DesignInput(1,
                DesignPriorities.Efficiency,
                ElementTypes.CapCeramic,
                false,
                true,
                false,
                true,
                1e-4,
                true,
                25,
                2e6,
                ControllerApplicationTypes.Simple);

            // The values are positional, so their meaning follows the DesignInputChannel
            // constructor's parameter order, and reordering them changes the defaults.
            DesignInputChannel currentChannel = new DesignInputChannel(3.3, 2.05, 6, 0.5, 0.060, 0.48, 0.05, 0.12, 10, 4, 10, 30 );

            _DesignSpecDefaults.SetChannel(0, currentChannel);

            
        }

    }
}
