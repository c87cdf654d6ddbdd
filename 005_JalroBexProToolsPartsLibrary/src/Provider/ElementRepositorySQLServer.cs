using System;
using System.Threading;
using System.Data.SqlClient;
using System.Data;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// class definition for SQL Server element respostory
    /// </summary>
    internal class ElementRepositorySQLServer : ElementRepository
    {
        internal DataTable resultSet;

        /// <summary>
        /// this is the event for callback when thread pool call back method finish
        /// </summary>
        private ManualResetEvent _doneEvent;
        private Library library;

        /// <summary>
        /// Public constructor will take a event which may be useful in implementation of a thread pool callback.
        /// In this thread pool pattern the caller who call the query on the repository will wait for the event handle 
        /// to be signaled by the repository so that repository will finish all the query and can go back to work on 
        /// generating the result set for the caller 
        /// </summary>
        /// <param name="doneEvent">the event for signaling that query is done on a thread pool call back implementation</param>
        internal ElementRepositorySQLServer(ManualResetEvent doneEvent)
            : base()
        {
            _doneEvent = doneEvent;
        }

        protected override void GetDataByPartNumberWithThreadPoolCallBack(Object library)
        {
            // In this class the cast happens before resultSet is cleared, so a bad argument throws
            // while the previous result is still in place.
            this.library = (Library)library;

            resultSet = null;

            try
            {
                if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
                {
                    SqlCommand command = new SqlCommand("SelectElementByPartNumber");

                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection = (SqlConnection)this.library._connection;

                    SqlParameter parameter = new SqlParameter("PartNumber", SqlDbType.NVarChar);
                    parameter.Value = SQLParameter_PartNumber;

                    command.Parameters.Add(parameter);

                    // The table is created only when connected, so a disconnected library leaves
                    // resultSet null when the event is set.
                    resultSet = new DataTable();
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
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
                // Signal that this thread is finished.
                _doneEvent.Set();
            }
        }

        /// <summary>
        /// This method is the call back method which will be called by the Thread pool
        /// when you use the thread pool to call this function.  
        /// </summary>
        /// <param name="library">The library reference in which to do the query</param>
        protected override void GetDataByElementTypeWithThreadPoolCallBack(Object library)
        {
            try
            {
            this.library = (Library)library;

            resultSet = null;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand("SelectElementByElementType");

                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.library._connection;

                SqlParameter parameter = new SqlParameter("ElementTypeID", SqlDbType.TinyInt);
                // The whole field is assigned to a TinyInt parameter, so the element type ID must
                // fit in 0 to 255.
                parameter.Value = SQLParameter_ElementTypeID;

                command.Parameters.Add(parameter);

                resultSet = new DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                dataAdapter.Fill(resultSet);
            }
            }
            catch (Exception)
            {
                resultSet = null;
            }
            finally
            {
                // Signal that this thread is finished.
                _doneEvent.Set();
            }
        }

        /// <summary>
        /// Takes no parameters and fills resultSet with every row the SelectAllElements procedure
        /// returns.
        /// </summary>
        protected override void GetDataAllWithThreadPoolCallBack(Object library)
        {
            try
            {
            this.library = (Library)library;

            resultSet = null;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand("SelectAllElements");

                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.library._connection;

                resultSet = new DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                dataAdapter.Fill(resultSet);
            }
            }
            catch (Exception)
            {
                resultSet = null;
            }
            finally
            {
                // Signal that this thread is finished.
                _doneEvent.Set();
            }
        }

        protected override void GetDataWithThreadPoolCallBack(Object library)
        {
            try
            {
            this.library = (Library)library;

            resultSet = null;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SqlCommand command = new SqlCommand("SelectElement");

                command.CommandType = CommandType.StoredProcedure;
                command.Connection = (SqlConnection)this.library._connection;

                SqlParameter parameter = new SqlParameter("GUID", SqlDbType.UniqueIdentifier);
                // Value throws when the GUID has not been set, before any command runs; resultSet
                // is then null and the event is still set.
                parameter.Value = SQLParameter_GUID.Value;

                command.Parameters.Add(parameter);

                resultSet = new DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                dataAdapter.Fill(resultSet);
            }
            }
            catch (Exception)
            {
                resultSet = null;
            }
            finally
            {
                // Signal that this thread is finished.
                _doneEvent.Set();
            }
        }

    }
}
