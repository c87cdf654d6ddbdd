/*
 * Sets up a boost converter design built around one fixed controller schematic. The constructor
 * installs the gate-voltage, duty-cycle, switching-frequency and message behaviors, fixes the
 * output bulk capacitor and the bottom divider default, loads the schematic by part reference, and
 * seeds default inputs for channel 0. Six schematic positions in ElementPositions pair by ordinal
 * with DefaultRefDes, so the role, position, label and socket lookups all agree on the same index.
 * Selection skips the loop, decoupling and inductor calculations, picks one inductor from the
 * database, and computes only the output divider. Input checks add a switch-current limit, and
 * voltage updates overwrite the switch gate voltages with Vout minus 0.5.
 */
using System;
using System.Windows.Forms;

using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.PartSpecification;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;


using SwitcherPro.BusinessLayer.AnalogCalculations.AdjustableSwitchingFrequency;
using SwitcherPro.BusinessLayer.AnalogCalculations.DutyCycle;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
	public class DesignTPS61220 : DesignBoost
	{
		/// <summary>
		/// The two enums are read by ordinal. Position 3 is ResDividerOutputTop, labelled R1, and
		/// position 5 is CapOutBulk, labelled C2. Reordering one enum without the other breaks the
		/// default labels.
		/// </summary>
		private enum DefaultRefDes { U1, C1, L1, R1, R2, C2 }
		private enum ElementPositions { Controller, CapInputHighFreq, Inductor, ResDividerOutputTop, ResDividerOutputBottom, CapOutBulk }

		public DesignTPS61220()
			: base()
		{
			GateVoltageBehaviorHighSide = new GateVoltageEqualToVin();
			GateVoltageBehaviorLowSide = new GateVoltageEqualToVin();
			DutyCycleCalculation = new DutyCycleCalculationBoost6122x();
			// The output bulk capacitor is picked by a fixed part number rather than by
			// calculation. The cast on the next line depends on the object assigned here.
			PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorByPartNumber();
			((PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorByPartNumber)PartSpecificationCapacitorOutputBulk).PartToChoose = "GRM188R60J106ME47D";
			// Only the bottom divider resistor gets a default value, 178000; the top one is left
			// null.
			ResistorDividerBotValueDefault = 178000;
			ResistorDividerTopValueDefault = null;
			FrequencyAdjustment = new SwitchingFrequencyAdjustmentTPS6122x();
			CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS61220EVM-319", true);
			// The schematic is loaded before the default inputs are built.
			LoadSchematicFromDb();
			_DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, true, true, 0.0017, true, 25, 1200000, ControllerApplicationTypes.Simple, 0.0);
			DesignInputChannel theInputChannelSpec0 = new DesignInputChannel(3.3, 2, 2.5, 0.2, 0.001, 4, 0.11, 0.06, 10, 4, 10, 60, 0.0);
			// Only channel 0 receives a default spec. DesignInputChecks and
			// UpdateVoltageCalculations later read channel 0 of _DesignSpecToUse.
			_DesignSpecDefaults.SetChannel(0, theInputChannelSpec0);
		}
		/// <summary>
		/// Looks up the schematic ID for the part reference and stores it in _SchematicID before
		/// calling LoadSchematicXamlFile. SchemID is passed by ref; if the lookup leaves it null,
		/// the int cast throws InvalidOperationException.
		/// </summary>
		protected void LoadSchematicFromDb()
		{
			SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter SchemTA = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
			int? SchemID = 0;
			SchemTA.GetDataByBasePartReference("TPS61220", ref SchemID);
			_SchematicID = (int)SchemID;
			LoadSchematicXamlFile();
		}

		/// <summary>
		/// Maps a role to its ElementPositions ordinal and ignores channelNum. Any role without a
		/// socket on this schematic, such as MosFETHighSide, yields -1.
		/// </summary>
		public override int GetPartPositionByRole(int channelNum, ElementRoles role)
		{
			int pos = -1;
			switch (role)
			{
				case ElementRoles.Controller:
					pos = (int)ElementPositions.Controller;
					break;
				case ElementRoles.CapacitorInHighFreq:
					pos = (int)ElementPositions.CapInputHighFreq;
					break;
				case ElementRoles.ResistorCompTopDivider:
					pos = (int)ElementPositions.ResDividerOutputTop;
					break;
				case ElementRoles.ResistorCompBotDivider:
					pos = (int)ElementPositions.ResDividerOutputBottom;
					break;
				case ElementRoles.CapacitorOutBulk:
					pos = (int)ElementPositions.CapOutBulk;
					break;
				case ElementRoles.Inductor:
					pos = (int)ElementPositions.Inductor;
					break;
				default:
					pos = -1;
					break;
			}
			return pos;
		}
		/// <summary>
		/// Reverses GetPartPositionByRole. Negative positions and values above 5 both come back as
		/// RoleNotDefined.
		/// </summary>
		public override ElementRoles GetRoleByPartPosition(int position)
		{
			var role = ElementRoles.RoleNotDefined;
			if (position < 0)
			{
				return role;
			}
			var pos = (ElementPositions)position;
			switch (pos)
			{
				case ElementPositions.Controller:
					role = ElementRoles.Controller;
					break;
				case (ElementPositions.CapInputHighFreq):
					role = ElementRoles.CapacitorInHighFreq;
					break;
				case (ElementPositions.Inductor):
					role = ElementRoles.Inductor;
					break;
				case (ElementPositions.ResDividerOutputTop):
					role = ElementRoles.ResistorCompTopDivider;
					break;
				case (ElementPositions.ResDividerOutputBottom):
					role = ElementRoles.ResistorCompBotDivider;
					break;
				case (ElementPositions.CapOutBulk):
					role = ElementRoles.CapacitorOutBulk;
					break;
				default:
					role = ElementRoles.RoleNotDefined;
					break;

			}
			return role;
		}

		/// <summary>
		/// Returns the enum name at that ordinal; for example, position 4 gives "R2".
		/// Enum.IsDefined guards the cast, so out-of-range values return "NoRefDes".
		/// </summary>
		public override string GetDefaultRefDesByPosition(int position)
		{
			if (Enum.IsDefined(typeof(DefaultRefDes), position))
			{
				return ((DefaultRefDes)position).ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			return "NoRefDes";
		}


		/// <summary>
		/// Returns the six ElementPositions values in ordinal order, 0 through 5.
		/// </summary>
		public override Array GetElementPositionsEnumerationArray()
		{
			return Enum.GetValues(typeof(ElementPositions));
		}

		/// <summary>
		/// Only position 0, the controller, is read-only. The cast is unchecked, so every other
		/// integer, negative or out of range, yields false.
		/// </summary>
		public override bool GetSocketReadOnlyInfoByPosition(int position)
		{
			var isReadOnly = false;
			var pos = (ElementPositions)position;
			if (pos == ElementPositions.Controller)
			{
				isReadOnly = true;
			}
			else
			{
				isReadOnly = false;
			}
			return isReadOnly;
		}

		/// <summary>
		/// The bottom divider socket is typed as the output voltage divider, and on the top one
		/// only the label can change. Other non-negative positions are Normal, and negative ones
		/// are NotDefined.
		/// </summary>
		public override SocketTypes GetSocketTypeByPosition(int position)
		{
			var socketType = SocketTypes.NotDefined;
			if (position < 0)
			{
				return socketType;
			}
			var pos = (ElementPositions)position;
			switch (pos)
			{
				case (ElementPositions.ResDividerOutputBottom):
					socketType = SocketTypes.OuputVoltageDivider;
					break;
				case (ElementPositions.ResDividerOutputTop):
					socketType = SocketTypes.OnlyLabelCanBeChanged;
					break;
				default:
					socketType = SocketTypes.Normal;
					break;
			}
			return socketType;
		}

		/// <summary>
		/// No decoupling work is done; it reports success with an empty message.
		/// </summary>
		protected override OperationResult Decouple(int ChannelNum)
		{
			return new OperationResult(true, "");
		}

		/// <summary>
		/// Loop calculations are skipped, and DisplayLoopMeasuredData returning true shows measured
		/// loop data in their place.
		/// </summary>
		public override bool SkipLoopCalculations()
		{
			return true;
		}

		public override bool DisplayLoopMeasuredData()
		{
			return true;
		}

		/// <summary>
		/// Reports success without computing inductor specs, because SelectInductor picks a fixed
		/// part.
		/// </summary>
		protected override OperationResult CalculateInductorSpecsForInductorSelection(DesignInput inputSpec, int channelNum,
			DesignPreference preference)
		{
			return new OperationResult(true, "This Part has specific Inductor Recommended.");
		}

		/// <summary>
		/// Looks up the fixed part number in the elements table and fails with a message if no row
		/// comes back. Otherwise it builds an Inductor from the first row's GUID, sets quantity 1,
		/// places it in the channel's Inductor socket and adds a selection note to the message.
		/// </summary>
		protected override OperationResult SelectInductor(DesignInput inputSpec, int channelNum,
			DesignCalculations calculationsForSelection)
		{
			// Select L1 used in the EVM
			var EVMInductorPartNumber = "EPL3015-472ML";
			var ElTA = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();
			SwitcherPro2008.DataSets.ElementDataSet.ElementsDataTable EDT = new SwitcherPro2008.DataSets.ElementDataSet.ElementsDataTable();
			EDT = ElTA.GetDataByPartNumber(EVMInductorPartNumber);
			if (EDT.Rows.Count <= 0)
			{
				return new OperationResult(false, EVMInductorPartNumber + " is recommended by DataSheet but is not found in Database.");
			}
			var result = new OperationResult(true, EVMInductorPartNumber + " recommended Inductor, found in the database.");
			var L1 = new Inductor();
			L1.PopulateFromElementID(EDT[0].GUID);
			L1.Quantity = 1;
			Channels.setSocketComponent(channelNum, ElementRoles.Inductor, L1);
			result.AddToUserMessage(EVMInductorPartNumber + " selected.");
			return result;
		}

		/// <summary>
		/// Efficiency is reported as not calculated for this part.
		/// </summary>
		public override bool IsEfficiencyCalculated()
		{
			return false;
		}
		/// <summary>
		/// Fills the divider through SetVoltageDividerValues, discards both out values and always
		/// returns success.
		/// </summary>
		protected override OperationResult CalculateSpecForCompensationSelection(DesignInput inputSpec, int channelNum,
			DesignPreference preference)
		{
			double v1, v2;
			SetVoltageDividerValues(channelNum, out v1, out v2);
			return new OperationResult(true, "Top and bottom divider calculated successfully");
		}

		/// <summary>
		/// Runs the base checks first and returns their result if they fail. It then estimates
		/// switch current from channel 0 as 1.1 × IoutMax × Vout / VinMin. With Vout 5, IoutMax
		/// 0.05 and VinMin 0.9, this gives about 0.306 A, under the 0.4 A limit. Raising IoutMax to
		/// 0.1 gives about 0.611 A, which fails with a message quoting both values.
		/// </summary>
		protected override OperationResult DesignInputChecks()
		{
			OperationResult res1;
			var input_checks = new OperationResult(true, "");
			res1 = base.DesignInputChecks();
			if (!res1.Success)
			{
				return res1;
			}
			double switch_current;
			var input = _DesignSpecToUse;
			var theInputChannelSpec = input.GetChannel(0);
			switch_current = (1.1 * theInputChannelSpec.IoutMax * theInputChannelSpec.Vout) / theInputChannelSpec.VinMin;
			var switch_current_spec = 0.4;
			if (switch_current > switch_current_spec)
			{
				input_checks.Success = false;
				input_checks.UserMessage = "Switch current " + switch_current + "A is higher than datasheet specification (" +
				                           switch_current_spec + "A) for the device. Please lower your Iout and VoutMax or increase VinMin";
				return input_checks;
			}
			return input_checks;
		}

		/// <summary>
		/// Calls the base update first, so the values below overwrite its gate voltages. Both
		/// MOSFET sockets, at VinMax and at VinMin, get channel 0's Vout minus 0.5; for example,
		/// 3.3 becomes 2.8. The spec is always read from channel 0, while the sockets come from
		/// channelNum.
		/// </summary>
		protected override OperationResult UpdateVoltageCalculations(int channelNum)
		{
			const double voltageDropEN = 0.5;
			base.UpdateVoltageCalculations(channelNum);
			var input = _DesignSpecToUse;
			var inputChannelSpec = input.GetChannel(0);
			var gate_voltage = inputChannelSpec.Vout - voltageDropEN;
			var socketHighSide = Channels.getSocket(channelNum, ElementRoles.MosFETHighSide);
			socketHighSide.ActualCalulatedWithVinMax.GateVoltage = gate_voltage;
			socketHighSide.ActualCalulatedWithVinMin.GateVoltage = gate_voltage;
			var socketLowSide = Channels.getSocket(channelNum, ElementRoles.MosFETLowSide);
			socketLowSide.ActualCalulatedWithVinMax.GateVoltage = gate_voltage;
			socketLowSide.ActualCalulatedWithVinMin.GateVoltage = gate_voltage;
			return new OperationResult(true, "");
		}
	}
}
