/*
 * Runs one element query against every loaded library in parallel and merges the answers into one
 * sorted list of Element objects. Each public query builds a fresh worker per library,
 * ElementRepositorySQLServer or ElementRepositorySQLCe chosen by the library's _isSQLServerLibrary
 * flag, hands it the query value, and queues its callback on the thread pool with the library as
 * state. The caller blocks until every ManualResetEvent is set. CompileResultSetsFromAllThreads
 * then folds each worker's resultSet into one DataTable, which is sorted by ElementPartNumber and
 * turned into Elements. The four Guid properties keep the GUID of one fixed element type in the
 * process-wide HttpRuntime cache.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using JalroBex.ProTools.Elements;
using JalroBex.ProTools.PartsLibrary.Provider;
using JalroBex.ProTools.PartsLibrary;
using JalroBex.ProTools.PartsLibrary.Properties;
using System.Web.Caching;
using System.Data.SqlServerCe;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    public partial class ElementRepository : IElementRepository
    {
        /// <summary>
        /// Libraries searched by every query, one worker per entry; an empty list makes each query
        /// throw before any work is queued.
        /// </summary>
        List<Library> libList;

        /// <summary>
        /// Query values read by the per-library worker instances; on the instance that fans a query
        /// out they are only reset, since each worker is a separate object holding its own values.
        /// </summary>
        protected Nullable<Guid> SQLParameter_GUID;
        protected String SQLParameter_PartNumber;
        protected Nullable<Int32> SQLParameter_ElementTypeID;
        
        /// <summary>
        /// Restricts every query to the single given library.
        /// </summary>
        public ElementRepository(Library library)
        {
            libList = new List<Library>();
            libList.Add(library);
        }

        /// <summary>
        /// Searches whatever libraries the manager holds in libraryList.
        /// </summary>
        public ElementRepository(LibraryManager libraryManager)
        {
            libList = libraryManager.libraryList;
        }

        /// <summary>
        /// Leaves libList unset; instances built this way act as per-library workers, which receive
        /// their library through the thread-pool state rather than through libList.
        /// </summary>
        protected ElementRepository()
        {
        }

        /// <summary>
        /// Matches on part number in every library.
        /// </summary>
        public List<Element> GetDataByPartNumber(String PartNumber)
        {
            CleanUpParameters();

            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            // One worker and one unsignalled event per library at the same index, so slot x of
            // repositories always belongs to libList[x].
            ElementRepository[] repositories = new ElementRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int x = 0; x < libList.Count; x++)
            {
                doneEvents[x] = new ManualResetEvent(false);
                // SQL Server libraries get the SQL Server worker and every other library gets the
                // SQL CE one.
                if (libList[x]._isSQLServerLibrary)
                { repositories[x] = new ElementRepositorySQLServer(doneEvents[x]); }
                else
                { repositories[x] = new ElementRepositorySQLCe(doneEvents[x]); }
                // Clearing first means only the part number is set on this worker; the GUID and
                // type ID stay null.
                repositories[x].CleanUpParameters();
                repositories[x].SQLParameter_PartNumber = PartNumber;
                // The library travels as the callback state, which is how the worker knows what to
                // query; the wait below blocks until this worker's event is set.
                ThreadPool.QueueUserWorkItem(repositories[x].GetDataByPartNumberWithThreadPoolCallBack, libList[x]);
            }
            // Wait for all threads in our list to complete.
            if (Thread.CurrentThread.ApartmentState == ApartmentState.STA) // only when we are not in an STA apartment
                foreach (ManualResetEvent one in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { one });
            else WaitHandle.WaitAll(doneEvents);
            
            // all threads will have updated their resultset object.
            DataTable tmp = null;
            // STA threads wait on one handle at a time because WaitHandle.WaitAll does not accept
            // several handles on an STA thread; either way every event is set before resultSet is
            // read here.
            CompileResultSetsFromAllThreads(ref tmp, repositories);
            // Null only when every worker's resultSet was null; callers then get an empty list
            // rather than null.
            if(tmp == null) {return new List<Element>();}
            // Sorting the default view orders the merged rows from all libraries together, so part
            // numbers from different libraries interleave by value.
            tmp.DefaultView.Sort="ElementPartNumber";
            return BuildElementListFromDataView(tmp.DefaultView);
            
        }

        /// <summary>
        /// Same fan-out as GetDataByPartNumber, keyed on one element GUID; the merge does not
        /// remove duplicates, so a GUID found in two libraries yields two Elements.
        /// </summary>
        public List<Element> GetData(Guid GUID)
        {
            CleanUpParameters();

            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            ElementRepository[] repositories = new ElementRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int x = 0; x < libList.Count; x++)
            {
                doneEvents[x] = new ManualResetEvent(false);
                if (libList[x]._isSQLServerLibrary)
                { repositories[x] = new ElementRepositorySQLServer(doneEvents[x]);}
                else
                { repositories[x] = new ElementRepositorySQLCe(doneEvents[x]); }
                repositories[x].CleanUpParameters(); 
                repositories[x].SQLParameter_GUID = GUID;
                ThreadPool.QueueUserWorkItem(repositories[x].GetDataWithThreadPoolCallBack, libList[x]);
            }
            // Wait for all threads in our list to complete.
            if (Thread.CurrentThread.ApartmentState == ApartmentState.STA) // only when we are not in an STA apartment
                foreach (ManualResetEvent one in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { one });
            else WaitHandle.WaitAll(doneEvents);
            
            // all threads will have updated their resultset object.
            DataTable tmp = null;
            CompileResultSetsFromAllThreads(ref tmp, repositories);
            if(tmp == null) {return new List<Element>();}
            tmp.DefaultView.Sort="ElementPartNumber";
            return BuildElementListFromDataView(tmp.DefaultView);
            
        }

        /// <summary>
        /// Returns every element of every library; no query value is set on the workers.
        /// </summary>
        public List<Element> GetData()
        {
            CleanUpParameters();

            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            ElementRepository[] repositories = new ElementRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int x = 0; x < libList.Count; x++)
            {
                doneEvents[x] = new ManualResetEvent(false);
                if (libList[x]._isSQLServerLibrary)
                { repositories[x] = new ElementRepositorySQLServer(doneEvents[x]);}
                else
                { repositories[x] = new ElementRepositorySQLCe(doneEvents[x]);}
                repositories[x].CleanUpParameters(); 
                ThreadPool.QueueUserWorkItem(repositories[x].GetDataAllWithThreadPoolCallBack, libList[x]);
            }
            // Wait for all threads in our list to complete.
            if (Thread.CurrentThread.ApartmentState == ApartmentState.STA) // only when we are not in an STA apartment
                foreach (ManualResetEvent one in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { one });
            else WaitHandle.WaitAll(doneEvents);
            
            // all threads will have updated their resultset object.
            DataTable tmp = null;
            CompileResultSetsFromAllThreads(ref tmp, repositories);
            if(tmp == null) {return new List<Element>();}
            tmp.DefaultView.Sort="ElementPartNumber";
            return BuildElementListFromDataView(tmp.DefaultView);
        }

        /// <summary>
        /// Filters by element type ID; the Guid properties below use this to find their single
        /// element.
        /// </summary>
        public List<Element> GetDataByElementType(Int32 ElementTypeID)
        {
            CleanUpParameters();

            if (libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            ElementRepository[] repositories = new ElementRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int x = 0; x < libList.Count; x++)
            {
                doneEvents[x] = new ManualResetEvent(false);
                if (libList[x]._isSQLServerLibrary)
                { repositories[x] = new ElementRepositorySQLServer(doneEvents[x]);}
                else
                { repositories[x] = new ElementRepositorySQLCe(doneEvents[x]); }
                repositories[x].CleanUpParameters(); 
                repositories[x].SQLParameter_ElementTypeID=ElementTypeID;
                ThreadPool.QueueUserWorkItem(repositories[x].GetDataByElementTypeWithThreadPoolCallBack, libList[x]);
            }
            // Wait for all threads in our list to complete.
            if (Thread.CurrentThread.ApartmentState == ApartmentState.STA) // only when we are not in an STA apartment
                foreach (ManualResetEvent one in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { one });
            else WaitHandle.WaitAll(doneEvents);
            
            // all threads will have updated their resultset object.
            DataTable tmp = null;
            CompileResultSetsFromAllThreads(ref tmp, repositories);
            if(tmp == null) {return new List<Element>();}
            tmp.DefaultView.Sort="ElementPartNumber";
            return BuildElementListFromDataView(tmp.DefaultView);
        }
        
        /// <summary>
        /// The part number is reset to an empty string while the GUID and type ID become null.
        /// </summary>
        private void CleanUpParameters()
        {
            SQLParameter_GUID = null;
            SQLParameter_PartNumber = String.Empty;
            SQLParameter_ElementTypeID = null;
        }

        /// <summary>
        /// Merges by appending into the first non-null table: that table object itself becomes the
        /// result and later tables' rows are copied into it. For example, with results null, 2 rows
        /// and 3 rows, the second library's table is returned holding 5 rows.
        /// </summary>
        private void CompileResultSetsFromAllThreads(ref DataTable finalResultSet, ElementRepository[] repositories)
        {
            for (int x = 0; x < repositories.Length; x++)
            {
                DataTable resultSet = null;
                if (repositories[x] is ElementRepositorySQLServer)
                {resultSet = ((ElementRepositorySQLServer)repositories[x]).resultSet;}
                else
                {resultSet = ((ElementRepositorySQLCe)repositories[x]).resultSet;}
                
                if (resultSet != null)
                {
                    if (finalResultSet == null)
                    {
                        finalResultSet = resultSet;
                    }
                    else
                    {
                        // Each row is copied cell by cell by column name, so columns are matched
                        // by name rather than position; a column that the first table lacks makes
                        // the assignment throw.
                        for (int y = 0; y < resultSet.Rows.Count; y++)
                        {
                            DataRow row = finalResultSet.NewRow();

                            for (int z = 0; z < resultSet.Columns.Count; z++)
                            {
                                String columnName = resultSet.Columns[z].ColumnName;
                                row[columnName] = resultSet.Rows[y][columnName];
                            }
                            finalResultSet.Rows.Add(row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the view in its sorted order and builds one new Element per row through
        /// ElementBuilder; an empty view yields an empty list.
        /// </summary>
        private List<Element> BuildElementListFromDataView(DataView dv)
        {
            Int32 count = dv.Count;
            List<Element> records = new List<Element>();
            Element record;
            ElementBuilder elemBuilder = new ElementBuilder();

            for (Int32 x = 0; x < count; x++)
            {
                record = new Element();
                elemBuilder.BuildElementFromDataRowView(dv[x], record);
                records.Add(record);
            }
            return records;
        }
		/// <summary>
		/// Finds the GUID of the single element of type EmptyResistorTypeID once and keeps it in
		/// the application-wide HttpRuntime cache under a fixed key, so every user shares it until
		/// the cache drops the item.
		/// </summary>
		public Guid EmptyResistor
		{
			get
			{
				string key = "EMPTYRESISTOR";
				if (System.Web.HttpRuntime.Cache[key] != null)
					return (Guid)System.Web.HttpRuntime.Cache[key];
				else
				{
                    // The lookup goes through LibraryManager.Instance's repository, not this
                    // instance's libList, so the result does not depend on which libraries this
                    // repository was built with.
                    LibraryManager lm = LibraryManager.Instance;
                    List<Element> records = lm.ElementRepository.GetDataByElementType(ElementRepository.EmptyResistorTypeID);
					// Any count other than exactly one throws with the count in the message, and
					// nothing is cached in that case, so the next call queries again.
					if (records.Count != 1)
						throw new Exception(" There are " + records.Count.ToString() + " EmptyResistors in the Respository");
					System.Web.HttpRuntime.Cache.Insert(key, records[0].GUID);
					return records[0].GUID;
				}
			}
		}
		/// <summary>
		/// Same lookup and caching as EmptyResistor, for EmptyCapacitorTypeID under its own key.
		/// </summary>
		public Guid EmptyCapacitor
		{
			get
			{
				string key = "EMPTYCAPACITOR";
				if (System.Web.HttpRuntime.Cache[key] != null)
					return (Guid)System.Web.HttpRuntime.Cache[key];
				else
				{
                    LibraryManager lm = LibraryManager.Instance;
                    List<Element> records = lm.ElementRepository.GetDataByElementType(ElementRepository.EmptyCapacitorTypeID);
					if (records.Count != 1)
						throw new Exception(" There are " + records.Count.ToString() + " EmptyResistors in the Respository");
					System.Web.HttpRuntime.Cache.Insert(key, records[0].GUID);
					return records[0].GUID;
				}
			}
		}

		/// <summary>
		/// Same lookup and caching as EmptyResistor, for OptionalLineTypeID under its own key.
		/// </summary>
		public Guid OptionalLine
		{
			get
			{
				string key = "OPTIONALLINE";
				if (System.Web.HttpRuntime.Cache[key] != null)
					return (Guid)System.Web.HttpRuntime.Cache[key];
				else
				{
                    LibraryManager lm = LibraryManager.Instance;
                    List<Element> records = lm.ElementRepository.GetDataByElementType(ElementRepository.OptionalLineTypeID);
					if (records.Count != 1)
						throw new Exception(" There are " + records.Count.ToString() + " EmptyResistors in the Respository");
					System.Web.HttpRuntime.Cache.Insert(key, records[0].GUID);
					return records[0].GUID;
				}
			}
		}
		/// <summary>
		/// Same lookup and caching as EmptyResistor, for OpenResistorTypeID under its own key.
		/// </summary>
		public Guid OpenResistor
		{
			get
			{
				string key = "OPENRESISTOR";
				if (System.Web.HttpRuntime.Cache[key] != null)
					return (Guid)System.Web.HttpRuntime.Cache[key];
				else
				{
                    LibraryManager lm = LibraryManager.Instance;
                    List<Element> records = lm.ElementRepository.GetDataByElementType(ElementRepository.OpenResistorTypeID);
					if (records.Count != 1)
						throw new Exception(" There are " + records.Count.ToString() + " OpenResistors in the Respository");
					System.Web.HttpRuntime.Cache.Insert(key, records[0].GUID);
					return records[0].GUID;
				}
			}
		}

        /// <summary>
        /// Element type IDs that the four Guid properties above pass to GetDataByElementType.
        /// </summary>
        static int EmptyResistorTypeID = 3;
        static int EmptyCapacitorTypeID = 12;
        static int OptionalLineTypeID = 13;
        static int OpenResistorTypeID = 18;
    }
}
