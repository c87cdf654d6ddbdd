using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Class name:     JalroBex.ProTools.PartsLibrary.Provider.LoopMeasurementRepository
    /// 
    /// This class is the data access layer for the LoopMeasurement class.
    /// 
    /// This will primarily be composed of SQL query statements since it
    /// only uses Table Select statements with the where function.  It is doubtful that a generic db provider
    /// will be used for its methods since not all engines support database views.  This will have to be called 
    /// seperately for each DBMS.  May not need to be databased dependent except 
    /// for the SQL dialect.
    /// </summary>
    public class LoopMeasurementRepository
    {
        private IMeasuredDbProvider _providerFactory;

        public LoopMeasurementRepository() : this(new MeasuredDbProvider()) { }

        public LoopMeasurementRepository(IMeasuredDbProvider provider)
        {
            _providerFactory = provider;
        }

        public BoardMeasurementsDataSet.MeasuredLoopDataTable GetMeasurementsByBoardSpecId(Guid boardId)
        {
            BoardMeasurementsDataSet.MeasuredLoopDataTable loopMeasurements = new BoardMeasurementsDataSet.MeasuredLoopDataTable();

            // A fresh connection per call, disposed when the block ends; the adapter opens and
            // closes it during the fill.
            using (DbConnection conn = _providerFactory.CreateConnection())
            {
                DbCommand cmd = conn.CreateCommand();
                // Sorts by the table's second column by taking its name from the typed table, so
                // reordering the typed table's columns changes the sort order.
                cmd.CommandText = "Select * from MeasuredLoop where BoardSpecID = @BoardSpecID order by "
                                  + loopMeasurements.Columns[1].ColumnName + " asc;";
                cmd.CommandType = CommandType.Text;

                DbParameter param_BoardSpecID = cmd.CreateParameter();
                // The named "@BoardSpecID" parameter suits SQL Server and SQL Server Compact, the
                // two providers MeasuredDbProvider can return.
                param_BoardSpecID.ParameterName = "@BoardSpecID";
                param_BoardSpecID.DbType = DbType.Guid;
                param_BoardSpecID.Value = boardId;
                cmd.Parameters.Add(param_BoardSpecID);

                DbDataAdapter adptr = _providerFactory.CreateAdapter();
                adptr.SelectCommand = cmd;
                adptr.Fill(loopMeasurements);
                
            }
            // An unknown board ID yields an empty table, never null.
            return loopMeasurements;
        }
    }
}
