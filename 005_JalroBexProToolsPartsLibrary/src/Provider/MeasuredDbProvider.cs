/*
 * Builds ADO.NET connections, commands and data adapters for the provider named in the
 * SystemPartsLibrary connection string, choosing between SQL Server Compact and SqlClient.
 */
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Configuration;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    public class MeasuredDbProvider : IMeasuredDbProvider
    {
        /// <summary>
        /// Static, so every instance shares the factory and settings that the most recent
        /// constructor call loaded.
        /// </summary>
        private static DbProviderFactory _providerFactory;
        private static ConnectionStringSettings _settings;

        public MeasuredDbProvider()
        {
            _settings = ConfigurationManager.ConnectionStrings["SystemPartsLibrary"];

            if (_settings.ProviderName == "Microsoft.SqlServerCe.Client.3.5")
            {
                _providerFactory = SqlCeProviderFactory.Instance;
            }
            else if (_settings.ProviderName == "System.Data.SqlClient")
            {
                _providerFactory = DbProviderFactories.GetFactory(_settings.ProviderName);
            }
        }

        #region IMeasuredDbProvider Members

        public DbCommand CreateCommand()
        {
            return _providerFactory.CreateCommand();
        }

        /// <summary>
        /// The connection comes back with its connection string set but not opened;
        /// DataAdapter.Fill opens a closed connection itself and closes it again.
        /// </summary>
        public DbConnection CreateConnection()
        {
            DbConnection conn = _providerFactory.CreateConnection();
            conn.ConnectionString = _settings.ConnectionString;
            return conn;
        }

        public DbDataAdapter CreateAdapter()
        {
            return _providerFactory.CreateDataAdapter();
        }
        #endregion
    }
}
