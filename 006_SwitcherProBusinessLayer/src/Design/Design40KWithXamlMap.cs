/*
 * Design40KWithXamlMap answers every position, role, reference-designator and socket query that
 * DesignBuck declares by passing it to one XamlMapper built in the constructor. The XamlMapAdd
 * overloads fill that map, XamlMapClear empties it and XamlMapValidate checks it, so a design is
 * normally filled before its lookups are used. The overloads without a read-only flag pass false,
 * and the channel number given to GetPartPositionByRole is not used.
 */
using System;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.XamlMap;

namespace SwitcherPro.BusinessLayer.Design
{
    public class Design40KWithXamlMap : DesignBuck
    {
        /// <summary>
        /// Public and mutable, so callers can reach or replace the mapper directly; every lookup
        /// below reads whichever instance this field holds at call time.
        /// </summary>
        public XamlMapper _xamlMap;

        public Design40KWithXamlMap()
        {
            _xamlMap = new XamlMapper();
        }

        /// <summary>
        /// channelNumber is ignored, so each channel gets the same position for a given role.
        /// </summary>
        public override int GetPartPositionByRole(int channelNumber, ElementRoles elementRole)
        {
            return _xamlMap.GetPartPositionByRole(elementRole);
        }

        public override ElementRoles GetRoleByPartPosition(int elementPositions)
        {
            return _xamlMap.GetRoleByPartPosition(elementPositions);
        }

        public override string GetDefaultRefDesByPosition(int position)
        {
            return _xamlMap.GetDefaultRefDesByPosition(position);
        }

        public override Array GetElementPositionsEnumerationArray()
        {
            return _xamlMap.GetElementPositionsEnumerationArray();
        }

        public override bool GetSocketReadOnlyInfoByPosition(int position)
        {
            return _xamlMap.GetSocketReadOnlyInfoByPosition(position);
        }

        public override SocketTypes GetSocketTypeByPosition(int position)
        {
            return _xamlMap.GetSocketTypeByPosition(position);
        }

        public void XamlMapAdd(string name, ElementRoles role, SocketTypes socket, bool isReadOnly)
        {
            _xamlMap.Add(name, role, socket, isReadOnly);
        }

        /// <summary>
        /// Same as the overload above, but gives the mapper an explicit position instead of letting
        /// it choose one.
        /// </summary>
        public void XamlMapAdd(int position, string name, ElementRoles role, SocketTypes socket, bool isReadOnly)
        {
            _xamlMap.Add(position, name, role, socket, isReadOnly);
        }
        /// <summary>
        /// Short form that registers the socket as writable by passing false for isReadOnly.
        /// </summary>
        public void XamlMapAdd(string name, ElementRoles role, SocketTypes socket)
        {
            _xamlMap.Add(name, role, socket, false);
        }

        public void XamlMapAdd(int position, string name, ElementRoles role, SocketTypes socket)
        {
            _xamlMap.Add(position, name, role, socket, false);
        }

        public void XamlMapClear()
        {
            _xamlMap.Clear();
        }

        public void XamlMapValidate()
        {
            _xamlMap.Validate();
        }
    }
}
