/*
 * Extends the tree-node folders adapter with a lookup of one folder by ID through the stored
 * procedure SelectFolderByID. A lazily built data adapter holds that command. GetDataByID sets the
 * command's ID parameter and fills a fresh table, while Delete unwraps a nullable ID and passes it
 * to the base delete.
 */
namespace SwitcherPro2008.DataSets.Core.FolderDataSetTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data. The Folders table and
    ///its commands are those of the design tree's FoldersTableAdapter; this adapter adds the
    ///reading of one folder by its ID.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class FoldersTableAdapter : global::SwitcherPro2008.DataSets.TreeNodeDataSetTableAdapters.FoldersTableAdapter {
        
        /// <summary>
        /// Null until ByIDAdapter first runs; after that, every GetDataByID call reuses the same
        /// adapter and command.
        /// </summary>
        private global::VistaDB.Provider.VistaDBDataAdapter _byIDAdapter;
        
        private global::VistaDB.Provider.VistaDBDataAdapter ByIDAdapter {
            get {
                if ((this._byIDAdapter == null)) {
                    // Built once, so the command keeps whatever Connection was current at this
                    // moment.
                    global::VistaDB.Provider.VistaDBCommand command = new global::VistaDB.Provider.VistaDBCommand();
                    command.Connection = this.Connection;
                    command.CommandText = "SelectFolderByID";
                    command.CommandType = global::System.Data.CommandType.StoredProcedure;
                    // Parameter order matters: the return value sits at index 0, so GetDataByID
                    // writes the ID to index 1.
                    global::SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.DesignsTableAdapter.AddParameter(command, "@RETURN_VALUE", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.ReturnValue);
                    global::SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.DesignsTableAdapter.AddParameter(command, "@ID", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.Input);
                    this._byIDAdapter = new global::VistaDB.Provider.VistaDBDataAdapter(command);
                }
                return this._byIDAdapter;
            }
        }
        
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual FolderDataSet.FoldersDataTable GetDataByID(global::System.Nullable<int> ID) {
            if ((ID.HasValue == true)) {
                this.ByIDAdapter.SelectCommand.Parameters[1].Value = ((int)(ID.Value));
            }
            else {
                // A null ID is passed to the procedure as DBNull rather than left unset.
                this.ByIDAdapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            // Each call fills a new table, so earlier results are neither merged nor replaced.
            FolderDataSet.FoldersDataTable dataTable = new FolderDataSet.FoldersDataTable();
            this.ByIDAdapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(global::System.Nullable<int> Original_ID) {
            // Original_ID.Value throws InvalidOperationException when no ID is given, before the
            // base delete runs.
            return base.Delete(Original_ID.Value);
        }
    }
}
