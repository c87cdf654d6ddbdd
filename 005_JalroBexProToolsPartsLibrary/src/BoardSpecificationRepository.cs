/*
 * Reads the board specification rows for one controller into a typed data table. It uses a
 * connection and a data adapter that both come from an injected provider. The single query method
 * first looks for rows stored directly under the controller's GUID. If that finds nothing, it
 * repeats the lookup for the core controllers that SpinCoreRef maps to this controller. The
 * efficiency-data queries order rows by VinMax ascending, and the loop-data queries leave the
 * order unspecified.
 */
using System;
using JalroBex.ProTools.PartsLibrary.Provider;
using System.Data;
using System.Data.Common;
using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary
{
    /// <summary>
    /// Class BoardSpecificationRepository reads board specifications from the measurements database.
    /// </summary>
    public class BoardSpecificationRepository
    {
        /// <summary>
        /// Supplies both the connection and the data adapter; the adapter is handed a command that
        /// was created on that provider's connection.
        /// </summary>
        private IMeasuredDbProvider _providerFactory;

        /// <summary>
        /// The parameterless constructor uses the concrete MeasuredDbProvider, and the second
        /// constructor accepts any other provider, such as one pointing at a different database.
        /// </summary>
        public BoardSpecificationRepository()
            : this(new MeasuredDbProvider())
        {
        }

        public BoardSpecificationRepository(IMeasuredDbProvider provider)
        {
            _providerFactory = provider;
        }
        /// <summary>
        /// Here we try to get the data from local DB
        /// If we dont find, then try to get from the joined controllers specified early in SpinCoreRef
        /// Additionally, fetch the dataset based on whether it HasEfficiencyData or HasLoopData
        /// </summary>
        public BoardMeasurementsDataSet.BoardSpecificationsDataTable GetBoardSpecsByControllerId(Guid controllerId, bool needEfficinecyData, bool needLoopData)
        {
            BoardMeasurementsDataSet.BoardSpecificationsDataTable BoardSpecsDataTable = new BoardMeasurementsDataSet.BoardSpecificationsDataTable();
            string whereClause = "";
            using (DbConnection conn1 = _providerFactory.CreateConnection())
            {
                DbCommand cmd1 = conn1.CreateCommand();
                // Efficiency data takes precedence: when both flags are true, only rows with
                // HasEfficiencyData=1 are requested and the loop-data flag is ignored.
                if (needEfficinecyData)
                    whereClause = "Select * from BoardSpecifications where ControllerGUID='" +
                                    controllerId + "' and HasEfficiencyData=1 order by VinMax asc;";
                else if (needLoopData)
                    whereClause = "Select * from BoardSpecifications where ControllerGUID='" +
                                    controllerId + "' and HasLoopData=1;";
                cmd1.CommandText = whereClause;
                cmd1.CommandType = CommandType.Text;

                DbDataAdapter adap = _providerFactory.CreateAdapter();
                adap.SelectCommand = cmd1;
                // Under standard ADO.NET behaviour, Fill opens the connection if it is closed and
                // returns it to its earlier state afterwards, so no explicit Open is needed inside
                // the using block.
                adap.Fill(BoardSpecsDataTable);
                // An empty direct result triggers the fallback: the same controller GUID is looked
                // up as SpinControllerGUID in SpinCoreRef, and the specifications of the mapped
                // CoreControllerGUIDs are returned instead.
                if (BoardSpecsDataTable.Rows.Count <= 0)
                {
                    cmd1.CommandText = "";
                    BoardSpecsDataTable.Clear();
                    if (needEfficinecyData)
                        cmd1.CommandText = "select * from BoardSpecifications where ControllerGUID in " +
                                        "(select CoreControllerGUID from SpinCoreRef where SpinControllerGUID = '" +
                                        controllerId + "') and HasEfficiencyData = 1 order by VinMax asc;";
                    else if (needLoopData)
                        cmd1.CommandText = "select * from BoardSpecifications where ControllerGUID in " +
                                        "(select CoreControllerGUID from SpinCoreRef where SpinControllerGUID = '" +
                                        controllerId + "') and HasLoopData = 1;";

                    // The same adapter and command are reused for the second query; whatever this
                    // returns, even an empty table, is what the caller receives.
                    adap.Fill(BoardSpecsDataTable);
                }
            
            }
            return BoardSpecsDataTable;
        }
    }
}
