/*
 * Runs the capacitor queries against one SQL Server library on a thread-pool thread, with one
 * instance per library. The base repository creates each instance with its own reset event, sets
 * the protected SQLParameter fields, queues one callback with the library as its state, and waits
 * on the events. It then reads resultSet from each instance and merges them. Each callback clears
 * resultSet, casts the state to Library and, only when that library reports it is connected, fills
 * a new DataTable from a stored procedure. Otherwise, or on any exception, resultSet stays null,
 * and the event is set in finally so the waiting caller is always released.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Threading;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// The caller writes the SQLParameter fields before queuing a callback and reads resultSet only
    /// after the event is set, so an instance can serve only one query at a time.
    /// </summary>
    internal class CapacitorRepositorySQLServer : CapacitorRepository
    {
        #region Variables
        /// <summary>
        /// Holds the state object passed to the latest callback; the callbacks read its connection
        /// status and connection through it.
        /// </summary>
        private Library library;
        /// <summary>
        /// Null means this library adds no rows: it was not connected or the query threw. A
        /// successful query that returns no rows still leaves an empty, non-null table, which the
        /// merge accepts.
        /// </summary>
        internal DataTable resultSet;

        /// <summary>
        /// Notifies the manual reset event; that this repository has completed 
        /// its work within the user threadpool callback method.
        /// </summary>
        private ManualResetEvent _doneEvent;
        #endregion

        /// <summary>
        /// By passing in the ManualResetEvent object; we can let the program know when
        /// the thread pool callback method has completed its task.  This is so we can
        /// spawn many threads to fetch parts (in case we are looking across several libraries)
        /// and then, wait for all to finish execution.
        /// </summary>
        /// <param name="doneEvent"></param>
        internal CapacitorRepositorySQLServer(ManualResetEvent doneEvent)
        {
            // The event is one element of the caller's doneEvents array; if a callback never set
            // it, the caller's wait would never return.
            _doneEvent = doneEvent;
        }

        #region SQL Callback methods
        internal override void GetDataWithThreadPoolCallBack(object library)
        {
            try
            {
            // Cleared first so a table from an earlier call on this instance can never be merged
            // into the current query.
            this.resultSet = null;
            this.library = (Library)library;

            // A library that is not connected contributes nothing: resultSet stays null and the
            // merge skips it.
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "SelectCapacitorView";
                cmd.CommandType = CommandType.StoredProcedure;

                // The command borrows the library's connection; SqlDataAdapter.Fill opens a closed
                // connection and closes it again afterwards, so no Open call is needed here.
                cmd.Connection = (SqlConnection)this.library._connection;

                SqlDataAdapter smd = new SqlDataAdapter(cmd);
                resultSet = new DataTable();
                // Fill creates the columns from the procedure's result, so the ElementPartNumber
                // column that the base class sorts on must come from the stored procedure.
                smd.Fill(resultSet);
            }
            }
            catch (Exception)
            {
                // A failed query leaves resultSet null, and the merge skips it.
                resultSet = null;
            }
            finally
            {
                // Set runs in finally, so it also runs when the cast or Fill throws.
                _doneEvent.Set();
            }
        }

        internal override void GetDataByIDWithThreadPoolCallBack(object library)
        {
            try
            {
            this.resultSet = null;
            this.library = (Library)library;

            // Pass in the SQL Parameters,
            // bypassing the repository's object serach engine parameters object.

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "SelectCapacitorsByID";
                cmd.CommandType = CommandType.StoredProcedure;

                // A missing GUID is sent as DBNull.Value, which passes SQL NULL; a parameter whose
                // Value is plain null is treated as not supplied.
                SqlParameter GUIDparameter = new SqlParameter("ElementGUID", SqlDbType.UniqueIdentifier);
                if (this.SQLParameter_GUID != null)
                {
                    GUIDparameter.Value = this.SQLParameter_GUID;
                }
                else { GUIDparameter.Value = DBNull.Value; }
                cmd.Parameters.Add(GUIDparameter);

                cmd.Connection = (SqlConnection)this.library._connection;

                SqlDataAdapter smd = new SqlDataAdapter(cmd);
                resultSet = new DataTable();
                smd.Fill(resultSet);
            }
            }
            catch (Exception)
            {
                // The error is swallowed so that results from the other libraries can still be
                // returned.
                resultSet = null;
            }
            finally
            {
                // Set in finally so that this library never blocks the caller's wait.
                _doneEvent.Set();
            }
        }

        internal override void GetDataByRecommendedCapacitorsWithThreadPoolCallBack(object library)
        {
            try
            {
            this.resultSet = null;
            this.library = (Library)library;

            // Pass in the SQL Parameters,
            // bypassing the repository's object serach engine parameters object.

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "ShowRecommendedCapacitors";
                cmd.CommandType = CommandType.StoredProcedure;


                // Precision 16 with scale 8 allows 8 integer and 8 fractional digits; for example,
                // 6.3 is sent as 6.30000000.
                SqlParameter capVoltageRating = new SqlParameter("capVoltageRating", SqlDbType.Decimal);
                if (this.SQLParameter_VoltageRating != null)
                {
                    // .Value unwraps the nullable; the null case is handled in the else branch.
                    capVoltageRating.Value = this.SQLParameter_VoltageRating.Value;
                }
                else { capVoltageRating.Value = DBNull.Value; }
                capVoltageRating.Precision = 16;
                capVoltageRating.Scale = 8;
                cmd.Parameters.Add(capVoltageRating);

                cmd.Connection = (SqlConnection)this.library._connection;

                SqlDataAdapter smd = new SqlDataAdapter(cmd);
                resultSet = new DataTable();
                smd.Fill(resultSet);
            }
            }
            catch (Exception)
            {
                resultSet = null;
            }
            finally
            {
                // Runs on every path, including a failed query.
                _doneEvent.Set();
            }
        }

        internal override void GetDataByPartNumberWithThreadPoolCallBack(object library)
        {
            try
            {
            this.resultSet = null;
            this.library = (Library)library;

            // Pass in the SQL Parameters,
            // bypassing the repository's object serach engine parameters object.

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "SelectCapacitorsByPartNumber";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter PartNumberParameter = new SqlParameter("PartNumber", SqlDbType.NVarChar);
                // An empty string, which is the value the base class resets this field to, is sent
                // as SQL NULL rather than as an empty part number.
                if (this.SQLParameter_PartNumber != string.Empty)
                {
                    PartNumberParameter.Value = this.SQLParameter_PartNumber;
                }
                else { PartNumberParameter.Value = DBNull.Value; }
                cmd.Parameters.Add(PartNumberParameter);

                cmd.Connection = (SqlConnection)this.library._connection;

                SqlDataAdapter smd = new SqlDataAdapter(cmd);
                resultSet = new DataTable();
                // The rows returned depend only on the procedure's matching of the part number; no
                // filtering is done here.
                smd.Fill(resultSet);
            }
            }
            catch (Exception)
            {
                resultSet = null;
            }
            finally
            {
                // Released whether or not the query succeeded.
                _doneEvent.Set();
            }
        }

        internal override void GetDataBySelectCapacitorOutputWithThreadPoolCallBack(object library)
        {
            try
            {
            this.resultSet = null;
            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                // Ten filters are sent in a fixed set. Each one left null by the caller goes as
                // SQL NULL, and the stored procedure decides what a NULL filter means.
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "SelectCapacitorOutput";
                cmd.CommandType = CommandType.StoredProcedure;


                SqlParameter MaxValue = new SqlParameter("MaxValue", SqlDbType.Decimal);
                if (this.SQLParameter_MaxValue != null)
                {
                    MaxValue.Value = this.SQLParameter_MaxValue;
                }
                else { MaxValue.Value = DBNull.Value; }
                // The value bounds use precision 28 with scale 14, giving 14 digits on each side
                // of the point, so a very small bound such as 0.0000001 keeps all its digits. The
                // voltage, current and ESR filters use the narrower 16,8.
                MaxValue.Precision = 28;
                MaxValue.Scale = 14;
                cmd.Parameters.Add(MaxValue);

                SqlParameter MinValue = new SqlParameter("MinValue", SqlDbType.Decimal);
                if (this.SQLParameter_MinValue != null)
                {
                    MinValue.Value = this.SQLParameter_MinValue;
                }
                else { MinValue.Value = DBNull.Value; }
                MinValue.Precision = 28;
                MinValue.Scale = 14;
                cmd.Parameters.Add(MinValue);

                // The TinyInt filters match the byte? fields, so any byte value 0 to 255 fits
                // without conversion.
                SqlParameter TypeID = new SqlParameter("TypeID", SqlDbType.TinyInt);
                if (this.SQLParameter_TypeID != null)
                {
                    TypeID.Value = this.SQLParameter_TypeID;
                }
                else { TypeID.Value = DBNull.Value; }
                cmd.Parameters.Add(TypeID);

                SqlParameter VoltageRating = new SqlParameter("VoltageRating", SqlDbType.Decimal);
                if (this.SQLParameter_VoltageRating != null)
                {
                    VoltageRating.Value = this.SQLParameter_VoltageRating;
                }
                else { VoltageRating.Value = DBNull.Value; }
                VoltageRating.Precision = 16;
                VoltageRating.Scale = 8;
                cmd.Parameters.Add(VoltageRating);

                SqlParameter ACCurrentRating = new SqlParameter("ACCurrentRating", SqlDbType.Decimal);
                if (this.SQLParameter_ACCurrentRating != null)
                {
                    ACCurrentRating.Value = this.SQLParameter_ACCurrentRating;
                }
                else { ACCurrentRating.Value = DBNull.Value; }
                ACCurrentRating.Precision = 16;
                ACCurrentRating.Scale = 8;
                cmd.Parameters.Add(ACCurrentRating);

                SqlParameter MinESR = new SqlParameter("MinESR", SqlDbType.Decimal);
                if (this.SQLParameter_MinESR != null)
                {
                    MinESR.Value = this.SQLParameter_MinESR;
                }
                else { MinESR.Value = DBNull.Value; }
                MinESR.Precision = 16;
                MinESR.Scale = 8;
                cmd.Parameters.Add(MinESR);

                SqlParameter MaxESR = new SqlParameter("MaxESR", SqlDbType.Decimal);
                if (this.SQLParameter_MaxESR != null)
                {
                    MaxESR.Value = this.SQLParameter_MaxESR;
                }
                else { MaxESR.Value = DBNull.Value; }
                MaxESR.Precision = 16;
                MaxESR.Scale = 8;
                cmd.Parameters.Add(MaxESR);

                SqlParameter Tolerance = new SqlParameter("Tolerance", SqlDbType.TinyInt);
                if (this.SQLParameter_Tolerance != null)
                {
                    Tolerance.Value = this.SQLParameter_Tolerance;
                }
                else { Tolerance.Value = DBNull.Value; }
                cmd.Parameters.Add(Tolerance);

                // SmallInt matches the short? field, so any short value passes unchanged.
                SqlParameter MaxHeight = new SqlParameter("MaxHeight", SqlDbType.SmallInt);
                if (this.SQLParameter_MaxHeight != null)
                {
                    MaxHeight.Value = this.SQLParameter_MaxHeight;
                }
                else { MaxHeight.Value = DBNull.Value; }
                cmd.Parameters.Add(MaxHeight);

                SqlParameter RegionID = new SqlParameter("RegionID", SqlDbType.TinyInt);
                if (this.SQLParameter_RegionID != null)
                {
                    RegionID.Value = this.SQLParameter_RegionID;
                }
                else { RegionID.Value = DBNull.Value; }
                cmd.Parameters.Add(RegionID);

                // The connection is assigned after all parameters are added; only Fill needs it.
                cmd.Connection = (SqlConnection)this.library._connection;

                SqlDataAdapter smd = new SqlDataAdapter(cmd);
                resultSet = new DataTable();
                smd.Fill(resultSet);
            }
            }
            catch (Exception)
            {
                // A failure leaves resultSet null, so the merged list simply lacks this library's
                // capacitors.
                resultSet = null;
            }
            finally
            {
                // Set in finally, like the other callbacks, so the caller's wait always ends.
                _doneEvent.Set();
            }
        }

        internal override void GetDataUserFriendlyValuesWithThreadPoolCallBack(object library)
        {
            try
            {
            this.resultSet = null;
            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand cmd = new SqlCommand();
                // Takes no parameters; the stored procedure alone decides which rows and values it
                // returns.
                cmd.CommandText = "SelectCapacitorViewUserFriendly";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Connection = (SqlConnection)this.library._connection;

                SqlDataAdapter smd = new SqlDataAdapter(cmd);
                resultSet = new DataTable();
                smd.Fill(resultSet);
            }
            }
            catch (Exception)
            {
                // Same rule as the other callbacks: an exception yields no rows from this library.
                resultSet = null;
            }
            finally
            {
                // Released on every path so that the other libraries' results can be merged.
                _doneEvent.Set();
            }
        }
        #endregion
    }
}
