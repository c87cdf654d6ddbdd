using System;
using System.Data;
using JalroBex.ProTools.PartsLibrary;
using ControllerSimpleDataTable = SwitcherPro2008.DataSets.Core.ControllerSimpleDataSet.ControllerSimpleDataTable;

namespace SwitcherPro2008.DataSets.ControllerSimpleDataSetTableAdapters
{
    /// <summary>
    /// The controllers' input and output ranges, read from the parts library.
    /// </summary>
    public class ControllerSimpleTableAdapter
    {
        private static ControllerSimpleDataTable FillDataTableFromJalroBexControllerSimpleDataTable(JalroBex.ProTools.Elements.ControllerSimpleDataSet.ControllerSimpleDataTable jalroBexTable)
        {
            ControllerSimpleDataTable dataTable = new ControllerSimpleDataTable();
            foreach (DataRow jalroBexRow in jalroBexTable.Rows)
            {
                DataRow rowItem = dataTable.NewControllerSimpleRow();
                // Copied by name; each local column must exist in the library row.
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    rowItem[dataColumn.ColumnName] = jalroBexRow[dataColumn.ColumnName];
                }
                dataTable.Rows.Add(rowItem);
            }
            return dataTable;
        }

        public ControllerSimpleDataTable GetData()
        {
            return FillDataTableFromJalroBexControllerSimpleDataTable(LibraryManager.Instance.SimpleControllerRepository.GetData());
        }

        public ControllerSimpleDataTable GetDataByID(Nullable<Guid> GUID)
        {
            return FillDataTableFromJalroBexControllerSimpleDataTable(LibraryManager.Instance.SimpleControllerRepository.GetDataByID(GUID.Value));
        }
    }
}
