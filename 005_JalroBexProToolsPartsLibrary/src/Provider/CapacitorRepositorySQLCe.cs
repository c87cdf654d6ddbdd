/*
 * Runs capacitor queries against a SQL Server Compact parts library on a thread-pool thread. Each
 * callback receives the Library as its object argument and fetches a named command from
 * SQLCeHelper that matches the library's SQL version. It then binds filter values taken from the
 * SQLParameter_ properties of the base repository and stores the returned table in resultSet.
 * Callers set those properties before queuing a callback, and they read resultSet only after the
 * ManualResetEvent given to the constructor has been signalled. Every callback sets that event in
 * finally, so it is signalled on success, when the library is disconnected and on any exception;
 * the last two cases leave resultSet null.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Threading;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    internal class CapacitorRepositorySQLCe : CapacitorRepository
    {
        /// <summary>
        /// Holds the result of the most recent callback. It is reset to null at the start of every
        /// callback, so two callbacks running on one instance would overwrite each other's result.
        /// </summary>
        internal DataTable resultSet;
        /// <summary>
        /// The library from the latest callback argument, kept so its connection and SQL version
        /// can be read.
        /// </summary>
        private Library library;
        /// <summary>
        /// This class only ever sets the event and never resets it, so resetting it between uses is
        /// left to whoever created it.
        /// </summary>
        private ManualResetEvent _doneEvent;

        #region ----------------- Constructor ---------------------
        internal CapacitorRepositorySQLCe(ManualResetEvent doneEvent) : base()
        {
            _doneEvent = doneEvent;
        }
        #endregion

        #region------------ ThreadPool procedures and functions --------------------
        /// <summary>
        /// Returns the SelectCapacitorView command's rows with no parameters bound.
        /// </summary>
        internal override void GetDataWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            // When the library is not connected, no query runs: resultSet stays null and the event
            // is still set in finally.
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper sqlHelper = new SQLCeHelper();
                // The command text is chosen by its name together with the library's major and
                // minor SQL version numbers.
                SqlCeCommand myCommand = sqlHelper.GetCommandObject("SelectCapacitorView", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                // The library's connection must be a SqlCeConnection; any other type throws
                // InvalidCastException, which the catch turns into a null result.
                myCommand.Connection = (SqlCeConnection)this.library._connection;
                resultSet = sqlHelper.ExecuteCommandReturnDataSet(myCommand);
            }
            }
            catch (Exception)
            {
                resultSet = null;
            }
            finally
            {
                // Setting the event in finally means a thread waiting on it is released whether
                // the query succeeded or failed.
                _doneEvent.Set();
            }
        }

        /// <summary>
        /// Looks up capacitors by element GUID.
        /// </summary>
        internal override void GetDataByIDWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper sqlHelper = new SQLCeHelper();
                SqlCeCommand myCommand = sqlHelper.GetCommandObject("SelectCapacitorsByID", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                myCommand.Connection = (SqlCeConnection)this.library._connection;
                SqlCeParameter paramGUID = new SqlCeParameter("ElementGUID", SqlDbType.UniqueIdentifier);
                // When SQLParameter_GUID is null, DBNull is bound, so the command receives SQL
                // NULL instead of the callback throwing.
                if (SQLParameter_GUID != null)
                {
                    paramGUID.Value = SQLParameter_GUID.Value;
                }
                else
                {
                    paramGUID.Value = DBNull.Value;
                }
                myCommand.Parameters.Add(paramGUID);
                resultSet = sqlHelper.ExecuteCommandReturnDataSet(myCommand);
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
        /// Looks up recommended capacitors for one voltage rating.
        /// </summary>
        internal override void GetDataByRecommendedCapacitorsWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper sqlHelper = new SQLCeHelper();
                SqlCeCommand myCommand = sqlHelper.GetCommandObject("ShowRecommendedCapacitors", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                myCommand.Connection = (SqlCeConnection)this.library._connection;
                SqlCeParameter paramVoltageRating = new SqlCeParameter("capVoltageRating", SqlDbType.Decimal);
                // Unlike the filter query below, this reads .Value without a null check, so the
                // voltage rating has to be set beforehand; any exception thrown here still ends as
                // a null resultSet.
                paramVoltageRating.Value = SQLParameter_VoltageRating.Value;
                // Precision 16 with scale 8 allows 8 integer and 8 fractional digits. For example,
                // 25.5 is sent as 25.50000000, and values of 100000000 or more do not fit.
                paramVoltageRating.Precision = 16;
                paramVoltageRating.Scale = 8;
                myCommand.Parameters.Add(paramVoltageRating);
                resultSet = sqlHelper.ExecuteCommandReturnDataSet(myCommand);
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
        /// A multi-criterion capacitor filter. Each unset criterion is replaced by a fixed default
        /// value rather than NULL. TypeID is the exception and receives DBNull.
        /// </summary>
        internal override void GetDataBySelectCapacitorOutputWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper sqlHelper = new SQLCeHelper();
                SqlCeCommand myCommand = sqlHelper.GetCommandObject("SelectCapacitorOutput", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                myCommand.Connection = (SqlCeConnection)this.library._connection;
                SqlCeParameter paramMaxValue = new SqlCeParameter("MaxValue", SqlDbType.Decimal);
                if (SQLParameter_MaxValue != null)
                {
                    // Here the property itself is assigned, not its .Value as in the other
                    // callbacks, so the parameter takes whatever object the property holds.
                    paramMaxValue.Value = SQLParameter_MaxValue;
                }
                else
                {
                    // With no limits given, the value range defaults to 0 through 1000.
                    paramMaxValue.Value = (decimal)1000;
                }
                // Precision 28 with scale 14 allows 14 fractional digits, so a very small value
                // such as 0.00000001 keeps its full precision.
                paramMaxValue.Precision = 28;
                paramMaxValue.Scale = 14;
                myCommand.Parameters.Add(paramMaxValue);
                SqlCeParameter paramMinValue = new SqlCeParameter("MinValue", SqlDbType.Decimal);
                if (SQLParameter_MinValue != null)
                {
                    paramMinValue.Value = SQLParameter_MinValue;
                }
                else
                {
                    paramMinValue.Value = (decimal)0;
                }
                paramMinValue.Precision = 28;
                paramMinValue.Scale = 14;
                myCommand.Parameters.Add(paramMinValue);
                SqlCeParameter paramTypeID = new SqlCeParameter("TypeID", SqlDbType.TinyInt);
                if (SQLParameter_TypeID != null)
                {
                    paramTypeID.Value = SQLParameter_TypeID;
                }
                else
                {
                    // TypeID is the only criterion in this method whose default is DBNull rather
                    // than a number.
                    paramTypeID.Value = DBNull.Value;
                }
                myCommand.Parameters.Add(paramTypeID);
                SqlCeParameter paramVoltageRating = new SqlCeParameter("VoltageRating", SqlDbType.Decimal);
                if (SQLParameter_VoltageRating != null)
                {
                    paramVoltageRating.Value = SQLParameter_VoltageRating;
                }
                else
                {
                    // An unset voltage rating, AC current rating or minimum ESR defaults to 0, and
                    // an unset maximum ESR defaults to 1000.
                    paramVoltageRating.Value = (decimal)0;
                }
                paramVoltageRating.Precision = 16;
                paramVoltageRating.Scale = 8;
                myCommand.Parameters.Add(paramVoltageRating);
                SqlCeParameter paramACCurrentRating = new SqlCeParameter("ACCurrentRating", SqlDbType.Decimal);
                if (SQLParameter_ACCurrentRating != null)
                {
                    paramACCurrentRating.Value = SQLParameter_ACCurrentRating;
                }
                else
                {
                    paramACCurrentRating.Value = (decimal)0;
                }
                paramACCurrentRating.Precision = 16;
                paramACCurrentRating.Scale = 8;
                myCommand.Parameters.Add(paramACCurrentRating);
                SqlCeParameter paramMinESR = new SqlCeParameter("MinESR", SqlDbType.Decimal);
                if (SQLParameter_MinESR != null)
                {
                    paramMinESR.Value = SQLParameter_MinESR;
                }
                else
                {
                    paramMinESR.Value = (decimal)0;
                }
                paramMinESR.Precision = 16;
                paramMinESR.Scale = 8;
                myCommand.Parameters.Add(paramMinESR);
                SqlCeParameter paramMaxESR = new SqlCeParameter("MaxESR", SqlDbType.Decimal);
                if (SQLParameter_MaxESR != null)
                {
                    paramMaxESR.Value = SQLParameter_MaxESR;
                }
                else
                {
                    paramMaxESR.Value = (decimal)1000;
                }
                paramMaxESR.Precision = 16;
                paramMaxESR.Scale = 8;
                myCommand.Parameters.Add(paramMaxESR);
                SqlCeParameter paramTolerance = new SqlCeParameter("Tolerance", SqlDbType.TinyInt);
                if (SQLParameter_Tolerance != null)
                {
                    paramTolerance.Value = SQLParameter_Tolerance;
                }
                else
                {
                    // An unset tolerance defaults to 99, which lies within TinyInt's range of 0 to
                    // 255.
                    paramTolerance.Value = 99;
                }
                myCommand.Parameters.Add(paramTolerance);
                SqlCeParameter paramMaxHeight = new SqlCeParameter("MaxHeight", SqlDbType.SmallInt);
                if (SQLParameter_MaxHeight != null)
                {
                    paramMaxHeight.Value = SQLParameter_MaxHeight;
                }
                else
                {
                    // The height default is given as a decimal 10000 even though the parameter is
                    // SmallInt; 10000 lies within SmallInt's range of -32768 to 32767.
                    paramMaxHeight.Value = (decimal)10000;
                }
                myCommand.Parameters.Add(paramMaxHeight);
                SqlCeParameter paramRegionID = new SqlCeParameter("RegionID", SqlDbType.TinyInt);
                if (SQLParameter_RegionID != null)
                {
                    paramRegionID.Value = SQLParameter_RegionID;
                }
                else
                {
                    // An unset region defaults to 0, which is likewise given as a decimal for a
                    // TinyInt parameter.
                    paramRegionID.Value = (decimal)0;
                }
                myCommand.Parameters.Add(paramRegionID);
                resultSet = sqlHelper.ExecuteCommandReturnDataSet(myCommand);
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
        /// Returns the rows of the SelectCapacitorViewUserFriendly command with no parameters
        /// bound.
        /// </summary>
        internal override void GetDataUserFriendlyValuesWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper sqlHelper = new SQLCeHelper();
                SqlCeCommand myCommand = sqlHelper.GetCommandObject("SelectCapacitorViewUserFriendly", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                myCommand.Connection = (SqlCeConnection)this.library._connection;
                resultSet = sqlHelper.ExecuteCommandReturnDataSet(myCommand);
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
        /// Looks up capacitors by part number.
        /// </summary>
        internal override void GetDataByPartNumberWithThreadPoolCallBack(object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper sqlHelper = new SQLCeHelper();
                SqlCeCommand myCommand = sqlHelper.GetCommandObject("SelectCapacitorsByPartNumber", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                myCommand.Connection = (SqlCeConnection)this.library._connection;
                SqlCeParameter paramPartNumber = new SqlCeParameter("PartNumber", SqlDbType.NVarChar);
                // Only an exactly empty string is mapped to DBNull. A null part number is not
                // equal to string.Empty, so it takes the first branch and is assigned as it is.
                if (SQLParameter_PartNumber != string.Empty )
                {
                    paramPartNumber.Value = SQLParameter_PartNumber;
                }
                else
                {
                    paramPartNumber.Value = DBNull.Value;
                }
                myCommand.Parameters.Add(paramPartNumber);
                resultSet = sqlHelper.ExecuteCommandReturnDataSet(myCommand);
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
        #endregion
    }
}
