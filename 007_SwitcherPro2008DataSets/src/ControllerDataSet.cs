/*
 * Declares an empty public subclass of the core controller dataset.
 */
namespace SwitcherPro2008.DataSets {
    
    
    public class ControllerDataSet : SwitcherPro2008.DataSets.Core.ControllerDataSet {
        
        public ControllerDataSet() {
        }
    }
}
