/*
 * Sets up the TPS82695 as a variant of the TPS8267x design. After the base constructor has run, it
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
    /// Design object to generate design for TPS82695
    /// </summary>
    public class DesignTPS82695 : DesignTPS8267x 
    {
        public DesignTPS82695()
            : base()
        {
            //Needed to access name from SQLDB
            SchematicName = "TPS82695";

            // Runs after base(), so it replaces any messages behavior the parent constructor
            // assigned.
            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS82690EVM-646", false);

            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true,
                                                    false, true, .00035, true, 25, 4000000, ControllerApplicationTypes.Simple, 0);
            DesignInputChannel channel = new DesignInputChannel(2.5, 2.3, 4.8, 0.5, 0.06, 1.1, .05, .05,
                                                                10, 4, 10, 30, 0.0);
            // The channel can only be stored once the DesignInput above exists, because it is
            // written into that new object.
            _DesignSpecDefaults.SetChannel(0, channel);
        }
    }
}
