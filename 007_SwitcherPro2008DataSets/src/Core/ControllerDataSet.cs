namespace SwitcherPro2008.DataSets.Core {
    
    
    /// <summary>
    /// The parts library's ControllerDataSet: the ControllerView rows read from the libraries are
    /// copied into it column by column, name for name.
    /// </summary>
    public class ControllerDataSet : global::JalroBex.ProTools.Elements.ControllerDataSet {
        
        public ControllerDataSet() {
        }
    }
}
