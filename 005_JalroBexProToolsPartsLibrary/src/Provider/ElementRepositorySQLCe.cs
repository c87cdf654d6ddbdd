/*
 * Runs element lookups against a SQL Server Compact library on a thread-pool thread and hands the
 * rows back through shared fields. Each of the four callbacks takes the Library as its state
 * object, clears resultSet, and queries only when the library reports it is connected to the
 * database. The command text is fetched by name and SQL version from SQLCeHelper and bound to the
 * library's connection object. Parameter values come from the SQLParameter_ members of
 * ElementRepository, so they must be set before the callback is queued. Every path ends by setting
 * the done event, after which resultSet holds the rows or null.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Threading;
using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Class name:     JalroBex.ProTools.PartsLibrary.Provider.ElementRepositorySQLCe 
    /// 
    /// This class is designed to execute the sql commands for SQLCe.
    /// </summary>
    internal class ElementRepositorySQLCe
        : ElementRepository
    {
        /// <summary>
        /// Read by the owner after the done event is set; null means either that the library was
        /// not connected or that the query threw, and the two cases cannot be told apart here.
        /// </summary>
        internal DataTable resultSet;
        private Library library;
        /// <summary>
        /// Supplied by the creator and signalled once per callback; a ManualResetEvent stays
        /// signalled after Set, so reusing it for a second query needs a Reset by its owner.
        /// </summary>
        private ManualResetEvent _doneEvent;

        internal ElementRepositorySQLCe(ManualResetEvent doneEvent)
        {
            _doneEvent = doneEvent;
        }

        protected override void GetDataByPartNumberWithThreadPoolCallBack(object library)
        {
            try
            {
            this.library = (Library)library;
            resultSet = null;

            // Without a connected library no query is attempted, resultSet stays null and the done
            // event is still set in finally.
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                //for a fast select and returned as an updateable datatable
                SQLCeHelper sqlceDatabaseHelper = new SQLCeHelper();
                // Command text is looked up by name for the library's SQL major and minor version,
                // so the query run depends on the version the library reports.
                SqlCeCommand cmd = sqlceDatabaseHelper.GetCommandObject(
                    "SelectElementByPartNumber",
                    this.library.SQLMajorVersion,
                    this.library.SQLMinorVersion);
                // The helper's command is run as plain SQL text, not as a stored procedure.
                cmd.CommandType = CommandType.Text;
                cmd.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter param_PartNumber = new SqlCeParameter("PartNumber", SqlDbType.NVarChar);
                param_PartNumber.Value = SQLParameter_PartNumber;
                cmd.Parameters.Add(param_PartNumber);

                // Any exception from executing the command is swallowed by the catch below, which
                // resets resultSet to null.
                resultSet = sqlceDatabaseHelper.ExecuteCommandReturnDataSet(
                    cmd);
            }
            }
            catch (System.Exception)
            {
                resultSet = null;
            }
            finally
            {
                _doneEvent.Set();
            }
        }

        /// <summary>
        /// Same flow as the part-number lookup, with the element type ID as the only parameter.
        /// </summary>
        protected override void GetDataByElementTypeWithThreadPoolCallBack(object library)
        {
            try
            {
            this.library = (Library)library;
            resultSet = null;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                //for a fast select and returned as an updateable datatable
                SQLCeHelper sqlceDatabaseHelper = new SQLCeHelper();
                SqlCeCommand cmd = sqlceDatabaseHelper.GetCommandObject(
                    "SelectElementByElementType",
                    this.library.SQLMajorVersion,
                    this.library.SQLMinorVersion);
                cmd.CommandType = CommandType.Text;
                cmd.Connection = (SqlCeConnection)this.library._connection;

                // The element type is sent as TinyInt, a single byte holding 0 to 255.
                SqlCeParameter param_ElementTypeID = new SqlCeParameter("ElementTypeID", SqlDbType.TinyInt);
                param_ElementTypeID.Value = SQLParameter_ElementTypeID;
                cmd.Parameters.Add(param_ElementTypeID);

                resultSet = sqlceDatabaseHelper.ExecuteCommandReturnDataSet(
                    cmd);
            }
            }
            catch (System.Exception)
            {
                resultSet = null;
            }
            finally
            {
                _doneEvent.Set();
            }
        }

        protected override void GetDataAllWithThreadPoolCallBack(object library)
        {
            try
            {
            this.library = (Library)library;
            resultSet = null;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                //for a fast select and returned as an updateable datatable
                SQLCeHelper sqlceDatabaseHelper = new SQLCeHelper();
                // This query binds no parameter, so no SQLParameter_ member needs to be set before
                // queueing it.
                SqlCeCommand cmd = sqlceDatabaseHelper.GetCommandObject(
                    "SelectAllElements",
                    this.library.SQLMajorVersion,
                    this.library.SQLMinorVersion);

                cmd.CommandType = CommandType.Text;
                cmd.Connection = (SqlCeConnection)this.library._connection;

                resultSet = sqlceDatabaseHelper.ExecuteCommandReturnDataSet(
                    cmd);
            }
            }
            catch (System.Exception)
            {
                resultSet = null;
            }
            finally
            {
                _doneEvent.Set();
            }
        }

        protected override void GetDataWithThreadPoolCallBack(object library)
        {
            try
            {
            this.library = (Library)library;
            resultSet = null;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                //for a fast select and returned as an updateable datatable
                SQLCeHelper sqlceDatabaseHelper = new SQLCeHelper();
                SqlCeCommand cmd = sqlceDatabaseHelper.GetCommandObject(
                    "SelectElement",
                    this.library.SQLMajorVersion,
                    this.library.SQLMinorVersion);

                cmd.CommandType = CommandType.Text;
                cmd.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter param_ID = new SqlCeParameter("GUID", SqlDbType.UniqueIdentifier);
                // Reading .Value on a GUID with no value throws, so the GUID must be set first;
                // the exception leaves resultSet null and the done event is still set.
                param_ID.Value = SQLParameter_GUID.Value;
                cmd.Parameters.Add(param_ID);

                resultSet = sqlceDatabaseHelper.ExecuteCommandReturnDataSet(
                    cmd);
            }
            }
            catch (System.Exception)
            {
                resultSet = null;
            }
            finally
            {
                _doneEvent.Set();
            }
        }
    }
}
