namespace SwitcherPro2008.DataSets {
    using System.Data;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data. The design tree: a user's folders and the
    ///designs in them. Its tables are those of the Core DesignDataSet and FolderDataSet, so the
    ///TreeNode adapters also serve the callers of those data sets.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class TreeNodeDataSet : DataSet {
        
        private DesignsDataTable tableDesigns;
        
        private FoldersDataTable tableFolders;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public TreeNodeDataSet() {
            this.DataSetName = "TreeNodeDataSet";
            this.tableDesigns = new DesignsDataTable();
            base.Tables.Add(this.tableDesigns);
            this.tableFolders = new FoldersDataTable();
            base.Tables.Add(this.tableFolders);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DesignsDataTable Designs {
            get {
                return this.tableDesigns;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public FoldersDataTable Folders {
            get {
                return this.tableFolders;
            }
        }
        
        /// <summary>
        ///The Designs table of the Core DesignDataSet.
        ///</summary>
        public class DesignsDataTable : global::SwitcherPro2008.DataSets.Core.DesignDataSet.DesignsDataTable {
        }
        
        /// <summary>
        ///The Folders table of the Core FolderDataSet.
        ///</summary>
        public class FoldersDataTable : global::SwitcherPro2008.DataSets.Core.FolderDataSet.FoldersDataTable {
        }
    }
}
