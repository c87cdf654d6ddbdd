using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading;
using JalroBex.ProTools.Elements;
using System.Diagnostics;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Fans one query out to every loaded library on the thread pool, with one subclass instance
    /// per library. It then merges the per-library tables, sorts by part number and builds Inductor
    /// objects.
    /// </summary>
    public class InductorRepository : IInductorRepository
    {
        // This is the resulting data set after a query has been executed
        protected DataTable resultSet;

        // A list of library objects to track the state of the library
        private List<Library> libList;

        #region Optional Query Parameters

        /// <summary>
        /// SQL Parameter for optional query parameters ->  optional query parameters
        /// </summary>
        protected Nullable<Guid> SQLParameter_GUID;
        protected string SQLParameter_PartNumber;
        protected Nullable<decimal> SQLParameter_MaxValue;
        protected Nullable<decimal> SQLParameter_MinValue;
        protected Nullable<decimal> SQLParameter_RMSRatingMin;
        protected Nullable<decimal> SQLParameter_RMSRatingMax;
        protected Nullable<decimal> SQLParameter_SATRatingMin;
        protected Nullable<decimal> SQLParameter_SATRatingMax;
        protected Nullable<decimal> SQLParameter_MaxHeight;
        protected Nullable<decimal> SQLParameter_RegionID;
        protected Nullable<decimal> SQLParameter_CurrentRating;
        protected Nullable<decimal> SQLParameter_CurrentRatingHigherLim;
        protected Nullable<decimal> SQLParameter_DCRMax;
        #endregion

        /// <summary>
        /// InductorRepository constructor with  library manager
        /// </summary>
        /// <param name="libraryManager"></param>
        public InductorRepository(LibraryManager libraryManager)
        {
            // The manager's list object is shared, not copied, so libraries added to or removed
            // from it later are seen by this repository.
            this.libList = libraryManager.libraryList;
        }

        /// <summary>
        /// InductorRepository constructor with a Library
        /// </summary>
        /// <param name="library"></param>
        public InductorRepository(Library library)
        {
            // A single library still goes through the same parallel path, with one work item.
            this.libList = new List<Library>();
            this.libList.Add(library);
        }
        /// <summary>
        /// Used by the per-library subclasses, which take no library list.
        /// </summary>
        protected InductorRepository()
        {
        }

        /// <summary>
        /// Clean Up Sql Command Parameters
        /// </summary>
        private void CleanUpParameters()
        {
            // GUID and part number are not reset here. Only the range, region, rating and DCR
            // filters are cleared.
            SQLParameter_MaxValue = null;
            SQLParameter_MinValue = null;
            SQLParameter_RMSRatingMin = null;
            SQLParameter_RMSRatingMax = null;
            SQLParameter_SATRatingMin = null;
            SQLParameter_SATRatingMax = null;
            SQLParameter_MaxHeight = null;
            SQLParameter_RegionID = null;
            SQLParameter_CurrentRating = null;
            SQLParameter_CurrentRatingHigherLim = null;
            SQLParameter_DCRMax = null;
        }

        /// <summary>
        /// Merges the result sets of all repositories into one table
        /// </summary>
        /// <param name="finalResultSet"></param>
        /// <param name="repositories"></param>
        private void CompileResultSetsFromAllThreads(ref DataTable finalResultSet, InductorRepository[] repositories)
        {
            // The first non-null table is kept as the final table itself, not copied. Rows from
            // each later repository are appended into it. The merged order follows the repository
            // order, which is later replaced by the part number sort.
            for (int i = 0; i < repositories.Length; i++)
            {
                DataTable temp = null;

                // Any repository that is not the SQL Server type is cast to the SQL Compact type.
                // A third subclass would make this cast throw.
                if (repositories[i] is InductorRepositorySQLServer)
                    temp = ((InductorRepositorySQLServer)repositories[i]).resultSet;
                else
                    temp = ((InductorRepositorySQLCe)repositories[i]).resultSet;
                

                // A null table means that repository's library was not connected, or its callback
                // did not fill a table. It adds no rows.
                if (temp != null)
                {
                    if (finalResultSet == null)
                        finalResultSet = temp;
                    else
                    {
                        for (int j = 0; j < temp.Rows.Count; j++)
                        {
                            DataRow newRow = finalResultSet.NewRow();

                            // Values are copied by column name, so every column of a later table
                            // must also exist in the first table, or the indexer throws. Columns
                            // only in the first table stay at their default in the new row.
                            for (int k = 0; k < temp.Columns.Count; k++)
                            {
                                string key = temp.Columns[k].ColumnName;
                                newRow[key] = temp.Rows[j][key];
                            }

                            finalResultSet.Rows.Add(newRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds Inductors in view order, so the caller's Sort setting decides the order of the
        /// returned list.
        /// </summary>
        private List<Inductor> BuildInductorListFromDataView(DataView dv)
        {
            // The count is taken once. The view is not changed while the loop runs.
            int I = dv.Count;
            List<Inductor> inductorList = new List<Inductor>();

            Inductor inductor;
            ElementBuilder inductorBuilder = new ElementBuilder();

            for (int i = 0; i < I; i++)
            {
                inductor = new Inductor();
                inductorBuilder.BuildInductorFromDataRowView(dv[i], inductor);

                inductorList.Add(inductor);
            }

            return inductorList;
        }


        #region IInductorRepository Members
        /// <summary>
        /// Get all Inductors from the loaded library
        /// </summary>
        /// <returns></returns>
        public List<Inductor> GetData()
        {
            if (libList.Count == 0)
                throw new Exception("No libararies loaded into the application.");

            // In case we need to access the libraries separatly, we keep a resultset for each thread
            InductorRepository[] repositories = new InductorRepository[libList.Count];

            // There is one event per library. Each callback sets its own event when it finishes,
            // and the waits below depend on that.
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int i = 0; i < libList.Count; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);

                // The library flag picks the database kind. Every repository gets a fresh instance
                // with its own resultSet, so parallel work items never write to a shared table.
                if (libList[i]._isSQLServerLibrary)
                    repositories[i] = new InductorRepositorySQLServer(doneEvents[i]);
                else
                    repositories[i] = new InductorRepositorySQLCe(doneEvents[i]);

                // Optional filters on a new instance start null, which the callbacks send as
                // database NULL.
                repositories[i].CleanUpParameters();

                ///The setup will queue a work item for each library file/database in the Library Repository list
                System.Threading.ThreadPool.QueueUserWorkItem(repositories[i].GetDataWithThreadPoolCallBack, libList[i]);
            }

            // WaitHandle.WaitAll on several handles is not supported on an STA thread. So each
            // event is waited on one at a time instead. Either path returns only after every
            // callback has set its event.
            if (System.Threading.Thread.CurrentThread.ApartmentState == System.Threading.ApartmentState.STA)
            {
                ///Wait until all of the threads have completed
                foreach (ManualResetEvent done in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { done });
            }
            else
            {
                ///Wait until all of the threads have completed
                System.Threading.WaitHandle.WaitAll(doneEvents);    
            }

            DataTable finalResultSet = null;

            // The merge runs only after all events are set, so every resultSet has been written
            // before it is read here.
            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);
            

            // I decided to return a list of objects instead of the datatable
            if (finalResultSet == null)
                return new List<Inductor>();

            // Sorting needs an ElementPartNumber column in the first non-null table, because that
            // table is the one the merge keeps; without it the view throws.
            finalResultSet.DefaultView.Sort = "ElementPartNumber";
            return BuildInductorListFromDataView(finalResultSet.DefaultView);
        }

        /// <summary>
        /// Executes select by ID operation on the Inductor table
        /// </summary>
        /// <param name="GUID"></param>
        /// <returns></returns>
        public List<Inductor> GetDataByID(Guid GUID)
        {
            // This clears the filters on this instance only. The filters that are actually sent
            // live on the per-library instances set below.
            CleanUpParameters();
            if (libList.Count == 0)
                throw new Exception("No libararies loaded into the application.");
            
            // In case we need to access the libraries separatly, we keep a resultset for each thread
            InductorRepository[] repositories = new InductorRepository[libList.Count];
            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int i = 0; i < libList.Count; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);

                if (libList[i]._isSQLServerLibrary)
                    repositories[i] = new InductorRepositorySQLServer(doneEvents[i]);
                else
                    repositories[i] = new InductorRepositorySQLCe(doneEvents[i]);

                repositories[i].CleanUpParameters();

                //SQL Parameters
                repositories[i].SQLParameter_GUID = GUID;
                
                ///The setup will queue a work item for each library file/database in the Library Repository list
                System.Threading.ThreadPool.QueueUserWorkItem(repositories[i].GetDataByIDWithThreadPoolCallBack, libList[i]);
            }

            if (System.Threading.Thread.CurrentThread.ApartmentState == System.Threading.ApartmentState.STA)
            {
                ///Wait until all of the threads have completed
                foreach (ManualResetEvent done in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { done });
            }
            else
            {
                ///Wait until all of the threads have completed
                System.Threading.WaitHandle.WaitAll(doneEvents);    
            }

            DataTable finalResultSet = null;

            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);

            // I decided to return a list of objects instead of the datatable
            if (finalResultSet == null)
                return new List<Inductor>();

            finalResultSet.DefaultView.Sort = "ElementPartNumber";
            return BuildInductorListFromDataView(finalResultSet.DefaultView);
        }


        /// <summary>
        /// Execute select by Value and Min and Max rating and height and region
        /// </summary>
        /// <param name="MaxValue"></param>
        /// <param name="MinValue"></param>
        /// <param name="RMSRatingMin"></param>
        /// <param name="RMSRatingMax"></param>
        /// <param name="SATRatingMin"></param>
        /// <param name="SATRatingMax"></param>
        /// <param name="MaxHeight"></param>
        /// <param name="RegionID"></param>
        /// <returns></returns>
        public List<Inductor> GetDataByValueAndRmsAndSATandHeightAndRegion(Nullable<decimal> MaxValue,
                                                                           Nullable<decimal> MinValue,
                                                                           Nullable<decimal> RMSRatingMin,
                                                                           Nullable<decimal> RMSRatingMax,
                                                                           Nullable<decimal> SATRatingMin,
                                                                           Nullable<decimal> SATRatingMax,
                                                                           Nullable<short> MaxHeight,
                                                                           Nullable<byte> RegionID)
        {
            CleanUpParameters();
            if (libList.Count == 0)
                throw new Exception("No libararies loaded into the application.");

            // In case we need to access the libraries separatly, we keep a resultset for each thread
            InductorRepository[] repositories = new InductorRepository[libList.Count];

            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            // Stays null until the merge. If no library returns a table, the method returns an
            // empty list.
            DataTable finalResultSet = null;
            for (int i = 0; i < libList.Count; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);

                if (libList[i]._isSQLServerLibrary)
                    repositories[i] = new InductorRepositorySQLServer(doneEvents[i]);
                else
                    repositories[i] = new InductorRepositorySQLCe(doneEvents[i]);

                repositories[i].CleanUpParameters();

                //SQL Parameters
                repositories[i].SQLParameter_MaxValue = MaxValue;
                repositories[i].SQLParameter_MinValue = MinValue;
                repositories[i].SQLParameter_RMSRatingMin = RMSRatingMin;
                repositories[i].SQLParameter_RMSRatingMax = RMSRatingMax;
                repositories[i].SQLParameter_SATRatingMin = SATRatingMin;
                repositories[i].SQLParameter_SATRatingMax = SATRatingMax;
                // short widens to decimal without loss, for example 12 becomes 12m. Null stays
                // null. The callback later sends it as SmallInt.
                repositories[i].SQLParameter_MaxHeight = (MaxHeight == null) ? null : (Nullable<decimal>)MaxHeight;
                // byte widens to decimal, for example 3 becomes 3m. The callback sends it as
                // TinyInt, so only 0 to 255 are meaningful.
                repositories[i].SQLParameter_RegionID = (RegionID == null) ? null : (Nullable<decimal>)RegionID;

                ///The setup will queue a work item for each library file/database in the Library Repository list
                System.Threading.ThreadPool.QueueUserWorkItem(repositories[i].GetDataByValueAndRmsAndSATandHeightAndRegionWithThreadPoolCallBack, libList[i]);
            }


            if (System.Threading.Thread.CurrentThread.ApartmentState == System.Threading.ApartmentState.STA)
            {
                ///Wait until all of the threads have completed
                foreach (ManualResetEvent done in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { done });
            }
            else
            {
                ///Wait until all of the threads have completed
                System.Threading.WaitHandle.WaitAll(doneEvents);    
            }

            
            
            
            // This runs after every work item has signalled, so all resultSets are complete.
            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);
            

            // I decided to return a list of objects instead of the datatable
            if (finalResultSet == null)
                return new List<Inductor>();

            finalResultSet.DefaultView.Sort = "ElementPartNumber";
            return BuildInductorListFromDataView(finalResultSet.DefaultView);
        }

        /// <summary>
        /// Execute select by Value and Min and Max rating and height and region and DCR range
        /// </summary>
        /// <param name="MaxValue"></param>
        /// <param name="MinValue"></param>
        /// <param name="RMSRatingMin"></param>
        /// <param name="RMSRatingMax"></param>
        /// <param name="SATRatingMin"></param>
        /// <param name="SATRatingMax"></param>
        /// <param name="MaxHeight"></param>
        /// <param name="RegionID"></param>
        /// <param name="DCRMax"></param>
        /// <returns></returns>
        public List<Inductor> GetDataByValueAndRmsAndSATandHeightAndRegionAndDCR(Nullable<decimal> MaxValue,
                                                                           Nullable<decimal> MinValue,
                                                                           Nullable<decimal> RMSRatingMin,
                                                                           Nullable<decimal> RMSRatingMax,
                                                                           Nullable<decimal> SATRatingMin,
                                                                           Nullable<decimal> SATRatingMax,
                                                                           Nullable<short> MaxHeight,
                                                                           Nullable<byte> RegionID,
                                                                           Nullable<decimal> DCRMax)
        {
            CleanUpParameters();
            if (libList.Count == 0)
                throw new Exception("No libararies loaded into the application.");

            // In case we need to access the libraries separatly, we keep a resultset for each thread
            InductorRepository[] repositories = new InductorRepository[libList.Count];

            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            DataTable finalResultSet = null;
            for (int i = 0; i < libList.Count; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);

                if (libList[i]._isSQLServerLibrary)
                    repositories[i] = new InductorRepositorySQLServer(doneEvents[i]);
                else
                    repositories[i] = new InductorRepositorySQLCe(doneEvents[i]);

                repositories[i].CleanUpParameters();

                //SQL Parameters
                repositories[i].SQLParameter_MaxValue = MaxValue;
                repositories[i].SQLParameter_MinValue = MinValue;
                repositories[i].SQLParameter_RMSRatingMin = RMSRatingMin;
                repositories[i].SQLParameter_RMSRatingMax = RMSRatingMax;
                repositories[i].SQLParameter_SATRatingMin = SATRatingMin;
                repositories[i].SQLParameter_SATRatingMax = SATRatingMax;
                // Same widening as the non-DCR query. A null height or region means no filter on
                // it.
                repositories[i].SQLParameter_MaxHeight = (MaxHeight == null) ? null : (Nullable<decimal>)MaxHeight;
                repositories[i].SQLParameter_RegionID = (RegionID == null) ? null : (Nullable<decimal>)RegionID;
                // A null DCRMax means no DCR limit.
                repositories[i].SQLParameter_DCRMax = DCRMax;

                ///The setup will queue a work item for each library file/database in the Library Repository list
                System.Threading.ThreadPool.QueueUserWorkItem(repositories[i].GetDataByValueAndRmsAndSATandHeightAndRegionAndDCRWithThreadPoolCallBack, libList[i]);
            }


            if (System.Threading.Thread.CurrentThread.ApartmentState == System.Threading.ApartmentState.STA)
            {
                ///Wait until all of the threads have completed
                foreach (ManualResetEvent done in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { done });
            }
            else
            {
                ///Wait until all of the threads have completed
                System.Threading.WaitHandle.WaitAll(doneEvents);    
            }

            



            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);


            // For the moment we don't return the datatable
            if (finalResultSet == null)
                return new List<Inductor>();

            finalResultSet.DefaultView.Sort = "ElementPartNumber";
            return BuildInductorListFromDataView(finalResultSet.DefaultView);
        }

        /// <summary>
        /// Returns the dataset of all of the Inductors with user friendly values.
        /// </summary>
        /// <returns></returns>
        public List<Inductor> GetDataUserFriendlyValues()
        {
            CleanUpParameters();
            if (libList.Count == 0)
                throw new System.Exception("No libararies loaded into the application.");

            // In case we need to access the libraries separatly, we keep a resultset for each thread
            InductorRepository[] repositories = new InductorRepository[libList.Count];

            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int i = 0; i < libList.Count; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);

                if (libList[i]._isSQLServerLibrary)
                    repositories[i] = new InductorRepositorySQLServer(doneEvents[i]);
                else
                    repositories[i] = new InductorRepositorySQLCe(doneEvents[i]);

                repositories[i].CleanUpParameters();

                ///The setup will queue a work item for each library file/database in the Library Repository list
                System.Threading.ThreadPool.QueueUserWorkItem(repositories[i].GetDataUserFriendlyValuesWithThreadPoolCallBack, libList[i]);
            }

            if (System.Threading.Thread.CurrentThread.ApartmentState == System.Threading.ApartmentState.STA)
            {
                ///Wait until all of the threads have completed
                foreach (ManualResetEvent done in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { done });
            }
            else
            {
                ///Wait until all of the threads have completed
                System.Threading.WaitHandle.WaitAll(doneEvents);    
            }

            DataTable finalResultSet = null;

            CompileResultSetsFromAllThreads(ref finalResultSet, repositories);
            

            // For the moment we don't return the datatable
            if (finalResultSet == null)
                return new List<Inductor>();

            finalResultSet.DefaultView.Sort = "ElementPartNumber";
            return BuildInductorListFromDataView(finalResultSet.DefaultView); ;
        }

        /// <summary>
        /// Returns recommended Inductors by currentRating with current rating higher Limit
        /// </summary>
        /// <returns></returns>
        public List<Inductor> GetDataByRecommendedInductors(decimal currentRating, decimal currentRatingHigherLim)
        {
            CleanUpParameters();
            if (libList.Count == 0)
                throw new System.Exception("No libararies loaded into the application.");

            // In case we need to access the libraries separatly, we keep a resultset for each thread
            InductorRepository[] repositories = new InductorRepository[libList.Count];

            ManualResetEvent[] doneEvents = new ManualResetEvent[libList.Count];

            for (int i = 0; i < libList.Count; i++)
            {
                doneEvents[i] = new ManualResetEvent(false);

                if (libList[i]._isSQLServerLibrary)
                    repositories[i] = new InductorRepositorySQLServer(doneEvents[i]);
                else
                    repositories[i] = new InductorRepositorySQLCe(doneEvents[i]);

                repositories[i].CleanUpParameters();
                // Both values are non-nullable here, so the callback can read .Value without a
                // null check.
                repositories[i].SQLParameter_CurrentRating = currentRating;
                repositories[i].SQLParameter_CurrentRatingHigherLim = currentRatingHigherLim;

                ///The setup will queue a work item for each library file/database in the Library Repository list
                System.Threading.ThreadPool.QueueUserWorkItem(repositories[i].GetDataByRecommendedInductorsWithThreadPoolCallBack, libList[i]);
            }


            if (System.Threading.Thread.CurrentThread.ApartmentState == System.Threading.ApartmentState.STA)
            {
                ///Wait until all of the threads have completed
                foreach (ManualResetEvent done in doneEvents)
                    WaitHandle.WaitAny(new WaitHandle[] { done });
            }
            else
            {
                ///Wait until all of the threads have completed
                System.Threading.WaitHandle.WaitAll(doneEvents);    
            }

            DataTable finalResultSet = null;

            CompileResultSetsFromAllThreads(ref finalResultSet , repositories);

            // For the moment we don't return the datatable
            if (finalResultSet == null)
                return new List<Inductor>();


            finalResultSet.DefaultView.Sort = "ElementPartNumber";
            return BuildInductorListFromDataView(finalResultSet.DefaultView);
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// This must be overridden by each database subclass. The base version throws on the pool
        /// thread.
        /// </summary>
        [DebuggerNonUserCode]
        internal virtual void GetDataByRecommendedInductorsWithThreadPoolCallBack(object library)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Asynchronous all data selection thread method calback MUST BE OVERRIDDEN
        /// </summary>
        /// <param name="library"></param>
        [DebuggerNonUserCode]
        internal virtual void GetDataWithThreadPoolCallBack(object library)
        {
            // Subclasses must set their done event, or GetData waits forever.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Asynchronous select data by id thread method callback MUST BE OVERRIDDEN
        /// </summary>
        /// <param name="library"></param>
        [DebuggerNonUserCode]
        internal virtual void GetDataByIDWithThreadPoolCallBack(object library)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Asynchronous retrieval of data by Value and Rms and SAT and Height and Region thread method callback MUST BE OVERRIDDEN
        /// </summary>
        /// <param name="library"></param>
        [DebuggerNonUserCode]
        internal virtual void GetDataByValueAndRmsAndSATandHeightAndRegionWithThreadPoolCallBack(object library)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Asynchronous retrieval of data by Value and Rms and SAT and Height and Region and DCR range thread method callback MUST BE OVERRIDDEN
        /// </summary>
        /// <param name="library"></param>
        [DebuggerNonUserCode]
        internal virtual void GetDataByValueAndRmsAndSATandHeightAndRegionAndDCRWithThreadPoolCallBack(object library)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Asynchronous select data (user friendly values) thread method calback MUST BE OVERRIDEN
        /// </summary>
        /// <param name="library"></param>
        [DebuggerNonUserCode]
        internal virtual void GetDataUserFriendlyValuesWithThreadPoolCallBack(object library)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
