#pragma warning disable 1591



namespace SwitcherPro2008.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public class ResistorDataSet : SwitcherPro2008.DataSets.Core.ResistorDataSet {
        
        public ResistorDataSet() {
        }
    }
}
namespace SwitcherPro2008.DataSets.Core.ResistorDataSetTableAdapters {
    
    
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
    public class ResistorViewTableAdapter : global::System.ComponentModel.Component {
        
        private global::VistaDB.Provider.VistaDBDataAdapter _adapter;
        
        private global::VistaDB.Provider.VistaDBConnection _connection;
        
        private global::VistaDB.Provider.VistaDBCommand[] _commandCollection;

        private bool _clearBeforeFill;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ResistorViewTableAdapter() {
            this.ClearBeforeFill = true;
        }
        
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::VistaDB.Provider.VistaDBDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
        
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected global::VistaDB.Provider.VistaDBCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }
        
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
			this._adapter = new global::VistaDB.Provider.VistaDBDataAdapter();
			global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
			tableMapping.SourceTable = "Table";
			tableMapping.DataSetTable = "ResistorView";
			tableMapping.ColumnMappings.Add("GUID", "GUID");
			tableMapping.ColumnMappings.Add("ElementPartNumber", "ElementPartNumber");
			tableMapping.ColumnMappings.Add("Value", "Value");
			tableMapping.ColumnMappings.Add("WattRating", "WattRating");
			tableMapping.ColumnMappings.Add("Tolerance", "Tolerance");
			tableMapping.ColumnMappings.Add("Height", "Height");
			tableMapping.ColumnMappings.Add("Area", "Area");
			tableMapping.ColumnMappings.Add("PackageName", "PackageName");
			tableMapping.ColumnMappings.Add("ElementSimpleDescription", "ElementSimpleDescription");
			tableMapping.ColumnMappings.Add("ElementNotRecommendForNewDesign", "ElementNotRecommendForNewDesign");
			tableMapping.ColumnMappings.Add("ElementType", "ElementType");
			tableMapping.ColumnMappings.Add("ElementPackageID", "ElementPackageID");
			tableMapping.ColumnMappings.Add("MountTypeID", "MountTypeID");
			tableMapping.ColumnMappings.Add("RegionID", "RegionID");
			tableMapping.ColumnMappings.Add("Cost1K", "Cost1K");
			tableMapping.ColumnMappings.Add("Cost1M", "Cost1M");
			this._adapter.TableMappings.Add(tableMapping);
        }
        
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            this._connection = new global::VistaDB.Provider.VistaDBConnection();
            ((global::System.Data.Common.DbConnection)(this._connection)).ConnectionString = global::SwitcherPro2008.Properties.Settings.Default.VistaDBConnectionString;
        }
        
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
			this._commandCollection = new global::VistaDB.Provider.VistaDBCommand[3];
			this._commandCollection[0] = new global::VistaDB.Provider.VistaDBCommand();
			((global::System.Data.Common.DbCommand)(this._commandCollection[0])).Connection = Connection;
			((global::System.Data.Common.DbCommand)(this._commandCollection[0])).CommandText = "SelectResistorView";
			((global::System.Data.Common.DbCommand)(this._commandCollection[0])).CommandType = global::System.Data.CommandType.StoredProcedure;
			global::VistaDB.Provider.VistaDBParameter param = new global::VistaDB.Provider.VistaDBParameter();
			param.ParameterName = "@RETURN_VALUE";
			param.Direction = global::System.Data.ParameterDirection.ReturnValue;
			param.SourceVersion = global::System.Data.DataRowVersion.Current;
			this._commandCollection[0].Parameters.Add(param);
			this._commandCollection[1] = new global::VistaDB.Provider.VistaDBCommand();
			((global::System.Data.Common.DbCommand)(this._commandCollection[1])).Connection = Connection;
			((global::System.Data.Common.DbCommand)(this._commandCollection[1])).CommandText = "SelectResistorsByID";
			((global::System.Data.Common.DbCommand)(this._commandCollection[1])).CommandType = global::System.Data.CommandType.StoredProcedure;
			param = new global::VistaDB.Provider.VistaDBParameter();
			param.ParameterName = "@RETURN_VALUE";
			param.DbType = global::System.Data.DbType.Int32;
			param.Size = 4;
			param.Direction = global::System.Data.ParameterDirection.ReturnValue;
			param.SourceVersion = global::System.Data.DataRowVersion.Current;
			this._commandCollection[1].Parameters.Add(param);
			param = new global::VistaDB.Provider.VistaDBParameter();
			param.ParameterName = "@ElementGUID";
			param.DbType = global::System.Data.DbType.Guid;
			param.Size = 16;
			param.SourceVersion = global::System.Data.DataRowVersion.Current;
			this._commandCollection[1].Parameters.Add(param);
			this._commandCollection[2] = new global::VistaDB.Provider.VistaDBCommand();
			((global::System.Data.Common.DbCommand)(this._commandCollection[2])).Connection = Connection;
			((global::System.Data.Common.DbCommand)(this._commandCollection[2])).CommandText = "SelectResistorsByValueAndWattageTolerance";
			((global::System.Data.Common.DbCommand)(this._commandCollection[2])).CommandType = global::System.Data.CommandType.StoredProcedure;
			param = new global::VistaDB.Provider.VistaDBParameter();
			param.ParameterName = "@RETURN_VALUE";
			param.DbType = global::System.Data.DbType.Int32;
			param.Size = 4;
			param.Direction = global::System.Data.ParameterDirection.ReturnValue;
			param.SourceVersion = global::System.Data.DataRowVersion.Current;
			this._commandCollection[2].Parameters.Add(param);
			param = new global::VistaDB.Provider.VistaDBParameter();
			param.ParameterName = "@Value";
			param.DbType = global::System.Data.DbType.Decimal;
			param.Size = 13;
			param.SourceVersion = global::System.Data.DataRowVersion.Current;
			this._commandCollection[2].Parameters.Add(param);
			param = new global::VistaDB.Provider.VistaDBParameter();
			param.ParameterName = "@Watts";
			param.DbType = global::System.Data.DbType.Decimal;
			param.Size = 5;
			param.SourceVersion = global::System.Data.DataRowVersion.Current;
			this._commandCollection[2].Parameters.Add(param);
			param = new global::VistaDB.Provider.VistaDBParameter();
			param.ParameterName = "@Tolerance";
			param.DbType = global::System.Data.DbType.Int32;
			param.Size = 4;
			param.SourceVersion = global::System.Data.DataRowVersion.Current;
			this._commandCollection[2].Parameters.Add(param);
        }
        
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Fill(ResistorDataSet.ResistorViewDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
			int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual ResistorDataSet.ResistorViewDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            ResistorDataSet.ResistorViewDataTable dataTable = new ResistorDataSet.ResistorViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int FillByID(ResistorDataSet.ResistorViewDataTable dataTable, System.Nullable<global::System.Guid> ElementGUID) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((ElementGUID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.Guid)(ElementGUID.Value));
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
        
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual ResistorDataSet.ResistorViewDataTable GetDataByID(System.Nullable<global::System.Guid> ElementGUID) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((ElementGUID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.Guid)(ElementGUID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            ResistorDataSet.ResistorViewDataTable dataTable = new ResistorDataSet.ResistorViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int FillByValueAndWattsAndTolerance(ResistorDataSet.ResistorViewDataTable dataTable, System.Nullable<decimal> Value, System.Nullable<decimal> Watts, System.Nullable<int> Tolerance) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((Value.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((decimal)(Value.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((Watts.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((decimal)(Watts.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((Tolerance.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[3].Value = ((int)(Tolerance.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
			int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual ResistorDataSet.ResistorViewDataTable GetDataByValueAndWattsAndTolerance(System.Nullable<decimal> Value, System.Nullable<decimal> Watts, System.Nullable<int> Tolerance) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((Value.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((decimal)(Value.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((Watts.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((decimal)(Watts.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((Tolerance.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[3].Value = ((int)(Tolerance.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            ResistorDataSet.ResistorViewDataTable dataTable = new ResistorDataSet.ResistorViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}

#pragma warning restore 1591
