namespace JalroBex.ProTools.Elements.Enums
{
    /// <summary>
    /// The numbers are stored as a byte TypeID, so they must stay fixed. Renumbering would change
    /// the meaning of stored rows.
    /// </summary>
    public enum ElementType
    {
        Controller = 1,
        Inductor = 2,
        EmptyResistor = 3,
        MosFET = 4,
        Diode = 5,
        VirtualResistor = 6,
        VirtualCapacitor = 7,
        Aluminum = 8,
        Ceramic = 9,
        PolymerAluminum = 10,
        InternalMosFET = 11,
        EmptyCapacitor = 12,
        OptionalLine = 13,
        EmptyMosFET = 14,
        EmptyDiode = 15,
        Electrolytic = 16,
        /// <summary>
        /// A user library's plain (non-electrolytic) capacitor; stored as a ceramic one.
        /// </summary>
        Capacitor = Ceramic
    }
}
