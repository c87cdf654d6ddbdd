namespace SwitcherPro2008.DataSets.DesignDataSetTableAdapters {
    
    
    /// <summary>
    /// Empty subclass gives callers one stable type over the Core adapter.
    /// </summary>
    public class DesignsTableAdapter : SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.DesignsTableAdapter {
    }
    
    /// <summary>
    /// Empty subclass gives callers one stable type over the Core adapter.
    /// </summary>
    public class SchematicsTableAdapter : SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.SchematicsTableAdapter {
    }
}
