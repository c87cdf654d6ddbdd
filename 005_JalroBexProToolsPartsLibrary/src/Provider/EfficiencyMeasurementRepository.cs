/*
 * Loads the efficiency measurements for one board specification into a typed
 * MeasuredEfficiencyDataTable. The repository gets its connection and data adapter from an
 * injected IMeasuredDbProvider, builds a text SELECT filtered on BoardSpecID and sorted ascending,
 * and has the adapter fill the new table, which is returned with zero rows when nothing matches.
 */
using System;
using System.Linq;
using JalroBex.ProTools.Elements;
using System.Data.Common;
using System.Data.OleDb;
using System.Data;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    public class EfficiencyMeasurementRepository
    {
        private IMeasuredDbProvider _providerFactory = null;
#region contructors
        public EfficiencyMeasurementRepository()
            : this(new MeasuredDbProvider())
        {
            
        }

        public EfficiencyMeasurementRepository(IMeasuredDbProvider provider)
        {
            _providerFactory = provider;
        }
#endregion

        public BoardMeasurementsDataSet.MeasuredEfficiencyDataTable GetMeasurementsByBoardSpecId(Guid boardId)
        {
            BoardMeasurementsDataSet.MeasuredEfficiencyDataTable measurements = 
                new BoardMeasurementsDataSet.MeasuredEfficiencyDataTable();
            
            using (DbConnection conn = _providerFactory.CreateConnection())
            {
                
                DbCommand command = conn.CreateCommand();
                // The sort column is read from the typed table's schema at index 1, so reordering
                // the dataset's columns changes the ordering of the returned rows.
                command.CommandText = "Select * from MeasuredEfficiency where BoardSpecID='" +
                    boardId + "' order by " + measurements.Columns[1].ColumnName + " asc;";
                command.CommandType = CommandType.Text;

                DbDataAdapter adapter = _providerFactory.CreateAdapter();

                adapter.SelectCommand = command;

                adapter.Fill(measurements);
                
            }

            return measurements;
        }
    }
}
