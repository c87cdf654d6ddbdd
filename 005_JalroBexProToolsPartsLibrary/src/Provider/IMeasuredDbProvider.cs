/*
 * Declares a factory for ADO.NET connections, commands and data adapters.
 */
using System.Data.Common;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    public interface IMeasuredDbProvider
    {
        DbCommand CreateCommand();
        DbConnection CreateConnection();
        DbDataAdapter CreateAdapter();
    }
}
