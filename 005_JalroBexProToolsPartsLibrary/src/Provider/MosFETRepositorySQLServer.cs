/*
 * Runs MOSFET queries against a full SQL Server parts library on a thread-pool thread. Each
 * callback casts its object argument to Library and sets up a stored-procedure SqlCommand on the
 * library's SqlConnection. It binds values from the SQLParameter_ properties inherited from
 * MosFETRepository, then fills a new DataTable through a SqlDataAdapter into the inherited
 * resultSet. The ManualResetEvent given to the constructor is set in finally, so a waiting caller
 * wakes after success, a disconnected library or an exception; the last two cases leave resultSet
 * null. The queries cover recommended parts, the whole view, lookups by GUID and by part number, a
 * multi-criterion filter, a user-friendly view, and a controller's internal MOSFETs, optionally
 * narrowed by position and channel.
 */
using System;
using System.Data;
using System.Threading;
using System.Data.SqlClient;
using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    internal class MosFETRepositorySQLServer : MosFETRepository
    {
        /// <summary>
        /// The event signalled at the end of every callback; this class only sets it and never
        /// resets it.
        /// </summary>
        private ManualResetEvent _doneEvent;
        /// <summary>
        /// The library from the latest callback argument, whose connection each query uses.
        /// </summary>
        private Library library;

        #region ----------------- Constructor ---------------------
        internal MosFETRepositorySQLServer(ManualResetEvent doneEvent) : base()
        {
            _doneEvent = doneEvent;
        }
        #endregion

        #region ------------ Thread Pool related funcs and procedures ---------------------
        /// <summary>
        /// Finds recommended MOSFETs for a given breakdown voltage and gate voltage.
        /// </summary>
        internal override void GetDataByRecommendedMosfetsWithThreadPoolCallBack(object library)
        {
            resultSet = null;
            this.library = (Library)library;
            try
            {
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand myCommand = new SqlCommand();
                // With CommandType set to StoredProcedure, CommandText is a procedure name and
                // each parameter is passed by its name.
                myCommand.CommandText = "ShowRecommendedMosFETs";
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                // The connection must be a SqlConnection; any other type throws
                // InvalidCastException, which the catch below turns into a null result.
                myCommand.Connection = (SqlConnection)this.library._connection;
                SqlParameter paramBV = new SqlParameter("breakDownVoltage", System.Data.SqlDbType.Int);
                // Both values are read through .Value with no null check, so both properties have
                // to be set before the callback is queued.
                paramBV.Value = SQLParameter_BreakDownVoltage.Value;
                myCommand.Parameters.Add(paramBV);
                SqlParameter paramGV = new SqlParameter("gateVoltage", System.Data.SqlDbType.Decimal);
                paramGV.Value = SQLParameter_GateVoltage.Value;
                myCommand.Parameters.Add(paramGV);
                // Under standard ADO.NET behaviour, Fill opens the connection if it is closed and
                // closes it again afterwards.
                SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
                // A new table is created on each call, so a table that a caller took from an
                // earlier run is replaced rather than changed.
                resultSet = new DataTable();
                myAdapter.Fill(resultSet);
            }
            }
            catch (Exception)
            {
                resultSet = null;
            }
            finally
            {
            // Set after Fill has completed or failed, so a waiter that wakes up sees the finished table or null.
            _doneEvent.Set();
            }
        }

        /// <summary>
        /// Returns every row of the SelectMosFETView procedure with no parameters bound.
        /// </summary>
        internal override void GetDataMosFETviewWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandText = "SelectMosFETView";
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.Connection = (SqlConnection)this.library._connection;
                SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
                resultSet = new DataTable();
                myAdapter.Fill(resultSet);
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
        /// Looks up a MOSFET by GUID. SQLParameter_GUID.Value is read without a null check, and any
        /// resulting exception ends as a null resultSet.
        /// </summary>
        internal override void GetDataByIDWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandText = "SelectMosFETViewByID";
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.Connection = (SqlConnection)this.library._connection;
                SqlParameter param = new SqlParameter("GUID", System.Data.SqlDbType.UniqueIdentifier);
                param.Value = SQLParameter_GUID.Value;
                myCommand.Parameters.Add(param);
                SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
                resultSet = new DataTable();
                myAdapter.Fill(resultSet);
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
        /// The part number is passed through as it is; unlike the SQL CE capacitor lookup, an empty
        /// string is not mapped to DBNull here.
        /// </summary>
        internal override void GetDataByPartNumberWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandText = "SelectMosFETViewByPartNumber";
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.Connection = (SqlConnection)this.library._connection;
                SqlParameter param = new SqlParameter("PartNumber", System.Data.SqlDbType.NVarChar);
                param.Value = SQLParameter_PartNumber;
                myCommand.Parameters.Add(param);
                SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
                resultSet = new DataTable();
                myAdapter.Fill(resultSet);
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
        /// A multi-criterion MOSFET filter. Every criterion left unset is bound as DBNull, unlike
        /// the capacitor filter, which substitutes numeric defaults.
        /// </summary>
        internal override void GetDataByTypeAndVoltageAndGateChargeAndForwardCurrentAndHeightAndMountWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandText = "SelectMosFETsByTypeAndVoltageAndGateChargeAndForwardCurrentAndHeightAndMount";
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.Connection = (SqlConnection)this.library._connection;

                // Binds the N-type flag as a Bit, or DBNull when it is unset.
                SqlParameter paramIsTypeNFet = new SqlParameter("IsTypeNFet", System.Data.SqlDbType.Bit);
                if (SQLParameter_IsTypeNFet != null)
                {
                    paramIsTypeNFet.Value = SQLParameter_IsTypeNFet;
                }
                else
                {
                    paramIsTypeNFet.Value = System.DBNull.Value;
                }
                myCommand.Parameters.Add(paramIsTypeNFet);

                // The minimum voltage, maximum gate charge and minimum forward current are Decimal
                // parameters with no precision or scale set here.
                SqlParameter paramMinVoltage = new SqlParameter("MinVoltage", System.Data.SqlDbType.Decimal);
                if (SQLParameter_MinVoltage != null)
                {
                    paramMinVoltage.Value = SQLParameter_MinVoltage;
                }
                else
                {
                    paramMinVoltage.Value = System.DBNull.Value;
                }
                myCommand.Parameters.Add(paramMinVoltage);

                SqlParameter paramMaxGateCharge = new SqlParameter("MaxGateCharge", System.Data.SqlDbType.Decimal);
                if (SQLParameter_MaxGateCharge != null)
                {
                    paramMaxGateCharge.Value = SQLParameter_MaxGateCharge;
                }
                else
                {
                    paramMaxGateCharge.Value = System.DBNull.Value;
                }
                myCommand.Parameters.Add(paramMaxGateCharge);

                SqlParameter paramMinForwardCurrent = new SqlParameter("MinForwardCurrent", System.Data.SqlDbType.Decimal);
                if (SQLParameter_MinForwardCurrent != null)
                {
                    paramMinForwardCurrent.Value = SQLParameter_MinForwardCurrent;
                }
                else
                {
                    paramMinForwardCurrent.Value = System.DBNull.Value;
                }
                myCommand.Parameters.Add(paramMinForwardCurrent);

                // The height is sent as SmallInt, which has a range of -32768 to 32767.
                SqlParameter paramMaxHeight = new SqlParameter("MaxHeight", System.Data.SqlDbType.SmallInt);
                if (SQLParameter_MaxHeight != null)
                {
                    paramMaxHeight.Value = SQLParameter_MaxHeight;
                }
                else
                {
                    paramMaxHeight.Value = System.DBNull.Value;
                }
                myCommand.Parameters.Add(paramMaxHeight);

                // The mount type is sent as TinyInt, which has a range of 0 to 255.
                SqlParameter paramMountType = new SqlParameter("MountType", System.Data.SqlDbType.TinyInt);
                if (SQLParameter_MountType != null)
                {
                    paramMountType.Value = SQLParameter_MountType;
                }
                else
                {
                    paramMountType.Value = System.DBNull.Value;
                }
                myCommand.Parameters.Add(paramMountType);


                // The table is filled only after all six parameters have been added, so the stored
                // procedure always receives the full set, some of them possibly DBNull.
                SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
                resultSet = new DataTable();
                myAdapter.Fill(resultSet);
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
        /// Returns the rows of SelectMosFETViewUserFriendly with no parameters bound.
        /// </summary>
        internal override void GetDataByUserFriendlyWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandText = "SelectMosFETViewUserFriendly";
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.Connection = (SqlConnection)this.library._connection;

                SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
                resultSet = new DataTable();
                myAdapter.Fill(resultSet);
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
        /// Returns the internal MOSFETs of one controller. SQLParameter_ControllerGUID.Value has to
        /// be set before this callback runs.
        /// </summary>
        internal override void GetInternalMosFETsDataByControllerIDWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandText = "SelectInternalMosFETs";
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.Connection = (SqlConnection)this.library._connection;
                SqlParameter param = new SqlParameter("ControllerGUID", System.Data.SqlDbType.UniqueIdentifier);
                param.Value = SQLParameter_ControllerGUID.Value;
                myCommand.Parameters.Add(param);
                SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
                resultSet = new DataTable();
                myAdapter.Fill(resultSet);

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
        /// The same controller lookup, narrowed by a Position sent as TinyInt (0 to 255).
        /// </summary>
        internal override void GetInternalMosFETsDataByControllerIDAndPositionWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandText = "SelectInternalMosFETsByPosition";
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.Connection = (SqlConnection)this.library._connection;
                SqlParameter paramController = new SqlParameter("ControllerGUID", System.Data.SqlDbType.UniqueIdentifier);
                paramController.Value = SQLParameter_ControllerGUID.Value;
                myCommand.Parameters.Add(paramController);
                SqlParameter paramPosition = new SqlParameter("Position", System.Data.SqlDbType.TinyInt);
                paramPosition.Value = SQLParameter_Position.Value;
                myCommand.Parameters.Add(paramPosition);
                SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
                resultSet = new DataTable();
                myAdapter.Fill(resultSet);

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
        /// Narrows the lookup further by channel number, which is sent as Int alongside the
        /// controller GUID and the position.
        /// </summary>
        internal override void GetInternalMosFETsDataByControllerIDAndPositionAndChannelWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandText = "SelectInternalMosFETsByPositionAndChannel";
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.Connection = (SqlConnection)this.library._connection;
                SqlParameter paramController = new SqlParameter("ControllerGUID", System.Data.SqlDbType.UniqueIdentifier);
                paramController.Value = SQLParameter_ControllerGUID.Value;
                myCommand.Parameters.Add(paramController);
                SqlParameter paramPosition = new SqlParameter("Position", System.Data.SqlDbType.TinyInt);
                paramPosition.Value = SQLParameter_Position.Value;
                myCommand.Parameters.Add(paramPosition);
                SqlParameter paramChannel = new SqlParameter("Channel", System.Data.SqlDbType.Int);
                paramChannel.Value = SQLParameter_ChannelNo.Value;
                myCommand.Parameters.Add(paramChannel);
                SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
                resultSet = new DataTable();
                myAdapter.Fill(resultSet);

            }
            }
            catch (Exception)
            {
                // As in every callback, the failure is swallowed and reported to the caller only
                // as a null resultSet.
                resultSet = null;
            }
            finally
            {
                // The event is set last, after resultSet holds either the filled table or null.
                _doneEvent.Set();
            }
        }

        #endregion

    }
}
