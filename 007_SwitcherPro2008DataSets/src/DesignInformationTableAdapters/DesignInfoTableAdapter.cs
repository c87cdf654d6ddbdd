/*
 * Loads design-name rows for one design by running a stored procedure through a VistaDB data
 * adapter. The Adapter property builds the command on first use, with a return-value parameter at
 * index 0 and the design ID at index 1. GetData writes that second parameter and fills a new
 * DesignInfoDataTable. The adapter is cached per instance, so later calls reuse the same command
 * and parameters.
 */
namespace SwitcherPro2008.DataSets.DesignInformationTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve data. DesignInfo: a design's name.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class DesignInfoTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Null until Adapter is first read; after that it holds the one adapter this component
        /// uses.
        /// </summary>
        private global::VistaDB.Provider.VistaDBDataAdapter _adapter;
        
        private global::VistaDB.Provider.VistaDBDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    global::VistaDB.Provider.VistaDBCommand command = new global::VistaDB.Provider.VistaDBCommand();
                    command.Connection = new global::VistaDB.Provider.VistaDBConnection();
                    command.Connection.ConnectionString = global::SwitcherPro2008.Properties.Settings.Default.VistaDBConnectionString;
                    command.CommandText = "SelectDesignInfo";
                    command.CommandType = global::System.Data.CommandType.StoredProcedure;
                    global::SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.DesignsTableAdapter.AddParameter(command, "@RETURN_VALUE", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.ReturnValue);
                    // GetData sets the design ID by position 1, so adding a parameter ahead of
                    // this one would send the ID to the wrong slot.
                    global::SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.DesignsTableAdapter.AddParameter(command, "@DesignID", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.Input);
                    this._adapter = new global::VistaDB.Provider.VistaDBDataAdapter(command);
                }
                return this._adapter;
            }
        }
        
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual DesignInformation.DesignInfoDataTable GetData(global::System.Nullable<int> DesignID) {
            // A missing DesignID sends DBNull, so the cached command never keeps an ID from an
            // earlier call.
            if ((DesignID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(DesignID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            // Each call fills a fresh table, so rows from earlier calls never mix into the result.
            DesignInformation.DesignInfoDataTable dataTable = new DesignInformation.DesignInfoDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}
