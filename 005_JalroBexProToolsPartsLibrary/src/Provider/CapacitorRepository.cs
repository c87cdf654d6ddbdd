using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Threading;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Fans each query out to one worker repository per loaded library, queued on the thread pool,
    /// then merges the per-library tables into one list sorted by part number. The base class only
    /// coordinates, and its callbacks throw, so the work always runs in a SQL Server or SQL Compact
    /// subclass.
    /// </summary>
    public class CapacitorRepository : ICapacitorRepository
    {
        #region Variables
        /// <summary>
        /// Shared with the LibraryManager and not copied, so libraries added to or removed from
        /// that list change what later queries search.
        /// </summary>
        private List<Library> libList;
        /// <summary>
        /// These filters are set on each worker repository before its work item is queued. A null
        /// value, or an empty part number, is sent to the database as DBNull.
        /// </summary>
        protected decimal? SQLParameter_MaxValue;
        protected decimal? SQLParameter_MinValue;
        protected byte? SQLParameter_TypeID;
        protected decimal? SQLParameter_VoltageRating;
        protected decimal? SQLParameter_ACCurrentRating;
        protected decimal? SQLParameter_MinESR;
        protected decimal? SQLParameter_MaxESR;
        protected byte? SQLParameter_Tolerance;
        protected short? SQLParameter_MaxHeight;
        protected byte? SQLParameter_RegionID;
        protected Guid? SQLParameter_GUID = null;
        protected string SQLParameter_PartNumber = string.Empty;
        #endregion

        #region Constructors
        /// <summary>
        /// Used by the SQL Server and SQL Compact subclasses. It leaves libList null, so those
        /// workers must never run the public Get methods themselves.
        /// </summary>
        protected CapacitorRepository() { }

        /// <summary>
        /// Constructor that takes a LibraryManager as an input.
        /// </summary>
        /// <param name="libraryManager"></param>
        public CapacitorRepository(LibraryManager libraryManager)
        {
            // Use the libraryList property only.
            this.libList = libraryManager.libraryList;
        }

        /// <summary>
        /// Constructor that takes a Library as an input.
        /// </summary>
        /// <param name="library"></param>
        public CapacitorRepository(Library library)
        {
            // A one-item list lets the single-library case go through the same fan-out and merge
            // code as the multi-library case.
            this.libList = new List<Library>();

            // Add the single Library that was passed in to the libraryList.
            // Use the libraryList property only.
            this.libList.Add(library);
        }
        #endregion

        #region GetData
        /// <summary>
        /// Returns all Capacitors, in all libraries that are loaded into the application.
        /// </summary>
        /// <returns>If there are no results, it returns an empty list.</returns>
        public List<JalroBex.ProTools.Elements.Capacitor> GetData()
        {
            // Clean up parameters.
            CleanUpParameters();

            // An empty list is an error and not an empty result. With no libraries there would be
            // no done events, and nothing to wait on.
            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }
            
            // repositories[i] and doneEvents[i] belong to the same library. The merge depends on
            // this index pairing and on the arrays being fully filled.
            CapacitorRepository[] repositories = new CapacitorRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            int i = 0;
            foreach (Library library in this.libList)
            {
                doneEvents[i] = new ManualResetEvent(false);
                // The flag picks the provider subclass. Any library that is not SQL Server is
                // treated as SQL Compact.
                if (library._isSQLServerLibrary)
                {
                    repositories[i] = new CapacitorRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new CapacitorRepositorySQLCe(doneEvents[i]);
                }

                // Clean up parameters.
                repositories[i].CleanUpParameters();

                // The library goes in as the state object, so each worker knows which connection
                // to use. If a callback throws before calling Set, its event never signals and the
                // wait below blocks forever.
                ThreadPool.QueueUserWorkItem(repositories[i].GetDataWithThreadPoolCallBack, library);
                i++;
            }

            // WaitAll with several handles is not supported on an STA thread. Waiting on one
            // handle at a time gives the same "all done" result there.
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                // We are in single-threaded apartment space.
                // Wait for the ThreadPool work items to complete.
                foreach (ManualResetEvent doneEvent in doneEvents)
                {
                    // WaitAny on a one-element array blocks until that single event is set.
                    // Looping over all events therefore waits for every worker, in order.
                    ManualResetEvent.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                // On an MTA thread, one call waits for every worker. WaitAll has a limit of 64
                // handles, so more than 64 libraries would fail here.
                ManualResetEvent.WaitAll(doneEvents);
            }

            // Each of the repositories has its own result set data.
            // Within each of their result sets, add the data to a final
            // result set that will be what we build the list of Capacitors off of.
            DataTable finalResultSet = null;
            // Runs only after every worker has signalled, so reading each worker's resultSet
            // without locks depends on the wait above.
            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);
            // Null only when no library was in the connected state. Disconnected libraries are
            // skipped silently instead of raising an error.
            if (finalResultSet == null)
            {
                return new List<JalroBex.ProTools.Elements.Capacitor>();
            }

            // Sort the library records by PartNumber.
            finalResultSet.DefaultView.Sort = "ElementPartNumber";

            // Based on the data in our result set, build out a list of capacitors to return.
            // The list is built from the sorted DefaultView, not the table rows, so the order is
            // by ElementPartNumber whichever library a row came from.
            return BuildCapacitorListFromDataView(finalResultSet.DefaultView);
        }

        /// <summary>
        /// Returns Capacitors filtered by their GUID, from all libraries 
        /// that are loaded into the application.
        /// </summary>
        /// <param name="GUID"></param>
        /// <returns>If no results, it returns an empty list.</returns>
        public List<JalroBex.ProTools.Elements.Capacitor> GetDataByID(Guid GUID)
        {
            // Clean up parameters.
            CleanUpParameters();

            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            CapacitorRepository[] repositories = new CapacitorRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            int i = 0;
            foreach (Library library in this.libList)
            {
                doneEvents[i] = new ManualResetEvent(false);
                if (library._isSQLServerLibrary)
                {
                    repositories[i] = new CapacitorRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new CapacitorRepositorySQLCe(doneEvents[i]);
                }

                // Clean up parameters.
                repositories[i].CleanUpParameters();

                // Pass in the SQL Parameters,
                // bypassing the repository's object serach engine parameters object.
                repositories[i].SQLParameter_GUID = GUID;

                // Workers read SQLParameter_GUID from their own instance, so the filter must be
                // assigned before queueing. Setting it afterwards would race the callback.
                ThreadPool.QueueUserWorkItem(repositories[i].GetDataByIDWithThreadPoolCallBack, library);
                i++;
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                // We are in single-threaded apartment space.
                // Wait for the ThreadPool work items to complete.
                foreach (ManualResetEvent doneEvent in doneEvents)
                {
                    ManualResetEvent.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                ManualResetEvent.WaitAll(doneEvents);
            }

            // Each of the repositories has its own result set data.
            // Within each of their result sets, add the data to a final
            // result set that will be what we build the list of Capacitors off of.
            DataTable finalResultSet = null;
            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);
            if (finalResultSet == null)
            {
                return new List<JalroBex.ProTools.Elements.Capacitor>();
            }
        
            // Sort the library records by PartNumber.
            finalResultSet.DefaultView.Sort = "ElementPartNumber";

            // Based on the data in our result set, build out a list of capacitors to return.
            return BuildCapacitorListFromDataView(finalResultSet.DefaultView);
        }

        /// <summary>
        /// Returns Capacitors filtered by their PartNumber, from all libraries 
        /// that are loaded into the application.
        /// </summary>
        /// <param name="partNumber">The part number of the capacitor.</param>
        /// <returns>If no results, it returns an empty list.</returns>
        public List<JalroBex.ProTools.Elements.Capacitor> GetDataByPartNumber(string partNumber)
        {
            // Clean up parameters.
            CleanUpParameters();

            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            CapacitorRepository[] repositories = new CapacitorRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            int i = 0;
            foreach (Library library in this.libList)
            {
                doneEvents[i] = new ManualResetEvent(false);
                if (library._isSQLServerLibrary)
                {
                    repositories[i] = new CapacitorRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new CapacitorRepositorySQLCe(doneEvents[i]);
                }

                // Clean up parameters.
                repositories[i].CleanUpParameters();

                // Pass in the SQL Parameters,
                // bypassing the repository's object serach engine parameters object.
                repositories[i].SQLParameter_PartNumber = partNumber;

                // An empty partNumber is sent as DBNull by the SQL Server worker, and the same
                // happens for null through the empty check there.
                ThreadPool.QueueUserWorkItem(repositories[i].GetDataByPartNumberWithThreadPoolCallBack, library);
                i++;
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                // We are in single-threaded apartment space.
                // Wait for the ThreadPool work items to complete.
                foreach (ManualResetEvent doneEvent in doneEvents)
                {
                    ManualResetEvent.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                ManualResetEvent.WaitAll(doneEvents);
            }

            // Each of the repositories has its own result set data.
            // Within each of their result sets, add the data to a final
            // result set that will be what we build the list of Capacitors off of.
            DataTable finalResultSet = null;
            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);
            if (finalResultSet == null)
            {
                return new List<JalroBex.ProTools.Elements.Capacitor>();
            }
        
            // Sort the library records by PartNumber.
            finalResultSet.DefaultView.Sort = "ElementPartNumber";

            // Based on the data in our result set, build out a list of capacitors to return.
            return BuildCapacitorListFromDataView(finalResultSet.DefaultView);
        }

        /// <summary>
        /// Predefined filter ranges for user friendly values that are 
        /// close to the capacitor voltage rating property.
        /// </summary>
        /// <param name="capVoltageRating">The capacitor voltage rating.</param>
        /// <returns>If no results, it returns an empty list.</returns>
        public List<JalroBex.ProTools.Elements.Capacitor> GetDataByRecommendedCapacitors(decimal? capVoltageRating)
        {
            // Unlike the three methods above, this one does not reset its own parameters first.
            // Only the workers' parameters are cleared.
            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            CapacitorRepository[] repositories = new CapacitorRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            int i = 0;
            foreach (Library library in this.libList)
            {
                doneEvents[i] = new ManualResetEvent(false);
                if (library._isSQLServerLibrary)
                {
                    repositories[i] = new CapacitorRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new CapacitorRepositorySQLCe(doneEvents[i]);
                }

                // Clean up parameters.
                repositories[i].CleanUpParameters();

                // Pass in the SQL Parameters,
                // bypassing the repository's object serach engine parameters object.
                repositories[i].SQLParameter_VoltageRating = capVoltageRating;

                // A null capVoltageRating is passed through, and each worker sends it as DBNull.
                ThreadPool.QueueUserWorkItem(repositories[i].GetDataByRecommendedCapacitorsWithThreadPoolCallBack, library);
                i++;
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                // We are in single-threaded apartment space.
                // Wait for the ThreadPool work items to complete.
                foreach (ManualResetEvent doneEvent in doneEvents)
                {
                    ManualResetEvent.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                ManualResetEvent.WaitAll(doneEvents);
            }

            // Each of the repositories has its own result set data.
            // Within each of their result sets, add the data to a final
            // result set that will be what we build the list of Capacitors off of.
            DataTable finalResultSet = null;
            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);
            if (finalResultSet == null)
            {
                return new List<JalroBex.ProTools.Elements.Capacitor>();
            }
        
            // Sort the library records by PartNumber.
            finalResultSet.DefaultView.Sort = "ElementPartNumber";

            // Based on the data in our result set, build out a list of capacitors to return.
            return BuildCapacitorListFromDataView(finalResultSet.DefaultView);
        }

        /// <summary>
        /// Filter's by the parameters that the object search engine uses.
        /// </summary>
        /// <param name="MaxValue"></param>
        /// <param name="MinValue"></param>
        /// <param name="TypeID"></param>
        /// <param name="VoltageRating"></param>
        /// <param name="ACCurrentRating"></param>
        /// <param name="MinESR"></param>
        /// <param name="MaxESR"></param>
        /// <param name="Tolerance"></param>
        /// <param name="MaxHeight"></param>
        /// <param name="RegionID"></param>
        /// <returns></returns>
        public List<JalroBex.ProTools.Elements.Capacitor> GetDataBySelectCapacitorOutput(decimal? MaxValue, decimal? MinValue, byte? TypeID, decimal? VoltageRating, decimal? ACCurrentRating, decimal? MinESR, decimal? MaxESR, byte? Tolerance, short? MaxHeight, byte? RegionID)
        {
            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            CapacitorRepository[] repositories = new CapacitorRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            int i = 0;
            foreach (Library library in this.libList)
            {
                doneEvents[i] = new ManualResetEvent(false);
                if (library._isSQLServerLibrary)
                {
                    repositories[i] = new CapacitorRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new CapacitorRepositorySQLCe(doneEvents[i]);
                }

                // Clean up parameters.
                repositories[i].CleanUpParameters();

                // Pass in the SQL Parameters,
                // bypassing the repository's object serach engine parameters object.
                repositories[i].SQLParameter_MaxValue = MaxValue;
                repositories[i].SQLParameter_MinValue = MinValue;
                repositories[i].SQLParameter_TypeID = TypeID;
                repositories[i].SQLParameter_VoltageRating = VoltageRating;
                repositories[i].SQLParameter_ACCurrentRating = ACCurrentRating;
                repositories[i].SQLParameter_MinESR = MinESR;
                repositories[i].SQLParameter_MaxESR = MaxESR;
                repositories[i].SQLParameter_Tolerance = Tolerance;
                repositories[i].SQLParameter_MaxHeight = MaxHeight;
                repositories[i].SQLParameter_RegionID = RegionID;

                // All ten filters are copied onto each worker before queueing, because a worker
                // sees only its own instance fields.
                ThreadPool.QueueUserWorkItem(repositories[i].GetDataBySelectCapacitorOutputWithThreadPoolCallBack, library);
                i++;
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                // We are in single-threaded apartment space.
                // Wait for the ThreadPool work items to complete.
                foreach (ManualResetEvent doneEvent in doneEvents)
                {
                    ManualResetEvent.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                ManualResetEvent.WaitAll(doneEvents);
            }

            // Each of the repositories has its own result set data.
            // Within each of their result sets, add the data to a final
            // result set that will be what we build the list of Capacitors off of.
            DataTable finalResultSet = null;
            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);
            if (finalResultSet == null)
            {
                return new List<JalroBex.ProTools.Elements.Capacitor>();
            }
        
            // Sort the library records by PartNumber.
            finalResultSet.DefaultView.Sort = "ElementPartNumber";

            // Based on the data in our result set, build out a list of capacitors to return.
            return BuildCapacitorListFromDataView(finalResultSet.DefaultView);
        }

        /// <summary>
        /// Returns all Capacitors with user friendly values.
        /// </summary>
        /// <returns>If no results, it returns an empty list.</returns>
        public List<JalroBex.ProTools.Elements.Capacitor> GetDataUserFriendlyValues()
        {
            if (this.libList.Count == 0)
            {
                throw new Exception("No libararies loaded into the application.");
            }

            CapacitorRepository[] repositories = new CapacitorRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            int i = 0;
            foreach (Library library in this.libList)
            {
                doneEvents[i] = new ManualResetEvent(false);
                if (library._isSQLServerLibrary)
                {
                    repositories[i] = new CapacitorRepositorySQLServer(doneEvents[i]);
                }
                else
                {
                    repositories[i] = new CapacitorRepositorySQLCe(doneEvents[i]);
                }

                // Clean up parameters.
                repositories[i].CleanUpParameters();

                ThreadPool.QueueUserWorkItem(repositories[i].GetDataUserFriendlyValuesWithThreadPoolCallBack, library);
                i++;
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                // We are in single-threaded apartment space.
                // Wait for the ThreadPool work items to complete.
                foreach (ManualResetEvent doneEvent in doneEvents)
                {
                    ManualResetEvent.WaitAny(new WaitHandle[] { doneEvent });
                }
            }
            else
            {
                ManualResetEvent.WaitAll(doneEvents);
            }

            // Each of the repositories has its own result set data.
            // Within each of their result sets, add the data to a final
            // result set that will be what we build the list of Capacitors off of.
            DataTable finalResultSet = null;
            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);
            if (finalResultSet == null)
            {
                return new List<JalroBex.ProTools.Elements.Capacitor>();
            }
        
            // Sort the library records by PartNumber.
            finalResultSet.DefaultView.Sort = "ElementPartNumber";

            // Based on the data in our result set, build out a list of capacitors to return.
            return BuildCapacitorListFromDataView(finalResultSet.DefaultView);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Called when all threads have completed their work and their result sets need to be concatenated together into 
        /// a final result set that will be built from to create the Capacitor List.
        /// </summary>
        /// <param name="finalResultSet"></param>
        /// <param name="repositories"></param>
        private void CompileResultSetsFromAllThreads(ref DataTable finalResultSet, CapacitorRepository[] repositories)
        {
            // Tables are merged in library order. The first non-null table becomes the output
            // table, and later rows are appended to it.
            for (int index = 0; index < repositories.Length; index++)
            {
                DataTable currentResultSet = null;
                // Any repository that is not SQL Server is cast to the SQL Compact type, matching
                // the type choice made in the Get methods.
                if (repositories[index] is CapacitorRepositorySQLServer)
                {
                    currentResultSet = ((CapacitorRepositorySQLServer)repositories[index]).resultSet;
                }
                else
                {
                    currentResultSet = ((CapacitorRepositorySQLCe)repositories[index]).resultSet;
                }

                if (currentResultSet != null)
                {
                    if (finalResultSet == null)
                    {
                        // This reuses the first worker's table object directly rather than copying
                        // it. Its column schema defines the merged table.
                        finalResultSet = currentResultSet;
                    }
                    else
                    {
                        // For each row in the current repository.
                        for (int rowIndex = 0; rowIndex < currentResultSet.Rows.Count; rowIndex++)
                        {
                            // Copy the schema from the current result set.
                            DataRow newRow = finalResultSet.NewRow();

                            // For each column in the current repository.
                            for (int colIndex = 0; colIndex < currentResultSet.Columns.Count; colIndex++)
                            {
                                // Columns are matched by name. A column in a later table that is
                                // missing from the first table makes the indexer throw, while
                                // extra columns in the first table stay DBNull.
                                string columnName = currentResultSet.Columns[colIndex].ColumnName;
                                newRow[columnName] = currentResultSet.Rows[rowIndex][columnName];
                            }

                            // Add the new row to the final result set.
                            finalResultSet.Rows.Add(newRow);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Resets every filter to its "not filtering" state: null, or string.Empty for the part
        /// number, which the workers translate to DBNull.
        /// </summary>
        private void CleanUpParameters()
        {
            this.SQLParameter_GUID = null;
            this.SQLParameter_PartNumber = string.Empty;
            this.SQLParameter_MaxValue = null;
            this.SQLParameter_MinValue = null;
            this.SQLParameter_TypeID = null;
            this.SQLParameter_VoltageRating = null;
            this.SQLParameter_ACCurrentRating = null;
            this.SQLParameter_MinESR = null;
            this.SQLParameter_MaxESR = null;
            this.SQLParameter_Tolerance = null;
            this.SQLParameter_MaxHeight = null;
            this.SQLParameter_RegionID = null;
        }

        /// <summary>
        /// Rows are read through the view, so the result follows the view's sort. An empty view
        /// gives an empty list.
        /// </summary>
        private List<JalroBex.ProTools.Elements.Capacitor> BuildCapacitorListFromDataView(DataView iDataView)
        {
            int totalRowCount = iDataView.Count;
            List<JalroBex.ProTools.Elements.Capacitor> dList = new List<JalroBex.ProTools.Elements.Capacitor>();
            JalroBex.ProTools.Elements.Capacitor d;
            ElementBuilder eb = new ElementBuilder();
            for (int rowIndex = 0; rowIndex < totalRowCount; rowIndex++)
            {
                d = new JalroBex.ProTools.Elements.Capacitor();

                // A single ElementBuilder is reused for every row. Each row fills a new Capacitor,
                // so no entry shares state with another.
                eb.BuildCapacitorFromDataRowView(iDataView[rowIndex], d);
                dList.Add(d);
            }

            return dList;
        }

        #endregion

        #region Threadpool callbacks
        /// <summary>
        /// These throwing defaults stand for "not supported by this provider". If one is reached
        /// from a worker, its done event is never set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal virtual void GetDataByIDWithThreadPoolCallBack(Object library)
            { throw new NotImplementedException("GetDataByIDWithThreadPoolCallBack Not Implemented for Capacitor Repository"); }

        [System.Diagnostics.DebuggerNonUserCode]
        internal virtual void GetDataByPartNumberWithThreadPoolCallBack(Object library)
            { throw new NotImplementedException("GetDataByPartNumberWithThreadPoolCallBack Not Implemented for Capacitor Repository"); }

        [System.Diagnostics.DebuggerNonUserCode]
        internal virtual void GetDataWithThreadPoolCallBack(Object library)
            { throw new NotImplementedException("GetDataWithThreadPoolCallBack Not Implemented for Capacitor Repository"); }

        [System.Diagnostics.DebuggerNonUserCode]
        internal virtual void GetDataBySelectCapacitorOutputWithThreadPoolCallBack(Object library)
            { throw new NotImplementedException("GetDataBySelectCapacitorOutputWithThreadPoolCallBack Not Implemented for Capacitor Repository"); }

        [System.Diagnostics.DebuggerNonUserCode]
        internal virtual void GetDataUserFriendlyValuesWithThreadPoolCallBack(Object library)
            { throw new NotImplementedException("GetDataBySelectCapacitorOutputWithThreadPoolCallBack Not Implemented for Capacitor Repository"); }

        [System.Diagnostics.DebuggerNonUserCode]
        internal virtual void GetDataByRecommendedCapacitorsWithThreadPoolCallBack(Object library)
            { throw new NotImplementedException("GetDataByRecommendedCapacitorsWithThreadPoolCallBack Not Implemented for Capacitor Repository"); }
        #endregion
    }
}
