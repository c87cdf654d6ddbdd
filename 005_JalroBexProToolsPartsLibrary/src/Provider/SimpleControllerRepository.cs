/*
 * Queries controller data across the loaded libraries on the thread pool, but only libraries
 * flagged _isSystemLibrary are actually queried. Each public method builds one worker per library,
 * SQL Server or SQL CE by the library's flag, copies its query values into it, and queues its
 * callback only for system libraries. Every other library gets an event created already signalled,
 * so the wait does not block on it. After the wait, CompileResultSetsFromAllThreads returns the
 * first worker table that is not null, in libList order, without merging the rest, or null when
 * there is none.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using JalroBex.ProTools.Elements;
using JalroBex.ProTools.PartsLibrary;
using JalroBex.ProTools.PartsLibrary.Provider;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    public partial class SimpleControllerRepository: ISimpleControllerRepository
    {
        /// <summary>
        /// Taken from the LibraryManager; an empty list makes every query throw.
        /// </summary>
        List<Library> libList;

        /// <summary>
        /// Query values read by the per-library workers; on the instance that fans a query out they
        /// are only cleared.
        /// </summary>
        protected String SQLParameter_PartNumber;
        protected Nullable<Guid> SQLParameter_GUID;
        protected Nullable<Decimal> SQLParameter_Vout;
        protected Nullable<Decimal> SQLParameter_IoutMax;
        protected Nullable<Decimal> SQLParameter_VinMin;
        protected Nullable<Decimal> SQLParameter_VinMax;

        /// <summary>
        /// Leaves libList unset; used by the per-library worker subclasses, which receive their
        /// library as thread-pool state.
        /// </summary>
        protected SimpleControllerRepository() { }
        public SimpleControllerRepository(LibraryManager libraryManager)
        {
            libList = libraryManager.libraryList;
        }

        /// <summary>
        /// Sets every query field to null so no value from a previous call reaches a worker.
        /// </summary>
        private void CleanUpParameters()
        {
           SQLParameter_PartNumber = null;
           SQLParameter_GUID = null;
           SQLParameter_Vout = null;
           SQLParameter_IoutMax = null;
           SQLParameter_VinMin = null;
           SQLParameter_VinMax = null;
        }

        /// <summary>
        /// Unlike the element merge, this keeps a single table: the loop stops at the first
        /// non-null resultSet. For example, with a user SQL CE library first and the system library
        /// second, the user worker is never queued, so if its resultSet stays null the system
        /// library's table is returned.
        /// </summary>
        private void CompileResultSetsFromAllThreads(ref ControllerSimpleDataSet.ControllerSimpleDataTable finalResultSet, SimpleControllerRepository[] repositories)
        {
        
            for (int x = 0; x < repositories.Length; x++)
            {
                ControllerSimpleDataSet.ControllerSimpleDataTable resultSet = null;
                if (repositories[x] is SimpleControllerRepositorySQLServer)
                {resultSet =((SimpleControllerRepositorySQLServer)repositories[x]).resultSet;}else
                {resultSet =((SimpleControllerRepositorySQLCe)repositories[x]).resultSet;}
                if (resultSet != null)
                {
                    // Rows from any later library are ignored once a table is found.
                    finalResultSet=resultSet;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the unfiltered controller table from the first system library that produced one,
        /// or null.
        /// </summary>
        public ControllerSimpleDataSet.ControllerSimpleDataTable GetData()
        {
            CleanUpParameters();
            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            SimpleControllerRepository[] repositories = new SimpleControllerRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int x = 0; x < libList.Count; x++)
            {
                // Non-system libraries start signalled because no worker is queued for them; an
                // unsignalled event here would leave the wait below blocked.
                if (libList[x]._isSystemLibrary)
                { doneEvents[x] = new ManualResetEvent(false); }
                else
                { doneEvents[x] = new ManualResetEvent(true); }

                 // Workers are still created for skipped libraries so that indexes line up with
                 // libList and the merge can read every slot.
                 if (libList[x]._isSQLServerLibrary)
                {repositories[x] = new SimpleControllerRepositorySQLServer(doneEvents[x]);}
                else
                 {repositories[x] = new SimpleControllerRepositorySQLCe(doneEvents[x]); }  
                repositories[x].CleanUpParameters();
                // Only system libraries are queried, and each receives its library as the callback
                // state.
                if (libList[x]._isSystemLibrary)
                {
                    ThreadPool.QueueUserWorkItem(repositories[x].GetDataWithThreadPoolCallBack, libList[x]);
                }
            }

            // Wait for all threads in our list to complete. only when we are not in an STA apartment
            if (Thread.CurrentThread.ApartmentState == ApartmentState.STA) 
                foreach (ManualResetEvent one in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] {one});
            else WaitHandle.WaitAll(doneEvents);

            // Stays null when no system library's worker filled a table, so callers must handle a
            // null return.
            ControllerSimpleDataSet.ControllerSimpleDataTable finalResultSet = null;
            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);
            return finalResultSet;
        }

        /// <summary>
        /// Passes Vout, IoutMax, VinMin and VinMax, each possibly null, unchanged to every worker;
        /// how a null value is treated is left to the worker's query.
        /// </summary>
        public ControllerSimpleDataSet.ControllerSimpleDataTable GetDataBy(Nullable<Decimal> Vout,  Nullable<Decimal> IoutMax,  Nullable<Decimal> VinMin,  Nullable<Decimal> VinMax)
        {
            CleanUpParameters();
            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            SimpleControllerRepository[] repositories = new SimpleControllerRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int x = 0; x < libList.Count; x++)
            {
                if (libList[x]._isSystemLibrary)
                { doneEvents[x] = new ManualResetEvent(false); }
                else
                { doneEvents[x] = new ManualResetEvent(true); }

                if (libList[x]._isSQLServerLibrary)
                { repositories[x] = new SimpleControllerRepositorySQLServer(doneEvents[x]); }
                else
                { repositories[x] = new SimpleControllerRepositorySQLCe(doneEvents[x]); }
                    repositories[x].CleanUpParameters();
                    // All four values are set on every worker, including non-system ones whose
                    // callbacks are never queued.
                    repositories[x].SQLParameter_IoutMax = IoutMax;
                    repositories[x].SQLParameter_VinMax = VinMax;
                    repositories[x].SQLParameter_VinMin = VinMin;
                    repositories[x].SQLParameter_Vout = Vout;

                if (libList[x]._isSystemLibrary)
                {ThreadPool.QueueUserWorkItem(repositories[x].GetDataByWithThreadPoolCallBack, libList[x]);}
            }

                // Wait for all threads in our list to complete. only when we are not in an STA apartment
            if (Thread.CurrentThread.ApartmentState == ApartmentState.STA) 
                foreach (ManualResetEvent one in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] {one});
            else WaitHandle.WaitAll(doneEvents);

            ControllerSimpleDataSet.ControllerSimpleDataTable finalResultSet = null;
            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);
            return finalResultSet;
        }

        /// <summary>
        /// Looks up a controller by GUID in the system libraries only.
        /// </summary>
        public ControllerSimpleDataSet.ControllerSimpleDataTable GetDataByID(Guid GUID)
        {
            CleanUpParameters();
            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            SimpleControllerRepository[] repositories = new SimpleControllerRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int x = 0; x < libList.Count; x++)
            {
                if (libList[x]._isSystemLibrary)
                { doneEvents[x] = new ManualResetEvent(false); }
                else
                { doneEvents[x] = new ManualResetEvent(true); }

                if (libList[x]._isSQLServerLibrary)
                { repositories[x] = new SimpleControllerRepositorySQLServer(doneEvents[x]); }
                else
                { repositories[x] = new SimpleControllerRepositorySQLCe(doneEvents[x]); }
                repositories[x].CleanUpParameters();
                repositories[x].SQLParameter_GUID=GUID;
                if (libList[x]._isSystemLibrary)
                {ThreadPool.QueueUserWorkItem(repositories[x].GetDataByIDWithThreadPoolCallBack, libList[x]);}
            }

            // Wait for all threads in our list to complete. only when we are not in an STA apartment
            if (Thread.CurrentThread.ApartmentState == ApartmentState.STA)
                foreach (ManualResetEvent one in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { one });
            else WaitHandle.WaitAll(doneEvents);

            ControllerSimpleDataSet.ControllerSimpleDataTable finalResultSet = null;
            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);
            return finalResultSet;
        }

        /// <summary>
        /// Looks up a controller by part number; after CleanUpParameters the worker holds null for
        /// the GUID and for all four filter values.
        /// </summary>
        public ControllerSimpleDataSet.ControllerSimpleDataTable GetDataByNumber(String PartNumber)
        {
            CleanUpParameters();
            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            SimpleControllerRepository[] repositories = new SimpleControllerRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int x = 0; x < libList.Count; x++)
            {
                if (libList[x]._isSystemLibrary)
                { doneEvents[x] = new ManualResetEvent(false); }
                else
                { doneEvents[x] = new ManualResetEvent(true); }

                if (libList[x]._isSQLServerLibrary)
                { repositories[x] = new SimpleControllerRepositorySQLServer(doneEvents[x]); }
                else
                { repositories[x] = new SimpleControllerRepositorySQLCe(doneEvents[x]); }
                repositories[x].CleanUpParameters();
                repositories[x].SQLParameter_PartNumber = PartNumber;
                if (libList[x]._isSystemLibrary)
                { ThreadPool.QueueUserWorkItem(repositories[x].GetDataByNumberWithThreadPoolCallBack, libList[x]); }
            }

            // Wait for all threads in our list to complete. only when we are not in an STA apartment
            if (Thread.CurrentThread.ApartmentState == ApartmentState.STA)
                foreach (ManualResetEvent one in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { one });
            else WaitHandle.WaitAll(doneEvents);

            // Only the first non-null system result is returned, so a part present in several
            // system libraries comes back from the earliest one in libList.
            ControllerSimpleDataSet.ControllerSimpleDataTable finalResultSet = null;
            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);
            return finalResultSet;
        }
    }
}
