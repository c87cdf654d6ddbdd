using System.Data;

namespace SwitcherPro2008.DataSets.Utilities
{
    public static class Utilities
    {
        /// <summary>
        /// Copies the rows into a new table of the kind named: a plain DataTable with the rows'
        /// own columns, or the typed table of that name, whose columns take the values by name.
        /// </summary>
        public static DataTable BuildTableFromRows(DataRow[] rows, BuildTableType tableType)
        {
            DataTable table;
            switch (tableType)
            {
                case BuildTableType.CapacitorViewDataTable:
                    table = new Core.CapacitorDataSet.CapacitorViewDataTable();
                    break;
                case BuildTableType.ElementDataTable:
                    table = new Core.ElementDataSet.ElementsDataTable();
                    break;
                case BuildTableType.ControllerSimpleDataTable:
                    table = new Core.ControllerSimpleDataSet.ControllerSimpleDataTable();
                    break;
                case BuildTableType.ControllerViewDataTable:
                    table = new Core.ControllerDataSet.ControllerViewDataTable();
                    break;
                case BuildTableType.InductorViewDataTable:
                    table = new Core.InductorDataSet.InductorViewDataTable();
                    break;
                case BuildTableType.ResistorViewDataTable:
                    table = new Core.ResistorDataSet.ResistorViewDataTable();
                    break;
                default:
                    table = rows.Length > 0 ? rows[0].Table.Clone() : new DataTable();
                    break;
            }
            foreach (DataRow row in rows)
            {
                table.ImportRow(row);
            }
            return table;
        }
    }
}
