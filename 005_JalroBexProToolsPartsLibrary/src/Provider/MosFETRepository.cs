/*
 * Runs one MosFET query against every loaded parts library in parallel and merges the answers into
 * a single sorted list. Each public query builds one worker repository per library, an SQL Server
 * or an SQL CE subclass picked by the library's flag, copies its filter values into that worker
 * and queues the worker's callback on the thread pool with the Library as state. The caller blocks
 * until every worker's ManualResetEvent is set, then CompileResultSetsFromAllThreads gathers the
 * workers' DataTables. The merged table is sorted through its DefaultView and turned into MosFET
 * objects by ElementBuilder. The controller-based queries query only system libraries; every other
 * library's event starts signalled.
 */
using System;
using System.Collections.Generic;

using JalroBex.ProTools.Elements;

using System.Threading;
using System.Data.SqlClient;
using System.Data;

using System.Diagnostics; // To debug threads and processes
using System.Data.SqlServerCe; // To use the SqlCeCommand class
using System.Configuration; // To load the connection strings

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Plays two roles: an instance built from a LibraryManager or a Library coordinates a query,
    /// while instances of its subclasses act as per-library workers that hold filter values and a
    /// result table.
    /// </summary>
    public class MosFETRepository : IMosFETRepository
    {
        /// <summary>
        /// The libraries a coordinating instance queries; every public method throws when this list
        /// is empty.
        /// </summary>
        List<Library> libList;
        /// <summary>
        /// Result table filled by a worker; the merge step reads the subclasses' resultSet through
        /// casts to the concrete types.
        /// </summary>
        protected DataTable resultSet;

        /// <summary>
        /// Filter values are read by the worker callbacks on pool threads, so they live on each
        /// worker instead of being passed as arguments. Nullable lets an unset filter be told apart
        /// from a real zero or false.
        /// </summary>
        protected Nullable<bool> SQLParameter_IsTypeNFet;
        protected Nullable<decimal> SQLParameter_MinVoltage;
        protected Nullable<decimal> SQLParameter_MaxGateCharge;
        protected Nullable<decimal> SQLParameter_MinForwardCurrent;
        protected Nullable<Int16> SQLParameter_MaxHeight;
        protected Nullable<byte> SQLParameter_MountType;
        protected Nullable<decimal> SQLParameter_BreakDownVoltage;
        protected Nullable<decimal> SQLParameter_GateVoltage;
        protected Nullable<byte> SQLParameter_Position;
        protected Nullable<int> SQLParameter_ChannelNo;
        /// <summary>
        /// The two Guid filters start out null, and ControllerGUID is not among the fields
        /// CleanUpParameters resets.
        /// </summary>
        protected Nullable<Guid> SQLParameter_GUID = null;
        protected Nullable<Guid> SQLParameter_ControllerGUID = null;
        /// <summary>
        /// PartNumber uses String.Empty, not null, as its unset value.
        /// </summary>
        protected String SQLParameter_PartNumber = String.Empty;

        /// <summary>
        /// Parameterless constructor for subclasses; it leaves libList unset.
        /// </summary>
        protected MosFETRepository()
        {
        }

        /// <summary>
        /// Keeps a reference to the manager's list rather than a copy, so the coordinator sees
        /// later changes to that list.
        /// </summary>
        internal MosFETRepository(LibraryManager libraryManager)
        {
            this.libList = libraryManager.libraryList;
        }

        /// <summary>
        /// Coordinator over a single library: the list it builds holds exactly one entry, so each
        /// query runs one worker.
        /// </summary>
        public MosFETRepository(Library library)
        {
            this.libList = new List<Library>();
            this.libList.Add(library);
        }

        /// <summary>
        /// Returns every MosFET row from all libraries, with no filter, sorted by
        /// ElementPartNumber.
        /// </summary>
        public List<MosFET> GetDataMosFETview()
        {
            // Clears the coordinator's own filter fields; the values used by the query are set on
            // the workers, not here.
            this.CleanUpParameters();

            // An empty list would leave nothing to wait for and nothing to merge, so it is
            // rejected up front with a plain Exception.
            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            // Both arrays share the index i with libList, so repositories[i], doneEvents[i] and
            // libList[i] always describe the same library.
            MosFETRepository[] repositories = new MosFETRepository[this.libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[this.libList.Count];

            for (int i = 0; i < this.libList.Count; i++)
            {
                // Starts unsignalled; the worker's callback sets it when its query is done, and
                // the coordinator waits on it.
                doneEvents[i] = new ManualResetEvent(false);
                // The library's flag picks the ADO.NET provider. Any library without the flag is
                // treated as SQL CE.
                if (this.libList[i]._isSQLServerLibrary)
                {
                    repositories[i] = new MosFETRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new MosFETRepositorySQLCe(doneEvents[i]);
                }
                // Resets the new worker's filter fields before any are assigned. Filters must be
                // set before QueueUserWorkItem, since the callback may start running at once.
                repositories[i].CleanUpParameters();
                // The Library is passed as the WaitCallback state object, and the callback
                // receives it as its Object argument.
                ThreadPool.QueueUserWorkItem(new WaitCallback(repositories[i].GetDataMosFETviewWithThreadPoolCallBack),
                    this.libList[i]);
            }

            // WaitHandle.WaitAll with more than one handle throws NotSupportedException on an STA
            // thread. An STA caller therefore waits on each event in turn instead.
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                foreach (var doneEvent in doneEvents)
                {
                    // WaitAny on a one-element array blocks until that single event is set.
                    // Looping over all events ends only once every worker has signalled, so the
                    // total wait equals that of the slowest worker.
                    WaitHandle.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                // On MTA threads one WaitAll call blocks until every event is set.
                WaitHandle.WaitAll(doneEvents);
            }

            {
                DataTable resultSet = null;
                // Runs only after every event is set, so no worker is still writing its resultSet
                // while it is read.
                CompileResultSetsFromAllThreads(ref resultSet, repositories);
                // Null means no worker produced a table, for example every library was skipped or
                // failed. The caller then gets an empty list instead of an exception.
                if (resultSet == null)
                {
                    return new List<MosFET>();
                }

                // The sort applies to the merged table's DefaultView, so rows from different
                // libraries interleave by part number rather than staying grouped by library.
                resultSet.DefaultView.Sort = "ElementPartNumber";

                // Rows are read through the view, so the returned list follows the sort order just
                // set.
                return this.BuildMosfetListFromDataView(resultSet.DefaultView);
            }
        }

        /// <summary>
        /// Same fan-out as GetDataMosFETview; only the GUID filter is set on each worker, and a
        /// matching row may come from any library.
        /// </summary>
        public List<MosFET> GetDataByID(Guid GUID)
        {
            this.CleanUpParameters();

            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            MosFETRepository[] repositories = new MosFETRepository[this.libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[this.libList.Count];

            for (int i = 0; i < this.libList.Count; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);
                if (this.libList[i]._isSQLServerLibrary)
                {
                    repositories[i] = new MosFETRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new MosFETRepositorySQLCe(doneEvents[i]);
                }
                repositories[i].CleanUpParameters();
                // The Guid converts implicitly to Nullable<Guid>, so the worker always sees
                // HasValue as true here.
                repositories[i].SQLParameter_GUID = GUID;
                ThreadPool.QueueUserWorkItem(new WaitCallback(repositories[i].GetDataByIDWithThreadPoolCallBack),
                    this.libList[i]);
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                foreach (var doneEvent in doneEvents)
                {
                    WaitHandle.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                WaitHandle.WaitAll(doneEvents);
            }

            {
                DataTable resultSet = null;
                CompileResultSetsFromAllThreads(ref resultSet, repositories);
                if (resultSet == null)
                {
                    return new List<MosFET>();
                }

                resultSet.DefaultView.Sort = "ElementPartNumber";

                return this.BuildMosfetListFromDataView(resultSet.DefaultView);
            }
        }

        /// <summary>
        /// Looks up the part number in every library. Matches from several libraries are all
        /// returned, so duplicates across libraries are not merged.
        /// </summary>
        public List<MosFET> GetDataByPartNumber(string PartNumber)
        {
            this.CleanUpParameters();

            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            MosFETRepository[] repositories = new MosFETRepository[this.libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[this.libList.Count];

            for (int i = 0; i < this.libList.Count; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);
                if (this.libList[i]._isSQLServerLibrary)
                {
                    repositories[i] = new MosFETRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new MosFETRepositorySQLCe(doneEvents[i]);
                }
                repositories[i].CleanUpParameters();
                // A null argument is stored as null, replacing the empty string that
                // CleanUpParameters set.
                repositories[i].SQLParameter_PartNumber = PartNumber;
                ThreadPool.QueueUserWorkItem(new WaitCallback(repositories[i].GetDataByPartNumberWithThreadPoolCallBack),
                    this.libList[i]);
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                foreach (var doneEvent in doneEvents)
                {
                    WaitHandle.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                WaitHandle.WaitAll(doneEvents);
            }

            {
                DataTable resultSet = null;
                CompileResultSetsFromAllThreads(ref resultSet, repositories);
                if (resultSet == null)
                {
                    return new List<MosFET>();
                }

                resultSet.DefaultView.Sort = "ElementPartNumber";

                return this.BuildMosfetListFromDataView(resultSet.DefaultView);
            }
        }

        /// <summary>
        /// Every filter argument is nullable and is copied unchanged to each worker. A null
        /// argument stays null on the worker, so how an unset filter narrows the search is left to
        /// the worker callbacks.
        /// </summary>
        public List<MosFET> GetDataByTypeAndVoltageAndGateChargeAndForwardCurrentAndHeightAndMount(
            Nullable<bool> IsTypeNFet, Nullable<decimal> MinVoltage, Nullable<decimal> MaxGateCharge,
            Nullable<decimal> MinForwardCurrent, Nullable<Int16> MaxHeight, Nullable<byte> MountType)
        {
            this.CleanUpParameters();

            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            MosFETRepository[] repositories = new MosFETRepository[this.libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[this.libList.Count];

            for (int i = 0; i < this.libList.Count; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);
                if (this.libList[i]._isSQLServerLibrary)
                {
                    repositories[i] = new MosFETRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new MosFETRepositorySQLCe(doneEvents[i]);
                }
                repositories[i].CleanUpParameters();
                // All six filters are assigned on the worker after its reset and before its
                // callback is queued.
                repositories[i].SQLParameter_IsTypeNFet = IsTypeNFet;
                repositories[i].SQLParameter_MinVoltage = MinVoltage;
                repositories[i].SQLParameter_MaxGateCharge = MaxGateCharge;
                repositories[i].SQLParameter_MinForwardCurrent = MinForwardCurrent;
                repositories[i].SQLParameter_MaxHeight = MaxHeight;
                repositories[i].SQLParameter_MountType = MountType;
                ThreadPool.QueueUserWorkItem(new WaitCallback(
                    repositories[i].GetDataByTypeAndVoltageAndGateChargeAndForwardCurrentAndHeightAndMountWithThreadPoolCallBack),
                    this.libList[i]);
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                foreach (var doneEvent in doneEvents)
                {
                    WaitHandle.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                WaitHandle.WaitAll(doneEvents);
            }

            {
                DataTable resultSet = null;
                CompileResultSetsFromAllThreads(ref resultSet, repositories);
                if (resultSet == null)
                {
                    return new List<MosFET>();
                }

                // Sorts first by ManufacturerID, then by ElementPartNumber. For example, rows
                // (2,"B"), (1,"Z"), (1,"A") come out as (1,"A"), (1,"Z"), (2,"B").
                resultSet.DefaultView.Sort = "ManufacturerID,ElementPartNumber";

                return this.BuildMosfetListFromDataView(resultSet.DefaultView);
            }
        }

        /// <summary>
        /// Unfiltered query that uses its own callback and the ManufacturerID, ElementPartNumber
        /// sort.
        /// </summary>
        public List<MosFET> GetDataByUserFriendly()
        {
            this.CleanUpParameters();

            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            MosFETRepository[] repositories = new MosFETRepository[this.libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[this.libList.Count];

            for (int i = 0; i < this.libList.Count; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);
                if (this.libList[i]._isSQLServerLibrary)
                {
                    repositories[i] = new MosFETRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new MosFETRepositorySQLCe(doneEvents[i]);
                }
                repositories[i].CleanUpParameters();
                ThreadPool.QueueUserWorkItem(new WaitCallback(
                    repositories[i].GetDataByUserFriendlyWithThreadPoolCallBack),
                    this.libList[i]);
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                foreach (var doneEvent in doneEvents)
                {
                    WaitHandle.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                WaitHandle.WaitAll(doneEvents);
            }

            {
                DataTable resultSet = null;
                CompileResultSetsFromAllThreads(ref resultSet, repositories);
                if (resultSet == null)
                {
                    return new List<MosFET>();
                }

                // Same two-key sort as the filtered query above.
                resultSet.DefaultView.Sort = "ManufacturerID,ElementPartNumber";

                return this.BuildMosfetListFromDataView(resultSet.DefaultView);
            }
        }

        /// <summary>
        /// Only libraries flagged as system libraries are queried for the controller's internal
        /// MosFETs.
        /// </summary>
        public List<MosFET> GetInternalMosFETsDataByControllerID(Guid ControllerGUID)
        {
            this.CleanUpParameters();

            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            MosFETRepository[] repositories = new MosFETRepository[this.libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[this.libList.Count];

            for (int i = 0; i < this.libList.Count; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);
                // The event just created is replaced here: system libraries get an unsignalled
                // event, all others a signalled one.
                if (this.libList[i]._isSystemLibrary)
                {
                    doneEvents[i] = new ManualResetEvent(false);
                }
                else
                {
                    // Created already signalled because no work item will be queued for this
                    // library, so the wait below passes it at once.
                    doneEvents[i] = new ManualResetEvent(true);
                }

                if (this.libList[i]._isSQLServerLibrary)
                {
                    repositories[i] = new MosFETRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new MosFETRepositorySQLCe(doneEvents[i]);
                }
                repositories[i].CleanUpParameters();
                repositories[i].SQLParameter_ControllerGUID = ControllerGUID;
                // The worker is still created and stored for non-system libraries, because the
                // merge step casts and reads every array entry; only the query itself is skipped.
                if (this.libList[i]._isSystemLibrary)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(
                        repositories[i].GetInternalMosFETsDataByControllerIDWithThreadPoolCallBack),
                        this.libList[i]);
                }
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                foreach (var doneEvent in doneEvents)
                {
                    WaitHandle.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                WaitHandle.WaitAll(doneEvents);
            }

            {
                DataTable resultSet = null;
                CompileResultSetsFromAllThreads(ref resultSet, repositories);
                if (resultSet == null)
                {
                    return new List<MosFET>();
                }

                resultSet.DefaultView.Sort = "ElementPartNumber";

                return this.BuildMosfetListFromDataView(resultSet.DefaultView);
            }
        }

        /// <summary>
        /// Same system-library-only fan-out as above, with the position filter added.
        /// </summary>
        public List<MosFET> GetInternalMosFETsDataByControllerIDAndPosition(Guid ControllerGUID, byte position)
        {
            this.CleanUpParameters();

            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            MosFETRepository[] repositories = new MosFETRepository[this.libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[this.libList.Count];

            for (int i = 0; i < this.libList.Count; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);
                if (this.libList[i]._isSystemLibrary)
                {
                    doneEvents[i] = new ManualResetEvent(false);
                }
                else
                {
                    doneEvents[i] = new ManualResetEvent(true);
                }

                if (this.libList[i]._isSQLServerLibrary)
                {
                    repositories[i] = new MosFETRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new MosFETRepositorySQLCe(doneEvents[i]);
                }
                repositories[i].CleanUpParameters();
                repositories[i].SQLParameter_ControllerGUID = ControllerGUID;
                // The byte argument converts to Nullable<byte>, so Position always has a value for
                // these workers.
                repositories[i].SQLParameter_Position = position;
                if (this.libList[i]._isSystemLibrary)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(
                        repositories[i].GetInternalMosFETsDataByControllerIDAndPositionWithThreadPoolCallBack),
                        this.libList[i]);
                }
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                foreach (var doneEvent in doneEvents)
                {
                    WaitHandle.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                WaitHandle.WaitAll(doneEvents);
            }

            {
                DataTable resultSet = null;
                CompileResultSetsFromAllThreads(ref resultSet, repositories);
                if (resultSet == null)
                {
                    return new List<MosFET>();
                }

                resultSet.DefaultView.Sort = "ElementPartNumber";

                return this.BuildMosfetListFromDataView(resultSet.DefaultView);
            }
        }

        /// <summary>
        /// Narrows the controller query further by channel number; only system libraries run it.
        /// </summary>
        public List<MosFET> GetInternalMosFETsDataByControllerIDAndPositionAndChannel(Guid ControllerGUID, byte position, int channelNo)
        {
            this.CleanUpParameters();

            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            MosFETRepository[] repositories = new MosFETRepository[this.libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[this.libList.Count];

            for (int i = 0; i < this.libList.Count; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);
                if (this.libList[i]._isSystemLibrary)
                {
                    doneEvents[i] = new ManualResetEvent(false);
                }
                else
                {
                    doneEvents[i] = new ManualResetEvent(true);
                }

                if (this.libList[i]._isSQLServerLibrary)
                {
                    repositories[i] = new MosFETRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new MosFETRepositorySQLCe(doneEvents[i]);
                }
                repositories[i].CleanUpParameters();
                repositories[i].SQLParameter_ControllerGUID = ControllerGUID;
                repositories[i].SQLParameter_Position = position;
                // ChannelNo, Position and ControllerGUID are all set before the conditional
                // queueing below.
                repositories[i].SQLParameter_ChannelNo = channelNo;
                if (this.libList[i]._isSystemLibrary)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(
                        repositories[i].GetInternalMosFETsDataByControllerIDAndPositionAndChannelWithThreadPoolCallBack),
                        this.libList[i]);
                }
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                foreach (var doneEvent in doneEvents)
                {
                    WaitHandle.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                WaitHandle.WaitAll(doneEvents);
            }

            {
                DataTable resultSet = null;
                CompileResultSetsFromAllThreads(ref resultSet, repositories);
                if (resultSet == null)
                {
                    return new List<MosFET>();
                }

                resultSet.DefaultView.Sort = "ElementPartNumber";

                return this.BuildMosfetListFromDataView(resultSet.DefaultView);
            }
        }

        /// <summary>
        /// Both voltages are required decimals, so each worker always receives values for both
        /// filters.
        /// </summary>
        public List<MosFET> GetDataByRecommendedMosfets(decimal breakDownVoltage, decimal gateVoltage)
        {
            this.CleanUpParameters();

            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            MosFETRepository[] repositories = new MosFETRepository[this.libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[this.libList.Count];

            for (int i = 0; i < this.libList.Count; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);
                if (this.libList[i]._isSQLServerLibrary)
                {
                    repositories[i] = new MosFETRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new MosFETRepositorySQLCe(doneEvents[i]);
                }
                repositories[i].CleanUpParameters();
                // Only these two filters are set; the other filters keep the values
                // CleanUpParameters gave them.
                repositories[i].SQLParameter_BreakDownVoltage = breakDownVoltage;
                repositories[i].SQLParameter_GateVoltage = gateVoltage;
                ThreadPool.QueueUserWorkItem(new WaitCallback(
                    repositories[i].GetDataByRecommendedMosfetsWithThreadPoolCallBack),
                    this.libList[i]);
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                foreach (var doneEvent in doneEvents)
                {
                    WaitHandle.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                WaitHandle.WaitAll(doneEvents);
            }

            {
                DataTable resultSet = null;
                CompileResultSetsFromAllThreads(ref resultSet, repositories);
                if (resultSet == null)
                {
                    return new List<MosFET>();
                }

                resultSet.DefaultView.Sort = "ElementPartNumber";

                return this.BuildMosfetListFromDataView(resultSet.DefaultView);
            }
        }

        #region Base callbacks
        /// <summary>
        /// Default bodies that the public methods reach through virtual dispatch on each worker.
        /// The concrete subclass chosen per library supplies the query. DebuggerNonUserCode makes
        /// the debugger treat these bodies as non-user code.
        /// </summary>
        [DebuggerNonUserCode()]
        internal virtual void GetDataByRecommendedMosfetsWithThreadPoolCallBack(Object library)
        {
            // Reached only if a worker type lacks an override for this query.
            throw (new NotSupportedException());
        }
        [DebuggerNonUserCode()]
        internal virtual void GetDataMosFETviewWithThreadPoolCallBack(Object library)
        {
            throw (new NotSupportedException());
        }

        [DebuggerNonUserCode()]
        internal virtual void GetDataByIDWithThreadPoolCallBack(Object library)
        {
            throw (new NotSupportedException());
        }

        [DebuggerNonUserCode()]
        internal virtual void GetDataByPartNumberWithThreadPoolCallBack(Object library)
        {
            throw (new NotSupportedException());
        }

        [DebuggerNonUserCode()]
        internal virtual void GetDataByTypeAndVoltageAndGateChargeAndForwardCurrentAndHeightAndMountWithThreadPoolCallBack(Object library)
        {
            throw (new NotSupportedException());
        }

        [DebuggerNonUserCode()]
        internal virtual void GetDataByUserFriendlyWithThreadPoolCallBack(Object library)
        {
            throw (new NotSupportedException());
        }

        [DebuggerNonUserCode()]
        internal virtual void GetInternalMosFETsDataByControllerIDAndPositionWithThreadPoolCallBack(Object library)
        {
            throw (new NotSupportedException());
        }

        [DebuggerNonUserCode()]
        internal virtual void GetInternalMosFETsDataByControllerIDAndPositionAndChannelWithThreadPoolCallBack(Object library)
        {
            throw (new NotSupportedException());
        }

        [DebuggerNonUserCode()]
        internal virtual void GetInternalMosFETsDataByControllerIDWithThreadPoolCallBack(Object library)
        {
            throw (new NotSupportedException());
        }
        #endregion

        /// <summary>
        /// Restores the unset state of the filter fields: nulls, plus String.Empty for the part
        /// number.
        /// </summary>
        private void CleanUpParameters()
        {
            this.SQLParameter_GUID = null;
            this.SQLParameter_PartNumber = String.Empty;
            this.SQLParameter_IsTypeNFet = null;
            this.SQLParameter_MinVoltage = null;
            this.SQLParameter_MaxGateCharge = null;
            this.SQLParameter_MinForwardCurrent = null;
            this.SQLParameter_MaxHeight = null;
            this.SQLParameter_MountType = null;
            this.SQLParameter_BreakDownVoltage = null;
            this.SQLParameter_GateVoltage = null;
            this.SQLParameter_Position = null;
            this.SQLParameter_ChannelNo = null;
        }

        /// <summary>
        /// Makes one MosFET per row of the view, in view order; an empty view yields an empty list.
        /// </summary>
        private List<MosFET> BuildMosfetListFromDataView(DataView dv)
        {
            var numOfRows = dv.Count;
            List<MosFET> list = new List<MosFET>();
            MosFET mosFET;
            // One builder is reused for every row; each row fills a new MosFET instance.
            ElementBuilder elementBuilder = new ElementBuilder();

            for (int i = 0; i < numOfRows; i++)
            {
                mosFET = new MosFET();
                // Indexing the DataView returns a DataRowView in sort order, not the table's
                // insertion order.
                elementBuilder.BuildMosfetFromDataRowView(dv[i], mosFET);
                list.Add(mosFET);
            }

            return list;
        }

        /// <summary>
        /// Merges the workers' tables into finalResultSet, skipping any null table. With library A
        /// giving 3 rows, B null and C 2 rows, the result is A's own table with C's 2 rows
        /// appended, 5 rows in all.
        /// </summary>
        private void CompileResultSetsFromAllThreads(ref DataTable finalResultSet, MosFETRepository[] repositories)
        {
            for (int i = 0; i < repositories.Length; i++)
            {
                DataTable resultSet = null;

                // The resultSet is read through the concrete worker type, so the cast matches the
                // type chosen when the workers were built.
                if (repositories[i] is MosFETRepositorySQLServer)
                {
                    resultSet = ((MosFETRepositorySQLServer)repositories[i]).resultSet;
                }
                else
                {
                    // Any worker that is not the SQL Server type is cast to the SQL CE type.
                    resultSet = ((MosFETRepositorySQLCe)repositories[i]).resultSet;
                }

                // A null table, from a skipped or failed worker, adds nothing.
                if (resultSet != null)
                {
                    if (finalResultSet == null)
                    {
                        // The first non-null table is adopted itself rather than copied; later
                        // rows are added into it, and its columns define the merged schema.
                        finalResultSet = resultSet;
                    }
                    else
                    {
                        // Rows are copied value by value, since a DataRow that belongs to one
                        // DataTable cannot be added to another.
                        for (int r = 0; r < resultSet.Rows.Count; r++)
                        {
                            var newRow = finalResultSet.NewRow();
                            for (int c = 0; c < resultSet.Columns.Count; c++)
                            {
                                string columnName = resultSet.Columns[c].ColumnName;
                                // Columns are matched by name. Every column of a later table must
                                // exist in the first table, or the DataRow indexer throws an
                                // ArgumentException.
                                newRow[columnName] = resultSet.Rows[r][columnName];
                            }
                            finalResultSet.Rows.Add(newRow);
                        }
                    }
                }
            }
        }
    }
}
