using System;

using JalroBex.ProTools.Elements;

using System.Threading;
using System.Data.SqlClient;
using System.Data;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Per-library worker for controller queries against a server-hosted database; one instance
    /// serves one library on one pool thread and signals the event it was given when done.
    /// </summary>
    internal class SimpleControllerRepositorySQLServer : SimpleControllerRepository
    {
        /// <summary>
        /// Stays null when the library is not connected, so a caller that merges results must skip
        /// null tables rather than treat them as empty.
        /// </summary>
        internal ControllerSimpleDataSet.ControllerSimpleDataTable resultSet;
        ManualResetEvent _doneEvent;
        Library library;

        /// <summary>
        /// The event is owned by the caller, which waits on it; this class only sets it.
        /// </summary>
        internal SimpleControllerRepositorySQLServer(ManualResetEvent doneEvent)
        {
            this._doneEvent = doneEvent;
        }

        /// <summary>
        /// Runs on a thread-pool thread with the library passed as the state object, so the
        /// argument must be a Library or the cast throws.
        /// </summary>
        internal override void GetDataWithThreadPoolCallBack(object library)
        {
            // Cleared first so a result from an earlier call on this instance is never mistaken
            // for the current one when the library is skipped.
            this.resultSet = null;

            this.library = (Library)library;

            //only for the case when multiple databases are connected 
            //but not all are to be used for this operation
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                var command = new SqlCommand();
                command.CommandText = "SelectControllerSimpleView";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.library._connection;

                var data_adapter = new SqlDataAdapter(command);
                this.resultSet = new ControllerSimpleDataSet.ControllerSimpleDataTable();
                // Fill opens and closes the connection itself if it is closed, and leaves it open
                // if it was already open.
                try
                {
                    data_adapter.Fill(this.resultSet);
                }
                catch (Exception)
                {
                    this.resultSet = null;
                }
            }

            // Set whether or not Fill succeeded; a failed Fill leaves resultSet null.
            this._doneEvent.Set();
        }

        /// <summary>
        /// Filters by output voltage, maximum output current and input voltage range; any filter
        /// left null is sent as DBNull.
        /// </summary>
        internal override void GetDataByWithThreadPoolCallBack(object library)
        {
            this.resultSet = null;

            this.library = (Library)library;

            //only for the case when multiple databases are connected 
            //but not all are to be used for this operation
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                var command = new SqlCommand();
                command.CommandText = "SelectControllerSimpleViewBy";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.library._connection;

                // Parameter names carry no '@' prefix here, since the verbatim string only
                // disables escapes; SqlClient accepts names with or without it.
                var p1 = new SqlParameter(@"Vout", SqlDbType.Decimal);
                // With scale 4 a value such as 3.30005 is rounded to 3.3001 when sent, so inputs
                // finer than four decimals lose precision.
                p1.Precision = 18; // Use precision of the column in the database
                p1.Scale = 4; // Use scale of the column in the database
                if (SQLParameter_Vout.HasValue)
                {
                    p1.Value = SQLParameter_Vout.Value;
                }
                else
                {
                    // A null filter becomes DBNull so the stored procedure sees SQL NULL, which it
                    // can treat as "no filter".
                    p1.Value = DBNull.Value;
                }
                command.Parameters.Add(p1);

                var p2 = new SqlParameter(@"IoutMax", SqlDbType.Decimal);
                p2.Precision = 18; // Use precision of the column in the database
                p2.Scale = 4; // Use scale of the column in the database
                if (SQLParameter_IoutMax.HasValue)
                {
                    p2.Value = SQLParameter_IoutMax.Value;
                }
                else
                {
                    p2.Value = DBNull.Value;
                }
                command.Parameters.Add(p2);

                var p3 = new SqlParameter(@"VinMin", SqlDbType.Decimal);
                p3.Precision = 18; // Use precision of the column in the database
                p3.Scale = 4; // Use scale of the column in the database
                if (SQLParameter_VinMin.HasValue)
                {
                    p3.Value = SQLParameter_VinMin.Value;
                }
                else
                {
                    p3.Value = DBNull.Value;
                }
                command.Parameters.Add(p3);

                var p4 = new SqlParameter(@"VinMax", SqlDbType.Decimal);
                p4.Precision = 18; // Use precision of the column in the database
                p4.Scale = 4; // Use scale of the column in the database
                if (SQLParameter_VinMax.HasValue)
                {
                    p4.Value = SQLParameter_VinMax.Value;
                }
                else
                {
                    p4.Value = DBNull.Value;
                }
                command.Parameters.Add(p4);

                var data_adapter = new SqlDataAdapter(command);
                this.resultSet = new ControllerSimpleDataSet.ControllerSimpleDataTable();
                try
                {
                    data_adapter.Fill(this.resultSet);
                }
                catch (Exception)
                {
                    this.resultSet = null;
                }
            }

            this._doneEvent.Set();
        }

        /// <summary>
        /// Looks up one controller by its GUID; an unset GUID is sent as DBNull.
        /// </summary>
        internal override void GetDataByIDWithThreadPoolCallBack(object library)
        {
            this.resultSet = null;

            this.library = (Library)library;

            //only for the case when multiple databases are connected 
            //but not all are to be used for this operation
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                var command = new SqlCommand();
                command.CommandText = "SelectControllerSimpleViewByID";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.library._connection;

                var p1 = new SqlParameter(@"GUID", SqlDbType.UniqueIdentifier);
                if (SQLParameter_GUID.HasValue)
                {
                    p1.Value = SQLParameter_GUID.Value;
                }
                else
                {
                    p1.Value = DBNull.Value;
                }
                command.Parameters.Add(p1);

                var data_adapter = new SqlDataAdapter(command);
                this.resultSet = new ControllerSimpleDataSet.ControllerSimpleDataTable();
                try
                {
                    data_adapter.Fill(this.resultSet);
                }
                catch (Exception)
                {
                    this.resultSet = null;
                }
            }

            this._doneEvent.Set();
        }

        /// <summary>
        /// Looks up controllers by part number.
        /// </summary>
        internal override void GetDataByNumberWithThreadPoolCallBack(object library)
        {
            this.resultSet = null;

            this.library = (Library)library;

            //only for the case when multiple databases are connected 
            //but not all are to be used for this operation
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                var command = new SqlCommand();
                command.CommandText = "SelectControllerSimpleViewByPartNumber";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.library._connection;

                // No size is set, so SqlClient infers the length from the value.
                var p1 = new SqlParameter(@"PartNumber", SqlDbType.NVarChar);
                // Only null maps to DBNull; an empty string is sent as an empty NVarChar value.
                if (SQLParameter_PartNumber!=null)
                {
                    p1.Value = SQLParameter_PartNumber;
                }
                else
                {
                    p1.Value = DBNull.Value;
                }
                command.Parameters.Add(p1);

                var data_adapter = new SqlDataAdapter(command);
                this.resultSet = new ControllerSimpleDataSet.ControllerSimpleDataTable();
                try
                {
                    data_adapter.Fill(this.resultSet);
                }
                catch (Exception)
                {
                    this.resultSet = null;
                }
            }

            this._doneEvent.Set();
        }
    }
}
