using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading;
using JalroBex.ProTools.Elements;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Diagnostics;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Runs controller queries over every loaded library and returns the first non-null table.
    /// Derived classes hold the per-database query code.
    /// </summary>
    public class ControllerRepository : IControllerRepository
    {
        private List<Library> libList;

        /// <summary>
        /// Per-query inputs, copied into each child repository before its callback is queued.
        /// </summary>
        protected String SQLParameter_ControllerPartNumber;
        protected Nullable<Guid> SQLParameter_ControllerGUID;

        #region Constructors
        /// <summary>
        /// Used only by derived classes, which get no library list.
        /// </summary>
        protected ControllerRepository()
        { }

        public ControllerRepository(LibraryManager libraryManager)
        {
            libList = libraryManager.libraryList;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Clears the inputs so a value from an earlier query cannot leak into the next one on a
        /// reused instance.
        /// </summary>
        private void CleanUpParameters()
        {
            this.SQLParameter_ControllerGUID = null;
            this.SQLParameter_ControllerPartNumber = null;
        }

        // This gets the actual DataTable which has the results from the threadpool.
        private void CompileResultSetsFromAllThreads(ref ControllerDataSet.ControllerViewDataTable finalResultSet,
                                                       ControllerRepository[] repositories)
        {
            ControllerDataSet.ControllerViewDataTable resultSet = null;

            for (int repCount = 0; repCount < repositories.Length; repCount++)
            {
                if (repositories[repCount] is ControllerRepositorySQLServer)
                {
                    resultSet = ((ControllerRepositorySQLServer)(repositories[repCount])).resultSet;
                }
                else
                {
                    resultSet = ((ControllerRepositorySQLCe)(repositories[repCount])).resultSet;
                }

                if (resultSet != null)
                {
                    // Library order decides which result wins; disconnected or unqueued libraries
                    // leave null and are skipped.
                    finalResultSet = resultSet;
                    break;
                }
            }
        }
        #endregion

        #region Interface Members

        /// <summary>
        /// Searches system libraries by part number. Throws when no libraries are loaded and
        /// returns null if none of them produces a table.
        /// </summary>
        public ControllerDataSet.ControllerViewDataTable GetDataByPartNumber(string ControllerPartNumber)
        {
            CleanUpParameters();

            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            ControllerRepository[] repositories = new ControllerRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int count = 0; count < libList.Count; count++)
            {
                // The ManualResetEvent object is required from each thread to let the main thread know
                // that the work pertaining to that thread has been completed.

                // If the library is a system library, then we do not want to initialize the ManualResetEvent
                // to the signaled state, since we want to make sure that we wait until all system library
                // threads are done before processing the results.
                if (libList[count]._isSystemLibrary)
                    doneEvents[count] = new ManualResetEvent(false);
                else
                    doneEvents[count] = new ManualResetEvent(true);

                if (libList[count]._isSQLServerLibrary)
                {
                    repositories[count] = new ControllerRepositorySQLServer(doneEvents[count]);
                }
                else
                {
                    repositories[count] = new ControllerRepositorySQLCe(doneEvents[count]);
                }

                repositories[count].CleanUpParameters();
                repositories[count].SQLParameter_ControllerPartNumber = ControllerPartNumber;

                // Only system libraries are queried. User-library events start signalled, so the
                // wait never blocks on them.
                if (libList[count]._isSystemLibrary)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(repositories[count].GetDataByPartNumberWithThreadPoolCallBack),
                                                  libList[count]);
                }
            }

            // WaitAll with more than one handle is not allowed on an STA thread, so on STA the
            // code waits for each event in turn; both paths wait for all of them.
            if(Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                foreach (ManualResetEvent doneEvent in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { doneEvent });
            }
            else
            {
                WaitHandle.WaitAll(doneEvents);
            }

            // Runs only after every event is signalled, so each resultSet has been fully written.
            ControllerDataSet.ControllerViewDataTable dataTable = null;
            CompileResultSetsFromAllThreads(ref dataTable, repositories);

            return dataTable;
        }

        /// <summary>
        /// Returns the full controller view from the first system library that yields one.
        /// </summary>
        public ControllerDataSet.ControllerViewDataTable GetDataControllerView()
        {
            CleanUpParameters();

            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            ControllerRepository[] repositories = new ControllerRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int count = 0; count < libList.Count; count++)
            {
                // The ManualResetEvent object is required from each thread to let the main thread know
                // that the work pertaining to that thread has been completed.

                // If the library is a system library, then we do not want to initialize the ManualResetEvent
                // to the signaled state, since we want to make sure that we wait until all system library
                // threads are done before processing the results.
                if (libList[count]._isSystemLibrary)
                    doneEvents[count] = new ManualResetEvent(false);
                else
                    doneEvents[count] = new ManualResetEvent(true);

                if (libList[count]._isSQLServerLibrary)
                {
                    repositories[count] = new ControllerRepositorySQLServer(doneEvents[count]);
                }
                else
                {
                    repositories[count] = new ControllerRepositorySQLCe(doneEvents[count]);
                }

                repositories[count].CleanUpParameters();

                if (libList[count]._isSystemLibrary)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(repositories[count].GetDataControllerViewWithThreadPoolCallBack),
                                                  libList[count]);
                }
            }

            if(Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                foreach (ManualResetEvent doneEvent in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { doneEvent });
            }
            else
            {
                WaitHandle.WaitAll(doneEvents);
            }

            ControllerDataSet.ControllerViewDataTable dataTable = null;
            CompileResultSetsFromAllThreads(ref dataTable, repositories);

            return dataTable;
        }

        /// <summary>
        /// Looks up a controller by GUID across the system libraries.
        /// </summary>
        public ControllerDataSet.ControllerViewDataTable GetDataSelectControllersByID(System.Guid ControllerGUID)
        {
            CleanUpParameters();

            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            ControllerRepository[] repositories = new ControllerRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int count = 0; count < libList.Count; count++)
            {
                // The ManualResetEvent object is required from each thread to let the main thread know
                // that the work pertaining to that thread has been completed.

                // If the library is a system library, then we do not want to initialize the ManualResetEvent
                // to the signaled state, since we want to make sure that we wait until all system library
                // threads are done before processing the results.
                if (libList[count]._isSystemLibrary)
                    doneEvents[count] = new ManualResetEvent(false);
                else
                    doneEvents[count] = new ManualResetEvent(true);

                if (libList[count]._isSQLServerLibrary)
                {
                    repositories[count] = new ControllerRepositorySQLServer(doneEvents[count]);
                }
                else
                {
                    repositories[count] = new ControllerRepositorySQLCe(doneEvents[count]);
                }

                repositories[count].CleanUpParameters();
                repositories[count].SQLParameter_ControllerGUID = ControllerGUID;

                if (libList[count]._isSystemLibrary)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(repositories[count].GetDataSelectControllersByIDWithThreadPoolCallBack),
                                                  libList[count]);
                }
            }

            if(Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                foreach (ManualResetEvent doneEvent in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { doneEvent });
            }
            else
            {
                WaitHandle.WaitAll(doneEvents);
            }

            ControllerDataSet.ControllerViewDataTable dataTable = null;
            CompileResultSetsFromAllThreads(ref dataTable, repositories);
            return dataTable;
        }

        #endregion

        /// <summary>
        /// Base callbacks do nothing and never set an event, so only derived instances may be
        /// queued.
        /// </summary>
        [DebuggerNonUserCode]
        internal virtual void GetDataByPartNumberWithThreadPoolCallBack(Object objParams)
        {
        }

        [DebuggerNonUserCode]
        internal virtual void GetDataControllerViewWithThreadPoolCallBack(Object objParams)
        {
        }

        [DebuggerNonUserCode]
        internal virtual void GetDataSelectControllersByIDWithThreadPoolCallBack(Object objParams)
        {
        }
    }
}
