using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.XamlMap;
using System;
using System.Collections.Generic;
using SwitcherPro.BusinessLayer.SwiftParts;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Design that answers all part position, role, reference designator and socket queries
    /// from a XAML map.
    /// </summary>
    public class DesignSWIFTWithXamlMap : DesignSWIFT
    {
        #region Fields
        // object holding the XAML map
        public XamlMapper _xamlMap; 
        #endregion

        #region Methods
        public DesignSWIFTWithXamlMap()
        {
            // initialize the xamlmap object
            _xamlMap = new XamlMapper();
        }

        /// <summary>
        /// Return the position of an analog part as it appears in the schematic
        /// given a Role, as held in the XAML map.
        /// The channel number is not used.
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <param name="elementRole"></param>
        public override int GetPartPositionByRole(int channelNumber, ElementRoles elementRole)
        {
            return _xamlMap.GetPartPositionByRole(elementRole);
        }

        /// <summary>
        /// Returns the ElementRole of the element at the given position, as held in the XAML map.
        /// </summary>
        /// <param name="elementPositions"></param>
        public override ElementRoles GetRoleByPartPosition(int elementPositions)
        {
            return _xamlMap.GetRoleByPartPosition(elementPositions);
        }

        //! Virtual Method
        public override string GetDefaultRefDesByPosition(int position)
        {
            return _xamlMap.GetDefaultRefDesByPosition(position);
        }

        /// <summary>
        /// Returns the part positions held in the XAML map.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return _xamlMap.GetElementPositionsEnumerationArray();
        }

        /// <summary>
        /// Returns whether the socket at the given position is read only, as held in the XAML map.
        /// </summary>
        /// <param name="position"></param>
        public override bool GetSocketReadOnlyInfoByPosition(int position)
        {
            return _xamlMap.GetSocketReadOnlyInfoByPosition(position);
        }

        //! Virtual Method
        public override SocketTypes GetSocketTypeByPosition(int position)
        {
            return _xamlMap.GetSocketTypeByPosition(position);
        }

        /// <summary>
        /// Overloads without a position leave its choice to the XamlMapper; those without
        /// isReadOnly pass false.
        /// </summary>
        public List<XamlMapRecord> XamlMapAdd(string name, ElementRoles role, SocketTypes socket, bool isReadOnly)
        {
            return _xamlMap.Add(name, role, socket, isReadOnly);
        }

        public List<XamlMapRecord> XamlMapAdd(int position, string name, ElementRoles role, SocketTypes socket, bool isReadOnly)
        {
            return _xamlMap.Add(position, name, role, socket, isReadOnly);
        }

        public List<XamlMapRecord> XamlMapAdd(string name, ElementRoles role, SocketTypes socket)
        {
            return _xamlMap.Add(name, role, socket, false);
        }

        public List<XamlMapRecord> XamlMapAdd(int position, string name, ElementRoles role, SocketTypes socket)
        {
            return _xamlMap.Add(position, name, role, socket, false);
        }

        public void XamlMapClear()
        {
            _xamlMap.Clear();
        }

        public bool XamlMapValidate()
        {
            return _xamlMap.Validate();
        }
        #endregion
    }
}
