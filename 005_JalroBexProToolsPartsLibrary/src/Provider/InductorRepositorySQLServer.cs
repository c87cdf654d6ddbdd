using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// SQL Server implementation. Each instance serves exactly one library and one work item, and
    /// signals its event when done.
    /// </summary>
    internal class InductorRepositorySQLServer : InductorRepository
    {
        /// <summary>
        /// Holds the library for this instance's single work item. It is not shared between
        /// threads.
        /// </summary>
        private Library library;
        private ManualResetEvent _doneEvent;

        /// <summary>
        /// The event belongs to the caller's wait list. It must be set exactly once, at the end of
        /// each callback.
        /// </summary>
        internal InductorRepositorySQLServer(ManualResetEvent doneEvent)
        {
            _doneEvent = doneEvent;
        }


        /// <summary>
        /// Select Data ThreadPool Callback
        /// </summary>
        /// <param name="library"></param>
        internal override void GetDataWithThreadPoolCallBack(object library)
        {
            // Reset first so a library that is not connected leaves null. The merge then skips it.
            resultSet = null;
            this.library = (Library)library;
            // Only connected libraries are queried. Others still signal below so the caller's wait
            // can complete.
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand("SelectInductorView");
                command.CommandType = CommandType.StoredProcedure;
                // The library's open connection is used as is. The adapter does not dispose of it
                // after filling.
                command.Connection = ((System.Data.SqlClient.SqlConnection)this.library._connection);
                SqlDataAdapter da = new SqlDataAdapter(command);
                resultSet = new DataTable();
                try
                {
                    da.Fill(resultSet);
                }
                catch (Exception)
                {
                    // A failed query yields a null resultSet, and the merge skips it.
                    resultSet = null;
                }
            }
            // This is set whether or not a query ran. Skipping it would leave the caller blocked.
            _doneEvent.Set();
        }

        internal override void GetDataByIDWithThreadPoolCallBack(object library)
        {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand("SelectInductorsByID");
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = ((System.Data.SqlClient.SqlConnection)this.library._connection);

                SqlParameter sqlParameter = new SqlParameter("GUID", SqlDbType.UniqueIdentifier);
                // .Value requires the GUID to be set. GetDataByID always sets it before queuing.
                sqlParameter.Value = SQLParameter_GUID.Value;
                command.Parameters.Add(sqlParameter);

                SqlDataAdapter da = new SqlDataAdapter(command);
                resultSet = new DataTable();
                try
                {
                    da.Fill(resultSet);
                }
                catch (Exception)
                {
                    resultSet = null;
                }
            }
            // Signals completion. Once this is set, the caller may read resultSet.
            _doneEvent.Set();
        }
        
        /// <summary>
        /// Get recommended inductors by current rating and current rating higher limit thread callback
        /// </summary>
        /// <param name="library"></param>
        internal override void GetDataByRecommendedInductorsWithThreadPoolCallBack(object library)
        {
            resultSet = null;
            this.library = (Library)library;
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand("ShowRecommendedInductor");
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = ((System.Data.SqlClient.SqlConnection)this.library._connection);

                SqlParameter sqlParameter = new SqlParameter("currentRating", SqlDbType.Decimal);
                // Both rating values are always set by GetDataByRecommendedInductors before this
                // runs.
                sqlParameter.Value = SQLParameter_CurrentRating.Value;
                command.Parameters.Add(sqlParameter);

                sqlParameter = new SqlParameter("currentRatingHigherLim", SqlDbType.Decimal);
                sqlParameter.Value = SQLParameter_CurrentRatingHigherLim.Value;
                command.Parameters.Add(sqlParameter);

                SqlDataAdapter da = new SqlDataAdapter(command);
                resultSet = new DataTable();
                try
                {
                    da.Fill(resultSet);
                }
                catch (Exception)
                {
                    resultSet = null;
                }
            }
            // Signals completion for the recommended query, including when the library is not
            // connected.
            _doneEvent.Set();
        }
        


        /// <summary>
        /// Get Data By Value and Rms and SAT and Height and Region thread callback
        /// </summary>
        /// <param name="library"></param>
        internal override void GetDataByValueAndRmsAndSATandHeightAndRegionWithThreadPoolCallBack(object library)
        {
            resultSet = null;
            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand("SelectInductorsByValueAndRMSandSATandHeightAndRegion");
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = ((System.Data.SqlClient.SqlConnection)this.library._connection);

                #region Optional Query Parameters
                // Each optional filter is sent as a typed parameter. An unset value becomes
                // DBNull, which the stored procedure receives as NULL.
                SqlParameter sqlParameter = new SqlParameter("MaxValue", SqlDbType.Decimal);
                ///Pass a value if the MaxValue parameter is set for the repository
                if (SQLParameter_MaxValue.HasValue)
                    sqlParameter.Value = SQLParameter_MaxValue;
                else
                    sqlParameter.Value = System.DBNull.Value;

                command.Parameters.Add(sqlParameter);

                sqlParameter = new SqlParameter("MinValue", SqlDbType.Decimal);
                ///Pass a value if the MinValue parameter is set for the repository
                if (SQLParameter_MinValue.HasValue)
                    sqlParameter.Value = SQLParameter_MinValue;
                else
                    sqlParameter.Value = System.DBNull.Value;

                command.Parameters.Add(sqlParameter);


                sqlParameter = new SqlParameter("SATRatingMax", SqlDbType.Decimal);
                ///Pass a value if the SATRatingMax parameter is set for the repository
                if (SQLParameter_SATRatingMax.HasValue)
                    sqlParameter.Value = SQLParameter_SATRatingMax;
                else
                    sqlParameter.Value = System.DBNull.Value;
                command.Parameters.Add(sqlParameter);


                sqlParameter = new SqlParameter("SATRatingMin", SqlDbType.Decimal);
                ///Pass a value if the SATMin parameter is set for the repository
                if (SQLParameter_SATRatingMin.HasValue)
                    sqlParameter.Value = SQLParameter_SATRatingMin;
                else
                    sqlParameter.Value = System.DBNull.Value;
                command.Parameters.Add(sqlParameter);


                sqlParameter = new SqlParameter("RMSRatingMax", SqlDbType.Decimal);
                ///Pass a value if the RMSRatingMax parameter is set for the repository
                if (SQLParameter_RMSRatingMax.HasValue)
                    sqlParameter.Value = SQLParameter_RMSRatingMax;
                else
                    sqlParameter.Value = System.DBNull.Value;
                command.Parameters.Add(sqlParameter);



                sqlParameter = new SqlParameter("RMSRatingMin", SqlDbType.Decimal);
                ///Pass a value if the RMSRatingMin parameter is set for the repository
                if (SQLParameter_RMSRatingMin.HasValue)
                    sqlParameter.Value = SQLParameter_RMSRatingMin;
                else
                    sqlParameter.Value = System.DBNull.Value;
                command.Parameters.Add(sqlParameter);


                // Height is held as decimal but declared SmallInt. It came from a short, so it
                // fits.
                sqlParameter = new SqlParameter("MaxHeight", SqlDbType.SmallInt);
                ///Pass a value if the MaxHeight parameter is set for the repository
                if (SQLParameter_MaxHeight.HasValue)
                    sqlParameter.Value = SQLParameter_MaxHeight;
                else
                    sqlParameter.Value = System.DBNull.Value;
                command.Parameters.Add(sqlParameter);

                // RegionID came from a byte, so it fits TinyInt.
                sqlParameter = new SqlParameter("RegionID", SqlDbType.TinyInt);
                ///Pass a value if the RegionID parameter is set for the repository
                if (SQLParameter_RegionID.HasValue)
                    sqlParameter.Value = SQLParameter_RegionID;
                else
                    sqlParameter.Value = System.DBNull.Value;
                command.Parameters.Add(sqlParameter);
                #endregion

                SqlDataAdapter ad = new SqlDataAdapter(command);
                resultSet = new DataTable();
                try
                {
                    ad.Fill(resultSet);
                }
                catch (Exception)
                {
                    resultSet = null;
                }
            }
            // Signals even when nothing was queried, so the caller's wait finishes.
            _doneEvent.Set();
        }

        /// <summary>
        /// Get Data By Value and Rms and SAT and Height and Region and DCR thread callback
        /// </summary>
        /// <param name="library"></param>
        internal override void GetDataByValueAndRmsAndSATandHeightAndRegionAndDCRWithThreadPoolCallBack(object library)
        {
            resultSet = null;
            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand("SelectInductorsByValueAndRMSandSATandHeightAndRegionAndDCR");
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = ((System.Data.SqlClient.SqlConnection)this.library._connection);

                #region Optional Query Parameters
                // The same optional filters as the query without DCR, plus DCRMax. Unset values
                // are sent as DBNull.
                SqlParameter sqlParameter = new SqlParameter("MaxValue", SqlDbType.Decimal);
                ///Pass a value if the MaxValue parameter is set for the repository
                if (SQLParameter_MaxValue.HasValue)
                    sqlParameter.Value = SQLParameter_MaxValue;
                else
                    sqlParameter.Value = System.DBNull.Value;

                command.Parameters.Add(sqlParameter);

                sqlParameter = new SqlParameter("MinValue", SqlDbType.Decimal);
                ///Pass a value if the MinValue parameter is set for the repository
                if (SQLParameter_MinValue.HasValue)
                    sqlParameter.Value = SQLParameter_MinValue;
                else
                    sqlParameter.Value = System.DBNull.Value;

                command.Parameters.Add(sqlParameter);


                sqlParameter = new SqlParameter("SATRatingMax", SqlDbType.Decimal);
                ///Pass a value if the SATRatingMax parameter is set for the repository
                if (SQLParameter_SATRatingMax.HasValue)
                    sqlParameter.Value = SQLParameter_SATRatingMax;
                else
                    sqlParameter.Value = System.DBNull.Value;
                command.Parameters.Add(sqlParameter);


                sqlParameter = new SqlParameter("SATRatingMin", SqlDbType.Decimal);
                ///Pass a value if the SATMin parameter is set for the repository
                if (SQLParameter_SATRatingMin.HasValue)
                    sqlParameter.Value = SQLParameter_SATRatingMin;
                else
                    sqlParameter.Value = System.DBNull.Value;
                command.Parameters.Add(sqlParameter);


                sqlParameter = new SqlParameter("RMSRatingMax", SqlDbType.Decimal);
                ///Pass a value if the RMSRatingMax parameter is set for the repository
                if (SQLParameter_RMSRatingMax.HasValue)
                    sqlParameter.Value = SQLParameter_RMSRatingMax;
                else
                    sqlParameter.Value = System.DBNull.Value;
                command.Parameters.Add(sqlParameter);



                sqlParameter = new SqlParameter("RMSRatingMin", SqlDbType.Decimal);
                ///Pass a value if the RMSRatingMin parameter is set for the repository
                if (SQLParameter_RMSRatingMin.HasValue)
                    sqlParameter.Value = SQLParameter_RMSRatingMin;
                else
                    sqlParameter.Value = System.DBNull.Value;
                command.Parameters.Add(sqlParameter);


                sqlParameter = new SqlParameter("MaxHeight", SqlDbType.SmallInt);
                ///Pass a value if the MaxHeight parameter is set for the repository
                if (SQLParameter_MaxHeight.HasValue)
                    sqlParameter.Value = SQLParameter_MaxHeight;
                else
                    sqlParameter.Value = System.DBNull.Value;
                command.Parameters.Add(sqlParameter);

                sqlParameter = new SqlParameter("RegionID", SqlDbType.TinyInt);
                ///Pass a value if the RegionID parameter is set for the repository
                if (SQLParameter_RegionID.HasValue)
                    sqlParameter.Value = SQLParameter_RegionID;
                else
                    sqlParameter.Value = System.DBNull.Value;
                command.Parameters.Add(sqlParameter);

                // An unset DCRMax is sent as NULL.
                sqlParameter = new SqlParameter("DCRMax", SqlDbType.Decimal);
                ///Pass a value if the DCR Range parameter is set for the repository
                if (SQLParameter_DCRMax.HasValue)
                    sqlParameter.Value = SQLParameter_DCRMax;
                else
                    sqlParameter.Value = System.DBNull.Value;
                command.Parameters.Add(sqlParameter);
                #endregion

                SqlDataAdapter ad = new SqlDataAdapter(command);
                resultSet = new DataTable();
                try
                {
                    ad.Fill(resultSet);
                }
                catch (Exception)
                {
                    resultSet = null;
                }
            }
            // Signals completion for the DCR query.
            _doneEvent.Set();
        }

        /// <summary>
        /// Select Data User Friendly Values ThreadPool Callback
        /// </summary>
        /// <param name="library"></param>
        internal override void GetDataUserFriendlyValuesWithThreadPoolCallBack(object library)
        {
            resultSet = null;
            this.library = (Library)library;
            // A library that is not connected yields a null resultSet, and the merge skips it.
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand("SelectInductorViewUserFriendly");
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = ((System.Data.SqlClient.SqlConnection)this.library._connection);

                SqlDataAdapter da = new SqlDataAdapter(command);
                resultSet = new DataTable();
                try
                {
                    da.Fill(resultSet);
                }
                catch (Exception)
                {
                    resultSet = null;
                }
            }
            // Signals completion, so the caller may now read this instance's resultSet.
            _doneEvent.Set();
        }
    }
}
