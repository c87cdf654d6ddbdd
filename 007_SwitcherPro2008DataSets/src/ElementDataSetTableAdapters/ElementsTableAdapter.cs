/*
 * Overrides the core element adapter's lookups with two tables cached process-wide in
 * HttpRuntime.Cache. The "virtual" table is filled from View_Elements through the
 * SwitcherProConnectionStringDbo connection string. The "passive" table is built from the parts
 * library's element repository through FillDataTableFromJalroBexElementList. Both are built lazily
 * under one static lock on their first read, and ClearCache and ReLoadData drop and rebuild them.
 * GetData searches the passive table and then the virtual one by GUID, rebuilding both once on a
 * miss; GetDataByPartNumber asks the repository first and falls back to the virtual table. Results
 * are returned as new tables made by Utilities.BuildTableFromRows.
 */
using System;
using System.Collections.Generic;

using SwitcherPro2008.DataSets.Core.ElementDataSetTableAdapters;

namespace SwitcherPro2008.DataSets.ElementDataSetTableAdapters
{
    public class ElementsTableAdapter : global::SwitcherPro2008.DataSets.Core.ElementDataSetTableAdapters.ElementsTableAdapter
    {
        /// <summary>
        /// These are the cache keys shared by the two instance properties and ClearCache. Because
        /// the entries live in HttpRuntime.Cache, every adapter instance in the application domain
        /// sees the same two tables.
        /// </summary>
        private static string VIRTUALELEMENTDATATABLE = "VIRTUALELEMENTDATATABLE";
        private static string PASSIVEELEMENTDATATABLE = "PASSIVEELEMENTDATATABLE";

        // simple lock
        private static object locker = new object();

