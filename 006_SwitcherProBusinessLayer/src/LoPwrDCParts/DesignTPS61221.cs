/*
 * Describes a converter design with four parts (controller, high-frequency input capacitor,
 * inductor and bulk output capacitor) on top of the DesignTPS61220 design. The position enums fix
 * each part's index. The overridden lookups translate between those indexes, element roles,
 * reference designators and socket settings, so the enums and the switch statements must keep the
 * same order. The constructor picks the schematic stored under the part reference "TPS61221" and
 * loads its XAML.
 */
using System;
using System.Globalization;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS61221 : DesignTPS61220
    {
		#region BOM

		/// <summary>
		/// Positions 0 to 3. GetPartPositionByRole and GetRoleByPartPosition hard-code the same
		/// numbers, so reordering here needs matching changes in both.
		/// </summary>
		enum ElementPositions
		{
			Controller = 0,//It is only use as consumer for the shortcut to Gate Calculations
			CapInputHighFreq,
			Inductor,
            CapOutBulk
		}

		/// <summary>
		/// Designators are listed in position order, so position 2 (the inductor) gets "L1" from
		/// GetDefaultRefDesByPosition.
		/// </summary>
		enum DefaultRefDes
		{
			U1,
			C1,
			L1,
			C2
		}

		#endregion BOM

        public DesignTPS61221()
		{
            //Load The schematic.
			var mySchematicTableAdaptor = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
			// The schematic ID comes back through the ref argument, and reading .Value throws
			// InvalidOperationException if the lookup leaves it null.
			int? mNullableInt = 0;
			mySchematicTableAdaptor.GetDataByBasePartReference("TPS61221",ref mNullableInt);
			_SchematicID = mNullableInt.Value;
			// This body runs after the base constructor, so the ID set just above is the one in
			// effect when the XAML is loaded.
			this.LoadSchematicXamlFile();



		}

        #region Abstracts Implementation

        /// <summary>
        /// The channel number does not affect the mapping, and roles this part has no socket for,
        /// such as the divider resistors, give -1.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
		{
			int order;
            switch (Role)
			{
				case ElementRoles.Controller:
					order = 0;
					break;
				case ElementRoles.CapacitorInHighFreq:
					order = 1;
					break;
                case ElementRoles.CapacitorOutBulk:
                    order = 3;
				    break;
				case ElementRoles.Inductor:
					order = 2;
					break;

				default:
					order = -1;
					break;
			}
			return order;
		}


		public override ElementRoles GetRoleByPartPosition(int position)
		{
		    var returnRole = ElementRoles.RoleNotDefined;

			//check if the position is in the range of the enumeration
			if (position < 0)
			{
				return returnRole;
			}

		    // Casting an int to the enum does not check its range, so positions past 3 reach the
		    // default branch and return RoleNotDefined.
		    var ENum = (ElementPositions) position;

			//finding which role is correlated to the pos the user gave us
            switch (ENum)
			{
				case ElementPositions.Controller:
					returnRole = ElementRoles.Controller;
					break;
				case ElementPositions.CapInputHighFreq:
					returnRole = ElementRoles.CapacitorInHighFreq;
					break;
				case ElementPositions.Inductor:
					returnRole = ElementRoles.Inductor;
					break;
                case ElementPositions.CapOutBulk:
                    returnRole = ElementRoles.CapacitorOutBulk;
                    break;
				default:
					returnRole = ElementRoles.RoleNotDefined;
					break;
			}
            return returnRole;
		}


		public override string GetDefaultRefDesByPosition(int Position)
		{
            // Example: 3 is defined and yields "C2", while 4 or -1 is not and yields "NoRefDes".
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
            }
            return "NoRefDes";
		}

		public override Array GetElementPositionsEnumerationArray()
		{
			return Enum.GetValues(typeof(ElementPositions));
		}

		public override bool GetSocketReadOnlyInfoByPosition(int Pos)
		{
			bool wantReadOnly;

		    // Only the controller socket at position 0 is read-only.
		    switch ((ElementPositions) Pos)
			{
				case ElementPositions.Controller:
					wantReadOnly = true;
					break;
				default:
					wantReadOnly = false;
					break;
			}
			return wantReadOnly;
		}

        public override SocketTypes GetSocketTypeByPosition(int position)
		{
            var wantedSocketType = SocketTypes.NotDefined;
			//check if the position is in the range of the enumeration
			if (position < 0)
			{
				return wantedSocketType;
			}
		    // Every non-negative position, even one past the last part, is reported as Normal.
		    wantedSocketType = SocketTypes.Normal;


			return wantedSocketType;
		}


        #endregion Abstracts Implementation
    }
}
