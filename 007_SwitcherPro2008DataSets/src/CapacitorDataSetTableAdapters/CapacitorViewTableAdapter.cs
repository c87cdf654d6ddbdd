/*
 * Caches and queries capacitor rows in two in-memory tables held in the ASP.NET runtime cache. One
 * is built from the library manager's raw capacitor list plus the rows the base table adapter
 * fills. The other is built from its user-friendly list. Each query method reads one of the cached
 * tables, filters it with a DataTable.Select expression and copies the matching rows into a new
 * typed table. Add and delete calls go through a Library and empty the caches on success, so the
 * next read rebuilds from the data source. Virtual capacitor lookups can write a new database row
 * and add a matching row straight into the cached table.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SwitcherPro2008.DataSets.Core;
using JalroBex.ProTools;
using JalroBex.ProTools.PartsLibrary;
using JalroBex.ProTools.Elements;
using System.Data.Common;
using System.Data.SqlClient;
using System.Configuration;
using VistaDB.Provider;
using SwitcherPro2008.DataSets.Core.CapacitorDataSetTableAdapters;
using System.Globalization;


namespace SwitcherPro2008.DataSets.CapacitorDataSetTableAdapters
{
    public class CapacitorViewTableAdapter : SwitcherPro2008.DataSets.Core.CapacitorDataSetTableAdapters.CapacitorViewTableAdapter
    {

        /// <summary>
        /// Builds one new row per capacitor and fills it by walking the table's own columns, so
        /// every column must have a case here. A column with no case throws, and no rows after that
        /// capacitor are added. Null nullable values are mostly left at the column default, with
        /// three exceptions. A null ESL or TanP becomes 0. A null MinESR copies MaxESR, so MinESR
        /// null and MaxESR 0.05 gives MinESR 0.05.
        /// </summary>
        private static void AddToDataTableFromCapacitorList(ref CapacitorDataSet.CapacitorViewDataTable dataTable, List<Capacitor> capList)
        {
            foreach (Capacitor cap in capList)
            {

                CapacitorDataSet.CapacitorViewRow rowInDataTable = dataTable.NewCapacitorViewRow();

                foreach (DataColumn columnInDataTable in dataTable.Columns)
                {

                    string columnName = columnInDataTable.ColumnName;

                    switch (columnName)
                    {
                        case "GUID":
                            rowInDataTable.GUID = cap.GUID;
                            break;
                        case "ElementPartNumber":
                            rowInDataTable.ElementPartNumber = cap.ElementPartNumber;
                            break;
                        case "ElementSimpleDescription":
                            rowInDataTable.ElementSimpleDescription = cap.ElementSimpleDescription;
                            break;
                        case "ElementValue":
                            if (cap.ElementValue == null)
                                break;
                            rowInDataTable.ElementValue = cap.ElementValue.Value;
                            break;
                        case "TypeID":
                            rowInDataTable.TypeID = cap.TypeID;
                            break;
                        case "TypeName":
                            rowInDataTable.TypeName = cap.TypeName;
                            break;
                        case "SubTypeID":
                            rowInDataTable.SubTypeID = cap.SubTypeID;
                            break;
                        case "SubTypeName":
                            rowInDataTable.SubTypeName = cap.SubTypeName;
                            break;
                        case "CapacitorVoltageRating":
                            rowInDataTable.CapacitorVoltageRating = cap.CapacitorVoltageRating;
                            break;
                        case "CapacitorIsStandard":
                            rowInDataTable.CapacitorIsStandard = cap.CapacitorIsStandard;
                            break;
                        case "CapacitorESL":
                            if (cap.CapacitorESL == null)
                            {
                                rowInDataTable.CapacitorESL = 0;
                                break;
                            }
                            rowInDataTable.CapacitorESL = cap.CapacitorESL.Value;
                            break;
                        case "CapacitorACCurrentRating":
                            rowInDataTable.CapacitorACCurrentRating = cap.CapacitorACCurrentRating;
                            break;
                        case "CapacitorMinESR":
                            if (cap.CapacitorMinESR == null)
                            {
                                rowInDataTable.CapacitorMinESR = cap.CapacitorMaxESR;
                                break;
                            }
                            rowInDataTable.CapacitorMinESR = cap.CapacitorMinESR.Value;
                            break;
                        case "CapacitorMaxESR":
                            rowInDataTable.CapacitorMaxESR = cap.CapacitorMaxESR;
                            break;
                        case "CapacitorTolerance":     
                            rowInDataTable.CapacitorTolerance =cap.CapacitorTolerance;
                            break;
                        case "CapacitorTanP":
                            if (cap.CapacitorTanP == null)
                            {
                                rowInDataTable.CapacitorTanP = 0;
                                break;
                            }
                            rowInDataTable.CapacitorTanP = cap.CapacitorTanP.Value;
                            break;
                        case "PackageID":
                            rowInDataTable.PackageID = cap.PackageID;
                            break;
                        case "PackageName":
                            rowInDataTable.PackageName = cap.PackageName;
                            break;
                        case "PackageArea":
                            if (cap.PackageArea == null)
                                break;
                            rowInDataTable.PackageArea = cap.PackageArea.Value;
                            break;
                        case "PackageHeight":
                            if (cap.PackageHeight == null)
                                break;
                            rowInDataTable.PackageHeight = cap.PackageHeight.Value;
                            break;
                        case "PackageLength":
                            if (cap.PackageLength == null)
                                break;
                            rowInDataTable.PackageLength = cap.PackageLength.Value;
                            break;
                        case "PackageWidth":
                            if (cap.PackageWidth == null)
                                break;
                            rowInDataTable.PackageWidth = cap.PackageWidth.Value;
                            break;
                        case "MountTypeID":
                            rowInDataTable.MountTypeID = cap.MountTypeID;
                            break;
                        case "MountTypeName":
                            rowInDataTable.MountTypeName = cap.MountTypeName;
                            break;
                        case "RegionID":
                            rowInDataTable.RegionID = cap.RegionID;
                            break;
                        case "RegionName":
                            rowInDataTable.RegionName = cap.RegionName;
                            break;
                        case "ManufacturerID":
                            rowInDataTable.ManufacturerID = cap.ManufacturerID;
                            break;
                        case "ManufacturerName":
                            rowInDataTable.ManufacturerName = cap.ManufacturerName;
                            break;
                        case "Cost1K":
                            if (cap.Cost1K == null)
                                break;
                            rowInDataTable.Cost1K = cap.Cost1K.Value;
                            break;
                        case "Cost1M":
                            if (cap.Cost1M == null)
                                break;
                            rowInDataTable.Cost1M = cap.Cost1M.Value;
                            break;
                        case "ElementNotRecommendForNewDesign":
                            rowInDataTable.ElementNotRecommendForNewDesign = cap.ElementNotRecommendForNewDesign;
                            break;
                        default:
                            throw new Exception("Column " + columnName + " is not defined in the FillDataTable method for " + dataTable.TableName);
                    }

                }

                // The row is added only after every column has been set, so a throwing column
                // leaves this capacitor out of the table.
                dataTable.Rows.Add(rowInDataTable);

            }
            // This sets only the default view's sort order; the rows keep the order in which they
            // were added.
            dataTable.DefaultView.Sort = "ElementPartNumber";

        }

        /// <summary>
        /// Clears existing rows first, so refilling a table replaces its contents rather than
        /// appending to them.
        /// </summary>
        private static void FillDataTableFromCapacitorList(ref CapacitorDataSet.CapacitorViewDataTable dataTable, List<Capacitor> capList)
        {
            dataTable.Rows.Clear();
            AddToDataTableFromCapacitorList(ref dataTable, capList);
        }

        /// <summary>
        /// Returns the cached user-friendly table, building it on first use or after the cache
        /// entry is gone. Unlike the full table, it holds only the library manager's user-friendly
        /// list and has no rows from the base adapter.
        /// </summary>
        private static CapacitorDataSet.CapacitorViewDataTable GetCapacitorFriendlyView
        {
            get
            {

                CapacitorDataSet.CapacitorViewDataTable dataTable = null;

                // The check and the build run under one lock, so concurrent first callers build
                // the table once and share the same instance.
                lock (locker)
                {

                    if (System.Web.HttpRuntime.Cache[CAPACITORFRIENDLYVIEW] != null)
                    {
                        dataTable = (CapacitorDataSet.CapacitorViewDataTable)System.Web.HttpRuntime.Cache[CAPACITORFRIENDLYVIEW];
                    }
                    else
                    {
                        dataTable = new CapacitorDataSet.CapacitorViewDataTable();
                        LibraryManager lm = LibraryManager.Instance;
                        List<Capacitor> capList = lm.CapacitorRepository.GetDataUserFriendlyValues();

                        FillDataTableFromCapacitorList(ref dataTable, capList);
                        // The entry is inserted with no expiry, so it stays until it is removed or
                        // the runtime cache evicts it.
                        System.Web.HttpRuntime.Cache.Insert(CAPACITORFRIENDLYVIEW, dataTable);
                    }

                    // Callers get the cached instance itself, not a copy, so changes made to it
                    // are seen by every later reader.
                    return dataTable;

                }
            }
        }

        /// <summary>
        /// Returns the cached full table, building it on first use. It merges the library manager's
        /// capacitor list with the rows the base generated adapter fills. The query methods, and
        /// the code that adds virtual capacitors, all work on this same instance.
        /// </summary>
        private static CapacitorDataSet.CapacitorViewDataTable GetCapacitorDataTableInstance
        {
            get
            {
    
                CapacitorDataSet.CapacitorViewDataTable dataTable = null;

                lock (locker)
                {

                    if (System.Web.HttpRuntime.Cache[CAPACITORVIEWDATATABLE] != null)
                    {
                           dataTable = (CapacitorDataSet.CapacitorViewDataTable)System.Web.HttpRuntime.Cache[CAPACITORVIEWDATATABLE];
                    }
                    else
                    {
                        LibraryManager lm = LibraryManager.Instance;
                        List<Capacitor> capList = lm.CapacitorRepository.GetData();
                        dataTable = new CapacitorDataSet.CapacitorViewDataTable();
                        FillDataTableFromCapacitorList(ref dataTable, capList);

                        // Handle the "official" virtual table as well...
                        SwitcherPro2008.DataSets.Core.CapacitorDataSetTableAdapters.CapacitorViewTableAdapter capTableAdapter = new SwitcherPro2008.DataSets.Core.CapacitorDataSetTableAdapters.CapacitorViewTableAdapter();
                        CapacitorDataSet.CapacitorViewDataTable dtbl = new CapacitorDataSet.CapacitorViewDataTable();
                        // The base adapter fills a separate table; its rows are then copied column
                        // by column into the cached table.
                        capTableAdapter.Fill(dtbl);
                        foreach (DataRow r in dtbl.Rows)
                        {
                            CapacitorDataSet.CapacitorViewRow newRow = dataTable.NewCapacitorViewRow();
                            foreach (DataColumn col in dataTable.Columns)
                            {
                               // Values are matched by column name, so each column of the cached
                               // table must also exist in the filled table, or the DataRow indexer
                               // throws.
                               newRow[col.ColumnName] = r[col.ColumnName];
                            }
                            dataTable.Rows.Add(newRow);
                        }                             
                 
                        System.Web.HttpRuntime.Cache.Insert(CAPACITORVIEWDATATABLE, dataTable);
                    }

                }

                // The return sits after the lock, but the reference is already the cached
                // instance, so callers still share it.
                return dataTable;
            }
        }

        /// <summary>
        /// Touches both cached properties only to build them now; the returned tables are not used
        /// here.
        /// </summary>
        public static void LoadData()
        {
            CapacitorDataSet.CapacitorViewDataTable localData = GetCapacitorDataTableInstance;
            CapacitorDataSet.CapacitorViewDataTable friendlyView = GetCapacitorFriendlyView;
        }

        /// <summary>
        /// Removes both cache entries, and the next read of either property rebuilds it from the
        /// data source.
        /// </summary>
        public static void ClearCache()
        {
            if (System.Web.HttpRuntime.Cache[CAPACITORVIEWDATATABLE] != null)
            {
                System.Web.HttpRuntime.Cache.Remove(CAPACITORVIEWDATATABLE);
            }
            if (System.Web.HttpRuntime.Cache[CAPACITORFRIENDLYVIEW] != null)
            {
                System.Web.HttpRuntime.Cache.Remove(CAPACITORFRIENDLYVIEW);
            }
        }

        /// <summary>
        /// The clear must come first, because LoadData only builds a table when its cache entry is
        /// missing.
        /// </summary>
        public static void ReLoadData()
        {
            ClearCache();
            LoadData();
        }

        /// <summary>
        /// Returns the shared cached full table, not a copy.
        /// </summary>
        public override CapacitorDataSet.CapacitorViewDataTable GetData()
        {
            return GetCapacitorDataTableInstance;
        }


        /// <summary>
        /// The GUID is written in "D" form with invariant culture, for example
        /// 12345678-1234-1234-1234-123456789abc, inside quotes in the filter. At most the rows with
        /// that GUID are copied into a new table. A null argument returns the whole cached table
        /// instance.
        /// </summary>
        public override CapacitorDataSet.CapacitorViewDataTable GetDataByID(Nullable<Guid> ElementGUID)
        {
            if (ElementGUID.HasValue == true)
            {
                DataRow[] rows = GetCapacitorDataTableInstance.Select("GUID = '" + ElementGUID.Value.ToString("D", System.Globalization.CultureInfo.InvariantCulture) + "'");

                return (CapacitorDataSet.CapacitorViewDataTable)SwitcherPro2008.DataSets.Utilities.Utilities.BuildTableFromRows(rows, SwitcherPro2008.DataSets.Utilities.BuildTableType.CapacitorViewDataTable);
            }
            else
            {
                return GetCapacitorDataTableInstance;
            }
        }

        /// <summary>
        /// Filters the cached user-friendly view and never returns rows with TypeID 7, which is the
        /// type given to the virtual capacitors this class inserts. A rating of 25 gives the filter
        /// "CapacitorVoltageRating &gt;= 25 and TypeID &lt;&gt; 7", so a 50 V part matches and a 16
        /// V part does not.
        /// </summary>
        public virtual CapacitorDataSet.CapacitorViewDataTable GetDataByRecommendedCapacitors(Nullable<decimal> capVoltageRating)
        {
           
            if (capVoltageRating.HasValue == true)
            {
                DataRow[] rows = GetCapacitorFriendlyView.Select("CapacitorVoltageRating >= " + capVoltageRating + " and TypeID <> 7");

                return (CapacitorDataSet.CapacitorViewDataTable)SwitcherPro2008.DataSets.Utilities.Utilities.BuildTableFromRows(rows, SwitcherPro2008.DataSets.Utilities.BuildTableType.CapacitorViewDataTable);
            }
            else
            {
                DataRow[] rows = GetCapacitorFriendlyView.Select("TypeID <> 7");

                return (CapacitorDataSet.CapacitorViewDataTable)SwitcherPro2008.DataSets.Utilities.Utilities.BuildTableFromRows(rows, SwitcherPro2008.DataSets.Utilities.BuildTableType.CapacitorViewDataTable);
            }
        }

        /// <summary>
        /// Applies the same filters as the overload above, but to a table built fresh from the
        /// given library on every call, so the shared cache is neither read nor changed.
        /// </summary>
        public virtual CapacitorDataSet.CapacitorViewDataTable GetDataByRecommendedCapacitors(Library library, Nullable<decimal> capVoltageRating)
        {
            if (capVoltageRating.HasValue == true)
            {
                DataRow[] rows = GetDataUserFriendlyValuesFromLibrary(library).Select("CapacitorVoltageRating >= " + capVoltageRating + " and TypeID <> 7");

                return (CapacitorDataSet.CapacitorViewDataTable)SwitcherPro2008.DataSets.Utilities.Utilities.BuildTableFromRows(rows, SwitcherPro2008.DataSets.Utilities.BuildTableType.CapacitorViewDataTable);
            }
            else
            {
                DataRow[] rows = GetDataUserFriendlyValuesFromLibrary(library).Select("TypeID <> 7");

                return (CapacitorDataSet.CapacitorViewDataTable)SwitcherPro2008.DataSets.Utilities.Utilities.BuildTableFromRows(rows, SwitcherPro2008.DataSets.Utilities.BuildTableType.CapacitorViewDataTable);
            }
        }

        public override CapacitorDataSet.CapacitorViewDataTable GetDataByPartNumber(string PartNumber)
        {
            if (PartNumber != null)
            {
                // Single quotes in the part number are doubled so that the value stays one filter
                // literal; AB'C becomes 'AB''C'.
                DataRow[] rows = GetCapacitorDataTableInstance.Select("ElementPartNumber = '" + PartNumber.Replace("'", "''") + "'");

                return (CapacitorDataSet.CapacitorViewDataTable)SwitcherPro2008.DataSets.Utilities.Utilities.BuildTableFromRows(rows, SwitcherPro2008.DataSets.Utilities.BuildTableType.CapacitorViewDataTable);
            }
            else
            {
                // A null part number returns the whole shared cached table rather than an empty
                // result.
                return GetCapacitorDataTableInstance;
            }
        }

        /// <summary>
        /// Every parameter adds one condition to the builder, and a missing parameter adds a wide
        /// default bound in its place. For example, MaxValue null and MinValue 2 give "ElementValue
        /// &lt;= 1000" and "ElementValue &gt;=2". Both MinESR and MaxESR bound the CapacitorMaxESR
        /// column. A missing TypeID limits the result to types 8, 9 or 10. The builder's text is
        /// then passed to Select on the full cached table.
        /// </summary>
        public override CapacitorDataSet.CapacitorViewDataTable GetDataBySelectCapacitorOutput(Nullable<decimal> MaxValue, Nullable<decimal> MinValue, Nullable<int> TypeID, Nullable<decimal> VoltageRating, Nullable<decimal> ACCurrentRating, Nullable<decimal> MinESR, Nullable<decimal> MaxESR, Nullable<decimal> Tolerance, Nullable<short> MaxHeight, Nullable<int> RegionID)
        {
            Utilities.CustomStringBuilder sb = new Utilities.CustomStringBuilder();

            if (MaxValue.HasValue == true)
            {
                sb.Append("ElementValue <=" + MaxValue.Value.ToString());
            }
            else
            {
                sb.Append("ElementValue <= 1000");
            }

            if (MinValue.HasValue == true)
            {
                sb.Append("ElementValue >=" + MinValue.Value.ToString());
            }
            else
            {
                sb.Append("ElementValue >= 0");
            }

            if (TypeID.HasValue == true)
            {
                sb.Append("TypeID =" + TypeID.ToString());
            }
            else
            {
                sb.Append("(TypeID = 8 or TypeId = 9 or TypeID = 10)");
            }

            if (VoltageRating.HasValue == true)
            {
                sb.Append("CapacitorVoltageRating >=" + VoltageRating.Value.ToString());
            }
            else
            {
                sb.Append("CapacitorVoltageRating >= 0");
            }

            if (ACCurrentRating.HasValue == true)
            {
                sb.Append("CapacitorACCurrentRating >=" + ACCurrentRating.Value.ToString());
            }
            else
            {
                sb.Append("CapacitorACCurrentRating >= 0");
            }

            if (MinESR.HasValue == true)
            {
                sb.Append("CapacitorMaxESR >=" + MinESR.Value.ToString());
            }
            else
            {
                sb.Append("CapacitorMaxESR >= 0");
            }

            if (MaxESR.HasValue == true)
            {
                sb.Append("CapacitorMaxESR <=" + MaxESR.Value.ToString());
            }
            else
            {
                sb.Append("CapacitorMaxESR <= 1000");
            }

            if (Tolerance.HasValue == true)
            {
                sb.Append("CapacitorTolerance <=" + Tolerance.Value.ToString());
            }
            else
            {
                sb.Append("CapacitorTolerance <= 99");
            }

            if (MaxHeight.HasValue == true)
            {
                sb.Append("PackageHeight <=" + MaxHeight.Value.ToString());
            }
            else
            {
                sb.Append("PackageHeight <= 10000");
            }

            // A given region keeps rows whose RegionID is less than or equal to it, and with no
            // region only RegionID 0 or below passes.
            if (RegionID.HasValue == true)
            {
                sb.Append("RegionID <=" + RegionID.Value.ToString());
            }
            else
            {
                sb.Append("RegionID <= 0");
            }

            // This condition is always added, so parts flagged as not recommended for new designs
            // never appear in the result.
            sb.Append("ElementNotRecommendForNewDesign <> 1");

            DataRow[] rows = GetCapacitorDataTableInstance.Select(sb.ToString());

            return (CapacitorDataSet.CapacitorViewDataTable)SwitcherPro2008.DataSets.Utilities.Utilities.BuildTableFromRows(rows, SwitcherPro2008.DataSets.Utilities.BuildTableType.CapacitorViewDataTable);
        }

        /// <summary>
        /// Returns the shared cached user-friendly table instance.
        /// </summary>
        public override CapacitorDataSet.CapacitorViewDataTable GetDataUserFriendlyValues()
        {
            return GetCapacitorFriendlyView;
        }

        /// <summary>
        /// Builds a new, uncached table from the given library's user-friendly capacitor list on
        /// every call.
        /// </summary>
        public virtual CapacitorDataSet.CapacitorViewDataTable GetDataUserFriendlyValuesFromLibrary(Library library)
        {
            List<Capacitor> capList = library.CapacitorRepository.GetDataUserFriendlyValues();
            CapacitorDataSet.CapacitorViewDataTable dataTable = new CapacitorDataSet.CapacitorViewDataTable();

            FillDataTableFromCapacitorList(ref dataTable, capList);
            return dataTable;
        }

        /// <summary>
        /// Deletes through the given library; both caches are cleared only when the operation
        /// reports success. On failure the caches are left as they were and false is returned.
        /// </summary>
        public bool DeleteCapacitor(System.Guid capGUID, Library library, ref OperationalResult opResult)
        {


            library.DeleteElement(capGUID, ref opResult);

            if (opResult.IsSuccess)
            {
                ClearCache();
                // We need to clear the whole cache here due to the possibliity of the deletion of 
                // a virtual capacitor that is now no longer being using... Doh!  
                SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter.ClearCache();
            }
            


            return opResult.IsSuccess;
        }

        /// <summary>
        /// Adds through the given library, which sets opResult and capGUID through their ref
        /// parameters. Both caches are cleared only on success, and the returned flag is
        /// opResult.IsSuccess.
        /// </summary>
        public bool AddCapacitor(int manufacturerID, int packageID, byte elementTypeID, string CapacitorPartNumber, Nullable<decimal> CapacitorValue, string description, byte capSubType, decimal ESL, decimal ESRMin, decimal ESRMax, decimal voltageRating, decimal currentRating, byte tolerance, decimal tanP, Boolean isStandard, ref OperationalResult opResult,ref Guid capGUID, Library library)
        {
             library.AddCapacitor(manufacturerID, packageID, elementTypeID, CapacitorPartNumber, CapacitorValue, description, capSubType, ESL, ESRMin, ESRMax, voltageRating, currentRating, tolerance, tanP, isStandard, ref opResult, ref capGUID);

             if (opResult.IsSuccess)
             {
                ClearCache();
                // We need to clear the whole cache here due to the possibliity of the addision of 
                // a virtual capacitor... Doh!  
                SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter.ClearCache();
             }


            return opResult.IsSuccess;

        }

        /// <summary>
        /// Looks for a virtual capacitor, TypeID 7, that matches the value, voltage and tolerance
        /// exactly and sits in one of the virtual packages the lookup allows. When the lookup finds
        /// no packages, an empty table is returned. When packages exist but no capacitor matches,
        /// one is created in the database and the cached table. Value and Voltage must have values
        /// past the first check, because their Value properties are read.
        /// </summary>
        public override CapacitorDataSet.CapacitorViewDataTable GetDataBySelectCapacitorVirtualByValueAndVoltageAndTolerance(Nullable<decimal> Value, Nullable<decimal> Voltage, Nullable<int> Tolerance)
        {
  
            DataTable dtbl = VirtualPackageLookUp.GetVirtualPackageWithFilters(null, Voltage, null, Value);
           

            // This early return also ensures that the package list built below has at least one
            // row, which the read of the last row depends on.
            if (dtbl.Rows.Count == 0)
            {
                return new CapacitorDataSet.CapacitorViewDataTable();
            }


            Utilities.CustomStringBuilder sb = new Utilities.CustomStringBuilder();
     
            sb.Append("ElementValue = " + Value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append("TypeID = 7");

            
            string strPkgs = "";

            int i;
            // Every row but the last adds its ID and a comma, and the last adds its ID alone.
            // Package IDs 3, 5 and 9 give "3,5,9", which is placed inside the "in ( )" clause.
            for (i = 0; i < dtbl.Rows.Count - 1; i++)
            {                
                 strPkgs = strPkgs + dtbl.Rows[i]["PackageID"].ToString() + ",";
            }

            strPkgs = strPkgs + dtbl.Rows[dtbl.Rows.Count - 1]["PackageID"].ToString();

            sb.Append("PackageID in ( " + strPkgs + " )");
            sb.Append("CapacitorTolerance = " + Tolerance.ToString());
            sb.Append("CapacitorVoltageRating = " + Voltage.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));


            DataRow[] rows = GetCapacitorDataTableInstance.Select(sb.ToString());

            CapacitorDataSet.CapacitorViewDataTable table = (CapacitorDataSet.CapacitorViewDataTable)SwitcherPro2008.DataSets.Utilities.Utilities.BuildTableFromRows(rows, SwitcherPro2008.DataSets.Utilities.BuildTableType.CapacitorViewDataTable);

            // The new capacitor goes in the package that sorts first by MaximumVolts and then by
            // MaximumCapacitance, both ascending, taking its ID from the sorted default view.
            if (table.Rows.Count == 0)
            {
                dtbl.DefaultView.Sort = "MaximumVolts, MaximumCapacitance";
                int pkgid = (int)dtbl.DefaultView[0]["PackageID"];
               
                // The database insert happens before the lock, and the cached table then gets a
                // row with the same GUID and constant values, so the two stay in step without a
                // cache rebuild.
                Guid virtualCapGUID = InsertVirtualCapacitor(Value.Value, pkgid, Tolerance.Value, Voltage.Value);
                // The cached property takes the same lock object again on this thread, which C#
                // allows because lock is re-entrant.
                lock (locker)
                {
                DataRow rowInDataTable = GetCapacitorDataTableInstance.NewRow();


                rowInDataTable["GUID"] = virtualCapGUID;
                rowInDataTable["ElementPartNumber"] = "Standard";
                rowInDataTable["ElementSimpleDescription"] = "Ceramic Capacitor";
                rowInDataTable["ElementValue"] = Value;
                rowInDataTable["TypeID"] = 7;
                rowInDataTable["TypeName"] = "VirtualCapacitor";
                rowInDataTable["SubtypeID"] = 6;
                rowInDataTable["SubTypeName"] = "N/A";
                rowInDataTable["CapacitorVoltageRating"] = Voltage;
                rowInDataTable["CapacitorIsStandard"] = true;
                rowInDataTable["CapacitorESL"] = 0;
                rowInDataTable["CapacitorACCurrentRating"] = 0;
                rowInDataTable["CapacitorMinESR"] = 0;
                rowInDataTable["CapacitorMaxESR"] = 0;
                rowInDataTable["CapacitorTolerance"] = Tolerance;
                rowInDataTable["CapacitorTanP"] = 0;
               

                // Package details come from the first virtual package row with this ID in the
                // packages adapter's cached view.
                DataRow pkgRow = SwitcherPro2008.DataSets.PackageDataSetTableAdapters.PackagesTableAdapter.GetVirtualPackageViewDataTableInstance.Select("ID =" + pkgid.ToString())[0];

                rowInDataTable["PackageID"] = pkgRow["ID"];
                rowInDataTable["PackageName"] = pkgRow["Name"];
                rowInDataTable["PackageArea"] = pkgRow["Area"];
                rowInDataTable["PackageHeight"] = pkgRow["Height"];
                rowInDataTable["PackageLength"] = pkgRow["Length"];
                rowInDataTable["PackageWidth"] = pkgRow["Width"];
                rowInDataTable["MountTypeID"] = pkgRow["MountTypeID"];
                rowInDataTable["MountTypeName"] = pkgRow["MountTypeName"];
                rowInDataTable["RegionID"] = pkgRow["RegionID"];
                rowInDataTable["RegionName"] = pkgRow["RegionName"];
                // Manufacturer 38 and the name "Standard" match the values written by the INSERT
                // statement in InsertVirtualCapacitor.
                rowInDataTable["ManufacturerId"] = 38;
                rowInDataTable["ManufacturerName"] = "Standard";
                rowInDataTable["Cost1M"] = pkgRow["Cost1M"];
                rowInDataTable["Cost1K"] = pkgRow["Cost1K"];

                GetCapacitorDataTableInstance.Rows.Add(rowInDataTable);

                // Reselecting by the new GUID returns only the row just added, in the same typed
                // form as the normal path.
                rows = GetCapacitorDataTableInstance.Select("GUID='" + virtualCapGUID.ToString("D", System.Globalization.CultureInfo.InvariantCulture) + "'");
                table = (CapacitorDataSet.CapacitorViewDataTable )SwitcherPro2008.DataSets.Utilities.Utilities.BuildTableFromRows(rows, SwitcherPro2008.DataSets.Utilities.BuildTableType.CapacitorViewDataTable);
                }
                return table;
            }
            return table;

            
        }

        /// <summary>
        /// Writes a virtual capacitor in one command with two INSERT statements: an Elements row,
        /// and a CapacitorProperties row that shares the same GUID. The fixed values (manufacturer
        /// 38, type 7, subtype 6, standard flag 1, zero ESL, current and ESR) match the row the
        /// caller adds to the cache. Returns the new GUID so the caller can use it as the cached
        /// row's key.
        /// </summary>
        private Guid InsertVirtualCapacitor(decimal value, int virtualPkgID, decimal tolerance, decimal volts)
        {
            Guid newGuid = System.Guid.NewGuid();
            string newGuidSTR = newGuid.ToString("D", System.Globalization.CultureInfo.InvariantCulture);

            string SQLString = "INSERT INTO Elements (ElementManufacturerID, ElementPartNumber, ElementSimpleDescription,ElementType, ElementValue, ElementPackageID, GUID)VALUES (38, 'Standard','Ceramic Capacitor', 7, @value, @packageID, @guid );INSERT INTO CapacitorProperties (GUID,CapacitorSubTypeID,CapacitorIsStandard, CapacitorTolerance,CapacitorVoltageRating,CapacitorESL,CapacitorACCurrentRating,CapacitorMinESR,CapacitorMaxESR,CapacitorTanP)VALUES  (@guid,6,1,@tolerance,@volts,0,0,0,0,0);";

            VistaDBCommand command = new VistaDBCommand();
            command.CommandText = SQLString;
            command.CommandType = CommandType.Text;
            // The varying values are passed as parameters; the GUID is sent as its "D" form
            // string.
            command.Parameters.AddWithValue("@value", value);
            command.Parameters.AddWithValue("@packageID", virtualPkgID);
            command.Parameters.AddWithValue("@guid", newGuidSTR);
            command.Parameters.AddWithValue("@tolerance", tolerance);
            command.Parameters.AddWithValue("@volts", volts);
            VistaDBConnection connection = new VistaDBConnection();
            // A new connection is opened for this single command, using the connection string
            // named "SwitcherProConnectionStringDbo" in the configuration.
            connection.ConnectionString = ConfigurationManager.ConnectionStrings["SwitcherProConnectionStringDbo"].ConnectionString;
            command.Connection = connection;
            connection.Open();
            command.ExecuteNonQuery();
            connection.Close();

            return newGuid;
        }

        /// <summary>
        /// One lock object guards building both cached tables and adding virtual capacitor rows to
        /// the full table.
        /// </summary>
        private static object locker = new object();
        /// <summary>
        /// Runtime cache key for the full table that GetData and the filtered queries read.
        /// </summary>
        private static string CAPACITORVIEWDATATABLE = "CAPACITORVIEWDATATABLE";          
        /// <summary>
        /// Runtime cache key for the user-friendly table that GetDataUserFriendlyValues and the
        /// recommended-capacitor query read.
        /// </summary>
        private static string CAPACITORFRIENDLYVIEW = "CAPACITORFRIENDLYVIEW";          
 
    }

}
