/*
 * Defines a TPS82675-derived design that replaces the schematic name, the measured-data message
 * behavior and the default design inputs.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.CustomMessages;
using System.Diagnostics.CodeAnalysis;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
    public class DesignTPS82677 : DesignTPS82675
    {
        /// <summary>
        /// The base constructor runs first, so these assignments override anything it set.
        /// </summary>
        public DesignTPS82677()
        {
            SchematicName = "TPS82677";

            CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS82677EVM-646", false);

            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, false, true, 0.00012,
                 true, 1, 5450000, ControllerApplicationTypes.Simple, 0d);

            DesignInputChannel defaultChannelSpecs = new DesignInputChannel(1.2, 2.3, 4.8, 0.6, 0.06, 1.1, 0.05, 0.05, 10, 4, 10, 30, 0d);

            // The default channel must be set after the new defaults object is created, because it
            // fills slot 0 of that object.
            _DesignSpecDefaults.SetChannel(0, defaultChannelSpecs);
        }
    }
}
