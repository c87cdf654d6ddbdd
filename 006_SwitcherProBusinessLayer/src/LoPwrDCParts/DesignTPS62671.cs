/*
 * Sets up a buck converter design that uses fixed parts throughout. The constructor installs
 * Vin-equal gate-voltage behaviors, fixes the output bulk capacitor to a single part, sets
 * measured-data messages, loads the TPS62671 schematic and seeds default inputs for channel 0.
 * Four positions in ElementPositions pair by ordinal with DefaultRefDes and drive the role, label
 * and socket lookups. The input capacitor and inductor are set to named parts, and the
 * compensation, decoupling, loop and efficiency calculations are bypassed. Input adjustments pin
 * the default current limit once the base adjustments have run.
 */
using System;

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
	public class DesignTPS62671 : DesignBuck
	{
		/// <summary>
		/// The labels skip C1: position 1 (CapacitorInHighFreq) is labelled C2, and position 3
		/// (CapacitorOutBulk) is labelled C3.
		/// </summary>
		private enum DefaultRefDes { U1, C2, L1, C3 }
		private enum ElementPositions { Controller, CapacitorInHighFreq, Inductor, CapacitorOutBulk }

		public DesignTPS62671()
			: base()
		{
			GateVoltageBehaviorHighSide = new GateVoltageEqualToVin();
			GateVoltageBehaviorLowSide = new GateVoltageEqualToVin();
			// The output bulk capacitor is fixed by part number with quantity 1. Both casts depend
			// on the object assigned here.
			PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorByPartNumber();
			((PartSpecificationOutputCapacitorByPartNumber)PartSpecificationCapacitorOutputBulk).PartToChoose = "GRM155R60J475ME87";
			((PartSpecificationOutputCapacitorByPartNumber)PartSpecificationCapacitorOutputBulk).Quantity = 1;
			CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS6261x/2x/6x EVM-419", false);

			// The schematic is loaded before the default inputs are built.
			LoadSchematicFromDb();
			_DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, true, true, 0.00012, true,1, 6000000, ControllerApplicationTypes.Simple, 0.0);
			var theInputChannelSpec0 = new DesignInputChannel(1.8, 2.3, 5.5, 0.5, 0.001, 1.0, 0.036, 0.078, 10, 4, 18, 72, 0.0);
			_DesignSpecDefaults.SetChannel(0, theInputChannelSpec0);
		}
		/// <summary>
		/// Stores the schematic ID for this part reference before loading the XAML. The method is
		/// not virtual, so the base constructor's call always runs this version, even for a derived
		/// class that declares its own.
		/// </summary>
		protected void LoadSchematicFromDb()
		{
			SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter SchemTA = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
			int? SchemID = 0;
			SchemTA.GetDataByBasePartReference("TPS62671", ref SchemID);
			_SchematicID = (int)SchemID;
			LoadSchematicXamlFile();
		}

		/// <summary>
		/// ChannelNum is ignored, and any role not listed returns -1.
		/// </summary>
		public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
		{
			int pos = -1;

			switch (Role)
			{
				case ElementRoles.Controller:
					pos = (int)ElementPositions.Controller;
					break;
				case ElementRoles.CapacitorInHighFreq:
					pos = (int)ElementPositions.CapacitorInHighFreq;
					break;
				case ElementRoles.Inductor:
					pos = (int)ElementPositions.Inductor;
					break;
				case ElementRoles.CapacitorOutBulk:
					pos = (int)ElementPositions.CapacitorOutBulk;
					break;
				default:
					pos = -1;
					break;
			}
			return pos;
		}
		/// <summary>
		/// Negative or out-of-range positions map to RoleNotDefined.
		/// </summary>
		public override ElementRoles GetRoleByPartPosition(int Pos)
		{
			var role = ElementRoles.RoleNotDefined;
			if (Pos < 0)
			{
				return role;
			}
			var pos = (ElementPositions)Pos;
			switch (pos)
			{
				case ElementPositions.Controller:
					role = ElementRoles.Controller;
					break;
				case ElementPositions.CapacitorInHighFreq:
					role = ElementRoles.CapacitorInHighFreq;
					break;
				case ElementPositions.Inductor:
					role = ElementRoles.Inductor;
					break;
				case ElementPositions.CapacitorOutBulk:
					role = ElementRoles.CapacitorOutBulk;
					break;
				default:
					role = ElementRoles.RoleNotDefined;
					break;
			}
			return role;
		}
		/// <summary>
		/// For example, position 2 gives "L1"; values outside 0 to 3 give "NoRefDes".
		/// </summary>
		public override string GetDefaultRefDesByPosition(int Position)
		{
			if (Enum.IsDefined(typeof(DefaultRefDes), Position))
			{
				return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
			}

			return "NoRefDes";
		}

		public override Array GetElementPositionsEnumerationArray() { return Enum.GetValues(typeof(ElementPositions)); }

		/// <summary>
		/// The controller is read-only; all other values, out-of-range ones included, return false.
		/// </summary>
		public override bool GetSocketReadOnlyInfoByPosition(int Pos)
		{
			var Ret = false;
			var I = (ElementPositions)Pos;
			if (I == ElementPositions.Controller)
			{
				Ret = true;
			}
			else
			{
				Ret = false;
			}
			return Ret;
		}

		/// <summary>
		/// Every non-negative position is Normal, since no socket here needs special handling.
		/// </summary>
		public override SocketTypes GetSocketTypeByPosition(int Position)
		{
			var socketType = SocketTypes.NotDefined;
			if (Position < 0)
			{
				return socketType;
			}
			return SocketTypes.Normal;
		}
		/// <summary>
		/// The input high-frequency capacitor uses the same part number as the output bulk
		/// capacitor, with quantity 1, rather than a calculated value.
		/// </summary>
		protected override OperationResult SelectCapacitorInputHighFreq(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
		{
			return SetCapacitorSocket("GRM155R60J475ME87", ChannelNum, ElementRoles.CapacitorInHighFreq, 1);
		}

		public override bool SkipLoopCalculations()
		{
			return true;
		}

		/// <summary>
		/// Loop calculations are skipped and, unlike DesignTPS61220, no measured loop data is
		/// displayed.
		/// </summary>
		public override bool DisplayLoopMeasuredData()
		{
			return false;
		}

		public override bool IsEfficiencyCalculated()
		{
			return false;
		}

		/// <summary>
		/// The inductor is a fixed part with quantity 1; no inductor specs are calculated first.
		/// </summary>
		protected override OperationResult SelectInductor(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
		{
			return SetInductorSocket("MDT2012-CR1R0A", ChannelNum, ElementRoles.Inductor, 1);
		}

		/// <summary>
		/// This schematic has no divider, so compensation selection only reports success.
		/// </summary>
		protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
		{
			return  new OperationResult(true, "No divider.");
		}

		protected override OperationResult Decouple(int ChannelNum)
		{
			return new OperationResult(true, "");
		}

		/// <summary>
		/// Runs the base adjustments first, then sets IoutCurrentLimit to 1.0 on the default spec's
		/// channel rather than on UsersInputSpec. Because this write comes last, the 1.0 stands
		/// whatever the base did to that field.
		/// </summary>
		protected override void DesignInputAdjustments(int ChannelNum, DesignInputNullable UsersInputSpec)
		{
			base.DesignInputAdjustments(ChannelNum, UsersInputSpec);
			_DesignSpecDefaults.GetChannel(ChannelNum).IoutCurrentLimit = 1.0;
		}
	}
}
