/*
 * Runs MOSFET queries against a SQL Server Compact parts library as thread-pool callbacks. Every
 * method clears resultSet and casts its argument to Library. Only when the library reports
 * ConnectedToTheDatabase does it ask SQLCeHelper for a named command built with the library's
 * SQLMajorVersion and SQLMinorVersion, bind it to the library's connection, add parameters from
 * SQLParameter properties set beforehand, and store the rows in resultSet. Exceptions are
 * swallowed and leave resultSet null. The finally block sets the done event on success, failure or
 * skip, so a waiting caller reads resultSet only after that signal.
 */
using System;
using System.Threading;
using System.Data;
using System.Data.SqlServerCe;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Because every callback overwrites library and resultSet, a caller reads resultSet after the
    /// done event for one query before starting the next on the same instance.
    /// </summary>
    internal class MosFETRepositorySQLCe : MosFETRepository
    {
        /// <summary>
        /// Supplied by the caller and only ever Set here, never Reset; as a ManualResetEvent it
        /// then stays signaled and releases every waiter.
        /// </summary>
        private ManualResetEvent _doneEvent;

        private Library library;

        /// <summary>
        /// Only stores the event; no query runs until one of the callback methods is queued or
        /// called.
        /// </summary>
        internal MosFETRepositorySQLCe(ManualResetEvent doneEvent)
            : base()
        {
            _doneEvent = doneEvent;
        }

        /// <summary>
        /// The only method here that forces CommandType.Text on the helper's command and fills
        /// resultSet through its own SqlCeDataAdapter instead of ExecuteCommandReturnDataSet.
        /// </summary>
        internal override void GetDataByRecommendedMosfetsWithThreadPoolCallBack(Object library)
        {
            try
            {
            // Cleared first so a result from an earlier call on this instance cannot survive a
            // skipped or failed query.
            resultSet = null;

            // The cast is inside try, so a non-Library argument throws InvalidCastException, which
            // the catch turns into a null resultSet.
            this.library = (Library)library;

            // Any other status runs no command and leaves resultSet null, which looks to the
            // caller the same as a failed query.
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper helper = new SQLCeHelper();
                SqlCeCommand command = helper.GetCommandObject("ShowRecommendedMosFETs", this.library.SQLMajorVersion, this.library.SQLMinorVersion);

                command.CommandType = CommandType.Text;
                // The library's connection is used as it is and is not opened here; if it is not a
                // SqlCeConnection the cast throws and is caught.
                command.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter parameter1 = new SqlCeParameter("breakDownVoltage", SqlDbType.Int);
                // Any exception from reading the breakdown-voltage or gate-voltage .Value is
                // caught below, leaving resultSet null.
                parameter1.Value = SQLParameter_BreakDownVoltage.Value;

                command.Parameters.Add(parameter1);

                SqlCeParameter parameter2 = new SqlCeParameter("gateVoltage", SqlDbType.Decimal);
                parameter2.Value = SQLParameter_GateVoltage.Value;
                // Precision 10 with scale 3 allows 7 digits before the point and 3 after, so a
                // gate voltage of 4.5 fits as 4.500 and the largest magnitude is 9999999.999.
                parameter2.Precision = 10;
                parameter2.Scale = 3;

                command.Parameters.Add(parameter2);

                SqlCeDataAdapter dataAdapter = new SqlCeDataAdapter(command);

                resultSet = new DataTable();
                // If Fill throws, the catch replaces the partly filled table with null.
                dataAdapter.Fill(resultSet);
            }
            }
            catch (Exception)
            {
                // A failed query leaves resultSet null, and the merge skips it.
                resultSet = null;
            }
            finally
            {
                // This runs even when Fill or the cast throws, so the caller is always woken.
                _doneEvent.Set();
            }
        }

        /// <summary>
        /// Takes no parameters; whatever ExecuteCommandReturnDataSet returns becomes resultSet
        /// directly.
        /// </summary>
        internal override void GetDataMosFETviewWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper helper = new SQLCeHelper();
                SqlCeCommand command = helper.GetCommandObject("SelectMosFETView", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                command.Connection = (SqlCeConnection)this.library._connection;

                resultSet = helper.ExecuteCommandReturnDataSet(command);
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

        internal override void GetDataByIDWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper helper = new SQLCeHelper();
                SqlCeCommand command = helper.GetCommandObject("SelectMosFETViewByID", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                command.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter parameter = new SqlCeParameter("GUID", SqlDbType.UniqueIdentifier);
                // Reading the ID inside try means any exception from it ends in a null resultSet,
                // not an unhandled exception on the pool thread.
                parameter.Value = SQLParameter_GUID.Value;

                command.Parameters.Add(parameter);

                resultSet = helper.ExecuteCommandReturnDataSet(command);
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
        /// Same shape as the ID lookup, but filters on the part number text as an NVarChar
        /// parameter.
        /// </summary>
        internal override void GetDataByPartNumberWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper helper = new SQLCeHelper();
                SqlCeCommand command = helper.GetCommandObject("SelectMosFETViewByPartNumber", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                command.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter parameter = new SqlCeParameter("PartNumber", SqlDbType.NVarChar);
                parameter.Value = SQLParameter_PartNumber;

                command.Parameters.Add(parameter);

                resultSet = helper.ExecuteCommandReturnDataSet(command);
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
        /// Builds six optional filters in a fixed order. Each nullable property with no value is
        /// sent as DBNull.Value, so the query receives SQL NULL for that filter.
        /// </summary>
        internal override void GetDataByTypeAndVoltageAndGateChargeAndForwardCurrentAndHeightAndMountWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper helper = new SQLCeHelper();
                SqlCeCommand command = helper.GetCommandObject("SelectMosFETsByTypeAndVoltageAndGateChargeAndForwardCurrentAndHeightAndMount", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                command.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter parameter1 = new SqlCeParameter("IsTypeNFet", SqlDbType.Bit);
                if ((SQLParameter_IsTypeNFet).HasValue)
                {
                    // Assigning the nullable itself boxes its inner value, so true goes out as
                    // true; HasValue alone decides between a value and DBNull.
                    parameter1.Value = SQLParameter_IsTypeNFet;
                }
                else
                {
                    parameter1.Value = DBNull.Value;
                }

                command.Parameters.Add(parameter1);

                SqlCeParameter parameter2 = new SqlCeParameter("MinVoltage", SqlDbType.Decimal);
                if ((SQLParameter_MinVoltage).HasValue)
                {
                    parameter2.Value = SQLParameter_MinVoltage;
                }
                else
                {
                    parameter2.Value = DBNull.Value;
                }
                // Same decimal shape as the gate voltage, so a minimum voltage of 30 is carried as
                // 30.000.
                parameter2.Precision = 10;
                parameter2.Scale = 3;

                command.Parameters.Add(parameter2);

                SqlCeParameter parameter3 = new SqlCeParameter("MaxGateCharge", SqlDbType.Decimal);
                if ((SQLParameter_MaxGateCharge).HasValue)
                {
                    parameter3.Value = SQLParameter_MaxGateCharge;
                }
                else
                {
                    parameter3.Value = DBNull.Value;
                }
                parameter3.Precision = 10;
                parameter3.Scale = 3;

                command.Parameters.Add(parameter3);

                SqlCeParameter parameter4 = new SqlCeParameter("MinForwardCurrent", SqlDbType.Decimal);
                if ((SQLParameter_MinForwardCurrent).HasValue)
                {
                    parameter4.Value = SQLParameter_MinForwardCurrent;
                }
                else
                {
                    parameter4.Value = DBNull.Value;
                }
                parameter4.Precision = 10;
                parameter4.Scale = 3;

                command.Parameters.Add(parameter4);

                // SmallInt spans -32768 to 32767, and TinyInt, used for MountType below, spans 0
                // to 255.
                SqlCeParameter parameter5 = new SqlCeParameter("MaxHeight", SqlDbType.SmallInt);
                if ((SQLParameter_MaxHeight).HasValue)
                {
                    parameter5.Value = SQLParameter_MaxHeight;
                }
                else
                {
                    parameter5.Value = DBNull.Value;
                }

                command.Parameters.Add(parameter5);

                SqlCeParameter parameter6 = new SqlCeParameter("MountType", SqlDbType.TinyInt);
                if ((SQLParameter_MountType).HasValue)
                {
                    parameter6.Value = SQLParameter_MountType;
                }
                else
                {
                    parameter6.Value = DBNull.Value;
                }

                command.Parameters.Add(parameter6);

                // The helper's result is stored as it is; if the call throws, resultSet keeps the
                // null set at the top.
                resultSet = helper.ExecuteCommandReturnDataSet(command);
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

        internal override void GetDataByUserFriendlyWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper helper = new SQLCeHelper();
                SqlCeCommand command = helper.GetCommandObject("SelectMosFETViewUserFriendly", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                command.Connection = (SqlCeConnection)this.library._connection;

                resultSet = helper.ExecuteCommandReturnDataSet(command);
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
        /// Filters by the controller GUID alone; the next two methods narrow the same lookup by
        /// Position and then by Channel.
        /// </summary>
        internal override void GetInternalMosFETsDataByControllerIDWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper helper = new SQLCeHelper();
                SqlCeCommand command = helper.GetCommandObject("SelectInternalMosFETs", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                command.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter parameter = new SqlCeParameter("ControllerGUID", SqlDbType.UniqueIdentifier);
                parameter.Value = SQLParameter_ControllerGUID.Value;

                command.Parameters.Add(parameter);

                // Any exception from the GUID read or the helper leaves resultSet null through the
                // catch.
                resultSet = helper.ExecuteCommandReturnDataSet(command);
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

        internal override void GetInternalMosFETsDataByControllerIDAndPositionWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper helper = new SQLCeHelper();
                SqlCeCommand command = helper.GetCommandObject("SelectInternalMosFETsByPosition", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                command.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter parameter1 = new SqlCeParameter("ControllerGUID", SqlDbType.UniqueIdentifier);
                parameter1.Value = SQLParameter_ControllerGUID.Value;

                command.Parameters.Add(parameter1);

                // Position is sent as TinyInt, so only values 0 to 255 fit.
                SqlCeParameter parameter2 = new SqlCeParameter("Position", SqlDbType.TinyInt);
                parameter2.Value = SQLParameter_Position.Value;

                command.Parameters.Add(parameter2);

                resultSet = helper.ExecuteCommandReturnDataSet(command);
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

        internal override void GetInternalMosFETsDataByControllerIDAndPositionAndChannelWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper helper = new SQLCeHelper();
                SqlCeCommand command = helper.GetCommandObject("SelectInternalMosFETsByPositionAndChannel", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                command.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter parameter1 = new SqlCeParameter("ControllerGUID", SqlDbType.UniqueIdentifier);
                parameter1.Value = SQLParameter_ControllerGUID.Value;

                command.Parameters.Add(parameter1);

                SqlCeParameter parameter2 = new SqlCeParameter("Position", SqlDbType.TinyInt);
                parameter2.Value = SQLParameter_Position.Value;

                SqlCeParameter parameter3 = new SqlCeParameter("Channel", SqlDbType.Int);
                parameter3.Value = SQLParameter_ChannelNo.Value;

                // Both parameters are built before either is added, so the order on the command is
                // ControllerGUID, Position, Channel.
                command.Parameters.Add(parameter2);
                command.Parameters.Add(parameter3);

                resultSet = helper.ExecuteCommandReturnDataSet(command);
            }
            }
            catch (Exception)
            {
                resultSet = null;
            }
            finally
            {
                // Signals even when the GUID, position or channel read threw, so the waiting
                // caller is released.
                _doneEvent.Set();
            }
        }
    }
}
