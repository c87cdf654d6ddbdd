/*
 * Exposes the inductor parts library as typed InductorView data tables for data-bound callers. The
 * two static properties each build a table once from the JalroBex library manager's inductor
 * repository, filling it row by row through a column-name switch. Each table is kept in the
 * ASP.NET HttpRuntime cache under its own key, one for raw data and one for user-friendly values.
 * Query methods run DataTable.Select filter expressions against a cached table and copy the
 * matching rows into a new table. Add and delete go through a caller-supplied library and, on
 * success, drop both cached tables and the elements cache so the next read rebuilds them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using SwitcherPro2008.DataSets.Utilities;
namespace SwitcherPro2008.DataSets
{
    /// <summary>
    /// Concrete dataset type over the Core InductorDataSet; it adds no members of its own, so all
    /// of its tables and rows come from the base class.
    /// </summary>
    public class InductorDataSet : SwitcherPro2008.DataSets.Core.InductorDataSet
    {

        public InductorDataSet()
        {

        }
    }
}
namespace SwitcherPro2008.DataSets.InductorDataSetTableAdapters
{

    #region InductorViewTableAdapter
    /// <summary>
    /// Table adapter whose reads come from process-wide cached tables rather than a database
    /// connection; instances hold no state, and every instance shares the same two cache entries.
    /// </summary>
    public class InductorViewTableAdapter
    {
        /// <summary>
        /// Cache key for the table built from the repository's GetData results;
        /// GetInductorDataTableInstance reads and writes it and ClearCache removes it.
        /// </summary>
        private static string INDUCTORDATATABLEINSTANCE = "INDUCTORDATATABLEINSTANCE";
        /// <summary>
        /// Cache key for the table built from GetDataUserFriendlyValues; it is separate from the
        /// raw key, so the two renderings of the same inductors are stored side by side.
        /// </summary>
        private static string USERFRIENDLYINDUCTORDATATABLEINSTANCE = "USERFRIENDLYINDUCTORDATATABLEINSTANCE";

        /// <summary>
        /// Returns the cached user-friendly table, or on a miss builds it from the library
        /// manager's repository, stores it and returns it. Callers receive the shared cached
        /// instance, so any change made to its rows is seen by every later caller until the cache
        /// is cleared.
        /// </summary>
        internal static SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable GetInductorViewInstance_UserFriendly
        {
            get
            {
                if (System.Web.HttpRuntime.Cache[USERFRIENDLYINDUCTORDATATABLEINSTANCE] != null)
                {
                    return (SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable)System.Web.HttpRuntime.Cache[USERFRIENDLYINDUCTORDATATABLEINSTANCE];
                }

                JalroBex.ProTools.PartsLibrary.LibraryManager libraryManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
                List<JalroBex.ProTools.Elements.Inductor> inductorList = null;
                inductorList = libraryManager.InductorRepository.GetDataUserFriendlyValues();

                SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable inductorViewDataTable = new SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable();
                // The table is filled completely before it is inserted, so other readers of the
                // cache never get a partly filled table.
                FillDataTableFromJalroBexInductorList(ref inductorViewDataTable, inductorList);

                // Insert is called with no dependency or expiration, so the entry stays until
                // ClearCache removes it or the cache evicts it.
                System.Web.HttpRuntime.Cache.Insert(USERFRIENDLYINDUCTORDATATABLEINSTANCE, inductorViewDataTable);

                return inductorViewDataTable;
            }
        }

        /// <summary>
        /// Same build-on-miss pattern as the user-friendly property, but sourced from the
        /// repository's GetData and stored under INDUCTORDATATABLEINSTANCE. GetData, GetDataByID
        /// and both range queries all filter this table.
        /// </summary>
        internal static SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable GetInductorDataTableInstance
        {
            get
            {
                if (System.Web.HttpRuntime.Cache[INDUCTORDATATABLEINSTANCE] != null)
                {
                    return (SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable)System.Web.HttpRuntime.Cache[INDUCTORDATATABLEINSTANCE];
                }

                JalroBex.ProTools.PartsLibrary.LibraryManager libraryManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
                List<JalroBex.ProTools.Elements.Inductor> inductorList = null;
                inductorList = libraryManager.InductorRepository.GetData();

                SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable inductorViewDataTable = new SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable();
                FillDataTableFromJalroBexInductorList(ref inductorViewDataTable, inductorList);

                System.Web.HttpRuntime.Cache.Insert(INDUCTORDATATABLEINSTANCE, inductorViewDataTable);

                return inductorViewDataTable;
            }
        }

        /// <summary>
        /// Warms both cache entries by reading each property. The locals are discarded, and when
        /// both entries already exist the call does nothing beyond two cache hits.
        /// </summary>
        internal static void LoadData()
        {
            SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable inductorTable;
            SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable userFriendlyTable;

            inductorTable = SwitcherPro2008.DataSets.InductorDataSetTableAdapters.InductorViewTableAdapter.GetInductorDataTableInstance;
            userFriendlyTable = SwitcherPro2008.DataSets.InductorDataSetTableAdapters.InductorViewTableAdapter.GetInductorViewInstance_UserFriendly;
        }

        /// <summary>
        /// Removes both cache entries, each only when present; the next property read rebuilds a
        /// removed table from the repository.
        /// </summary>
        internal static void ClearCache()
        {
            if (System.Web.HttpRuntime.Cache[INDUCTORDATATABLEINSTANCE] != null)
            {
                System.Web.HttpRuntime.Cache.Remove(INDUCTORDATATABLEINSTANCE);
            }
            if (System.Web.HttpRuntime.Cache[USERFRIENDLYINDUCTORDATATABLEINSTANCE] != null)
            {
                System.Web.HttpRuntime.Cache.Remove(USERFRIENDLYINDUCTORDATATABLEINSTANCE);
            }
        }
        /// <summary>
        /// Clearing must come first: LoadData on its own returns the existing entries, so without
        /// ClearCache the repository would not be read again.
        /// </summary>
        internal static void ReLoadData()
        {
            ClearCache();
            LoadData();
        }

        #region Add Update Adapter
        /// <summary>
        /// Delegates the insert to the supplied library, passing the operation result and
        /// inductorGUID by ref. The caches are cleared only on success, since the cached tables do
        /// not yet contain the new part; a failed add leaves them untouched. Returns the same
        /// IsSuccess flag the operation result carries.
        /// </summary>
        public bool AddInductor(int manufacturerID, int packageID, string InductorPartNumber, Decimal? Inductorvalue, string description,
                            decimal inductorDCR, decimal SATCurrentRating, decimal RMSCurrentRating,
                            ref JalroBex.ProTools.PartsLibrary.OperationalResult addInductorOperation,
                            ref Guid inductorGUID, JalroBex.ProTools.PartsLibrary.Library library)
        {
            library.AddInductor(manufacturerID, packageID, InductorPartNumber, Inductorvalue, description, inductorDCR,
                      SATCurrentRating, RMSCurrentRating,
                      ref addInductorOperation, ref inductorGUID);

            if (addInductorOperation.IsSuccess)
            {
                //need to update 
                ClearCache();
                // The elements adapter keeps its own cache, which is cleared too so that its next
                // read is rebuilt as well.
                ElementDataSetTableAdapters.ElementsTableAdapter.ClearCache();
            }

            return addInductorOperation.IsSuccess;
        }

        #endregion


        #region GetData
        /// <summary>
        /// Returns the shared cached raw-value table, building it on first use.
        /// </summary>
        public SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable GetData()
        {
            return InductorViewTableAdapter.GetInductorDataTableInstance;
        }
        #endregion

        #region Fill and update
        /// <summary>
        /// Appends one row per inductor, setting each column by its name. Every column in the table
        /// must have a case here: an unknown column name throws, naming the column and the table,
        /// before that row is added. A source value that is null is skipped, leaving that column at
        /// its default. The sort is applied to DefaultView only, so Rows keeps the input order.
        /// </summary>
        private static void AddToDataTableFromJalroBexInductorList(ref SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable inductorViewDataTable, List<JalroBex.ProTools.Elements.Inductor> inductorList)
        {
            SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewRow productDataRow;
            foreach (JalroBex.ProTools.Elements.Inductor inductor in inductorList)
            {
                productDataRow = inductorViewDataTable.NewInductorViewRow();
                foreach (DataColumn dataColumn in inductorViewDataTable.Columns)
                {
                    string columnName;
                    columnName = dataColumn.ColumnName;

                    switch (columnName)
                    {
                        case "GUID":
                            productDataRow.GUID = inductor.GUID; break;
                        case "ElementPartNumber":
                            productDataRow.ElementPartNumber = inductor.ElementPartNumber; break;
                        case "ElementSimpleDescription":
                            productDataRow.ElementSimpleDescription = inductor.ElementSimpleDescription; break;
                        case "ElementValue":
                            if (inductor.ElementValue != null) productDataRow.ElementValue = inductor.ElementValue.Value; break;
                        case "Name":
                            productDataRow.Name = inductor.PackageName; break;
                        case "Area":
                            if (inductor.PackageArea != null) productDataRow.Area = inductor.PackageArea.Value; break;

                        case "Height":
                            if (inductor.PackageHeight != null) productDataRow.Height = inductor.PackageHeight.Value; break;
                        case "Length":
                            if (inductor.PackageLength != null) productDataRow.Length = inductor.PackageLength.Value; break;
                        case "Width":
                            if (inductor.PackageWidth != null) productDataRow.Width = inductor.PackageWidth.Value; break;
                        case "TypicalWorstCaseLoss":
                            if (inductor.TypicalWorstCaseLoss != null) productDataRow.TypicalWorstCaseLoss = inductor.TypicalWorstCaseLoss.Value; break;

                        case "PinCount":
                            // PinCount is cast from its nullable form only after the null check,
                            // since casting a null int? to int throws.
                            if (inductor.PinCount != null) productDataRow.PinCount = (int)inductor.PinCount; break;
                        case "Cost1K":
                            if (inductor.Cost1K != null) productDataRow.Cost1K = inductor.Cost1K.Value; break;
                        case "Cost1M":
                            if (inductor.Cost1M != null) productDataRow.Cost1M = inductor.Cost1M.Value; break;
                        case "ManufactureName":
                            productDataRow.ManufactureName = inductor.ManufacturerName; break;
                        case "InductorDCR":
                            productDataRow.InductorDCR = inductor.InductorDCR; break;

                        // SAT rating falls back to the RMS rating when the part has none; for
                        // example, a part with no SAT value and an RMS rating of 3.2 gets 3.2 in
                        // both columns, so SAT range filters still match it.
                        case "InductorSATCurrentRating":
                            if (inductor.InductorSATCurrentRating != null)
                                productDataRow.InductorSATCurrentRating = inductor.InductorSATCurrentRating.Value;
                            else productDataRow.InductorSATCurrentRating = inductor.InductorRMSCurrentRating; break;

                        case "InductorRMSCurrentRating":
                            productDataRow.InductorRMSCurrentRating = inductor.InductorRMSCurrentRating; break;
                        case "MountTypeName":
                            productDataRow.MountTypeName = inductor.MountTypeName; break;
                        case "MountTypeID":
                            productDataRow.MountTypeID = inductor.MountTypeID; break;
                        case "RegionName":
                            productDataRow.RegionName = inductor.RegionName; break;
                        case "RegionID":
                            productDataRow.RegionID = inductor.RegionID; break;
                        case "ElementNotRecommendForNewDesign":
                            productDataRow.ElementNotRecommendForNewDesign = inductor.ElementNotRecommendForNewDesign; break;

                        default:
                            throw new System.Exception("Column " + columnName + " is not defined in the FillDataTable method for " + inductorViewDataTable.TableName);
                    }
                }

                inductorViewDataTable.Rows.Add(productDataRow);
            }

            inductorViewDataTable.DefaultView.Sort = "ElementPartNumber";
        }

        /// <summary>
        /// Clears existing rows before appending, so filling a reused table replaces its contents
        /// instead of duplicating them; every caller here passes a freshly created table.
        /// </summary>
        private static void FillDataTableFromJalroBexInductorList(ref SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable inductorViewDataTable, List<JalroBex.ProTools.Elements.Inductor> inductorList)
        {
            inductorViewDataTable.Rows.Clear();
            InductorViewTableAdapter.AddToDataTableFromJalroBexInductorList(ref inductorViewDataTable, inductorList);
        }

        #endregion
        #region dataTable specific GetData by fields...methods
        /// <summary>
        /// Looks up one inductor by GUID in the cached raw table. GUID must be non-null, because
        /// .Value throws on null. The "D" format gives the hyphenated 32-digit form, and an unknown
        /// GUID hands an empty row array to BuildTableFromRows.
        /// </summary>
        public SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable GetDataByID(Guid? GUID)
        {
            string strGUID = GUID.Value.ToString("D", System.Globalization.CultureInfo.InvariantCulture);

            DataRow[] productDataRow = InductorViewTableAdapter.GetInductorDataTableInstance.Select("GUID = '" + strGUID + "'");

            return (SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable)
                Utilities.Utilities.BuildTableFromRows(productDataRow, BuildTableType.InductorViewDataTable);
        }

        /// <summary>
        /// Builds the filter with the shared clause helper and runs it against the cached raw
        /// table; the expression passed to Select is whatever CustomStringBuilder's ToString
        /// produces from the appended text.
        /// </summary>
        public SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable GetDataByValueAndRmsAndSATandHeightAndRegion(
            decimal? MaxValue, decimal? MinValue,
            decimal? RMSRatingMin, decimal? RMSRatingMax,
            decimal? SATRatingMin, decimal? SATRatingMax,
            Int16? MaxHeight, byte? RegionID
        )
        {
            string strExpression;
            strExpression = getDataByValueAndRmsAndSATandHeightAndRegionSQL(MaxValue, MinValue, RMSRatingMin, RMSRatingMax, SATRatingMin,
                SATRatingMax, MaxHeight, RegionID);

            Utilities.CustomStringBuilder csb = new Utilities.CustomStringBuilder();
            csb.Append(strExpression);

            DataRow[] productDataRow = InductorViewTableAdapter.GetInductorDataTableInstance.Select(csb.ToString());

            return (SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable)
                Utilities.Utilities.BuildTableFromRows(productDataRow, BuildTableType.InductorViewDataTable);
        }

        /// <summary>
        /// Same as the method above with one extra clause on InductorDCR. A DCR of 0.05 adds
        /// "InductorDCR &lt;=0.05", and a null DCR adds a ceiling of 1000 in its place.
        /// </summary>
        public SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable GetDataByValueAndRmsAndSATandHeightAndRegionAndDCR(
           decimal? MaxValue, decimal? MinValue,
           decimal? RMSRatingMin, decimal? RMSRatingMax,
           decimal? SATRatingMin, decimal? SATRatingMax,
           Int16? MaxHeight, byte? RegionID, decimal? DCR
       )
        {
            string strExpression;
            strExpression = getDataByValueAndRmsAndSATandHeightAndRegionSQL(MaxValue, MinValue, RMSRatingMin, RMSRatingMax, SATRatingMin,
                SATRatingMax, MaxHeight, RegionID);
            Utilities.CustomStringBuilder csb = new Utilities.CustomStringBuilder();
            csb.Append(strExpression);
            if (DCR != null)
            {
                csb.Append("InductorDCR <=" + DCR.ToString());
            }
            else
            {
                //display all
                csb.Append("InductorDCR <=1000");
            }

            DataRow[] productDataRow = InductorViewTableAdapter.GetInductorDataTableInstance.Select(csb.ToString());

            return (SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable)
                Utilities.Utilities.BuildTableFromRows(productDataRow, BuildTableType.InductorViewDataTable);
        }


        /// <summary>
        /// Produces the filter text for the value, RMS, SAT, height and region ranges. Each bound
        /// is a separate Append call whose text has no joining word, so combining the clauses is
        /// left to CustomStringBuilder. A null numeric bound gives a wide default clause rather
        /// than none; for example, MinValue null gives "ElementValue &gt;= 0" and MaxHeight null
        /// gives "Height &lt;=1000".
        /// </summary>
        private string getDataByValueAndRmsAndSATandHeightAndRegionSQL(decimal? MaxValue, decimal? MinValue,
            decimal? RMSRatingMin, decimal? RMSRatingMax,
            decimal? SATRatingMin, decimal? SATRatingMax,
            Int16? MaxHeight, byte? RegionID
        )
        {
            Utilities.CustomStringBuilder sb = new Utilities.CustomStringBuilder();

            if (MaxValue != null)
            {
                sb.Append("ElementValue <=" + MaxValue.ToString());
            }
            else
            {
                //display all
                sb.Append("ElementValue <= 1000");
            }

            if (MinValue != null)
            {
                sb.Append("ElementValue >=" + MinValue.ToString());
            }
            else
            {
                //Display all
                sb.Append("ElementValue >= 0");
            }

            if (RMSRatingMin != null)
            {
                sb.Append("InductorRMSCurrentRating >=" + RMSRatingMin.ToString());
            }
            else
            {
                //display all
                sb.Append("InductorRMSCurrentRating >=0");
            }


            if (RMSRatingMax != null)
            {
                sb.Append("InductorRMSCurrentRating <=" + RMSRatingMax.ToString());
            }
            else
            {
                //display all
                sb.Append("InductorRMSCurrentRating >=0");
            }

            if (SATRatingMin != null)
            {
                sb.Append("InductorSATCurrentRating >=" + SATRatingMin.ToString());
            }
            else
            {
                //display all
                sb.Append("InductorSATCurrentRating >=0");
            }

            if (SATRatingMax != null)
            {
                sb.Append("InductorSATCurrentRating <=" + SATRatingMax.ToString());
            }
            else
            {
                //display all
                sb.Append("InductorSATCurrentRating <=1000");
            }


            if (MaxHeight != null)
            {
                sb.Append("Height <=" + MaxHeight.ToString());
            }
            else
            {
                //display all
                sb.Append("Height <=1000");
            }

            // Unlike the range bounds, a null RegionID adds no clause, so parts from every region
            // are matched.
            if (RegionID != null)
            {
                sb.Append("RegionID =" + RegionID.ToString());
            }

            // Always appended, so parts flagged not recommended for new designs are excluded from
            // both range queries.
            sb.Append("ElementNotRecommendForNewDesign <> 1");
            return sb.ToString();
        }

        /// <summary>
        /// Returns parts whose RMS and SAT ratings are both strictly above currentRating and, when
        /// currentRatingHigherLim is given, at most that limit. With 2 and 5 the expression is
        /// "InductorRMSCurrentRating &gt; 2 and InductorRMSCurrentRating &lt;=5 and
        /// InductorSATCurrentRating &gt; 2 and InductorSATCurrentRating &lt;=5". A null
        /// currentRating skips the query and returns null, not an empty table. This overload reads
        /// the cached user-friendly table and, unlike the range queries, does not exclude
        /// not-recommended parts.
        /// </summary>
        public SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable GetDataByRecommendedInductors(decimal? currentRating, decimal? currentRatingHigherLim)
        {
            SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable inductorViewDataTable = null;

            StringBuilder sb = new StringBuilder();
            if (currentRating != null)
            {
                sb.Append("InductorRMSCurrentRating > " + currentRating);
                if (currentRatingHigherLim != null) sb.Append(" and InductorRMSCurrentRating <=" + currentRatingHigherLim);
                sb.Append(" and InductorSATCurrentRating > " + currentRating);
                if (currentRatingHigherLim != null) sb.Append(" and InductorSATCurrentRating <=" + currentRatingHigherLim);

                DataRow[] productDataRow = InductorViewTableAdapter.GetInductorViewInstance_UserFriendly.Select(sb.ToString());

                inductorViewDataTable = (SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable)
                    Utilities.Utilities.BuildTableFromRows(productDataRow, BuildTableType.InductorViewDataTable);

            }

            return inductorViewDataTable;
        }

        /// <summary>
        /// Same filter as the overload above, but run against a table built fresh from the supplied
        /// library on every call. It therefore reflects that library's current contents and
        /// bypasses the cache.
        /// </summary>
        public SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable GetDataByRecommendedInductors(JalroBex.ProTools.PartsLibrary.Library library, decimal? currentRating, decimal? currentRatingHigherLim)
        {
            SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable inductorViewDataTable = null;

            StringBuilder sb = new StringBuilder();
            if (currentRating != null)
            {
                sb.Append("InductorRMSCurrentRating > " + currentRating);
                if (currentRatingHigherLim != null) sb.Append(" and InductorRMSCurrentRating <=" + currentRatingHigherLim);
                sb.Append(" and InductorSATCurrentRating > " + currentRating);
                if (currentRatingHigherLim != null) sb.Append(" and InductorSATCurrentRating <=" + currentRatingHigherLim);

                DataRow[] productDataRow = GetDataUserFriendlyValuesFromLibrary(library).Select(sb.ToString());

                inductorViewDataTable = (SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable)
                    Utilities.Utilities.BuildTableFromRows(productDataRow, BuildTableType.InductorViewDataTable);

            }

            return inductorViewDataTable;
        }




        /// <summary>
        /// Returns the shared cached user-friendly table, building it on first use.
        /// </summary>
        public SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable GetDataUserFriendlyValues()
        {
            return InductorViewTableAdapter.GetInductorViewInstance_UserFriendly;

        }

        /// <summary>
        /// Builds an uncached user-friendly table from the given library's repository on each call.
        /// It is virtual, so overriding it also changes what the library overload of
        /// GetDataByRecommendedInductors filters.
        /// </summary>
        public virtual SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable GetDataUserFriendlyValuesFromLibrary(JalroBex.ProTools.PartsLibrary.Library library)
        {
            List<JalroBex.ProTools.Elements.Inductor> inductorList = library.InductorRepository.GetDataUserFriendlyValues();

            SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable inductorViewDataTable = new SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable();
            FillDataTableFromJalroBexInductorList(ref inductorViewDataTable, inductorList);

            return inductorViewDataTable;
        }




        #endregion

        /// <summary>
        /// Deletes through the supplied library by GUID and, only on success, drops this adapter's
        /// two cache entries and the elements cache so the deleted part stops appearing in later
        /// reads. Returns opResult.IsSuccess.
        /// </summary>
        public bool DeleteInductor(JalroBex.ProTools.PartsLibrary.Library library, Guid GUID, ref JalroBex.ProTools.PartsLibrary.OperationalResult opResult)
        {
            library.DeleteElement(GUID, ref opResult);
            if (opResult.IsSuccess)
            {
                //need to update 
                ClearCache();
                ElementDataSetTableAdapters.ElementsTableAdapter.ClearCache();
            }

            return opResult.IsSuccess;
        }
    }
    #endregion
}
