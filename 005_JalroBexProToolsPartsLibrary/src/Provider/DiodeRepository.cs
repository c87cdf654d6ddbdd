/*
 * Runs one diode query against every loaded parts library at once and merges the answers into a
 * single sorted list of Diode objects. Each public method creates one worker per library, picking
 * the SQL Server or SQL CE subclass from the library's flag. It copies the filter values into that
 * worker's protected fields and queues the matching virtual callback on the thread pool, with the
 * library as state. The calling thread blocks on one ManualResetEvent per worker. It then reads
 * each worker's resultSet, appends all rows into the first non-null table, sorts that table's
 * default view and builds Diode objects from the rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using JalroBex.ProTools.Elements;


namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Plays two roles: an instance made by a public constructor coordinates a query, and subclass
    /// instances act as per-library workers that carry filter values and a result.
    /// </summary>
    public class DiodeRepository : IDiodeRepository
    {
        #region Private Members

        /// <summary>
        /// Libraries to query; one worker and one done event are created per entry on every call,
        /// so a list of 3 libraries means 3 queued callbacks.
        /// </summary>
        private List<Library> libList;

        #endregion End of Private Members

        #region SQL Paramter related properties

        /// <summary>
        /// Filter fields are read by the worker callbacks. The coordinator writes them on each
        /// fresh worker before queuing it, so no two threads share one set of values.
        /// </summary>
        protected decimal? SQLParameter_Vin;
        protected decimal? SQLParameter_Current;
        protected byte? SQLParameter_TypeID;
        protected byte? SQLParameter_MountTypeID;
        protected byte? SQLParameter_Priority;
        protected decimal? SQLParameter_BreakDownVoltage;
        /// <summary>
        /// Not cleared by CleanUpParameters; each new worker starts with it null, and GetDataByID
        /// sets it before queuing.
        /// </summary>
        protected Guid? SQLParamter_GUID = null;
        /// <summary>
        /// Starts empty on each new worker, and GetDataByPartNumber overwrites it. The SQL CE
        /// worker sends it as-is, so an unset value is queried as an empty string.
        /// </summary>
        protected string SQLParameter_PartNumber = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Used by the worker subclasses; libList stays null here, so these instances only serve as
        /// workers and not as coordinators.
        /// </summary>
        protected DiodeRepository()
        {
        }

        /// <summary>
        /// Shares the manager's list by reference, so libraries later added to or removed from that
        /// list are seen by later queries.
        /// </summary>
        public DiodeRepository(LibraryManager librarayManager)
        {
            libList = librarayManager.libraryList;
        }

        /// <summary>
        /// Wraps a single library in a new one-element list, so every query runs exactly one
        /// worker.
        /// </summary>
        public DiodeRepository(Library library)
        {
            List<Library> libList = new List<Library>();
            libList.Add(library);
            this.libList = libList;
        }

        #endregion End of Constructors

        #region Public Methods

        /// <summary>
        /// If a library's callback fails or the library is not connected, that library contributes
        /// nothing. The caller gets rows only from the libraries that answered, or an empty list if
        /// none did.
        /// </summary>
        public List<Diode> GetDataUserFriendlyValues()
        {
            // Resets this instance's own filter fields; the values the workers use are set on each
            // worker below.
            CleanUpParameters();

            // An empty library list is treated as an error rather than returning an empty result.
            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            //Instatiate the Repositories
            DiodeRepository[] repos = new DiodeRepository[libList.Count];

            //Instantiate semephores
            // Use an instance of ManualResetEvent
            System.Threading.ManualResetEvent[] _doneEvents = new System.Threading.ManualResetEvent[libList.Count];

            // Configure and launch threads using ThreadPool:
            for (int i = 0; i < libList.Count; i++)
            {
                // Created unsignalled; the worker's callback sets it when finished, and the wait
                // below blocks until it is set.
                _doneEvents[i] = new System.Threading.ManualResetEvent(false);

                // Chooses the worker type per library, so one call can mix SQL Server and SQL CE
                // sources.
                if (libList[i]._isSQLServerLibrary)
                {
                    repos[i] = new DiodeRepositorySQLServer(_doneEvents[i]);
                }
                else
                {
                    repos[i] = new DiodeRepositorySQLCe(_doneEvents[i]);
                }

                // Allowed although private, because the call is made from inside DiodeRepository
                // on another instance of it.
                repos[i].CleanUpParameters();
                // The library is passed as the callback's state object; the worker casts it back
                // to Library.
                System.Threading.ThreadPool.QueueUserWorkItem(repos[i].GetDataUserFriendlyValuesWithThreadPoolCallBack, libList[i]);
            }

            // WaitHandle.WaitAll with several handles is not supported on an STA thread, so such
            // threads wait on each event in turn. The end effect is the same: all events are set
            // before the merge.
            if (System.Threading.Thread.CurrentThread.GetApartmentState() == System.Threading.ApartmentState.STA)
            {
                foreach (System.Threading.ManualResetEvent item in _doneEvents)
                { System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[] { item }); }
            }
            else
            {
                // Blocks with no timeout, so a callback that never sets its event would hang this
                // call.
                System.Threading.WaitHandle.WaitAll(_doneEvents);
            }

            System.Data.DataTable finalResultSet = null;
            // Runs only after every event is set, so each worker's resultSet has been written
            // before it is read here.
            CompileResultSetsFromAllThreads(ref finalResultSet, repos);

            // Null means no worker produced a table: every library was disconnected or failed.
            if (finalResultSet == null)
            {
                return new List<Diode>();
            }

            // Sorts only the view; the merged table keeps its insertion order, and
            // BuildDiodeListFromDataView reads rows in view order.
            finalResultSet.DefaultView.Sort = "ElementPartNumber";
            return this.BuildDiodeListFromDataView(finalResultSet.DefaultView);
        }

        /// <summary>
        /// Same fan-out, wait, merge and sort as GetDataUserFriendlyValues, but it queues
        /// GetDataWithThreadPoolCallBack on each worker.
        /// </summary>
        public List<Diode> GetData()
        {
            CleanUpParameters();

            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            //Instatiate the Repositories
            DiodeRepository[] repos = new DiodeRepository[libList.Count];

            //Instantiate semephores
            // Use an instance of ManualResetEvent
            System.Threading.ManualResetEvent[] _doneEvents = new System.Threading.ManualResetEvent[libList.Count];

            // Configure and launch threads using ThreadPool:
            for (int i = 0; i < libList.Count; i++)
            {
                _doneEvents[i] = new System.Threading.ManualResetEvent(false);

                if (libList[i]._isSQLServerLibrary)
                {
                    repos[i] = new DiodeRepositorySQLServer(_doneEvents[i]);
                }
                else
                {
                    repos[i] = new DiodeRepositorySQLCe(_doneEvents[i]);
                }

                repos[i].CleanUpParameters();
                System.Threading.ThreadPool.QueueUserWorkItem(repos[i].GetDataWithThreadPoolCallBack, libList[i]);
            }

            if (System.Threading.Thread.CurrentThread.GetApartmentState() == System.Threading.ApartmentState.STA)
            {
                foreach (System.Threading.ManualResetEvent item in _doneEvents)
                { System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[] { item }); }
            }
            else
            {
                System.Threading.WaitHandle.WaitAll(_doneEvents);
            }

            System.Data.DataTable finalResultSet = null;
            CompileResultSetsFromAllThreads(ref finalResultSet, repos);

            if (finalResultSet == null)
            {
                return new List<Diode>();
            }

            finalResultSet.DefaultView.Sort = "ElementPartNumber";
            return this.BuildDiodeListFromDataView(finalResultSet.DefaultView);
        }

        /// <summary>
        /// Queries every library for the given diode ID; the same ID can match in more than one
        /// library, and all matches are returned.
        /// </summary>
        public List<Diode> GetDataByID(Guid DiodeID)
        {
            CleanUpParameters();

            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            DiodeRepository[] repos = new DiodeRepository[libList.Count];

            System.Threading.ManualResetEvent[] _doneEvents = new System.Threading.ManualResetEvent[libList.Count];

            // Configure and launch threads using ThreadPool:
            for (int i = 0; i < libList.Count; i++)
            {
                _doneEvents[i] = new System.Threading.ManualResetEvent(false);

                if (libList[i]._isSQLServerLibrary)
                {
                    repos[i] = new DiodeRepositorySQLServer(_doneEvents[i]);
                }
                else
                {
                    repos[i] = new DiodeRepositorySQLCe(_doneEvents[i]);
                }

                repos[i].CleanUpParameters();
                // Set after CleanUpParameters, which does not touch the GUID, so the ID reaches
                // the worker.
                repos[i].SQLParamter_GUID = DiodeID;
                System.Threading.ThreadPool.QueueUserWorkItem(repos[i].GetDataByIDWithThreadPoolCallBack, libList[i]);
            }

            if (System.Threading.Thread.CurrentThread.GetApartmentState() == System.Threading.ApartmentState.STA)
            {
                foreach (System.Threading.ManualResetEvent item in _doneEvents)
                { System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[] { item }); }
            }
            else
            {
                System.Threading.WaitHandle.WaitAll(_doneEvents);
            }

            System.Data.DataTable finalResultSet = null;
            CompileResultSetsFromAllThreads(ref finalResultSet, repos);

            if (finalResultSet == null)
            {
                return new List<Diode>();
            }

            finalResultSet.DefaultView.Sort = "ElementPartNumber";
            return this.BuildDiodeListFromDataView(finalResultSet.DefaultView);
        }

        /// <summary>
        /// Returns matches for the part number from all libraries, sorted by ElementPartNumber.
        /// </summary>
        public List<Diode> GetDataByPartNumber(string PartNumber)
        {
            CleanUpParameters();

            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            DiodeRepository[] repos = new DiodeRepository[libList.Count];

            System.Threading.ManualResetEvent[] _doneEvents = new System.Threading.ManualResetEvent[libList.Count];

            // Configure and launch threads using ThreadPool:
            for (int i = 0; i < libList.Count; i++)
            {
                _doneEvents[i] = new System.Threading.ManualResetEvent(false);

                if (libList[i]._isSQLServerLibrary)
                {
                    repos[i] = new DiodeRepositorySQLServer(_doneEvents[i]);
                }
                else
                {
                    repos[i] = new DiodeRepositorySQLCe(_doneEvents[i]);
                }
                repos[i].CleanUpParameters();
                // Set on the worker, not on this instance; the worker's callback reads its own
                // field.
                repos[i].SQLParameter_PartNumber = PartNumber;
                System.Threading.ThreadPool.QueueUserWorkItem(repos[i].GetDataByPartNumberWithThreadPoolCallBack, libList[i]);
            }

            if (System.Threading.Thread.CurrentThread.GetApartmentState() == System.Threading.ApartmentState.STA)
            {
                foreach (System.Threading.ManualResetEvent item in _doneEvents)
                { System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[] { item }); }
            }
            else
            {
                System.Threading.WaitHandle.WaitAll(_doneEvents);
            }

            System.Data.DataTable finalResultSet = null;
            CompileResultSetsFromAllThreads(ref finalResultSet, repos);

            if (finalResultSet == null)
            {
                return new List<Diode>();
            }

            finalResultSet.DefaultView.Sort = "ElementPartNumber";

            return this.BuildDiodeListFromDataView(finalResultSet.DefaultView);
        }

        /// <summary>
        /// Passes the breakdown voltage to each library's recommended-diodes query; results are
        /// sorted by part number.
        /// </summary>
        public List<Diode> GetDataByRecommendedDiodes(decimal breakDownVoltage)
        {
            CleanUpParameters();

            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            DiodeRepository[] repos = new DiodeRepository[libList.Count];
            System.Threading.ManualResetEvent[] _doneEvents = new System.Threading.ManualResetEvent[libList.Count];

            // Configure and launch threads using ThreadPool:
            for (int i = 0; i < libList.Count; i++)
            {
                _doneEvents[i] = new System.Threading.ManualResetEvent(false);

                if (libList[i]._isSQLServerLibrary)
                {
                    repos[i] = new DiodeRepositorySQLServer(_doneEvents[i]);
                }
                else
                {
                    repos[i] = new DiodeRepositorySQLCe(_doneEvents[i]);
                }
                repos[i].CleanUpParameters();
                // Assigned after CleanUpParameters, which would otherwise reset it to null.
                repos[i].SQLParameter_BreakDownVoltage = breakDownVoltage;
                System.Threading.ThreadPool.QueueUserWorkItem(repos[i].GetDataByRecommendedDiodesWithThreadPoolCallBack, libList[i]);
            }

            if (System.Threading.Thread.CurrentThread.GetApartmentState() == System.Threading.ApartmentState.STA)
            {
                foreach (System.Threading.ManualResetEvent item in _doneEvents)
                { System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[] { item }); }
            }
            else
            {
                System.Threading.WaitHandle.WaitAll(_doneEvents);
            }

            System.Data.DataTable finalResultSet = null;
            CompileResultSetsFromAllThreads(ref finalResultSet, repos);

            if (finalResultSet == null)
            {
                return new List<Diode>();
            }
            finalResultSet.DefaultView.Sort = "ElementPartNumber";
            return this.BuildDiodeListFromDataView(finalResultSet.DefaultView);
        }

        /// <summary>
        /// Unlike the other queries, the sort order depends on Priority rather than on part number.
        /// </summary>
        public List<Diode> GetDataByVinCurrentMountAndPriority(decimal Vin, decimal Current, byte TypeID, byte? MountTypeID, byte Priority)
        {
            CleanUpParameters();

            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            DiodeRepository[] repos = new DiodeRepository[libList.Count];

            System.Threading.ManualResetEvent[] _doneEvents = new System.Threading.ManualResetEvent[libList.Count];

            // Configure and launch threads using ThreadPool:
            for (int i = 0; i < libList.Count; i++)
            {
                _doneEvents[i] = new System.Threading.ManualResetEvent(false);

                if (libList[i]._isSQLServerLibrary)
                {
                    repos[i] = new DiodeRepositorySQLServer(_doneEvents[i]);
                }
                else
                {
                    repos[i] = new DiodeRepositorySQLCe(_doneEvents[i]);
                }

                repos[i].CleanUpParameters();
                repos[i].SQLParameter_Vin = Vin;
                repos[i].SQLParameter_Current = Current;
                repos[i].SQLParameter_TypeID = TypeID;
                // MountTypeID may be null and is forwarded as-is; the SQL CE worker turns null
                // into DBNull.
                repos[i].SQLParameter_MountTypeID = MountTypeID;
                repos[i].SQLParameter_Priority = Priority;
                System.Threading.ThreadPool.QueueUserWorkItem(repos[i].GetDataByVinCurrentMountAndPriorityWithThreadPoolCallBack, libList[i]);
            }

            if (System.Threading.Thread.CurrentThread.GetApartmentState() == System.Threading.ApartmentState.STA)
            {
                foreach (System.Threading.ManualResetEvent item in _doneEvents)
                { System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[] { item }); }
            }
            else
            {
                System.Threading.WaitHandle.WaitAll(_doneEvents);
            }

            System.Data.DataTable finalResultSet = null;
            CompileResultSetsFromAllThreads(ref finalResultSet, repos);

            if (finalResultSet == null)
            {
                return new List<Diode>();
            }

            // For example, Priority 1 puts the diode with the lowest forward voltage first and
            // breaks ties on forward current. Any other value orders by package area, then by
            // forward current.
            if (Priority == 1)
            {
                finalResultSet.DefaultView.Sort = "DiodeVoltageForward ASC,DiodeCurrentForward ASC";
            }
            else
            {
                finalResultSet.DefaultView.Sort = "PackageArea ASC,DiodeCurrentForward ASC";
            }

            return this.BuildDiodeListFromDataView(finalResultSet.DefaultView);
        }

        #endregion End of Public methods

        #region Virtual Methods

        /// <summary>
        /// Base callbacks do nothing. An override must set its worker's done event, including after
        /// a failure, or the coordinator's wait never returns.
        /// </summary>
        public virtual void GetDataUserFriendlyValuesWithThreadPoolCallBack(object library)
        {
        }

        public virtual void GetDataByRecommendedDiodesWithThreadPoolCallBack(object library)
        {
        }

        public virtual void GetDataWithThreadPoolCallBack(object library)
        {
        }



        public virtual void GetDataByIDWithThreadPoolCallBack(object library)
        {
        }

        public virtual void GetDataByPartNumberWithThreadPoolCallBack(object library)
        {
        }



        public virtual void GetDataByVinCurrentMountAndPriorityWithThreadPoolCallBack(object library)
        {
        }

        #endregion End of Virtual Methods

        #region Private Methods

        /// <summary>
        /// Clears the numeric and type filters only; the GUID and part number fields are left as
        /// they are.
        /// </summary>
        private void CleanUpParameters()
        {
            this.SQLParameter_Vin = null;
            this.SQLParameter_Current = null;
            this.SQLParameter_TypeID = null;
            this.SQLParameter_MountTypeID = null;
            this.SQLParameter_Priority = null;
            this.SQLParameter_BreakDownVoltage = null;
        }

        /// <summary>
        /// The first non-null table becomes the result itself, not a copy. Rows from later tables
        /// are appended to it one by one. With tables of 4, null and 2 rows, the result holds 6
        /// rows.
        /// </summary>
        private void CompileResultSetsFromAllThreads(ref System.Data.DataTable finalResultSet, DiodeRepository[] repositories)
        {
            for (int i = 0; i < repositories.Length; i++)
            {
                System.Data.DataTable singleResultSet = null;

                // Any repository that is not DiodeRepositorySQLServer is cast to
                // DiodeRepositorySQLCe, so only these two subclasses may appear in the array.
                if (repositories[i] is DiodeRepositorySQLServer)
                {
                    singleResultSet = ((DiodeRepositorySQLServer)repositories[i]).resultSet;
                }
                else
                {
                    singleResultSet = ((DiodeRepositorySQLCe)repositories[i]).resultSet;
                }

                // Workers for disconnected or failed libraries leave resultSet null and are
                // skipped.
                if (singleResultSet != null)
                {

                    if (finalResultSet == null)
                    {
                        finalResultSet = singleResultSet;
                    }
                    else
                    {
                        // Copies rows by column name, so every column of a later table must also
                        // exist in the first non-null table, or the indexer throws. Extra columns
                        // in the first table stay unset in the copied rows.
                        for (int j = 0; j < singleResultSet.Rows.Count; j++)
                        {
                            System.Data.DataRow newRow = finalResultSet.NewRow();
                            for (int k = 0; k < singleResultSet.Columns.Count; k++)
                            {
                                string colName = singleResultSet.Columns[k].ColumnName;
                                newRow[colName] = singleResultSet.Rows[j][colName];
                            }
                            finalResultSet.Rows.Add(newRow);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Builds one new Diode per view row, in the view's sorted order; an empty view gives an
        /// empty list.
        /// </summary>
        private List<Diode> BuildDiodeListFromDataView(System.Data.DataView dv)
        {
            int recordCount = dv.Count;
            List<Diode> lstElm = new List<Diode>();
            Diode elm;
            ElementBuilder elmBuilder = new ElementBuilder();

            for (int i = 0; i < recordCount; i++)
            {
                elm = new Diode();
                // ElementBuilder fills the Diode in place from the row.
                elmBuilder.BuildDiodeFromDataRowView(dv[i], elm);
                lstElm.Add(elm);
            }

            return lstElm;
        }

        #endregion End of Private Methods
    }
}
