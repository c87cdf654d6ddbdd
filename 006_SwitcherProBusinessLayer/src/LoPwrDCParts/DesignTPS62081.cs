using System;
using System.Linq;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
	/// <summary>
	/// Design for the TPS62081 built on DesignTPS62080, with its own schematic name, calculation
	/// behaviours, default spec and part map.
	/// </summary>
	public class DesignTPS62081 : DesignTPS62080
	{
        public DesignTPS62081()
            : base()
		{
			// Runs after the base constructor, so every value set in Init replaces one of the same
			// name set earlier.
			Init();
		}
        
		private void Init()
		{
            SchematicName = "TPS62081"; // Single descriptive word for this design schematic. Must be the same as the schematic file name but without extension.
			// SchematicName is set first because the OnlyLabelCanBeChanged socket offers parts
			// whose owner equals the schematic name.
			InitializeXamlSchematic(); // From what list the designer can choose parts (filtered) for this design (Only Normal socket can be changed), and which of these may not be replaced).
            
			// Points to classes that do additional calc behaviors (may be shared).
            GateVoltageBehaviorHighSide = new SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage.GateVoltageEqualToVin();
            // Both switches take Vin as gate drive, each with its own behaviour instance.
            GateVoltageBehaviorLowSide = new SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage.GateVoltageEqualToVin();
            CustomMessagesBehavior = new SwitcherPro.BusinessLayer.CustomMessages.CustomMessagesMeasuredData("TPS62081 device", false);

            // Add to next line a set of default Design Specs according to the channels of the controller.
            _DesignSpecDefaults = new DesignInput(
                1,                                    // Determines blank lines in design spec sheet.
                DesignPriorities.Efficiency,                  // Must be Efficiency.
                ElementTypes.CapCeramic,                      // This is the assumed cap type to the design analysis and synthesis.
                false,                          // Design constraint for capacitor ripple current stress assessment.
                true,                              // Design constraint for capacitor ripple current stress assessment.
                false,                               // Prioritize use of capacitors. Must be false.
                true,                             // Use device package, not only the elements' parameters.
                0.00015,                                            // A_p Sq. meter Value difficult to estimate. Set for Efficiency.
                true,                                    // Use VDS only from LGND, not also from other switch nodes.
                25,
                2000000,                                          // Max switching frequency.
                ControllerApplicationTypes.Simple,     // This part only supports simple topology.
                0);                               // This part only supports simple topology.

            // Arguments are positional, so an unlabelled value keeps its meaning only by its place
            // in the list. With the Rdson factor of 3.0, an element rated 10 mOhm is calculated as
            // 30 mOhm.
            DesignInputChannel inputChannel0 = new DesignInputChannel(
                1.8,                                                    // Vin
                2.3,                                                    // Vout
                6,                                                      // Iout
                1.2,
                0.001,
                3.0,                                                    // Multiplies Rdson of elements in schematic.
                0.9,                                                    // Diode forward voltage factor.
                0.35,                                                   // Ripple margin. Increase to avoid false positives in ripple.
                10.0,                                                   // Thermal resistance margin.
                4.0,                                                    // Max voltage margin.
                10.0,                                                   // 30V max voltage margin.
                45.0,                                                   // Current limit margin.
                0
                );
            
            // Index 0 is the only valid channel because numberOfChannels is 1.
            _DesignSpecDefaults.SetChannel(0, inputChannel0);
		}


		private void InitializeXamlSchematic()
		{
			// Clearing first leaves only the five entries below, not any added before this call.
			XamlMapClear(); // Call this before start of defining schematic list from XAML to cs.
            // Only these components can be changed in the list:
            //                 Normal - an orange rectangle in the Brd or Sch drawing. Changing manually element values allowed.
            //                 Shaded - a gray rectangle in the drawings. Changing element values NOT allowed.
            //                 OnlyLabelCanBeChanged - an orange rectangle in the drawings, allows a choice from a list of parts, in same group, marked with owner= schematicName.  Changing manually element values allowed.
			XamlMapAdd(0, "U1",    ElementRoles.Controller,               SocketTypes.Normal, true );
			// Indices run 0 to 4 without gaps, in the order the list is shown.
			XamlMapAdd(1, "C1",    ElementRoles.CapacitorInHighFreq,      SocketTypes.Normal, false );
			XamlMapAdd(2, "L1",   ElementRoles.Inductor,                  SocketTypes.Normal, false );
			XamlMapAdd(3, "R3",    ElementRoles.ResistorPowerGood,         SocketTypes.OnlyLabelCanBeChanged, false );  // Only label, can be changed from list.
			XamlMapAdd(4, "C2",    ElementRoles.CapacitorOutBulk,          SocketTypes.Normal, false ); // Last in list must be role=ElementRoles.CapacitorOutBulk
            
            // Checks the whole list, so it must come after the last XamlMapAdd. An entry added
            // afterwards would not be checked.
            XamlMapValidate(); // Call this after the list from XAML is defined.
		}
	}
}