        /// <summary>
        /// Empties the table first, then creates one row per element. For each row it walks the
        /// table's own columns and copies the element property that matches each column name. A
        /// nullable property that is null is skipped, so that column keeps its default value.
        /// </summary>
        private static void FillDataTableFromJalroBexElementList(ref SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable elementViewDataTable, List<JalroBex.ProTools.Elements.Element> elementList)
        {
            // first empty the data table
            elementViewDataTable.Rows.Clear();

            // populate
            foreach (JalroBex.ProTools.Elements.Element element in elementList)
            {
                // The new row carries the table's schema but stays detached until all of its
                // columns are set.
                SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsRow currentRow = elementViewDataTable.NewElementsRow();
                foreach (System.Data.DataColumn column in elementViewDataTable.Columns)
                {
                    string columnName = column.ColumnName;
                    // Every column in the table must have a case below. If the schema gains a
                    // column named, say, "Foo", the default branch throws "Column Foo is not
                    // defined in the FillDataTable method for Elements".
                    switch (columnName)
                    {
                        case "GUID":
                            currentRow.GUID = element.GUID;
                            break;
                        case "ElementManufacturerID":
                            currentRow.ElementManufacturerID = element.ManufacturerID;
                            break;
                        case "ElementPartNumber":
                            currentRow.ElementPartNumber = element.ElementPartNumber;
                            break;
                        case "ElementSimpleDescription":
                            currentRow.ElementSimpleDescription = element.ElementSimpleDescription;
                            break;
                        case "ElementNotRecommendForNewDesign":
                            currentRow.ElementNotRecommendForNewDesign = element.ElementNotRecommendForNewDesign;
                            break;
                        case "ElementType":
                            currentRow.ElementType = element.TypeID;
                            break;
                        case "ElementValue":
                            // nullable element value'
                            decimal? elementValue = element.ElementValue;
                            // A null value is not assigned, so the column stays at its default
                            // instead of receiving a value.
                            if (elementValue != null)
                            {
                                currentRow.ElementValue = (decimal)elementValue;
                            }
                            break;
                        case "ElementPackageID":
                            currentRow.ElementPackageID = element.PackageID;
                            break;
                        case "TypeName":
                            currentRow.TypeName = element.TypeName;
                            break;
                        case "PackageName":
                            currentRow.PackageName = element.PackageName;
                            break;

                        // nullable properties
                        case "PackageArea":
                            decimal? packageArea = element.PackageArea;
                            if (packageArea != null)
                            {
                                // The cast unwraps the decimal? of the parts library's element.
                                currentRow.PackageArea = (decimal)packageArea;
                            }
                            break;
                        case "PackageHeight":
                            decimal? packageHeight = element.PackageHeight;
                            if (packageHeight != null)
                            {
                                currentRow.PackageHeight = (decimal)packageHeight;
                            }
                            break;
                        case "PackageLength":
                            decimal? packageLength = element.PackageLength;
                            if (packageLength != null)
                            {
                                currentRow.PackageLength = (decimal)packageLength;
                            }
                            break;
                        case "PackageWidth":
                            decimal? packageWidth = element.PackageWidth;
                            if (packageWidth != null)
                            {
                                currentRow.PackageWidth = (decimal)packageWidth;
                            }
                            break;
                        case "PinCount":
                            byte? pinCount = element.PinCount;
                            if (pinCount != null)
                            {
                                // The byte? is unwrapped only after the null check, so the cast
                                // cannot meet a null.
                                currentRow.PinCount = (byte)pinCount;
                            }
                            break;
                        case "TypicalWorstCaseLoss":
                            decimal? typicalWorstCaseLoss = element.TypicalWorstCaseLoss;
                            if (typicalWorstCaseLoss != null)
                            {
                                currentRow.TypicalWorstCaseLoss = (decimal)typicalWorstCaseLoss;
                            }
                            break;
                        case "Cost1K":
                            decimal? cost1K = element.Cost1K;
                            if (cost1K != null)
                            {
                                currentRow.Cost1K = (decimal)cost1K;
                            }
                            break;
                        case "Cost1M":
                            if (element.Cost1M != null) currentRow.Cost1M = (decimal)element.Cost1M;
                            break;
                        case "MountTypeID":
                            currentRow.MountTypeID = element.MountTypeID;
                            break;
                        case "MountTypeName":
                            currentRow.MountTypeName = element.MountTypeName;
                            break;
                        case "RegionID":
                            currentRow.RegionID = element.RegionID;
                            break;
                        case "RegionName":
                            currentRow.RegionName = element.RegionName;
                            break;
                        case "ManufacturerName":
                            currentRow.ManufacturerName = element.ManufacturerName;
                            break;
                        case "TemperatureAmbMin":
                            short? temperatureAmbMin = element.ElementPackageTemperatureAmbMin;
                            if (temperatureAmbMin != null)
                            {
                                currentRow.TemperatureAmbMin = (short)temperatureAmbMin;
                            }
                            break;
                        case "TemperatureAmbMax":
                            short? temperatureAmbMax = element.ElementPackageTemperatureAmbMax;
                            if (temperatureAmbMax != null)
                            {
                                currentRow.TemperatureAmbMax = (short)temperatureAmbMax;
                            }
                            break;
                        // The throw comes before this row is added. Rows built for earlier
                        // elements stay in the already cleared table, so the caller's table ends
                        // up partly filled.
                        default:
                            { throw new Exception("Column " + columnName + " is not defined in the FillDataTable method for " + elementViewDataTable.TableName); }
                    }
                }
                
                // add new row
                elementViewDataTable.Rows.Add(currentRow);
            }
        }

