/*
 * Runs diode queries against a SQL Server parts library as thread-pool callbacks, one stored
 * procedure per method. Each method takes the Library as an object and clears resultSet. It
 * queries only when the library reports ConnectedToTheDatabase, with filter values taken from
 * SQLParameter properties that the caller sets on the repository beforehand. The rows land in the
 * resultSet field rather than a return value, so the caller waits on the ManualResetEvent given to
 * the constructor before reading it. Exceptions are swallowed and leave resultSet null, and the
 * finally block sets the event whether the query succeeds, fails or is skipped.
 */
using System;
using System.Threading;
using System.Data;
using System.Data.SqlClient;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Each callback overwrites resultSet and library, so a caller waits on the done event and
    /// reads resultSet before starting another query on the same instance.
    /// </summary>
    internal class DiodeRepositorySQLServer : DiodeRepository
    {
        /// <summary>
        /// Holds the latest query's rows, or null when the library was not connected or the query
        /// threw; it means something only after the done event is set.
        /// </summary>
        internal DataTable resultSet;
        private Library library;

        /// <summary>
        /// this is the event for callback when thread pool call back method finish
        /// </summary>
        private ManualResetEvent _doneEvent;
        
        /// <summary>
        /// Public constructor will take a event which may be useful in implementation of a thread pool callback.
        /// In this thread pool pattern the caller who call the query on the repository will wait for the event handle 
        /// to be signaled by the repository so that repository will finish all the query and can go back to work on 
        /// generating the result set for the caller 
        /// </summary>
        /// <param name="doneEvent">the event for signaling that query is done on a thread pool call back implementation</param>
        internal DiodeRepositorySQLServer(ManualResetEvent doneEvent)
            : base()
        {
            // This class only ever calls Set on the event, never Reset, so once signaled it stays
            // signaled until its owner resets it.
            _doneEvent = doneEvent;
        }

        /// <summary>
        /// Runs the stored procedure by name with no parameters and fills a fresh untyped
        /// DataTable.
        /// </summary>
        public override void GetDataUserFriendlyValuesWithThreadPoolCallBack(Object library)
        {
            try
            {
            // Cleared first so a result from an earlier call on this instance cannot survive a
            // skipped or failed query.
            resultSet = null;

            // The cast sits inside try, so an argument that is not a Library ends as a null
            // resultSet instead of an exception on the pool thread.
            this.library = (Library)library;

            // Any other status skips the query and leaves resultSet null, which the caller cannot
            // tell apart from a failed query.
            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand("SelectDiodeViewUserFriendly");

                command.CommandType = CommandType.StoredProcedure;
                // Uses the library's existing connection without opening it; a connection that is
                // not a SqlConnection fails the cast and is caught.
                command.Connection = (SqlConnection)this.library._connection;

                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                resultSet = new DataTable();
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
                // Runs on success, failure or skip, so a caller waiting on the event is released
                // in each case.
                _doneEvent.Set();
            }
        }

        /// <summary>
        /// Issues the same stored procedure with the same settings as
        /// GetDataUserFriendlyValuesWithThreadPoolCallBack, so the two methods send an identical
        /// command.
        /// </summary>
        public override void GetDataWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand("SelectDiodeViewUserFriendly");                

                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.library._connection;

                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                resultSet = new DataTable();
                dataAdapter.Fill(resultSet);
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

        public override void GetDataByIDWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                // The ID comes from SQLParamter_GUID, and its .Value read sits inside try, so any
                // exception from it ends in a null resultSet.
                SqlCommand command = new SqlCommand("SelectDiodesByID");

                command.CommandType = CommandType.StoredProcedure;

                SqlParameter parameter = new SqlParameter("DiodeID", SqlDbType.UniqueIdentifier);
                parameter.Value = SQLParamter_GUID.Value;

                command.Parameters.Add(parameter);

                command.Connection = (SqlConnection)this.library._connection;

                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                resultSet = new DataTable();
                dataAdapter.Fill(resultSet);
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

        public override void GetDataByRecommendedDiodesWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand("ShowRecommendedDiodes");

                command.CommandType = CommandType.StoredProcedure;

                // The breakdown voltage goes in as Decimal with no precision or scale set here, so
                // SqlClient infers them from the value.
                SqlParameter parameter = new SqlParameter("breakDownVoltage", SqlDbType.Decimal);
                parameter.Value = SQLParameter_BreakDownVoltage.Value;

                command.Parameters.Add(parameter);

                command.Connection = (SqlConnection)this.library._connection;

                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                resultSet = new DataTable();
                dataAdapter.Fill(resultSet);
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

        public override void GetDataByPartNumberWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand("SelectDiodesByPartNumber");

                command.CommandType = CommandType.StoredProcedure;

                // No size is set on the NVarChar parameter, so SqlClient sizes it from the part
                // number string.
                SqlParameter parameter = new SqlParameter("PartNumber", SqlDbType.NVarChar);
                parameter.Value = SQLParameter_PartNumber;

                command.Parameters.Add(parameter);

                command.Connection = (SqlConnection)this.library._connection;

                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                resultSet = new DataTable();
                dataAdapter.Fill(resultSet);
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
        /// Sends five filters in a fixed order: Vin and Current as Decimal, then TypeID,
        /// MountTypeID and Priority as TinyInt, which spans 0 to 255.
        /// </summary>
        public override void GetDataByVinCurrentMountAndPriorityWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand("SelectDiodesByVinCurrentTypeAndMountAndPriority");

                command.CommandType = CommandType.StoredProcedure;

                SqlParameter parameter1 = new SqlParameter("Vin", SqlDbType.Decimal);
                parameter1.Value = SQLParameter_Vin;

                command.Parameters.Add(parameter1);

                SqlParameter parameter2 = new SqlParameter("Current", SqlDbType.Decimal);
                parameter2.Value = SQLParameter_Current;

                command.Parameters.Add(parameter2);

                SqlParameter parameter3 = new SqlParameter("TypeID", SqlDbType.TinyInt);
                parameter3.Value = SQLParameter_TypeID;

                command.Parameters.Add(parameter3);

                SqlParameter parameter4 = new SqlParameter("MountTypeID", SqlDbType.TinyInt);
                // MountTypeID is the only optional filter here: with no value it is sent as
                // DBNull.Value, which is SQL NULL, while the other four are assigned as they are.
                if ((SQLParameter_MountTypeID).HasValue)
                {
                    parameter4.Value = SQLParameter_MountTypeID;
                }
                else
                {
                    parameter4.Value = DBNull.Value;
                }

                command.Parameters.Add(parameter4);

                SqlParameter parameter5 = new SqlParameter("Priority", SqlDbType.TinyInt);
                parameter5.Value = SQLParameter_Priority;

                command.Parameters.Add(parameter5);

                // Binding the connection after the parameters is fine because the command runs
                // only when Fill is called.
                command.Connection = (SqlConnection)this.library._connection;

                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                resultSet = new DataTable();
                dataAdapter.Fill(resultSet);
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
