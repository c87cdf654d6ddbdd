/*
 * Holds the description of one schematic element that XamlMapper stores by position: its
 * reference-designator name, its role, its socket type and whether it is read-only, all as plain
 * mutable properties.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.XamlMap
{
    public class XamlMapRecord
    {
        /// <summary>
        /// XamlMapper.Add builds records through this constructor; the parameterless one leaves
        /// Name null and the rest at their defaults.
        /// </summary>
        public XamlMapRecord(string name, ElementRoles role, SocketTypes socketType, bool isReadOnly)
        {
            _name = name;
            _role = role;
            _socketType = socketType;
            _isReadOnly = isReadOnly;
        }

        public XamlMapRecord()
        {
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private ElementRoles _role;

        public ElementRoles Role
        {
            get { return _role; }
            set { _role = value; }
        }

        private bool _isReadOnly;

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { _isReadOnly = value; }
        }

        private SocketTypes _socketType;

        public SocketTypes SocketType
        {
            get { return _socketType; }
            set { _socketType = value; }
        }
    }
}
