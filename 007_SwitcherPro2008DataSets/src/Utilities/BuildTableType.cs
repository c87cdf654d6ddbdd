/*
 * Names the kinds of data table that can be built, each tied to a fixed integer.
 */
namespace SwitcherPro2008.DataSets.Utilities
{
    public enum BuildTableType
    {
        /// <summary>
        /// Explicit values keep each member's number unchanged if members are reordered or
        /// inserted.
        /// </summary>
        DataTable = 0,
        CapacitorViewDataTable = 1,
        ElementDataTable = 2,
        ControllerSimpleDataTable = 3,
        ControllerViewDataTable = 4,
        InductorViewDataTable = 5,
        ResistorViewDataTable = 6
    }
}
