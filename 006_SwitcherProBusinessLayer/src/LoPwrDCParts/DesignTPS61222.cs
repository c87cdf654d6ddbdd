/*
 * Derives a variant of the TPS61220 boost design whose schematic has no output divider positions,
 * leaving four. The base constructor runs first, setting behaviors and defaults and loading the
 * TPS61220 schematic; this constructor then replaces _SchematicID with the TPS61222 entry and
 * reloads the XAML. The private enums here hide the base ones, so each position lookup is
 * rewritten for the four-entry layout. Input checks, inductor selection, divider calculation and
 * gate-voltage updates are inherited unchanged.
 */
using System;

using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

using SwitcherPro.BusinessLayer.PartSpecification;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
	public class DesignTPS61222 : DesignTPS61220
	{
		/// <summary>
		/// The ordinals pair up as Controller U1, CapInputHighFreq C1, Inductor L1 and CapOutBulk
		/// C2. CapOutBulk is position 3 here, not 5 as in the base.
		/// </summary>
		private enum DefaultRefDes { U1, C1, L1, C2 }
		private enum ElementPositions { Controller, CapInputHighFreq, Inductor, CapOutBulk }

		public DesignTPS61222() : base()
		{
			SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter SchemTA = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
			int? SchemID = 0;
			SchemTA.GetDataByBasePartReference("TPS61222", ref SchemID);
			_SchematicID = (int)SchemID;
			LoadSchematicXamlFile();
		}

		/// <summary>
		/// Divider roles are absent from this switch, so they map to -1 like any other unlisted
		/// role.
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
					pos = (int)ElementPositions.CapInputHighFreq;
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
		/// Positions below 0 or above 3 give RoleNotDefined.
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
		/// Position 3 gives "C2"; positions 4 and 5, valid in the base, now return "NoRefDes".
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
		/// True only for position 0, the controller.
		/// </summary>
		public override bool GetSocketReadOnlyInfoByPosition(int Pos)
		{
			bool Ret = false;
			ElementPositions I = (ElementPositions)Pos;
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
		/// No divider sockets exist, so every non-negative position is Normal and negative ones are
		/// NotDefined.
		/// </summary>
		public override SocketTypes GetSocketTypeByPosition(int position)
		{
			var socketType = SocketTypes.NotDefined;
			if (position < 0)
			{
				return socketType;
			}
			socketType = SocketTypes.Normal;
			return socketType;
		}

	}
}
