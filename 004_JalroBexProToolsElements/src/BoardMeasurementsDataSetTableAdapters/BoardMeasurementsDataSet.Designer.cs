namespace JalroBex.ProTools.Elements.BoardMeasurementsDataSetTableAdapters {
    
    
    public class BoardMeasurementsDataSet {
        public BoardMeasurementsDataSet() {
        }
    }
}
