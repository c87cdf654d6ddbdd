namespace SwitcherPro2008.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public class DesignElementDataSet : SwitcherPro2008.DataSets.Core.DesignElementDataSet {
        
        /// <summary>
        /// Adds no members of its own; all tables and rows come from the Core data set this class
        /// extends.
        /// </summary>
        public DesignElementDataSet() {
        }
    }
}
