/*
 * Sets up the TPS62238 as a variant of the TPS62230 design. After the base constructor has run, it
 * names the schematic, attaches measured-data custom messages and builds fresh default design
 * inputs, with a single channel stored at index 0.
 */
using System.Linq;
using System.Windows;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro2008.DataSets;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// Design object to generate design for TPS62238
    /// </summary>
    public class DesignTPS62238 : DesignTPS62230 
    {
        public DesignTPS62238()
            : base()
        {
            //Needed to access name from SQLDB
            SchematicName = "TPS62238";

            // Runs after base(), so it replaces any messages behavior the parent constructor
            // assigned.
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS62236EVM-574", false);

            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true,
                                                    false, true, .0001, true, 25, 3000000, ControllerApplicationTypes.Simple, 0);
            DesignInputChannel channel = new DesignInputChannel(2.25, 2.05, 6.0, 0.5, 0.06, 0.48, .05, .12,
                                                                10, 4, 10, 30, 0.0);
            // The channel can only be stored once the DesignInput above exists, because it is
            // written into that new object.
            _DesignSpecDefaults.SetChannel(0, channel);
        }
    }
}
