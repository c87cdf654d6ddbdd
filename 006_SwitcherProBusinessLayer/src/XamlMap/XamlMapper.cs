/*
 * Builds and queries a positional map of schematic elements, where a record's index in the list is
 * its element position. It offers the same lookups a design class can otherwise hard-code in
 * enums: role to position, and position to role, name, socket type and read-only flag. Records are
 * either appended in call order or placed at explicit positions; the first Add fixes the mode, and
 * later Adds in the other mode throw. Explicit placement pads gaps with nulls, so Validate should
 * follow all Adds to reject an empty map, leftover gaps, or repeated names or roles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.CustomExceptions;

namespace SwitcherPro.BusinessLayer.XamlMap
{
    public class XamlMapper
    {
        private enum InputType
        {
            NotDefined,
            AddInOrder,
            AddOutOfOrder,
        };

        /// <summary>
        /// Set by the first successful Add and never reset, not even by Clear, so every later Add
        /// must use that same mode.
        /// </summary>
        private InputType _inputType;

        private List<XamlMapRecord> _xamlMap;

        public XamlMapper()
        {
            _xamlMap = new List<XamlMapRecord>();
            _inputType = InputType.NotDefined;
        }

        public List<XamlMapRecord> MapObject
        {
            // Returns the internal list itself, so changes made by callers alter the map.
            get { return _xamlMap; }
        }

        public void Clear()
        {
            _xamlMap.Clear();
        }

        /// <summary>
        /// This function gives the position of the schematic element in the channels ArrayList, based on the role passed in  Needed for controlling UI labels
        /// </summary>
        public int GetPartPositionByRole(ElementRoles role)
        {
            // FindIndex returns the first index whose role matches, or -1 when none does.
            return _xamlMap.FindIndex(i => i.Role == role);
        }

        /// <summary>
        /// /// This function gives the element Role in the schematic, based on the position passed in, Used for setting UI labels
        /// </summary>
        public ElementRoles GetRoleByPartPosition(int position)
        {
            var result = ElementRoles.RoleNotDefined;

            // Out-of-range positions return a default instead of throwing; the read-only and
            // socket-type lookups below follow the same pattern.
            if (position < _xamlMap.Count && position >= 0)
            {
                result = _xamlMap[position].Role;
            }

            return result;
        }

        public bool GetSocketReadOnlyInfoByPosition(int position)
        {
            var result = false;

            if (position < _xamlMap.Count && position >= 0)
            {
                result = _xamlMap[position].IsReadOnly;
            }

            return result;
        }

        public SocketTypes GetSocketTypeByPosition(int position)
        {
            var result = SocketTypes.NotDefined;

            if (position < _xamlMap.Count && position >= 0)
            {
                result = _xamlMap[position].SocketType;
            }

            return result;
        }

        /// <summary>
        /// Translates the position int to a RefDes only for the labels that won't have a corresponding element choice
        /// </summary>
        public string GetDefaultRefDesByPosition(int position)
        {
            // An empty map or an out-of-range position gives NoRefDes; otherwise the record's Name
            // serves as the reference designator.
            return _xamlMap.Count == 0 || position >= _xamlMap.Count || position < 0 ? "NoRefDes" : _xamlMap[position].Name;
        }

        public Array GetElementPositionsEnumerationArray()
        {
            // Positions are simply 0 to Count-1, so a map of three records returns {0, 1, 2}.
            var result = new int[_xamlMap.Count];

            for (var i = 0; i < _xamlMap.Count; i++)
            {
                result[i] = i;
            }

            return result;
        }

        private bool CheckForDuplicates()
        {
            var result = true;

            // Duplicates are found by comparing distinct counts: two records both named R1 make
            // the distinct name count one less than Count.
            if (_xamlMap.Select(m => m.Name).Distinct().Count() != _xamlMap.Count())
            {
                result = false;
            }

            if (_xamlMap.Select(m => m.Role).Distinct().Count() != _xamlMap.Count())
            {
                result = false;
            }

            return result;
        }

        public bool IsValid()
        {
            var result = true;

            // An empty map is invalid, and so is any null slot left by positional Adds. The
            // duplicate check runs only when no null was found, because it reads each record's
            // fields.
            if (_xamlMap.Count() == 0)
            {
                result = false;
            }

            foreach (var xamlMapRecord in _xamlMap)
            {
                if (xamlMapRecord == null)
                {
                    result = false;
                    break;
                }
            }

            if (result)
            {
                result = CheckForDuplicates();
            }

            return result;
        }

        public bool Validate()
        {
            if (IsValid() == false)
            {
                throw new BusinessLayerException("XAML Mapper returns errors. Please check Xaml Add's for errors.");
            }

            return true;
        }

        public List<XamlMapRecord> Add(string name, ElementRoles role, SocketTypes socket, bool isReadOnly)
        {
            // The appending overloads pass the current Count as the position, so each call adds
            // one record at the end.
            return Add(_xamlMap.Count, name, role, socket, isReadOnly, InputType.AddInOrder);
        }

        public List<XamlMapRecord> Add(string name, ElementRoles role, SocketTypes socket)
        {
            return Add(_xamlMap.Count, name, role, socket, false, InputType.AddInOrder);
        }

        /// <summary>
        /// The positional overloads place the record at the given index; the socket type defaults
        /// to Normal and read-only to false.
        /// </summary>
        public List<XamlMapRecord> Add(int position, string name, ElementRoles role, SocketTypes socket = SocketTypes.Normal)
        {
            return Add(position, name, role, socket, false, InputType.AddOutOfOrder);
        }

        public List<XamlMapRecord> Add(int position, string name, ElementRoles role, SocketTypes socket, bool isReadOnly)
        {
            return Add(position, name, role, socket, isReadOnly, InputType.AddOutOfOrder);
        }

        private List<XamlMapRecord> Add(int position, string name, ElementRoles role, SocketTypes socket, bool isReadOnly, InputType inputType)
        {
            // The mode check comes first, so mixing appended and positional Adds throws even when
            // the other arguments are valid.
            if (_inputType != inputType && _inputType != InputType.NotDefined)
            {
                throw new BusinessLayerException("XamlMapper.Add() Inconsistent positioning method for entering element records used.");
            }

            if (position < 0)
            {
                throw new BusinessLayerException("XamlMapper.Add() value of position < 0.");
            }

            if (string.IsNullOrEmpty(name))
            {
                throw new BusinessLayerException("XamlMapper.Add() value of name is missing.");
            }

            // When the position is at or past the end, nulls are appended up to and including that
            // index: Add(3, ...) on an empty map adds four nulls and then fills index 3. A
            // position inside the list replaces the record already there.
            if (position - _xamlMap.Count() >= 0)
            {
                _xamlMap.AddRange(Enumerable.Repeat((XamlMapRecord)null, position - _xamlMap.Count() + 1));
            }

            // The mode is recorded only after every argument check passes, so a rejected first
            // call leaves it undefined.
            _inputType = inputType;
            _xamlMap[position] = new XamlMapRecord(name, role, socket, isReadOnly);

            return _xamlMap;
        }
    }
}
