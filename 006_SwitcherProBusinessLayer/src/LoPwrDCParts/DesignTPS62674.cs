/*
 * Derives a variant of the TPS62671 buck design that differs only in its schematic and default
 * inputs. It inherits the fixed part selection, the bypassed calculations and the current-limit
 * adjustment. The base constructor runs in full first, loading the TPS62671 schematic and
 * defaults. This constructor then reassigns the same behaviors and output capacitor, loads the
 * TPS62674 schematic and replaces _DesignSpecDefaults; for example, it uses 5450000 where the base
 * uses 6000000. The enums and lookup overrides repeat the base layout, so role, label and socket
 * answers match DesignTPS62671.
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
	public class DesignTPS62674 : DesignTPS62671
	{
		/// <summary>
		/// Same order as the base enums. They are redeclared because the base's private nested
		/// enums are not accessible here.
		/// </summary>
		private enum DefaultRefDes { U1, C2, L1, C3 }
		private enum ElementPositions { Controller, CapacitorInHighFreq, Inductor, CapacitorOutBulk }

		public DesignTPS62674()
			: base()
		{
			GateVoltageBehaviorHighSide = new GateVoltageEqualToVin();
			GateVoltageBehaviorLowSide = new GateVoltageEqualToVin();
			PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorByPartNumber();
			((PartSpecificationOutputCapacitorByPartNumber)PartSpecificationCapacitorOutputBulk).PartToChoose = "GRM155R60J475ME87";
			((PartSpecificationOutputCapacitorByPartNumber)PartSpecificationCapacitorOutputBulk).Quantity = 1;
			CustomMessagesBehavior = new CustomMessagesMeasuredData("TPS6261x/2x/6x EVM-419", false);

			LoadSchematicFromDb();
			// Replaces the defaults built by the base constructor. DesignInputAdjustments is
			// inherited, so IoutCurrentLimit on the adjusted channel is still set to 1.0 later.
			_DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, true, true, 0.00012, true, 1, 5450000, ControllerApplicationTypes.Simple, 0.0);
			var theInputChannelSpec0 = new DesignInputChannel(1.26, 2.3, 5.5, 0.5, 0.001, 1.0, 0.0252, 0.078, 10, 4, 18, 72, 0.0);
			_DesignSpecDefaults.SetChannel(0, theInputChannelSpec0);
		}
		/// <summary>
		/// The new modifier hides the base method instead of overriding it. The base constructor's
		/// call therefore still loads the TPS62671 schematic, and this version then replaces
		/// _SchematicID and reloads.
		/// </summary>
		new protected void LoadSchematicFromDb()
		{
			SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter SchemTA = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
			int? SchemID = 0;
			SchemTA.GetDataByBasePartReference("TPS62674", ref SchemID);
			_SchematicID = (int)SchemID;
			LoadSchematicXamlFile();
		}

		/// <summary>
		/// Returns the same positions as the base override; unlisted roles give -1.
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
		/// Negative or out-of-range positions map to RoleNotDefined, as in the base.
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
		/// Position 1 gives "C2" and position 3 gives "C3"; anything else outside 0 to 3 gives
		/// "NoRefDes".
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
		/// Only position 0, the controller, is read-only.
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
		/// Every non-negative position is Normal; negative ones are NotDefined.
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
	}
}