        /// <summary>
        /// On a cache miss, runs "select * from View_Elements" on a new connection built from the
        /// configuration string, loads the result into a new Elements table and caches it. The
        /// returned table is the cached instance itself, so any change a caller makes to it is seen
        /// by every later reader.
        /// </summary>
        internal static SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable GetVirtualElementDataTableInstance
        {
            get
            {
                lock (locker)
                {
                    SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable virtualElementDataTable = null; 

                    if (System.Web.HttpRuntime.Cache[VIRTUALELEMENTDATATABLE] != null)
                    {
                        virtualElementDataTable = (SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable) System.Web.HttpRuntime.Cache[VIRTUALELEMENTDATATABLE];
                    }
                    else
                    {
                        // opted to create this programatticlly instead, so we retreive data from the virtual elements as well
                        VistaDB.Provider.VistaDBCommand selectCommand = new VistaDB.Provider.VistaDBCommand("select * from View_Elements");
                        // This connection belongs to this build only and is not the adapter's
                        // Connection property.
                        VistaDB.Provider.VistaDBConnection connection = new VistaDB.Provider.VistaDBConnection();

                        // create adapter that contains command
                        VistaDB.Provider.VistaDBDataAdapter dataAdapter = new VistaDB.Provider.VistaDBDataAdapter(selectCommand);

                        // create empty data set
                        virtualElementDataTable = new SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable();

                        // set connection string and connection for command
                        connection.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SwitcherProConnectionStringDbo"].ConnectionString;
                        selectCommand.Connection = connection;
                        // The connection is opened explicitly; Fill leaves an already open
                        // connection open, which is why Close follows it.
                        connection.Open();

                        // execute fill
                        dataAdapter.Fill(virtualElementDataTable);
                        connection.Close();

                        // insert into cache
                        System.Web.HttpRuntime.Cache.Insert(VIRTUALELEMENTDATATABLE, (SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable)virtualElementDataTable);
                    }
                    return virtualElementDataTable;
                }
            }
        }

        /// <summary>
        /// Same pattern as the virtual table, but built from the parts library repository through
        /// FillDataTableFromJalroBexElementList.
        /// </summary>
        internal static SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable GetPassiveElementDataTableInstance
        {
            get
            {
                // The whole check-build-insert sequence runs under the shared lock, so only one
                // thread builds the table after a miss.
                lock (locker)
                {
                    SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable passiveElementDataTable = null;

                    if (System.Web.HttpRuntime.Cache[PASSIVEELEMENTDATATABLE] != null)
                    {
                        passiveElementDataTable = (SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable)System.Web.HttpRuntime.Cache[PASSIVEELEMENTDATATABLE];
                    }
                    else
                    {
                        // The library manager singleton supplies the element list; the full list
                        // returned by GetData is converted into rows.
                        JalroBex.ProTools.PartsLibrary.LibraryManager libraryManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
                        List<JalroBex.ProTools.Elements.Element> elementList = libraryManager.ElementRepository.GetData();  
                        
                        // create empty data set
                        passiveElementDataTable = new SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable();
                        // Fills the new, empty table; it is cached only after conversion succeeds,
                        // so a throwing conversion leaves no entry behind.
                        FillDataTableFromJalroBexElementList(ref passiveElementDataTable, elementList);

                        // insert into cache
                        System.Web.HttpRuntime.Cache.Insert(PASSIVEELEMENTDATATABLE, (SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable)passiveElementDataTable);
                    }
                    return passiveElementDataTable;
                }
            }
        }

        /// <summary>
        /// Reads both properties, virtual first, so that each table is built and cached now rather
        /// than on first lookup. Each read takes the lock separately.
        /// </summary>
        public static void LoadData()
        {
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable virtualElementDataTable = GetVirtualElementDataTableInstance;
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable passiveElementDataTable = GetPassiveElementDataTableInstance;
        }

        /// <summary>
        /// Removes both entries so that the next read of either property rebuilds it from its
        /// source.
        /// </summary>
        public static void ClearCache()
        {
            if (System.Web.HttpRuntime.Cache[VIRTUALELEMENTDATATABLE] != null)
            {
                System.Web.HttpRuntime.Cache.Remove(VIRTUALELEMENTDATATABLE);
            }

            if (System.Web.HttpRuntime.Cache[PASSIVEELEMENTDATATABLE] != null)
            {
                System.Web.HttpRuntime.Cache.Remove(PASSIVEELEMENTDATATABLE);
            }
        }

        /// <summary>
        /// Clears both caches and then rebuilds them immediately, so both tables are fresh when
        /// this returns.
        /// </summary>
        internal static void ReLoadData()
        {
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter.ClearCache();
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter.LoadData();
        }

