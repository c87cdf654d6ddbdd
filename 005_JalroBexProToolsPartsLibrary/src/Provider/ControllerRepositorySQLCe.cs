using System;
using System.Threading;
using System.Data;
using System.Data.SqlServerCe;
using static JalroBex.ProTools.Elements.ControllerDataSet;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// class definition for SQL Server CE 4.0 controller respostory
    /// </summary>
    internal class ControllerRepositorySQLCe : ControllerRepository
    {
        /// <summary>
        /// This is a typed ControllerViewDataTable, not a plain DataTable, so Fill maps the result
        /// columns onto that schema.
        /// </summary>
        internal ControllerViewDataTable resultSet;
        
        /// <summary>
        /// this the library in which we run the queries
        /// </summary>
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
        internal ControllerRepositorySQLCe(ManualResetEvent doneEvent)
            : base()
        {
            _doneEvent = doneEvent;
        }

        /// <summary>
        /// This method is the call back method which will be called by the Thread pool
        /// when you use the thread pool
        /// </summary>
        /// <param name="library">The library reference in which to do the query</param>
        internal override void GetDataByPartNumberWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper helper = new SQLCeHelper();
                SqlCeCommand command = helper.GetCommandObject("SelectControllersByPartNumber", this.library.SQLMajorVersion,
                                                                this.library.SQLMinorVersion);
                command.Connection = (SqlCeConnection)this.library._connection;


                SqlCeParameter parameter = new SqlCeParameter("ControllerPartNumber", SqlDbType.NVarChar);
                // A null part number is sent as DBNull.Value, because the provider would otherwise
                // treat the parameter as having no value.
                if (SQLParameter_ControllerPartNumber != null)
                {
                    parameter.Value = SQLParameter_ControllerPartNumber;
                }
                else
                {
                    parameter.Value = DBNull.Value;
                }

                command.Parameters.Add(parameter);

                SqlCeDataAdapter dataAdapter = new SqlCeDataAdapter(command);

                // A new table is created on every call, so rows from earlier queries never build
                // up in the result.
                resultSet = new ControllerViewDataTable();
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
        /// This method is the call back method which will be called by the Thread pool
        /// when you use the thread pool
        /// </summary>
        /// <param name="library">The library reference in which to do the query</param>        
        internal override void GetDataControllerViewWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper helper = new SQLCeHelper();
                SqlCeCommand command = helper.GetCommandObject("SelectControllerView", this.library.SQLMajorVersion,
                                                                this.library.SQLMinorVersion);
                command.Connection = (SqlCeConnection)this.library._connection;

                SqlCeDataAdapter dataAdapter = new SqlCeDataAdapter(command);

                resultSet = new ControllerViewDataTable();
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
        /// This method is the call back method which will be called by the Thread pool
        /// when you use the thread pool
        /// </summary>
        /// <param name="library">The library reference in which to do the query</param>
        internal override void GetDataSelectControllersByIDWithThreadPoolCallBack(Object library)
        {
            try
            {
            resultSet = null;

            this.library = (Library)library;

            if (this.library.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase)
            {
                SQLCeHelper helper = new SQLCeHelper();
                SqlCeCommand command = helper.GetCommandObject("SelectControllersByID", this.library.SQLMajorVersion,
                                                                this.library.SQLMinorVersion);
                command.Connection = (SqlCeConnection)this.library._connection;

                SqlCeParameter parameter = new SqlCeParameter("ControllerGUID", SqlDbType.UniqueIdentifier);

                // A missing controller GUID is sent as DBNull instead of throwing, unlike the
                // MosFET queries that read .Value directly.
                if (SQLParameter_ControllerGUID.HasValue)
                {
                    parameter.Value = SQLParameter_ControllerGUID.Value;
                }
                else
                {
                    parameter.Value = DBNull.Value;
                }

                command.Parameters.Add(parameter);

                SqlCeDataAdapter dataAdapter = new SqlCeDataAdapter(command);

                resultSet = new ControllerViewDataTable();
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
