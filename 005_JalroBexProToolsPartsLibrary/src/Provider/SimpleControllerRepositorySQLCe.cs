/*
 * Runs simple-controller queries against a SQL Server Compact library on a thread-pool thread and
 * publishes the rows through the resultSet field. Each of the four callbacks clears resultSet,
 * casts its state object to Library, and queries only when the library is connected. It fetches
 * the command text by name and SQL version from SQLCeHelper, binds it to the library's connection,
 * and fills a new ControllerSimpleDataTable through a SqlCeDataAdapter. Filter values come from
 * the SQLParameter_ members of SimpleControllerRepository and must be set before the callback is
 * queued. The done event is set on every path; resultSet is null when nothing was queried or
 * anything threw.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Threading;
using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Class name:     JalroBex.ProTools.PartsLibrary.Provider.SimpleControllerRepositorySQLCe 
    /// 
    /// This class is designed to execute the sql commands for SQLCe.
    /// </summary>
    internal class SimpleControllerRepositorySQLCe
        : SimpleControllerRepository
    {
        /// <summary>
        /// Typed table read after the done event; null both when the library was not connected and
        /// when the query failed.
        /// </summary>
        internal ControllerSimpleDataSet.ControllerSimpleDataTable resultSet;
        private Library library;
        /// <summary>
        /// Signalled in finally by every callback; a ManualResetEvent stays set until its owner
        /// calls Reset.
        /// </summary>
        private ManualResetEvent _doneEvent;

        internal SimpleControllerRepositorySQLCe(ManualResetEvent doneEvent)
        {
            _doneEvent = doneEvent;
        }

        /// <summary>
        /// Thread pool callback: the state object must be a Library, otherwise the cast throws;
        /// the done event is still set and resultSet stays null.
        /// </summary>
        internal override void GetDataWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                //for a fast select and returned as an updateable datatable
                SQLCeHelper sqlceDatabaseHelper = new SQLCeHelper();
                SqlCeCommand cmd = sqlceDatabaseHelper.GetCommandObject(
                    "SelectControllerSimpleView",
                    this.library.SQLMajorVersion,
                    this.library.SQLMinorVersion);
                // The command keeps the default CommandType, Text, and uses the library's
                // connection; the adapter opens a closed connection for Fill and closes it again.
                cmd.Connection = (SqlCeConnection)this.library._connection;

                SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmd);
                // The table is created just before Fill; if Fill throws, the catch replaces it
                // with null, so a partly filled table is never left in resultSet.
                resultSet = new ControllerSimpleDataSet.ControllerSimpleDataTable();
                adapter.Fill(resultSet);
            }
            }
            catch (Exception)
            {
                resultSet = null;
            }
            finally
            {
                // Set even when the query throws; resultSet is then null.
                _doneEvent.Set();
            }
        }

        /// <summary>
        /// Binds four decimal filters, Vout, IoutMax, VinMin and VinMax; each one without a value
        /// is sent as DBNull, and how a NULL filter affects the rows is decided by the query text
        /// from SQLCeHelper.
        /// </summary>
        internal override void GetDataByWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                //for a fast select and returned as an updateable datatable
                SQLCeHelper sqlceDatabaseHelper = new SQLCeHelper();
                SqlCeCommand cmd = sqlceDatabaseHelper.GetCommandObject(
                    "SelectControllerSimpleViewBy",
                    this.library.SQLMajorVersion,
                    this.library.SQLMinorVersion);
                cmd.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter param_VOUT = new SqlCeParameter("Vout", SqlDbType.Decimal);
                // Declared as decimal with precision 18 and scale 4: up to 18 digits, 4 of them
                // after the point, for example 12.5 as 12.5000.
                param_VOUT.Precision = 18;
                param_VOUT.Scale = 4;

                // HasValue is checked because reading Value on an empty nullable throws, which
                // would end in the catch with no query run.
                if (SQLParameter_Vout.HasValue)
                    param_VOUT.Value = SQLParameter_Vout.Value;
                else
                    param_VOUT.Value = DBNull.Value;

                cmd.Parameters.Add(param_VOUT);

                SqlCeParameter param_IoutMax = new SqlCeParameter("IoutMax", SqlDbType.Decimal);
                param_IoutMax.Precision = 18;
                param_IoutMax.Scale = 4;

                if (SQLParameter_IoutMax.HasValue)
                    param_IoutMax.Value = SQLParameter_IoutMax.Value;
                else
                    param_IoutMax.Value = DBNull.Value;

                cmd.Parameters.Add(param_IoutMax);

                SqlCeParameter param_VinMin = new SqlCeParameter("VinMin", SqlDbType.Decimal);
                param_VinMin.Precision = 18;
                param_VinMin.Scale = 4;

                if (SQLParameter_VinMin.HasValue)
                    param_VinMin.Value = SQLParameter_VinMin.Value;
                else
                    param_VinMin.Value = DBNull.Value;

                cmd.Parameters.Add(param_VinMin);

                SqlCeParameter param_VinMax = new SqlCeParameter("VinMax", SqlDbType.Decimal);
                param_VinMax.Precision = 18;
                param_VinMax.Scale = 4;

                if (SQLParameter_VinMax.HasValue)
                    param_VinMax.Value = SQLParameter_VinMax.Value;
                else
                    param_VinMax.Value = DBNull.Value;

                cmd.Parameters.Add(param_VinMax);

                // Same fill pattern as the unfiltered query: a fresh typed table per call, so rows
                // from an earlier call are never mixed in.
                SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmd);
                resultSet = new ControllerSimpleDataSet.ControllerSimpleDataTable();
                adapter.Fill(resultSet);
            }
            }
            catch (Exception)
            {
                resultSet = null;
            }
            finally
            {
                _doneEvent.Set();
            }
        }

        /// <summary>
        /// Lookup by GUID; a GUID without a value is sent as DBNull rather than read, so this
        /// callback does not throw on an unset GUID.
        /// </summary>
        internal override void GetDataByIDWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                //for a fast select and returned as an updateable datatable
                SQLCeHelper sqlceDatabaseHelper = new SQLCeHelper();
                SqlCeCommand cmd = sqlceDatabaseHelper.GetCommandObject(
                    "SelectControllerSimpleViewByID",
                    this.library.SQLMajorVersion,
                    this.library.SQLMinorVersion);
                cmd.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter param_ID = new SqlCeParameter("GUID", SqlDbType.UniqueIdentifier);

                if (SQLParameter_GUID.HasValue)
                    param_ID.Value = SQLParameter_GUID.Value;
                else
                    param_ID.Value = DBNull.Value;

                cmd.Parameters.Add(param_ID);

                SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmd);
                resultSet = new ControllerSimpleDataSet.ControllerSimpleDataTable();
                adapter.Fill(resultSet);
            }
            }
            catch (Exception)
            {
                resultSet = null;
            }
            finally
            {
                _doneEvent.Set();
            }
        }

        internal override void GetDataByNumberWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                //for a fast select and returned as an updateable datatable
                SQLCeHelper sqlceDatabaseHelper = new SQLCeHelper();
                SqlCeCommand cmd = sqlceDatabaseHelper.GetCommandObject(
                    "SelectControllerSimpleViewByPartNumber",
                    this.library.SQLMajorVersion,
                    this.library.SQLMinorVersion);
                cmd.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter param_ID = new SqlCeParameter("PartNumber", SqlDbType.NVarChar);

                // A null part number becomes DBNull; an empty string is not null and is sent as an
                // empty NVarChar.
                if (SQLParameter_PartNumber != null)
                    param_ID.Value = SQLParameter_PartNumber;
                else
                    param_ID.Value = DBNull.Value;

                cmd.Parameters.Add(param_ID);

                SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmd);
                resultSet = new ControllerSimpleDataSet.ControllerSimpleDataTable();
                adapter.Fill(resultSet);
            }
            }
            catch (Exception)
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
