namespace SwitcherPro2008.DataSets.TreeNodeDataSetTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class DesignsTableAdapter : global::System.ComponentModel.Component {
        
        private global::VistaDB.Provider.VistaDBDataAdapter _adapter;
        
        private global::VistaDB.Provider.VistaDBConnection _connection;
        
        private global::VistaDB.Provider.VistaDBCommand[] _commandCollection;

        private bool _clearBeforeFill;

        public DesignsTableAdapter() {
            this.ClearBeforeFill = true;
        }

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
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((global::VistaDB.Provider.VistaDBCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        protected global::VistaDB.Provider.VistaDBCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }

        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }
        
        private void InitAdapter() {
            this._adapter = new global::VistaDB.Provider.VistaDBDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "Designs";
            tableMapping.ColumnMappings.Add("ID", "ID");
            tableMapping.ColumnMappings.Add("Name", "Name");
            tableMapping.ColumnMappings.Add("CreatedByUserID", "CreatedByUserID");
            tableMapping.ColumnMappings.Add("OwnerUserID", "OwnerUserID");
            tableMapping.ColumnMappings.Add("FolderID", "FolderID");
            tableMapping.ColumnMappings.Add("LastAccesed", "LastAccesed");
            tableMapping.ColumnMappings.Add("IsGlobal", "IsGlobal");
            tableMapping.ColumnMappings.Add("MarkedForDeletion", "MarkedForDeletion");
            tableMapping.ColumnMappings.Add("SchematicID", "SchematicID");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::VistaDB.Provider.VistaDBCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DeleteDesign";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@Original_ID";
            param.DbType = global::System.Data.DbType.Int32;
            param.SourceColumn = "ID";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            this._adapter.InsertCommand = new global::VistaDB.Provider.VistaDBCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "InsertDesign";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ID";
            param.DbType = global::System.Data.DbType.Int32;
            param.SourceColumn = "ID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@Name";
            param.DbType = global::System.Data.DbType.AnsiString;
            param.SourceColumn = "Name";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@CreatedByUserID";
            param.DbType = global::System.Data.DbType.Guid;
            param.SourceColumn = "CreatedByUserID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@OwnerUserID";
            param.DbType = global::System.Data.DbType.Guid;
            param.SourceColumn = "OwnerUserID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@FolderID";
            param.DbType = global::System.Data.DbType.Int32;
            param.SourceColumn = "FolderID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@LastAccesed";
            param.DbType = global::System.Data.DbType.DateTime;
            param.SourceColumn = "LastAccesed";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@IsGlobal";
            param.DbType = global::System.Data.DbType.Boolean;
            param.SourceColumn = "IsGlobal";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@MarkedForDeletion";
            param.DbType = global::System.Data.DbType.DateTime;
            param.SourceColumn = "MarkedForDeletion";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@SchematicID";
            param.DbType = global::System.Data.DbType.Int32;
            param.SourceColumn = "SchematicID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            this._adapter.UpdateCommand = new global::VistaDB.Provider.VistaDBCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = "UpdateDesign";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ID";
            param.DbType = global::System.Data.DbType.Int32;
            param.SourceColumn = "ID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@Name";
            param.DbType = global::System.Data.DbType.AnsiString;
            param.SourceColumn = "Name";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@CreatedByUserID";
            param.DbType = global::System.Data.DbType.Guid;
            param.SourceColumn = "CreatedByUserID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@OwnerUserID";
            param.DbType = global::System.Data.DbType.Guid;
            param.SourceColumn = "OwnerUserID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@FolderID";
            param.DbType = global::System.Data.DbType.Int32;
            param.SourceColumn = "FolderID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@LastAccesed";
            param.DbType = global::System.Data.DbType.DateTime;
            param.SourceColumn = "LastAccesed";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@IsGlobal";
            param.DbType = global::System.Data.DbType.Boolean;
            param.SourceColumn = "IsGlobal";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@MarkedForDeletion";
            param.DbType = global::System.Data.DbType.DateTime;
            param.SourceColumn = "MarkedForDeletion";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@SchematicID";
            param.DbType = global::System.Data.DbType.Int32;
            param.SourceColumn = "SchematicID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@Original_ID";
            param.DbType = global::System.Data.DbType.Int32;
            param.SourceColumn = "ID";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
        }

