/*
 * Configures a TPS54232 design on top of the TPS54331 design. The constructor looks up the
 * schematic ID by base part and loads the schematic. It then sets the default design inputs and
 * the single channel 0, disables netlist support, and sets _KagrSpec and the channel 0 K factor.
 */
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.PartSpecification;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
	/// <summary>
	/// Complete Design for TPS54232
	/// </summary>
	public class DesignTPS54232 : DesignTPS54331
	{
		/// <summary>
		/// The base constructor runs first, so every assignment here replaces a base default.
		/// </summary>
		public DesignTPS54232() : base()
		{
			SchematicsTableAdapter s = new SchematicsTableAdapter();
			int? SchemNum = 0;
			s.GetDataByBasePartReference("TPS54232", ref SchemNum);  //BASE PART
			// Reading .Value throws if the lookup leaves SchemNum null.
			this._SchematicID = SchemNum.Value;

			LoadSchematicXamlFile();

			this._DesignSpecDefaults = new DesignInput(
				1,
				DesignPriorities.Efficiency,
				ElementTypes.CapCeramic,
				false,
				false,
				false,
				false,
				.006,
				false,
				25,
				1000000,
				ControllerApplicationTypes.Simple,
				2);

			DesignInputChannel V1 = new DesignInputChannel(
				3.3,
				7.0,
				28.0,
				2.0,
				0.1,
				5.8,
				.756,
				.35,
				DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,
				DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP,
				10,
				60,
				0);

			// Only channel 0 is set, matching the single channel requested in the DesignInput
			// above.
			this._DesignSpecDefaults.SetChannel(0, V1);

			this._NetListSupported = false;

			this._KagrSpec = 0.05;
			this.Channels.getCalculation(0).Kfactor = 0.3;   //Make Ultra Conservative.
		}
	}
}
