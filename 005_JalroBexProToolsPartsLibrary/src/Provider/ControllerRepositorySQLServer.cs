/*
 * Runs the controller queries against one SQL Server library on a thread-pool thread. The base
 * repository creates one instance per library, copies the part number or GUID into the inherited
 * parameter fields, and queues one callback with the Library as its state. Each callback clears
 * resultSet. Only when the library reports ConnectedToTheDatabase does it run a stored procedure
 * over the library's shared connection and fill a new ControllerViewDataTable. A failed fill
 * leaves resultSet null, and the callback then sets the done event so the waiting thread can
 * collect the table.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Threading;
using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// SQL Server controller queries, run as stored procedures on the library's shared connection.
    /// </summary>
    internal class ControllerRepositorySQLServer : ControllerRepository
    {
        /// <summary>
        /// Read by the coordinating thread only after _doneEvent is set.
        /// </summary>
        internal ControllerDataSet.ControllerViewDataTable resultSet;

        Library library;

        /// <summary>
        /// The event belongs to the coordinator's doneEvents array, which waits on it before
        /// reading resultSet.
        /// </summary>
        ManualResetEvent _doneEvent;

        internal ControllerRepositorySQLServer(ManualResetEvent doneEvent)
        {
            _doneEvent = doneEvent;
        }
        
        internal override void GetDataByPartNumberWithThreadPoolCallBack(Object library)
        {
            // Cleared first so that a table from an earlier call on this instance is not returned
            // for a library that is now disconnected.
            resultSet = null;
            this.library = (Library)library;
            // In any other status no command runs, resultSet stays null and the event is still set
            // below, so the merge skips this library.
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand();

                command.CommandText = "SelectControllersByPartNumber";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.library._connection;

                SqlParameter prmPartNumber = new SqlParameter("ControllerPartNumber", SqlDbType.NVarChar);
                // A null part number is sent as DBNull rather than omitted, so the parameter is
                // always present.
                if (SQLParameter_ControllerPartNumber != null)
                    prmPartNumber.Value = SQLParameter_ControllerPartNumber;
                else
                    prmPartNumber.Value = DBNull.Value;
                command.Parameters.Add(prmPartNumber);

                SqlDataAdapter da = new SqlDataAdapter(command);

                resultSet = new ControllerDataSet.ControllerViewDataTable();

                // Fill opens the shared connection and closes it afterwards only if it was closed
                // beforehand.
                try
                {
                    da.Fill(resultSet);
                }
                catch (Exception)
                {
                    // Any rows filled before the failure are discarded, so the merge never picks a
                    // half-filled table.
                    resultSet = null;
                }
            }

            // Reached whether or not the query succeeded; a failed query leaves resultSet null.
            _doneEvent.Set();
        }

        internal override void GetDataControllerViewWithThreadPoolCallBack(Object library)
        {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand();

                // This procedure takes no parameters and returns the whole controller view.
                command.CommandText = "SelectControllerView";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.library._connection;

                SqlDataAdapter da = new SqlDataAdapter(command);

                resultSet = new ControllerDataSet.ControllerViewDataTable();

                try
                {
                    da.Fill(resultSet);
                }
                catch (Exception)
                {
                    resultSet = null;
                }
            }

            _doneEvent.Set();
        }

        internal override void GetDataSelectControllersByIDWithThreadPoolCallBack(Object library)
        {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand();

                command.CommandText = "SelectControllersByID";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.library._connection;

                SqlParameter prmControllerGUID = new SqlParameter("ControllerGUID", SqlDbType.UniqueIdentifier);
                // The GUID is unwrapped with .Value only after the null check, so a missing GUID
                // reaches the procedure as DBNull instead of throwing.
                if (SQLParameter_ControllerGUID != null)
                    prmControllerGUID.Value = SQLParameter_ControllerGUID.Value;
                else
                    prmControllerGUID.Value = DBNull.Value;
                command.Parameters.Add(prmControllerGUID);

                SqlDataAdapter da = new SqlDataAdapter(command);

                resultSet = new ControllerDataSet.ControllerViewDataTable();

                try
                {
                    da.Fill(resultSet);
                }
                catch (Exception)
                {
                    resultSet = null;
                }
            }

            // Set only after the fill has finished or failed, so the coordinating thread sees the
            // final resultSet once its wait returns.
            _doneEvent.Set();
        }
    }
}