        private void InitConnection() {
            this._connection = new global::VistaDB.Provider.VistaDBConnection();
            this._connection.ConnectionString = global::SwitcherPro2008.Properties.Settings.Default.VistaDBConnectionString;
        }

        private void InitCommandCollection() {
            this._commandCollection = new global::VistaDB.Provider.VistaDBCommand[2];
            this._commandCollection[0] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SelectDesigns";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[0].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@UserID";
            param.DbType = global::System.Data.DbType.Guid;
            param.Size = 16;
            param.SourceColumn = "OwnerUserID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[0].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@FolderID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceColumn = "FolderID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[0].Parameters.Add(param);
            this._commandCollection[1] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[1].Connection = this.Connection;
            this._commandCollection[1].CommandText = "SelectDesignByID";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.StoredProcedure;
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[1].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[1].Parameters.Add(param);
        }
        
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Fill(TreeNodeDataSet.DesignsDataTable dataTable, System.Guid UserID, int FolderID) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            this.Adapter.SelectCommand.Parameters[1].Value = ((System.Guid)(UserID));
            this.Adapter.SelectCommand.Parameters[2].Value = ((int)(FolderID));
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual TreeNodeDataSet.DesignsDataTable GetData(System.Guid UserID, int FolderID) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            this.Adapter.SelectCommand.Parameters[1].Value = ((System.Guid)(UserID));
            this.Adapter.SelectCommand.Parameters[2].Value = ((int)(FolderID));
            TreeNodeDataSet.DesignsDataTable dataTable = new TreeNodeDataSet.DesignsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int FillByID(TreeNodeDataSet.DesignsDataTable dataTable, System.Nullable<int> ID) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((ID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(ID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual TreeNodeDataSet.DesignsDataTable GetDataByID(System.Nullable<int> ID) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((ID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(ID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            TreeNodeDataSet.DesignsDataTable dataTable = new TreeNodeDataSet.DesignsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(TreeNodeDataSet.DesignsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(TreeNodeDataSet dataSet) {
            return this.Adapter.Update(dataSet, "Designs");
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(System.Data.DataRow dataRow) {
            return this.Adapter.Update(new System.Data.DataRow[] {
                        dataRow});
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(int Original_ID) {
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((int)(Original_ID));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(int ID, string Name, System.Guid CreatedByUserID, System.Guid OwnerUserID, int FolderID, System.DateTime LastAccesed, bool IsGlobal, System.Nullable<System.DateTime> MarkedForDeletion, int SchematicID) {
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((int)(ID));
            if ((Name == null)) {
                throw new global::System.ArgumentNullException("Name");
            }
            else {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(Name));
            }
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((System.Guid)(CreatedByUserID));
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((System.Guid)(OwnerUserID));
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((int)(FolderID));
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((System.DateTime)(LastAccesed));
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((bool)(IsGlobal));
            if ((MarkedForDeletion.HasValue == true)) {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((System.DateTime)(MarkedForDeletion.Value));
            }
            else {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((int)(SchematicID));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(int ID, string Name, System.Guid CreatedByUserID, System.Guid OwnerUserID, int FolderID, System.DateTime LastAccesed, bool IsGlobal, System.Nullable<System.DateTime> MarkedForDeletion, int SchematicID, int Original_ID) {
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((int)(ID));
            if ((Name == null)) {
                throw new global::System.ArgumentNullException("Name");
            }
            else {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((string)(Name));
            }
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((System.Guid)(CreatedByUserID));
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((System.Guid)(OwnerUserID));
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((int)(FolderID));
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((System.DateTime)(LastAccesed));
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((bool)(IsGlobal));
            if ((MarkedForDeletion.HasValue == true)) {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((System.DateTime)(MarkedForDeletion.Value));
            }
            else {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = global::System.DBNull.Value;
            }
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((int)(SchematicID));
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((int)(Original_ID));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string Name, System.Guid CreatedByUserID, System.Guid OwnerUserID, int FolderID, System.DateTime LastAccesed, bool IsGlobal, System.Nullable<System.DateTime> MarkedForDeletion, int SchematicID, int Original_ID) {
            return this.Update(Original_ID, Name, CreatedByUserID, OwnerUserID, FolderID, LastAccesed, IsGlobal, MarkedForDeletion, SchematicID, Original_ID);
        }
    }
}

#pragma warning restore 1591