        /// <summary>
        /// Looks up a GUID in the cached tables instead of calling the stored procedure. The
        /// passive table is searched first, and the virtual table only when the passive one has no
        /// match.
        /// </summary>
        public override SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable GetData(Nullable<Guid> GUID)
        {
            // "D" format gives 32 hex digits in hyphenated groups, the form the row filter
            // compares against the GUID column.
            string searchGUID = GUID.Value.ToString("D", System.Globalization.CultureInfo.InvariantCulture);
            if (GUID.HasValue)
            {
                // The filter becomes, for example, GUID = '0f8fad5b-d9cb-469f-a165-70867728950f'.
                System.Data.DataRow[] rows = GetPassiveElementDataTableInstance.Select("GUID = '" + searchGUID + "'");
                if (rows.Length == 0)
                {
                    rows = GetVirtualElementDataTableInstance.Select("GUID = '" + searchGUID + "'");
                }
                if (rows.Length > 0)
                {
                    // The caller gets a new table built from the matched rows, so the cached
                    // tables are not exposed directly.
                    return (SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable)SwitcherPro2008.DataSets.Utilities.Utilities.BuildTableFromRows(rows, global::SwitcherPro2008.DataSets.Utilities.BuildTableType.ElementDataTable);
                }
                // if we couldn't find the element, tables might be out of sync so reload
                else
                {
                    // A miss may mean a cached table predates the element, so both tables are
                    // rebuilt from their sources and the search repeated once in the same order.
                    ReLoadData();

                    rows = GetPassiveElementDataTableInstance.Select("GUID = '" + searchGUID + "'");
                    if (rows.Length == 0)
                    {
                        rows = GetVirtualElementDataTableInstance.Select("GUID = '" + searchGUID + "'");
                    }

                    if (rows.Length >= 0)
                    {
                        // The rows of the second search are built into a table whatever their
                        // count, so a GUID found nowhere yields an empty table.
                        return (SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable)SwitcherPro2008.DataSets.Utilities.Utilities.BuildTableFromRows(rows, global::SwitcherPro2008.DataSets.Utilities.BuildTableType.ElementDataTable);
                    }
                    else
                    {
                        throw new System.Exception("Could not find the Element: " + searchGUID);
                    }
                }
            }

            throw new System.Exception("ElementDataSet.ElementsDataTable GetData : Not Implemented");
        }

        /// <summary>
        /// The parts library repository is asked first. If it has any matching elements, a new
        /// table built only from them is returned, without touching either cache.
        /// </summary>
        public override SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable GetDataByPartNumber(string PartNumber)
        {
            JalroBex.ProTools.PartsLibrary.LibraryManager libraryManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
            List<JalroBex.ProTools.Elements.Element> elements = libraryManager.ElementRepository.GetDataByPartNumber(PartNumber);
            if (elements.Count > 0)
            {
                SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable dataTable = new SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable();
                // This is a fresh table, not the cached passive one, so clearing it inside the
                // fill does not affect the cache.
                FillDataTableFromJalroBexElementList(ref dataTable, elements);

                return dataTable;
            }
            else
            {
                // quote the part number for the row filter expression
                string filterPartNumber = PartNumber == null ? null : PartNumber.Replace("'", "''");
                // The fallback searches only the virtual table; the passive table is not searched
                // here.
                System.Data.DataRow [] rows = GetVirtualElementDataTableInstance.Select("ElementPartNumber = '" + filterPartNumber + "'");
                if (rows.Length == 0)
                {
                    // An empty result triggers one rebuild of both caches and one more search of
                    // the virtual table.
                    ReLoadData();
                    rows = GetVirtualElementDataTableInstance.Select("ElementPartNumber = '" + filterPartNumber + "'");
                }
                // Returns a new table from whatever rows the last search found, which may be
                // empty.
                return (SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable)SwitcherPro2008.DataSets.Utilities.Utilities.BuildTableFromRows(rows, global::SwitcherPro2008.DataSets.Utilities.BuildTableType.ElementDataTable);
            }
        }
    }
}
