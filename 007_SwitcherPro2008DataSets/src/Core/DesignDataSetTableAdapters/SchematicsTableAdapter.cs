/*
 * Reads schematic rows from a VistaDB database through two stored procedures, returning a new
 * typed SchematicsDataTable on each call. The connection, adapter and command array are each
 * created on first access and then reused. The adapter carries only a column mapping. Each query
 * method sets one of the prebuilt commands as the adapter's SelectCommand, fills a new table and
 * returns it. Both methods depend on the input parameter sitting at index 1, after the
 * return-value parameter.
 */
namespace SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data. Schematics: the
    ///diagram file of each base part.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class SchematicsTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Built by InitAdapter with only a table mapping; it has no select command until one of
        /// the GetData methods assigns it.
        /// </summary>
        private global::VistaDB.Provider.VistaDBDataAdapter _adapter;
        
        /// <summary>
        /// Shared by both commands; the connection string is read from the application settings
        /// once, when this is first accessed, so later changes to that setting do not reach an
        /// existing instance.
        /// </summary>
        private global::VistaDB.Provider.VistaDBConnection _connection;
        
        private global::VistaDB.Provider.VistaDBCommand[] _commandCollection;
        
        private global::VistaDB.Provider.VistaDBDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        internal global::VistaDB.Provider.VistaDBConnection Connection {
            get {
                if ((this._connection == null)) {
                    this._connection = new global::VistaDB.Provider.VistaDBConnection();
                    this._connection.ConnectionString = global::SwitcherPro2008.Properties.Settings.Default.VistaDBConnectionString;
                }
                return this._connection;
            }
        }
        
        protected global::VistaDB.Provider.VistaDBCommand[] CommandCollection {
            get {
                // Built on first use, after which both query methods reuse the same command
                // objects and their parameter collections.
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        private void InitAdapter() {
            this._adapter = new global::VistaDB.Provider.VistaDBDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // "Table" is the name a data adapter gives the first result set it fills, so this
            // mapping routes each procedure's rows into the Schematics table's three columns.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "Schematics";
            tableMapping.ColumnMappings.Add("ID", "ID");
            tableMapping.ColumnMappings.Add("BasePartReference", "BasePartReference");
            tableMapping.ColumnMappings.Add("DiagramFileName", "DiagramFileName");
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        private void InitCommandCollection() {
            // Index 0 looks up by schematic ID and index 1 by base part reference; the two query
            // methods select their command by these positions.
            this._commandCollection = new global::VistaDB.Provider.VistaDBCommand[2];
            this._commandCollection[0] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SelectSchematic";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.StoredProcedure;
            // Adding the return value first places the input parameter at index 1 of Parameters,
            // which is where GetData writes the ID.
            DesignsTableAdapter.AddParameter(this._commandCollection[0], "@RETURN_VALUE", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.ReturnValue);
            DesignsTableAdapter.AddParameter(this._commandCollection[0], "@SchematicID", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.Input);
            this._commandCollection[1] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[1].Connection = this.Connection;
            this._commandCollection[1].CommandText = "SelectSchematicByBasePartReference";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.StoredProcedure;
            DesignsTableAdapter.AddParameter(this._commandCollection[1], "@RETURN_VALUE", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.ReturnValue);
            // AnsiString sends the reference as non-Unicode text.
            DesignsTableAdapter.AddParameter(this._commandCollection[1], "@BasePartReference", global::System.Data.DbType.AnsiString, global::System.Data.ParameterDirection.Input);
        }
        
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual DesignDataSet.SchematicsDataTable GetData(global::System.Nullable<int> SchematicID) {
            // Reassigning SelectCommand on every call makes the shared adapter run this query
            // rather than whichever one ran before.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((SchematicID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(SchematicID.Value));
            }
            else {
                // A null ID is passed to the procedure as DBNull instead of being skipped.
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            // A new table is filled on every call, so rows from earlier calls never pile up in the
            // result.
            DesignDataSet.SchematicsDataTable dataTable = new DesignDataSet.SchematicsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        ///The schematic of a base part; SchematicID is set to its ID, or to null when the base part
        ///has none.
        ///</summary>
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual DesignDataSet.SchematicsDataTable GetDataByBasePartReference(string BasePartReference, ref global::System.Nullable<int> SchematicID) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            // Null is sent as DBNull; any other string, including an empty one, is passed as
            // given.
            if ((BasePartReference == null)) {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = ((string)(BasePartReference));
            }
            DesignDataSet.SchematicsDataTable dataTable = new DesignDataSet.SchematicsDataTable();
            this.Adapter.Fill(dataTable);
            // Only the first filled row sets the output. If the fill returns rows with IDs 7 and 9
            // in that order, SchematicID becomes 7. With no rows it becomes a nullable with no
            // value.
            if ((dataTable.Rows.Count == 0)) {
                SchematicID = new global::System.Nullable<int>();
            }
            else {
                SchematicID = new global::System.Nullable<int>(dataTable[0].ID);
            }
            return dataTable;
        }
    }
}
