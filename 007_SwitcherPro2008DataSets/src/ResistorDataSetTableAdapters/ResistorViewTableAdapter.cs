/*
 * Keeps one ResistorViewDataTable in the ASP.NET HttpRuntime cache and answers this adapter's
 * query overrides from it instead of querying the database each time. GetResistorDataTableInstance
 * loads the table through the generated base adapter on a cache miss. GetDataByID and
 * GetDataByValueAndWattsAndTolerance filter the cached table with DataTable.Select while holding a
 * shared static lock, then pass the matches to Utilities.BuildTableFromRows. When a
 * value/watts/tolerance request finds no row, a new resistor is written to the database and
 * appended to the cached table so later lookups find it. ClearCache, LoadData and ReLoadData let
 * callers drop or pre-load the cached table.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using SwitcherPro2008.DataSets.Utilities;
using VistaDB.Provider;

namespace SwitcherPro2008.DataSets.ResistorDataSetTableAdapters
{
    public class ResistorViewTableAdapter : Core.ResistorDataSetTableAdapters.ResistorViewTableAdapter
    {
        /// <summary>
        /// Cache key under which the single shared table is stored; it is static, so every adapter
        /// instance in the process reads the same entry.
        /// </summary>
        private static string RESISTORDATATABLEINSTANCE = "RESISTORDATATABLEINSTANCE";
        /// <summary>
        /// Held around Select calls and row additions on the cached table in the lookup overrides,
        /// because that one table object is shared across requests.
        /// </summary>
        private static readonly object resistorTableLock = new object();

        internal static void ClearCache()
        {
            if (HttpRuntime.Cache[RESISTORDATATABLEINSTANCE] != null)
            {
                HttpRuntime.Cache.Remove(RESISTORDATATABLEINSTANCE);
            }
        }

        /// <summary>
        /// Reading the property forces a database load when the cache is empty; the returned table
        /// is discarded.
        /// </summary>
        internal static void LoadData()
        {
            ResistorDataSet.ResistorViewDataTable temp = GetResistorDataTableInstance;
        }

        /// <summary>
        /// The order matters: without clearing first, LoadData would just return the table already
        /// in the cache.
        /// </summary>
        internal static void ReLoadData()
        {
            ResistorViewTableAdapter.ClearCache();
            ResistorViewTableAdapter.LoadData();
        }

        /// <summary>
        /// On a miss it builds a plain Core adapter rather than using this subclass, because this
        /// subclass's GetData reads this property and would recurse. Cache.Insert sets no
        /// expiration, but the runtime may still evict the entry; the next read then reloads from
        /// the database.
        /// </summary>
        internal static ResistorDataSet.ResistorViewDataTable GetResistorDataTableInstance
        {
            get
            {
                if (HttpRuntime.Cache[RESISTORDATATABLEINSTANCE] != null)
                {
                    return (ResistorDataSet.ResistorViewDataTable)HttpRuntime.Cache[RESISTORDATATABLEINSTANCE];
                }
                else
                {
                    ResistorDataSet.ResistorViewDataTable tempDataTable = new ResistorDataSet.ResistorViewDataTable();
                    Core.ResistorDataSetTableAdapters.ResistorViewTableAdapter tempAdapter = new Core.ResistorDataSetTableAdapters.ResistorViewTableAdapter();
                    tempDataTable = tempAdapter.GetData();

                    HttpRuntime.Cache.Insert(RESISTORDATATABLEINSTANCE, tempDataTable);
                    return tempDataTable;
                }
            }
        }

        /// <summary>
        /// Returns the cached table object itself, so callers that change it change what every
        /// later lookup sees.
        /// </summary>
        public override ResistorDataSet.ResistorViewDataTable GetData()
        {
            return GetResistorDataTableInstance;
        }

        public override ResistorDataSet.ResistorViewDataTable GetDataByID(Nullable<global::System.Guid> ElementGUID)
        {
            ResistorDataSet.ResistorViewDataTable tempDataTbale;
            lock (resistorTableLock)
            {
                // ElementGUID.Value throws when no GUID is given. The "D" format yields the
                // hyphenated 36-character form, giving a filter such as
                // GUID='xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx'.
                DataRow[] tempRows = GetResistorDataTableInstance.Select("GUID='" + ElementGUID.Value.ToString("D", CultureInfo.InvariantCulture) + "'");
                tempDataTbale = (ResistorDataSet.ResistorViewDataTable)Utilities.Utilities.BuildTableFromRows(tempRows, BuildTableType.ResistorViewDataTable);
            }

            return tempDataTbale;
        }

        private global::System.Guid InsertVirtualResistor(decimal value, int virtualPackageID, decimal tolerance)
        {
            Guid newGUID = Guid.NewGuid();
            string tempQuery = "INSERT INTO Elements (GUID," +
                                                     "ElementManufacturerID," +
                                                     "ElementPartNumber," +
                                                     "ElementSimpleDescription, " +
                                                     "ElementType," +
                                                     "ElementValue," +
                                                     "ElementPackageID)" +
                                       "VALUES (@GUID" +
                                               ",38 " +
                                               ",'Standard'" +
                                               ",'Film Resistor'" +
                                               ", 6" +
                                               ", @ElementValue" +
                                               ",@ElementPackageID " +
                                       ");INSERT INTO ResistorProperties " +
                                                    " (GUID, " +
                                                     "Tolerance)" +
                                "VALUES     (@GUID " +
                                            ", @Tolerance " +
                                       " );";

            VistaDBCommand cmd = new VistaDBCommand();
            cmd.CommandText = tempQuery;
            cmd.CommandType = CommandType.Text;

            VistaDBParameter param = new VistaDBParameter();
            param.ParameterName = "@GUID";
            param.DbType = DbType.Guid;
            param.Value = newGUID;
            cmd.Parameters.Add(param);
            param = new VistaDBParameter();
            param.ParameterName = "@ElementValue";
            param.DbType = DbType.Decimal;
            param.Value = value;
            cmd.Parameters.Add(param);
            param = new VistaDBParameter();
            param.ParameterName = "@ElementPackageID";
            param.DbType = DbType.Int32;
            param.Value = virtualPackageID;
            cmd.Parameters.Add(param);
            param = new VistaDBParameter();
            param.ParameterName = "@Tolerance";
            param.DbType = DbType.Decimal;
            param.Value = tolerance;
            cmd.Parameters.Add(param);

            VistaDBConnection cmdConnection = new VistaDBConnection();
            cmdConnection.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SwitcherProConnectionStringDbo"].ConnectionString;
            cmd.Connection = cmdConnection;
            cmdConnection.Open();
            cmd.ExecuteNonQuery();
            cmdConnection.Close();

            return newGUID;
        }

        public override ResistorDataSet.ResistorViewDataTable GetDataByValueAndWattsAndTolerance(Nullable<decimal> Value, Nullable<decimal> Watts, Nullable<int> Tolerance)
        {
            // An empty result from the package lookup means no package suits these watts and
            // value, so an empty table is returned and nothing is inserted.
            DataTable tempVirtualPackageLookUpTable = VirtualPackageLookUp.GetVirtualPackageWithFilters(Watts, null, Value, null);
            if (tempVirtualPackageLookUpTable.Rows.Count == 0)
            {
                return new ResistorDataSet.ResistorViewDataTable();
            }
            // Ascending sort picks the lowest maximum wattage first, then the smallest area; for
            // example, packages (0.25 W, area 4), (0.25 W, area 2) and (0.5 W, area 1) yield the
            // 0.25 W, area 2 one.
            tempVirtualPackageLookUpTable.DefaultView.Sort = "MaximumWatts, Area";

            int tempVirtualPackageID;
            tempVirtualPackageID = (int)tempVirtualPackageLookUpTable.DefaultView[0]["PackageID"];

            CustomStringBuilder query = new CustomStringBuilder();
            query.Append("ElementType=6");
            query.Append("ElementPackageID=" + tempVirtualPackageID.ToString());
            // Value.Value throws when no value is given; the invariant culture keeps '.' as the
            // separator, so 4.7 becomes "Value=4.7".
            query.Append("Value=" + Value.Value.ToString(CultureInfo.InvariantCulture));
            query.Append("Tolerance=" + Tolerance.ToString());

            // Checking for a match and inserting under one lock means a second identical request
            // in this process waits and then finds the row the first one added, instead of
            // inserting again.
            lock (resistorTableLock)
            {
            DataRow[] tempRows = GetResistorDataTableInstance.Select(query.ToString());
            if (tempRows.Length > 0)
            {
                return (ResistorDataSet.ResistorViewDataTable)Utilities.Utilities.BuildTableFromRows(tempRows, BuildTableType.ResistorViewDataTable);
            }
            global::System.Guid ResistorGUID = this.InsertVirtualResistor((decimal)Value, tempVirtualPackageID, Tolerance.Value);

            // Height, area, name, mount type, region and costs for the new row are copied from the
            // first virtual package view row with the chosen ID.
            DataRow tempVirtualRow = PackageDataSetTableAdapters.PackagesTableAdapter.GetVirtualPackageViewDataTableInstance.Select("ID=" + tempVirtualPackageID.ToString())[0];
            DataRow tempResistorViewRow = GetResistorDataTableInstance.NewResistorViewRow();
                    tempResistorViewRow["GUID"] = ResistorGUID;
                    tempResistorViewRow["ElementPartNumber"] = "Standard";
                    tempResistorViewRow["Value"] = Value;
                    tempResistorViewRow["Tolerance"] = Tolerance;
                    tempResistorViewRow["Height"] = tempVirtualRow["Height"];
                    tempResistorViewRow["Area"] = tempVirtualRow["Area"]; 
                    tempResistorViewRow["PackageName"] = tempVirtualRow["Name"];
                    tempResistorViewRow["ElementSimpleDescription"] = "Film Resistor";
                    tempResistorViewRow["ElementNotRecommendForNewDesign"] = 0;
                    tempResistorViewRow["ElementType"] = 6;
                    tempResistorViewRow["ElementPackageID"] = tempVirtualPackageID;
                    tempResistorViewRow["MountTypeID"] = tempVirtualRow["MountTypeID"];
                    tempResistorViewRow["RegionID"] = tempVirtualRow["RegionID"];
                    tempResistorViewRow["Cost1K"] = tempVirtualRow["Cost1K"];
                    tempResistorViewRow["Cost1M"] = tempVirtualRow["Cost1M"];
                    // WattRating is set from the requested watts, not from the package's rating.
                    tempResistorViewRow["WattRating"] = Watts;
                    // Adding the row to the cached table lets later lookups in this process find
                    // it without reloading; after ClearCache the next load reads it back from the
                    // database.
                    GetResistorDataTableInstance.Rows.Add(tempResistorViewRow);

                    // Selecting by the new GUID gives a result with just that row, in the same
                    // form as the match path above.
                    tempRows = GetResistorDataTableInstance.Select("GUID='" + ResistorGUID.ToString("D", CultureInfo.InvariantCulture) + "'");

                    return (ResistorDataSet.ResistorViewDataTable)Utilities.Utilities.BuildTableFromRows(tempRows, BuildTableType.ResistorViewDataTable);
            }
        }

    }
}
