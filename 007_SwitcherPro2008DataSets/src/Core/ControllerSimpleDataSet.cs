namespace SwitcherPro2008.DataSets.Core {
    
    
    /// <summary>
    /// The parts library's ControllerSimpleDataSet: a controller's input and output ranges.
    /// </summary>
    public class ControllerSimpleDataSet : global::JalroBex.ProTools.Elements.ControllerSimpleDataSet {
        
        public ControllerSimpleDataSet() {
        }
    }
}
