/*
 * Keeps one shared copy of controller view data in HttpRuntime.Cache. The first read loads it from
 * the LibraryManager controller repository and copies it, column by column, into the local typed
 * table. Public query methods filter that cached table with DataTable.Select and wrap the matching
 * rows in a new typed table through BuildTableFromRows. ReLoadData drops the cached entry and then
 * reloads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalroBex.ProTools.PartsLibrary;
using System.Data;
using SwitcherPro2008.DataSets.Core;
using JalroBex.ProTools.Elements;
using SwitcherPro2008.DataSets.Utilities;
using System.Web;
using System.Globalization;
using SwitcherPro2008.DataSets.Core.ControllerDataSetTableAdapters;
using ControllerViewDataTable = SwitcherPro2008.DataSets.Core.ControllerDataSet.ControllerViewDataTable;

namespace SwitcherPro2008.DataSets.ControllerDataSetTableAdapters
{
    public class ControllerViewTableAdapter
    {
        /// <summary>
        /// Fixed cache key, so every caller shares one cached table.
        /// </summary>
        private static string CONTROLLERVIEWDATATABLEINSTANCE = "CONTROLLERVIEWDATATABLEINSTANCE";
        /// <summary>
        /// Guards the check-then-fill in the getter so concurrent first reads don't each load and
        /// insert a table.
        /// </summary>
        private static object locker = new object();

        internal static void ClearCache()
        {
            if (HttpRuntime.Cache[CONTROLLERVIEWDATATABLEINSTANCE] != null)
                HttpRuntime.Cache.Remove(CONTROLLERVIEWDATATABLEINSTANCE);
        }

        internal static void LoadData()
        {
            // Reading the property is what fills the cache; the local itself is unused.
            ControllerViewDataTable dataTable = GetControllerViewDataTableInstance;
        }

        internal static void ReLoadData()
        {
            // Must run before LoadData, otherwise LoadData would just return the existing cached
            // table.
            ClearCache();
            LoadData();
        }

        internal static ControllerViewDataTable GetControllerViewDataTableInstance
        {
            get
            {
                ControllerViewDataTable dataTable = null;

                lock (locker)
                {
                    if (HttpRuntime.Cache[CONTROLLERVIEWDATATABLEINSTANCE] != null)
                    {
                        dataTable = (ControllerViewDataTable)HttpRuntime.Cache[CONTROLLERVIEWDATATABLEINSTANCE];
                    }

                    else
                    {
                        dataTable = new ControllerViewDataTable();
                        JalroBex.ProTools.Elements.ControllerDataSet.ControllerViewDataTable jalroBexControllerDT = new global::JalroBex.ProTools.Elements.ControllerDataSet.ControllerViewDataTable();
                        // Replaces the empty table created on the previous line with the
                        // repository's result.
                        jalroBexControllerDT = LibraryManager.Instance.ControllerRepository.GetDataControllerView();
                        ControllerViewTableAdapter.FillDataTableFromJalroBexControllerDataTable(ref dataTable, jalroBexControllerDT); 
                           
                        // Inserted with no expiry. The entry stays until ClearCache removes it or
                        // the cache evicts it, and the next read then rebuilds it.
                        HttpRuntime.Cache.Insert(CONTROLLERVIEWDATATABLEINSTANCE, dataTable);
                    }
                }

                return dataTable;
            }

        }

        private static void FillDataTableFromJalroBexControllerDataTable(ref ControllerViewDataTable dataTable, JalroBex.ProTools.Elements.ControllerDataSet.ControllerViewDataTable jalroBexControllerDT)
        {
            dataTable.Rows.Clear();
            
            foreach (JalroBex.ProTools.Elements.ControllerDataSet.ControllerViewRow jalroBexControllerRowItem in jalroBexControllerDT.Rows)
            {
                SwitcherPro2008.DataSets.Core.ControllerDataSet.ControllerViewRow rowItem = dataTable.NewControllerViewRow();
                
                // Copies only the columns the local table defines, matched by name. The source row
                // must have each of those names, or the indexer throws.
                foreach(DataColumn dataColumn in dataTable.Columns)
                {
                    string myColumnName = dataColumn.ColumnName;
                    rowItem[myColumnName] = jalroBexControllerRowItem[myColumnName];
                }

                dataTable.Rows.Add(rowItem);

            }
        }

        public ControllerViewDataTable GetDataControllerView()
        {
            // Keeps only rows whose ElementNotRecommendForNewDesign value equals 0.
            DataRow[] rows = GetControllerViewDataTableInstance.Select("ElementNotRecommendForNewDesign=0");
            return (ControllerViewDataTable)Utilities.Utilities.BuildTableFromRows(rows, BuildTableType.ControllerViewDataTable);
        }

        public ControllerViewDataTable GetDataByPartNumber(string ControllerPartNumber)
        {
            // A null part number becomes empty. Single quotes are doubled, so O'Neil becomes the
            // filter literal 'O''Neil'.
            DataRow[] rows = GetControllerViewDataTableInstance.Select("ElementPartNumber='" + (ControllerPartNumber ?? string.Empty).Replace("'", "''") + "'");

            return (ControllerViewDataTable)Utilities.Utilities.BuildTableFromRows(rows, BuildTableType.ControllerViewDataTable);
        }

        public ControllerViewDataTable GetDataSelectControllersByID(System.Nullable<System.Guid> ControllerGUID)
        {
            // Calling Value throws when ControllerGUID is null. The "D" format gives the
            // hyphenated 36-character form used in the filter.
            DataRow[] rows = GetControllerViewDataTableInstance.Select("ElementGUID= '" + ControllerGUID.Value.ToString("D", CultureInfo.InvariantCulture) + "'");
            return (ControllerViewDataTable)Utilities.Utilities.BuildTableFromRows(rows, BuildTableType.ControllerViewDataTable);
        }
    }
}
