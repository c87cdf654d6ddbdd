namespace SwitcherPro2008.DataSets.Core {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data. The virtual packages are read untyped
    ///(PackageDataSetTableAdapters.PackagesTableAdapter), so this data set holds no table.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class PackageDataSet : global::System.Data.DataSet {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public PackageDataSet() {
            this.DataSetName = "PackageDataSet";
        }
    }
}
