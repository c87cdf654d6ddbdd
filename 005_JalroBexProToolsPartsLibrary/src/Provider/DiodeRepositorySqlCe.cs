/*
 * Runs diode queries against one SQL CE library on a thread-pool thread and leaves the rows in
 * resultSet for the coordinating DiodeRepository to merge. The coordinator builds it with a
 * ManualResetEvent, sets the filter fields it inherits, and queues one callback with the Library
 * as state. Every callback clears resultSet and queries only when the library reports a database
 * connection. Any exception becomes a null result, and the event is set in finally so the
 * coordinator's wait ends.
 */
using System;
using System.Threading;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using JalroBex.ProTools.Elements;



namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// One instance is created per library for each query call and is dropped after its result is
    /// merged.
    /// </summary>
    internal class DiodeRepositorySQLCe : DiodeRepository
    {
        #region Internal Members

        /// <summary>
        /// Written on the pool thread and read by the coordinator only after _doneEvent is set;
        /// null means no rows were contributed.
        /// </summary>
        internal DataTable resultSet;

        #endregion End of Internal Members

        #region Private Members

        /// <summary>
        /// Holds the Library cast from the callback state, kept for the duration of the query.
        /// </summary>
        Library library;
        /// <summary>
        /// Owned and created by the coordinator, which waits on it; this class only sets it.
        /// </summary>
        ManualResetEvent _doneEvent;

        #endregion End of Private Members

        #region Csontructors

        internal DiodeRepositorySQLCe(ManualResetEvent doneEvent)
        {
            this._doneEvent = doneEvent;
        }

        #endregion Constructors

        #region Implemented SQL Methods

        public override void GetDataUserFriendlyValuesWithThreadPoolCallBack(object library)
        {
            try
            {
                // Cleared first, so a skipped or failed query reliably reports null.
                resultSet = null;
                this.library = (Library)library;

                // A library that is not connected is skipped quietly: no query, null result, event
                // still set.
                if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
                {
                    SQLCeHelper sqlCeHelper = new SQLCeHelper();
                    // The command text is looked up by name together with the library's SQL major
                    // and minor version.
                    SqlCeCommand sqlCeCmd = sqlCeHelper.GetCommandObject("SelectDiodeViewUserFriendly", this.library.SQLMajorVersion,
                        this.library.SQLMinorVersion);
                    sqlCeCmd.CommandType = CommandType.Text;
                    // Reuses the library's already open connection object rather than opening a
                    // new one.
                    sqlCeCmd.Connection = (SqlCeConnection)this.library._connection;
                    resultSet = sqlCeHelper.ExecuteCommandReturnDataSet(sqlCeCmd);
                }
            }
            catch (Exception)
            {
                // A failed query leaves resultSet null, and the merge skips it.
                resultSet = null;
            }
            finally
            {
                // Signalled whether or not the query throws, so the caller is never left waiting.
                _doneEvent.Set();
            }
        }

        /// <summary>
        /// Uses the same named command as the user-friendly callback, so for a SQL CE library both
        /// public methods get the same rows.
        /// </summary>
        public override void GetDataWithThreadPoolCallBack(object library)
        {
            try
            {
                resultSet = null;
                this.library = (Library)library;

                if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
                {
                    SQLCeHelper sqlCeHelper = new SQLCeHelper();
                    SqlCeCommand sqlCeCmd = sqlCeHelper.GetCommandObject("SelectDiodeViewUserFriendly", this.library.SQLMajorVersion,
                        this.library.SQLMinorVersion);
                    sqlCeCmd.CommandType = CommandType.Text;
                    sqlCeCmd.Connection = (SqlCeConnection)this.library._connection;
                    resultSet = sqlCeHelper.ExecuteCommandReturnDataSet(sqlCeCmd);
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
        /// Sends the ID set by the coordinator as a uniqueidentifier parameter to the by-ID
        /// command.
        /// </summary>
        public override void GetDataByIDWithThreadPoolCallBack(object library)
        {
            try
            {
                resultSet = null;
                this.library = (Library)library;

                if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
                {
                    SQLCeHelper sqlCeHelper = new SQLCeHelper();
                    SqlCeCommand sqlCeCmd = sqlCeHelper.GetCommandObject("SelectDiodesByID", this.library.SQLMajorVersion,
                        this.library.SQLMinorVersion);
                    sqlCeCmd.CommandType = CommandType.Text;
                    SqlCeParameter param1 = new SqlCeParameter("DiodeID", SqlDbType.UniqueIdentifier);
                    // Throws InvalidOperationException if the ID was never set; the done event is
                    // still signalled.
                    param1.Value = SQLParamter_GUID.Value;
                    sqlCeCmd.Parameters.Add(param1);
                    sqlCeCmd.Connection = (SqlCeConnection)this.library._connection;
                    resultSet = sqlCeHelper.ExecuteCommandReturnDataSet(sqlCeCmd);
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
        /// Sends the breakdown voltage to the recommended-diodes command.
        /// </summary>
        public override void GetDataByRecommendedDiodesWithThreadPoolCallBack(object library)
        {
            try
            {
                resultSet = null;
                this.library = (Library)library;

                if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
                {
                    SQLCeHelper sqlCeHelper = new SQLCeHelper();
                    SqlCeCommand sqlCeCmd = sqlCeHelper.GetCommandObject("ShowRecommendedDiodes", this.library.SQLMajorVersion,
                        this.library.SQLMinorVersion);
                    sqlCeCmd.CommandType = CommandType.Text;
                    SqlCeParameter param1 = new SqlCeParameter("breakDownVoltage", SqlDbType.Decimal);
                    // Same rule: breakdown voltage must be set, or .Value throws; the done event is
                    // still signalled.
                    param1.Value = SQLParameter_BreakDownVoltage.Value;
                    // Precision 10 with scale 3 declares values with up to 7 digits before the
                    // decimal point and 3 after, for example 1234567.890.
                    param1.Precision = 10;
                    param1.Scale = 3;
                    sqlCeCmd.Parameters.Add(param1);
                    sqlCeCmd.Connection = (SqlCeConnection)this.library._connection;
                    resultSet = sqlCeHelper.ExecuteCommandReturnDataSet(sqlCeCmd);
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
        /// Sends the part number as an NVarChar parameter to the by-part-number command.
        /// </summary>
        public override void GetDataByPartNumberWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper sqlCeHelper = new SQLCeHelper();
                SqlCeCommand sqlCeCmd = sqlCeHelper.GetCommandObject("SelectDiodesByPartNumber", this.library.SQLMajorVersion,
                    this.library.SQLMinorVersion);
                sqlCeCmd.CommandType = CommandType.Text;
                SqlCeParameter param1 = new SqlCeParameter("PartNumber", SqlDbType.NVarChar);
                // Never null here: the field starts empty and is only overwritten by
                // GetDataByPartNumber.
                param1.Value = SQLParameter_PartNumber;                
                sqlCeCmd.Parameters.Add(param1);
                sqlCeCmd.Connection = (SqlCeConnection)this.library._connection;
                resultSet = sqlCeHelper.ExecuteCommandReturnDataSet(sqlCeCmd);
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
        /// Sends all five filters set by GetDataByVinCurrentMountAndPriority.
        /// </summary>
        public override void GetDataByVinCurrentMountAndPriorityWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper sqlCeHelper = new SQLCeHelper();
                SqlCeCommand sqlCeCmd = sqlCeHelper.GetCommandObject("SelectDiodesByVinCurrentTypeAndMountAndPriority", this.library.SQLMajorVersion,
                    this.library.SQLMinorVersion);
                sqlCeCmd.CommandType = CommandType.Text;
                SqlCeParameter param1 = new SqlCeParameter("Vin", SqlDbType.Decimal);
                // The nullable field is boxed as its decimal value, since the coordinator always
                // sets Vin for this query.
                param1.Value = SQLParameter_Vin;
                param1.Precision = 10;
                param1.Scale = 3;
                sqlCeCmd.Parameters.Add(param1);
                SqlCeParameter param2 = new SqlCeParameter("Current", SqlDbType.Decimal);
                param2.Value = SQLParameter_Current;
                param2.Precision = 10;
                param2.Scale = 3;
                sqlCeCmd.Parameters.Add(param2);
                SqlCeParameter param3 = new SqlCeParameter("TypeID", SqlDbType.TinyInt);
                param3.Value = SQLParameter_TypeID;
                sqlCeCmd.Parameters.Add(param3);
                SqlCeParameter param4 = new SqlCeParameter("MountTypeID", SqlDbType.TinyInt);

                // A null byte? boxes to a null reference rather than DBNull, so the null case is
                // mapped to DBNull.Value explicitly to send SQL NULL.
                if (SQLParameter_MountTypeID != null)
                    param4.Value = SQLParameter_MountTypeID;
                else
                    param4.Value = DBNull.Value;

                sqlCeCmd.Parameters.Add(param4);
                SqlCeParameter param5 = new SqlCeParameter("Priority", SqlDbType.TinyInt);
                // Priority is also used by the coordinator to choose the sort order of the merged
                // rows.
                param5.Value = SQLParameter_Priority;
                sqlCeCmd.Parameters.Add(param5);
                sqlCeCmd.Connection = (SqlCeConnection)this.library._connection;
                // Any exception from the command or the helper lands in the catch, which leaves
                // resultSet null.
                resultSet = sqlCeHelper.ExecuteCommandReturnDataSet(sqlCeCmd);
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

        #endregion End of Implemeted SQL Methods
    }
}
