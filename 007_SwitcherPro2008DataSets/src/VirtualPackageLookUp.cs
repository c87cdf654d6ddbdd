/*
 * Filters virtual packages by the minimum watts, volts, resistance and capacitance they must
 * handle, using a lookup table read from VistaDB and held in the ASP.NET runtime cache.
 * GetVirtualPackageWithFilters turns each supplied bound into a DataTable filter clause. It then
 * selects the matching rows in memory from the cached table and hands them to
 * Utilities.BuildTableFromRows to produce the result.
 */
using System;
using System.Linq;
using System.Web;
using SwitcherPro2008.DataSets.Utilities;
using System.Data;

namespace SwitcherPro2008.DataSets
{
    public class VirtualPackageLookUp
    {
        /// <summary>
        /// Gets a DataTable instance for the virtual package look up, to quickly access virtual packages
        /// based on the wattage,voltage,resistance,capacitance needed to dissipate
        /// </summary>
        private static DataTable GetVirtualPackageLookUpDataTableInstance
        {
            get
            {
                // When the table is already cached, that shared instance is returned; otherwise it
                // is queried and cached under VIRTUALPAKAGELOOKUP.
                if (System.Web.HttpRuntime.Cache[VIRTUALPAKAGELOOKUP] != null)
                    return (DataTable)System.Web.HttpRuntime.Cache[VIRTUALPAKAGELOOKUP];


                VistaDB.Provider.VistaDBCommand cmd = new VistaDB.Provider.VistaDBCommand();

                // Joining Packages adds each package's Area column to its lookup row.
                cmd.CommandText = "select V.*, P.Area from VirtualPackageLookUp V inner join Packages P on P.ID = V.PackageID";

                DataTable table = new DataTable();

                cmd.Connection = new VistaDB.Provider.VistaDBConnection();
                // Takes the connection string from application settings, not from the
                // configuration entry that PackagesTableAdapter reads.
                cmd.Connection.ConnectionString = SwitcherPro2008.Properties.Settings.Default.VistaDBConnectionString;

                VistaDB.Provider.VistaDBDataAdapter adpt = new VistaDB.Provider.VistaDBDataAdapter(cmd);
                adpt.Fill(table);
                System.Web.HttpRuntime.Cache.Insert(VIRTUALPAKAGELOOKUP, table);
                return table;
            }
        }

        /// <summary>
        /// Gets the virtual package with filters.
        /// </summary>
        /// <param name="MaxWatts">The max watts.</param>
        /// <param name="MaxVolts">The max volts.</param>
        /// <param name="MaxResistance">The max resistance.</param>
        /// <param name="MaxCapacitance">The max capacitance.</param>
        /// <returns></returns>
        public static DataTable GetVirtualPackageWithFilters(System.Nullable<decimal> MaxWatts,
            System.Nullable<decimal> MaxVolts,
            System.Nullable<decimal> MaxResistance,
            System.Nullable<decimal> MaxCapacitance)
        {

            CustomStringBuilder sb = new CustomStringBuilder();
            // Invariant culture keeps the decimal point as '.', which DataTable filter syntax
            // expects; for example, MaxWatts 2.5 gives MaximumWatts >=2.5 under any culture. A
            // null bound adds no clause.
            if (MaxWatts.HasValue) sb.Append("MaximumWatts >=" + MaxWatts.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (MaxVolts.HasValue) sb.Append("MaximumVolts >= " + MaxVolts.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (MaxResistance.HasValue) sb.Append("MaximumResistance >=" + MaxResistance.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (MaxCapacitance.HasValue) sb.Append("MaximumCapacitance >=" + MaxCapacitance.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // Select runs against the shared cached table, so the matched rows still belong to it.
            var rows = VirtualPackageLookUp.GetVirtualPackageLookUpDataTableInstance.Select(sb.ToString());
            return Utilities.Utilities.BuildTableFromRows(rows, BuildTableType.DataTable);
        }


        private static string VIRTUALPAKAGELOOKUP = "VIRTUALPAKAGELOOKUP";
    }
}
