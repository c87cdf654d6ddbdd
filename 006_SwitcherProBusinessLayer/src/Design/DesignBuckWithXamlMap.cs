/*
 * Makes a buck design answer its part-layout questions from its own XamlMapper instead of the base
 * class. The layout questions are role to position, position to role, default reference
 * designator, socket type, read-only flag and the positions array. The map starts empty, and
 * callers fill it with the XamlMapAdd overloads, reset it with XamlMapClear and check it with
 * XamlMapValidate. Each lookup override forwards straight to the mapper, so its answers depend
 * only on what was added before the call.
 */
using System;
using System.Collections.Generic;
using SwitcherPro.BusinessLayer.XamlMap;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.Design
{
    public class DesignBuckWithXamlMap : DesignBuck
    {
        /// <summary>
        /// This is a public field, so code outside the class can reach or replace the mapper that
        /// every lookup override consults.
        /// </summary>
        public XamlMapper _xamlMap;

        /// <summary>
        /// The map is empty after construction, so lookups give meaningful answers only after
        /// entries have been added.
        /// </summary>
        public DesignBuckWithXamlMap()
        {
            _xamlMap = new XamlMapper();
        }

        /// <summary>
        /// channelNumber is ignored, so every channel resolves a given role to the same position.
        /// </summary>
        public override int GetPartPositionByRole(int channelNumber, ElementRoles elementRole)
        {
            return _xamlMap.GetPartPositionByRole(elementRole);
        }

        public override ElementRoles GetRoleByPartPosition(int elementPositions)
        {
            return _xamlMap.GetRoleByPartPosition(elementPositions);
        }

        public override String GetDefaultRefDesByPosition(int position)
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
        
        public List<XamlMapRecord> XamlMapAdd(String name, ElementRoles role, SocketTypes socket, bool isReadOnly)
        {
            return _xamlMap.Add(name, role, socket, isReadOnly);
        }

        public List<XamlMapRecord> XamlMapAdd(int position, String name, ElementRoles role, SocketTypes socket, bool isReadOnly)
        {
            return _xamlMap.Add(position, name, role, socket, isReadOnly);
        }

        /// <summary>
        /// The overloads without isReadOnly pass false, so entries added through them are not
        /// marked read-only.
        /// </summary>
        public List<XamlMapRecord> XamlMapAdd(String name, ElementRoles role, SocketTypes socket)
        {
            return _xamlMap.Add(name, role, socket, false);
        }

        public List<XamlMapRecord> XamlMapAdd(int position, String name, ElementRoles role, SocketTypes socket)
        {
            return _xamlMap.Add(position, name, role, socket, false);
        }

        public void XamlMapClear()
        {
            _xamlMap.Clear();
        }

        public Boolean XamlMapValidate()
        {
            return _xamlMap.Validate();
        }


    }
}
