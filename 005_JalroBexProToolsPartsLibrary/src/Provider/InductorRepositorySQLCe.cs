/*
 * Runs inductor queries against one SQL Server Compact library on a thread-pool thread and stores
 * the rows in the inherited resultSet. Each callback receives the Library as an object, clears
 * resultSet, and queries only when the library reports ConnectedToTheDatabase. The SQL text is
 * fetched through SQLCeHelper by query name plus the library's SQL major and minor version;
 * parameters are then bound, and the command runs on the library's own connection. On every path
 * the ManualResetEvent given to the constructor is set in finally, so a caller waiting on it can
 * then read resultSet, where null means no result.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Data;
using System.Threading;
using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Overrides the InductorRepository callbacks with SQL Server Compact versions; one instance
    /// carries one event, so it signals one completion to its waiter.
    /// </summary>
    internal class InductorRepositorySQLCe : InductorRepository
    {
        /// <summary>
        /// Reassigned from the callback argument on each run; the callbacks read its connection
        /// status, SQL version pair and connection.
        /// </summary>
        Library library;

        /// <summary>
        /// Supplied by the caller, who waits on it; it is set once per callback run, from the
        /// finally block.
        /// </summary>
        ManualResetEvent _doneEvent;

        internal InductorRepositorySQLCe(ManualResetEvent doneEvent)
        {
            _doneEvent = doneEvent;
        }

        /// <summary>
        /// Loads the full inductor view with no parameters.
        /// </summary>
        internal override void GetDataWithThreadPoolCallBack(Object library)
        {
            try
            {

            // Cleared first so a result left from an earlier run on this instance is not read back
            // when the library is not connected.
            resultSet = null;
            this.library = (Library)library;

            // Any other status skips the query; resultSet stays null and finally still sets the
            // event.
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper hp = new SQLCeHelper();

                // Fetches the query text named SelectInductorView for this library's SQL major and
                // minor version.
                SqlCeCommand command = hp.GetCommandObject("SelectInductorView", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                command.CommandType = CommandType.Text;
                // The cast requires the library's connection to be a SqlCeConnection; any other
                // type throws, and the catch turns that into a null result.
                command.Connection = (SqlCeConnection)this.library._connection;

                resultSet = hp.ExecuteCommandReturnDataSet(command);
            }

            }
            catch (Exception)
            {
                // A failed query leaves resultSet null, and the merge skips it.
                resultSet = null;
            }
            finally
            {
                // Must run on every path; a thread waiting on this event would otherwise block
                // forever, so it is set even when the query throws.
                _doneEvent.Set();
            }
        }

        /// <summary>
        /// Binds a current rating and its higher limit, both read through Value, so an unset field
        /// throws before the command runs and the result stays null.
        /// </summary>
        internal override void GetDataByRecommendedInductorsWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper hp = new SQLCeHelper();

                // ShowRecommendedInductor is fetched the same way as the view query, using the
                // library's version pair.
                SqlCeCommand command = hp.GetCommandObject("ShowRecommendedInductor", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                command.CommandType = CommandType.Text;
                command.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter prmCurrentRating = new SqlCeParameter("currentRating", SqlDbType.Decimal);
                prmCurrentRating.Value = SQLParameter_CurrentRating.Value;
                // Decimal(18,4) holds up to 14 digits before the point and 4 after, for example
                // 2.5000.
                prmCurrentRating.Precision = 18;
                prmCurrentRating.Scale = 4;
                command.Parameters.Add(prmCurrentRating);

                SqlCeParameter prmCurrentRatingHigherLim = new SqlCeParameter("currentRatingHigherLim", SqlDbType.Decimal);
                prmCurrentRatingHigherLim.Value = SQLParameter_CurrentRatingHigherLim.Value;
                prmCurrentRatingHigherLim.Precision = 18;
                prmCurrentRatingHigherLim.Scale = 4;
                command.Parameters.Add(prmCurrentRatingHigherLim);

                resultSet = hp.ExecuteCommandReturnDataSet(command);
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
        /// Selects inductors by GUID; SQLParameter_GUID is read through Value, so it must be set or
        /// the result is null.
        /// </summary>
        internal override void GetDataByIDWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper hp = new SQLCeHelper();
                SqlCeCommand command = hp.GetCommandObject("SelectInductorsByID", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                command.CommandType = CommandType.Text;
                command.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter prmGUID = new SqlCeParameter("GUID", SqlDbType.UniqueIdentifier);
                prmGUID.Value = SQLParameter_GUID.Value;
                command.Parameters.Add(prmGUID);

                // Executes and stores whatever set the helper returns; an exception from it is
                // caught below.
                resultSet = hp.ExecuteCommandReturnDataSet(command);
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
        /// Filters by a value range, saturation and RMS rating ranges, a maximum height and a
        /// region; each unset field falls back to a default, so a caller can set only the bounds it
        /// needs.
        /// </summary>
        internal override void GetDataByValueAndRmsAndSATandHeightAndRegionWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper hp = new SQLCeHelper();
                SqlCeCommand command = hp.GetCommandObject("SelectInductorsByValueAndRMSandSATandHeightAndRegion", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                command.CommandType = CommandType.Text;
                command.Connection = (SqlCeConnection)this.library._connection;

                // Worked example: with only MaxValue set to 47, this method binds MaxValue 47,
                // MinValue 0, SAT and RMS ranges 0 to 1000, MaxHeight 1000 and RegionID DBNull.
                SqlCeParameter prmMaxValue = new SqlCeParameter("MaxValue", SqlDbType.Decimal);
                if (SQLParameter_MaxValue != null)
                    prmMaxValue.Value = SQLParameter_MaxValue;
                else
                    prmMaxValue.Value = 1000;
                // Precision 28 with scale 14 keeps 14 digits after the point, so a small value
                // such as 0.0000047 keeps all its digits, which the scale of 4 used for the
                // ratings would not.
                prmMaxValue.Precision = 28;
                prmMaxValue.Scale = 14;
                command.Parameters.Add(prmMaxValue);

                SqlCeParameter prmMinValue = new SqlCeParameter("MinValue", SqlDbType.Decimal);
                // MinValue defaults to 0, so with neither bound set the value range is 0 to 1000.
                if (SQLParameter_MinValue != null)
                    prmMinValue.Value = SQLParameter_MinValue;
                else
                    prmMinValue.Value = 0;
                prmMinValue.Precision = 28;
                prmMinValue.Scale = 14;
                command.Parameters.Add(prmMinValue);

                SqlCeParameter prmSATRatingMax = new SqlCeParameter("SATRatingMax", SqlDbType.Decimal);
                if (SQLParameter_SATRatingMax != null)
                    prmSATRatingMax.Value = SQLParameter_SATRatingMax;
                else
                    prmSATRatingMax.Value = 1000;
                prmSATRatingMax.Precision = 18;
                prmSATRatingMax.Scale = 4;
                command.Parameters.Add(prmSATRatingMax);

                SqlCeParameter prmSATRatingMin = new SqlCeParameter("SATRatingMin", SqlDbType.Decimal);
                // Each rating pair defaults to 0 for the minimum and 1000 for the maximum, the
                // same pair used for the value range.
                if (SQLParameter_SATRatingMin != null)
                    prmSATRatingMin.Value = SQLParameter_SATRatingMin;
                else
                    prmSATRatingMin.Value = 0;
                prmSATRatingMin.Precision = 18;
                prmSATRatingMin.Scale = 4;
                command.Parameters.Add(prmSATRatingMin);

                SqlCeParameter prmRMSRatingMax = new SqlCeParameter("RMSRatingMax", SqlDbType.Decimal);
                if (SQLParameter_RMSRatingMax != null)
                    prmRMSRatingMax.Value = SQLParameter_RMSRatingMax;
                else
                    prmRMSRatingMax.Value = 1000;
                prmRMSRatingMax.Precision = 18;
                prmRMSRatingMax.Scale = 4;
                command.Parameters.Add(prmRMSRatingMax);

                SqlCeParameter prmRMSRatingMin = new SqlCeParameter("RMSRatingMin", SqlDbType.Decimal);
                if (SQLParameter_RMSRatingMin != null)
                    prmRMSRatingMin.Value = SQLParameter_RMSRatingMin;
                else
                    prmRMSRatingMin.Value = 0;
                prmRMSRatingMin.Precision = 18;
                prmRMSRatingMin.Scale = 4;
                command.Parameters.Add(prmRMSRatingMin);

                // Height is bound as SmallInt, whose range is -32768 to 32767, so the default of
                // 1000 fits and no precision or scale is set.
                SqlCeParameter prmMaxHeight = new SqlCeParameter("MaxHeight", SqlDbType.SmallInt);
                if (SQLParameter_MaxHeight != null)
                    prmMaxHeight.Value = SQLParameter_MaxHeight;
                else
                    prmMaxHeight.Value = 1000;
                command.Parameters.Add(prmMaxHeight);

                // RegionID is TinyInt (0 to 255); when unset it binds DBNull instead of a default
                // number, so the query receives a null region.
                SqlCeParameter prmRegionID = new SqlCeParameter("RegionID", SqlDbType.TinyInt);
                if (SQLParameter_RegionID != null)
                    prmRegionID.Value = SQLParameter_RegionID;
                else
                    prmRegionID.Value = DBNull.Value;
                command.Parameters.Add(prmRegionID);

                resultSet = hp.ExecuteCommandReturnDataSet(command);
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
        /// Same filters and defaults as the method above, plus a maximum DCR that defaults to 1000
        /// when unset.
        /// </summary>
        internal override void GetDataByValueAndRmsAndSATandHeightAndRegionAndDCRWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper hp = new SQLCeHelper();
                // Fetches the DCR variant of the query, which takes one more parameter than the
                // one above.
                SqlCeCommand command = hp.GetCommandObject("SelectInductorsByValueAndRMSandSATandHeightAndRegionAndDCR", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                command.CommandType = CommandType.Text;
                command.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter prmMaxValue = new SqlCeParameter("MaxValue", SqlDbType.Decimal);
                if (SQLParameter_MaxValue != null)
                    prmMaxValue.Value = SQLParameter_MaxValue;
                else
                    prmMaxValue.Value = 1000;
                prmMaxValue.Precision = 28;
                prmMaxValue.Scale = 14;
                command.Parameters.Add(prmMaxValue);

                SqlCeParameter prmMinValue = new SqlCeParameter("MinValue", SqlDbType.Decimal);
                if (SQLParameter_MinValue != null)
                    prmMinValue.Value = SQLParameter_MinValue;
                else
                    prmMinValue.Value = 0;
                prmMinValue.Precision = 28;
                prmMinValue.Scale = 14;
                command.Parameters.Add(prmMinValue);

                SqlCeParameter prmSATRatingMax = new SqlCeParameter("SATRatingMax", SqlDbType.Decimal);
                if (SQLParameter_SATRatingMax != null)
                    prmSATRatingMax.Value = SQLParameter_SATRatingMax;
                else
                    prmSATRatingMax.Value = 1000;
                prmSATRatingMax.Precision = 18;
                prmSATRatingMax.Scale = 4;
                command.Parameters.Add(prmSATRatingMax);

                SqlCeParameter prmSATRatingMin = new SqlCeParameter("SATRatingMin", SqlDbType.Decimal);
                if (SQLParameter_SATRatingMin != null)
                    prmSATRatingMin.Value = SQLParameter_SATRatingMin;
                else
                    prmSATRatingMin.Value = 0;
                prmSATRatingMin.Precision = 18;
                prmSATRatingMin.Scale = 4;
                command.Parameters.Add(prmSATRatingMin);

                SqlCeParameter prmRMSRatingMax = new SqlCeParameter("RMSRatingMax", SqlDbType.Decimal);
                if (SQLParameter_RMSRatingMax != null)
                    prmRMSRatingMax.Value = SQLParameter_RMSRatingMax;
                else
                    prmRMSRatingMax.Value = 1000;
                prmRMSRatingMax.Precision = 18;
                prmRMSRatingMax.Scale = 4;
                command.Parameters.Add(prmRMSRatingMax);

                SqlCeParameter prmRMSRatingMin = new SqlCeParameter("RMSRatingMin", SqlDbType.Decimal);
                if (SQLParameter_RMSRatingMin != null)
                    prmRMSRatingMin.Value = SQLParameter_RMSRatingMin;
                else
                    prmRMSRatingMin.Value = 0;
                prmRMSRatingMin.Precision = 18;
                prmRMSRatingMin.Scale = 4;
                command.Parameters.Add(prmRMSRatingMin);

                SqlCeParameter prmMaxHeight = new SqlCeParameter("MaxHeight", SqlDbType.SmallInt);
                if (SQLParameter_MaxHeight != null)
                    prmMaxHeight.Value = SQLParameter_MaxHeight;
                else
                    prmMaxHeight.Value = 1000;
                command.Parameters.Add(prmMaxHeight);

                SqlCeParameter prmRegionID = new SqlCeParameter("RegionID", SqlDbType.TinyInt);
                if (SQLParameter_RegionID != null)
                    prmRegionID.Value = SQLParameter_RegionID;
                else
                    prmRegionID.Value = DBNull.Value;
                command.Parameters.Add(prmRegionID);

                // DCRMax uses Decimal(18,4), as the ratings do; only an upper bound is bound, with
                // no matching minimum.
                SqlCeParameter prmDCRMax = new SqlCeParameter("DCRMax", SqlDbType.Decimal);
                if (SQLParameter_DCRMax != null)
                    prmDCRMax.Value = SQLParameter_DCRMax;
                else
                    prmDCRMax.Value = 1000;
                prmDCRMax.Precision = 18;
                prmDCRMax.Scale = 4;
                command.Parameters.Add(prmDCRMax);

                resultSet = hp.ExecuteCommandReturnDataSet(command);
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
        /// Loads the user-friendly inductor view with no parameters, following the same reset,
        /// status check and signalling as the other callbacks.
        /// </summary>
        internal override void GetDataUserFriendlyValuesWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;
            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper hp = new SQLCeHelper();

                SqlCeCommand command = hp.GetCommandObject("SelectInductorViewUserFriendly", this.library.SQLMajorVersion, this.library.SQLMinorVersion);
                command.CommandType = CommandType.Text;
                command.Connection = (SqlCeConnection)this.library._connection;

                // The user-friendly view lands in the same resultSet field as the raw view, so
                // callers read both the same way.
                resultSet = hp.ExecuteCommandReturnDataSet(command);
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
