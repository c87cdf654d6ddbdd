/*
 * Loads the joined view of virtual packages once from the VistaDB database and keeps it in the
 * ASP.NET runtime cache, so later reads skip the query. The view holds only packages that have a
 * VirtualPackageLookUp row, each with its mount type and region names.
 */
using System.Data;

namespace SwitcherPro2008.DataSets.PackageDataSetTableAdapters
{
    public  class PackagesTableAdapter
    {
        /// <summary>
        /// Gets a data table instance for the virtual package business object 
        /// </summary>
        internal  static DataTable GetVirtualPackageViewDataTableInstance
        {
            get
            {
                // A cached table is returned as is, so every caller shares one instance.
                if (System.Web.HttpRuntime.Cache[VIRTUALPACKAGEVIEWDATATABLEINSTANCE] != null) 
                    return (DataTable)System.Web.HttpRuntime.Cache[VIRTUALPACKAGEVIEWDATATABLEINSTANCE];

                VistaDB.Provider.VistaDBCommand cmd = new VistaDB.Provider.VistaDBCommand();

                // The inner joins drop any package whose mount type, region or lookup entry has no
                // matching row.
                cmd.CommandText = "select P.*, M.Name as MountTypeName, R.Name as RegionName  from Packages P  inner join MountTypes M on  M.ID = P.MountTypeID  inner join Regions R on R.ID = P.RegionID  inner join VirtualPackageLookUp V on V.PackageID = P.ID ";

                cmd.Connection = new VistaDB.Provider.VistaDBConnection();
                cmd.Connection.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SwitcherProConnectionStringDbo"].ConnectionString;
                DataTable table = new DataTable();
                try
                {
                    cmd.Connection.Open();
                    using (VistaDB.Provider.VistaDBDataAdapter adpt = new VistaDB.Provider.VistaDBDataAdapter(cmd))
                        adpt.Fill(table);
                }
                finally
                {
                    // Runs even when Open or Fill throws, so the connection is closed before the
                    // exception leaves and nothing is cached.
                    cmd.Connection.Close();
                    cmd.Dispose();
                }
                // Insert with no expiration keeps the table until the cache evicts it; the next
                // read after that queries the database again.
                System.Web.HttpRuntime.Cache.Insert(VIRTUALPACKAGEVIEWDATATABLEINSTANCE, table);
                return table;
            }
        }

        private static string VIRTUALPACKAGEVIEWDATATABLEINSTANCE = "VIRTUALPACKAGEVIEWDATATABLEINSTANCE";
    }
}
