namespace SwitcherPro2008.DataSets.Core.DesignElementDataSetTableAdapters {
    
    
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
    public class DesignElementsTableAdapter : global::System.ComponentModel.Component {
        #region Fields
        private global::VistaDB.Provider.VistaDBDataAdapter _adapter;
        private global::VistaDB.Provider.VistaDBConnection _connection;
        private global::VistaDB.Provider.VistaDBCommand[] _commandCollection;
        private bool _clearBeforeFill;
        #endregion
        
        /// <summary>
        ///Represents the constructor for the DesignElementsTableAdapter class.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DesignElementsTableAdapter() {
            this.ClearBeforeFill = true;
        }
        
        #region Properties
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
        #endregion
        
        #region Methods
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            this._adapter = new global::VistaDB.Provider.VistaDBDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "DesignElements";
            tableMapping.ColumnMappings.Add("ElementID", "ElementID");
            tableMapping.ColumnMappings.Add("ElementPosition", "ElementPosition");
            tableMapping.ColumnMappings.Add("Quantity", "Quantity");
            tableMapping.ColumnMappings.Add("ElementName", "ElementName");
            tableMapping.ColumnMappings.Add("IsElementLocked", "IsElementLocked");
            tableMapping.ColumnMappings.Add("IsVisible", "IsVisible");
            tableMapping.ColumnMappings.Add("SocketTypeID", "SocketTypeID");
            tableMapping.ColumnMappings.Add("IsReadOnly", "IsReadOnly");
            tableMapping.ColumnMappings.Add("ElementPartNumber", "ElementPartNumber");
            tableMapping.ColumnMappings.Add("ElementType", "ElementType");
            tableMapping.ColumnMappings.Add("ElementValue", "ElementValue");
            tableMapping.ColumnMappings.Add("ElementGUID", "ElementGUID");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::VistaDB.Provider.VistaDBCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DeleteDesignElement";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter return_ValueParameter = new global::VistaDB.Provider.VistaDBParameter();
            return_ValueParameter.ParameterName = "@RETURN_VALUE";
            return_ValueParameter.DbType = global::System.Data.DbType.Int32;
            return_ValueParameter.Size = 4;
            return_ValueParameter.Direction = global::System.Data.ParameterDirection.ReturnValue;
            return_ValueParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.DeleteCommand.Parameters.Add(return_ValueParameter);
            global::VistaDB.Provider.VistaDBParameter paramOriginal_DesignID = new global::VistaDB.Provider.VistaDBParameter();
            paramOriginal_DesignID.ParameterName = "@Original_DesignID";
            paramOriginal_DesignID.DbType = global::System.Data.DbType.Int32;
            paramOriginal_DesignID.Size = 4;
            paramOriginal_DesignID.SourceColumn = "";
            paramOriginal_DesignID.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.DeleteCommand.Parameters.Add(paramOriginal_DesignID);
            global::VistaDB.Provider.VistaDBParameter paramOriginal_ElementPosition = new global::VistaDB.Provider.VistaDBParameter();
            paramOriginal_ElementPosition.ParameterName = "@Original_ElementPosition";
            paramOriginal_ElementPosition.DbType = global::System.Data.DbType.Int32;
            paramOriginal_ElementPosition.Size = 4;
            paramOriginal_ElementPosition.SourceColumn = "ElementPosition";
            paramOriginal_ElementPosition.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(paramOriginal_ElementPosition);
            this._adapter.InsertCommand = new global::VistaDB.Provider.VistaDBCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "InsertDesignElement";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            return_ValueParameter = new global::VistaDB.Provider.VistaDBParameter();
            return_ValueParameter.ParameterName = "@RETURN_VALUE";
            return_ValueParameter.DbType = global::System.Data.DbType.Int32;
            return_ValueParameter.Size = 4;
            return_ValueParameter.Direction = global::System.Data.ParameterDirection.ReturnValue;
            return_ValueParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(return_ValueParameter);
            global::VistaDB.Provider.VistaDBParameter paramDesignID = new global::VistaDB.Provider.VistaDBParameter();
            paramDesignID.ParameterName = "@DesignID";
            paramDesignID.DbType = global::System.Data.DbType.Int32;
            paramDesignID.Size = 4;
            paramDesignID.SourceColumn = "";
            paramDesignID.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(paramDesignID);
            global::VistaDB.Provider.VistaDBParameter paramElementGUID = new global::VistaDB.Provider.VistaDBParameter();
            paramElementGUID.ParameterName = "@ElementGUID";
            paramElementGUID.DbType = global::System.Data.DbType.Guid;
            paramElementGUID.Size = 16;
            paramElementGUID.SourceColumn = "ElementGUID";
            paramElementGUID.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(paramElementGUID);
            global::VistaDB.Provider.VistaDBParameter paramElementPosition = new global::VistaDB.Provider.VistaDBParameter();
            paramElementPosition.ParameterName = "@ElementPosition";
            paramElementPosition.DbType = global::System.Data.DbType.Int32;
            paramElementPosition.Size = 4;
            paramElementPosition.SourceColumn = "ElementPosition";
            paramElementPosition.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(paramElementPosition);
            global::VistaDB.Provider.VistaDBParameter paramQuantity = new global::VistaDB.Provider.VistaDBParameter();
            paramQuantity.ParameterName = "@Quantity";
            paramQuantity.DbType = global::System.Data.DbType.Byte;
            paramQuantity.Size = 1;
            paramQuantity.SourceColumn = "Quantity";
            paramQuantity.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(paramQuantity);
            global::VistaDB.Provider.VistaDBParameter paramElementName = new global::VistaDB.Provider.VistaDBParameter();
            paramElementName.ParameterName = "@ElementName";
            paramElementName.DbType = global::System.Data.DbType.AnsiString;
            paramElementName.Size = 10;
            paramElementName.SourceColumn = "ElementName";
            paramElementName.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(paramElementName);
            global::VistaDB.Provider.VistaDBParameter paramIsElementLocked = new global::VistaDB.Provider.VistaDBParameter();
            paramIsElementLocked.ParameterName = "@IsElementLocked";
            paramIsElementLocked.DbType = global::System.Data.DbType.Boolean;
            paramIsElementLocked.Size = 1;
            paramIsElementLocked.SourceColumn = "IsElementLocked";
            paramIsElementLocked.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(paramIsElementLocked);
            global::VistaDB.Provider.VistaDBParameter paramIsVisible = new global::VistaDB.Provider.VistaDBParameter();
            paramIsVisible.ParameterName = "@IsVisible";
            paramIsVisible.DbType = global::System.Data.DbType.Boolean;
            paramIsVisible.Size = 1;
            paramIsVisible.SourceColumn = "IsVisible";
            paramIsVisible.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(paramIsVisible);
            global::VistaDB.Provider.VistaDBParameter paramSocketTypeID = new global::VistaDB.Provider.VistaDBParameter();
            paramSocketTypeID.ParameterName = "@SocketTypeID";
            paramSocketTypeID.DbType = global::System.Data.DbType.Byte;
            paramSocketTypeID.Size = 1;
            paramSocketTypeID.SourceColumn = "SocketTypeID";
            paramSocketTypeID.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(paramSocketTypeID);
            global::VistaDB.Provider.VistaDBParameter paramIsReadOnly = new global::VistaDB.Provider.VistaDBParameter();
            paramIsReadOnly.ParameterName = "@IsReadOnly";
            paramIsReadOnly.DbType = global::System.Data.DbType.Boolean;
            paramIsReadOnly.Size = 1;
            paramIsReadOnly.SourceColumn = "IsReadOnly";
            paramIsReadOnly.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(paramIsReadOnly);
            this._adapter.UpdateCommand = new global::VistaDB.Provider.VistaDBCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = "UpdateDesignElement";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            return_ValueParameter = new global::VistaDB.Provider.VistaDBParameter();
            return_ValueParameter.ParameterName = "@RETURN_VALUE";
            return_ValueParameter.DbType = global::System.Data.DbType.Int32;
            return_ValueParameter.Size = 4;
            return_ValueParameter.Direction = global::System.Data.ParameterDirection.ReturnValue;
            return_ValueParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(return_ValueParameter);
            paramDesignID = new global::VistaDB.Provider.VistaDBParameter();
            paramDesignID.ParameterName = "@DesignID";
            paramDesignID.DbType = global::System.Data.DbType.Int32;
            paramDesignID.Size = 4;
            paramDesignID.SourceColumn = "";
            paramDesignID.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(paramDesignID);
            paramElementGUID = new global::VistaDB.Provider.VistaDBParameter();
            paramElementGUID.ParameterName = "@ElementGUID";
            paramElementGUID.DbType = global::System.Data.DbType.Guid;
            paramElementGUID.Size = 16;
            paramElementGUID.SourceColumn = "ElementGUID";
            paramElementGUID.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(paramElementGUID);
            paramElementPosition = new global::VistaDB.Provider.VistaDBParameter();
            paramElementPosition.ParameterName = "@ElementPosition";
            paramElementPosition.DbType = global::System.Data.DbType.Int32;
            paramElementPosition.Size = 4;
            paramElementPosition.SourceColumn = "ElementPosition";
            paramElementPosition.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(paramElementPosition);
            paramQuantity = new global::VistaDB.Provider.VistaDBParameter();
            paramQuantity.ParameterName = "@Quantity";
            paramQuantity.DbType = global::System.Data.DbType.Byte;
            paramQuantity.Size = 1;
            paramQuantity.SourceColumn = "Quantity";
            paramQuantity.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(paramQuantity);
            paramElementName = new global::VistaDB.Provider.VistaDBParameter();
            paramElementName.ParameterName = "@ElementName";
            paramElementName.DbType = global::System.Data.DbType.AnsiString;
            paramElementName.Size = 10;
            paramElementName.SourceColumn = "ElementName";
            paramElementName.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(paramElementName);
            paramIsElementLocked = new global::VistaDB.Provider.VistaDBParameter();
            paramIsElementLocked.ParameterName = "@IsElementLocked";
            paramIsElementLocked.DbType = global::System.Data.DbType.Boolean;
            paramIsElementLocked.Size = 1;
            paramIsElementLocked.SourceColumn = "IsElementLocked";
            paramIsElementLocked.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(paramIsElementLocked);
            paramIsVisible = new global::VistaDB.Provider.VistaDBParameter();
            paramIsVisible.ParameterName = "@IsVisible";
            paramIsVisible.DbType = global::System.Data.DbType.Boolean;
            paramIsVisible.Size = 1;
            paramIsVisible.SourceColumn = "IsVisible";
            paramIsVisible.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(paramIsVisible);
            paramSocketTypeID = new global::VistaDB.Provider.VistaDBParameter();
            paramSocketTypeID.ParameterName = "@SocketTypeID";
            paramSocketTypeID.DbType = global::System.Data.DbType.Byte;
            paramSocketTypeID.Size = 1;
            paramSocketTypeID.SourceColumn = "SocketTypeID";
            paramSocketTypeID.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(paramSocketTypeID);
            paramIsReadOnly = new global::VistaDB.Provider.VistaDBParameter();
            paramIsReadOnly.ParameterName = "@IsReadOnly";
            paramIsReadOnly.DbType = global::System.Data.DbType.Boolean;
            paramIsReadOnly.Size = 1;
            paramIsReadOnly.SourceColumn = "IsReadOnly";
            paramIsReadOnly.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(paramIsReadOnly);
            paramOriginal_DesignID = new global::VistaDB.Provider.VistaDBParameter();
            paramOriginal_DesignID.ParameterName = "@Original_DesignID";
            paramOriginal_DesignID.DbType = global::System.Data.DbType.Int32;
            paramOriginal_DesignID.Size = 4;
            paramOriginal_DesignID.SourceColumn = "";
            paramOriginal_DesignID.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(paramOriginal_DesignID);
            global::VistaDB.Provider.VistaDBParameter paramOriginal_ElementGUID = new global::VistaDB.Provider.VistaDBParameter();
            paramOriginal_ElementGUID.ParameterName = "@Original_ElementGUID";
            paramOriginal_ElementGUID.DbType = global::System.Data.DbType.Guid;
            paramOriginal_ElementGUID.Size = 16;
            paramOriginal_ElementGUID.SourceColumn = "ElementGUID";
            paramOriginal_ElementGUID.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(paramOriginal_ElementGUID);
            paramOriginal_ElementPosition = new global::VistaDB.Provider.VistaDBParameter();
            paramOriginal_ElementPosition.ParameterName = "@Original_ElementPosition";
            paramOriginal_ElementPosition.DbType = global::System.Data.DbType.Int32;
            paramOriginal_ElementPosition.Size = 4;
            paramOriginal_ElementPosition.SourceColumn = "ElementPosition";
            paramOriginal_ElementPosition.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(paramOriginal_ElementPosition);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            this._connection = new global::VistaDB.Provider.VistaDBConnection();
            this._connection.ConnectionString = global::SwitcherPro2008.Properties.Settings.Default.VistaDBConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            this._commandCollection = new global::VistaDB.Provider.VistaDBCommand[7];
            this._commandCollection[0] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SelectDesignElements";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[0].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@DesignID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[0].Parameters.Add(param);
            this._commandCollection[1] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[1].Connection = this.Connection;
            this._commandCollection[1].CommandText = "SelectDesignElementsDualFETs";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.StoredProcedure;
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[1].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@DesignID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[1].Parameters.Add(param);
            this._commandCollection[2] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[2].Connection = this.Connection;
            this._commandCollection[2].CommandText = "SelectDesignElementByPosition";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.StoredProcedure;
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[2].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@DesignID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[2].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPosition";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[2].Parameters.Add(param);
            this._commandCollection[3] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[3].Connection = this.Connection;
            this._commandCollection[3].CommandText = "SelectDesignElementsBySocketType";
            this._commandCollection[3].CommandType = global::System.Data.CommandType.StoredProcedure;
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@DesignID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@SocketTypeID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(param);
            this._commandCollection[4] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[4].Connection = this.Connection;
            this._commandCollection[4].CommandText = "InsertOrUpdateDesignElementInformation";
            this._commandCollection[4].CommandType = global::System.Data.CommandType.StoredProcedure;
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@GUID";
            param.DbType = global::System.Data.DbType.Guid;
            param.Size = 16;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPartNumber";
            param.DbType = global::System.Data.DbType.String;
            param.Size = 50;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementSimpleDescription";
            param.DbType = global::System.Data.DbType.String;
            param.Size = 100;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementNotRecommendForNewDesign";
            param.DbType = global::System.Data.DbType.Boolean;
            param.Size = 1;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementType";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementValue";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 13;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageName";
            param.DbType = global::System.Data.DbType.String;
            param.Size = 50;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageArea";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageHeight";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 5;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageLength";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 5;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageWidth";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 5;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageTypicalWorstCaseLoss";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackagePinCount";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageTemperatureAmbMin";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageTemperatureAmbMax";
            param.DbType = global::System.Data.DbType.Int16;
            param.Size = 2;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageMountTypeName";
            param.DbType = global::System.Data.DbType.String;
            param.Size = 50;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageMountTypeID";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementManufacturerID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementManufacturerName";
            param.DbType = global::System.Data.DbType.String;
            param.Size = 100;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageRegionID";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageRegionName";
            param.DbType = global::System.Data.DbType.String;
            param.Size = 50;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageCost1K";
            param.DbType = global::System.Data.DbType.Currency;
            param.Size = 8;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPackageCost1M";
            param.DbType = global::System.Data.DbType.Currency;
            param.Size = 8;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(param);
            this._commandCollection[5] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[5].Connection = this.Connection;
            this._commandCollection[5].CommandText = "InsertOrUpdateVirtualDeisgnElementInformation";
            this._commandCollection[5].CommandType = global::System.Data.CommandType.StoredProcedure;
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[5].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@GUID";
            param.DbType = global::System.Data.DbType.Guid;
            param.Size = 16;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[5].Parameters.Add(param);
            this._commandCollection[6] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[6].Connection = this.Connection;
            this._commandCollection[6].CommandText = "UpdateDesignElementByDesignID";
            this._commandCollection[6].CommandType = global::System.Data.CommandType.StoredProcedure;
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[6].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@DesignID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[6].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementGUID";
            param.DbType = global::System.Data.DbType.Guid;
            param.Size = 16;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[6].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementPosition";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[6].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@Quantity";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[6].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ElementName";
            param.DbType = global::System.Data.DbType.AnsiString;
            param.Size = 10;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[6].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@IsElementLocked";
            param.DbType = global::System.Data.DbType.Boolean;
            param.Size = 1;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[6].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@IsVisible";
            param.DbType = global::System.Data.DbType.Boolean;
            param.Size = 1;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[6].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@SocketTypeID";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[6].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@IsReadOnly";
            param.DbType = global::System.Data.DbType.Boolean;
            param.Size = 1;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[6].Parameters.Add(param);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(DesignElementDataSet.DesignElementsDataTable dataTable, System.Nullable<int> DesignID) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((DesignID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(DesignID.Value));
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
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual DesignElementDataSet.DesignElementsDataTable GetData(System.Nullable<int> DesignID) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((DesignID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(DesignID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            DesignElementDataSet.DesignElementsDataTable dataTable = new DesignElementDataSet.DesignElementsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByDualFets(DesignElementDataSet.DesignElementsDataTable dataTable, System.Nullable<int> DesignID) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((DesignID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(DesignID.Value));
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
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual DesignElementDataSet.DesignElementsDataTable GetDataByDualFets(System.Nullable<int> DesignID) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((DesignID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(DesignID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            DesignElementDataSet.DesignElementsDataTable dataTable = new DesignElementDataSet.DesignElementsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByPosition(DesignElementDataSet.DesignElementsDataTable dataTable, System.Nullable<int> DesignID, System.Nullable<int> ElementPosition) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((DesignID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(DesignID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((ElementPosition.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((int)(ElementPosition.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual DesignElementDataSet.DesignElementsDataTable GetDataByPosition(System.Nullable<int> DesignID, System.Nullable<int> ElementPosition) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((DesignID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(DesignID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((ElementPosition.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((int)(ElementPosition.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            DesignElementDataSet.DesignElementsDataTable dataTable = new DesignElementDataSet.DesignElementsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillBySocketType(DesignElementDataSet.DesignElementsDataTable dataTable, System.Nullable<int> DesignID, System.Nullable<int> SocketTypeID) {
            this.Adapter.SelectCommand = this.CommandCollection[3];
            if ((DesignID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(DesignID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((SocketTypeID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((int)(SocketTypeID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual DesignElementDataSet.DesignElementsDataTable GetDataBySocketType(System.Nullable<int> DesignID, System.Nullable<int> SocketTypeID) {
            this.Adapter.SelectCommand = this.CommandCollection[3];
            if ((DesignID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(DesignID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((SocketTypeID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((int)(SocketTypeID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            DesignElementDataSet.DesignElementsDataTable dataTable = new DesignElementDataSet.DesignElementsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DesignElementDataSet.DesignElementsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DesignElementDataSet dataSet) {
            return this.Adapter.Update(dataSet, "DesignElements");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[1] {
                    dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(System.Nullable<int> Original_DesignID, System.Nullable<int> Original_ElementPosition) {
            if ((Original_DesignID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[1].Value = ((int)(Original_DesignID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((Original_ElementPosition.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[2].Value = ((int)(Original_ElementPosition.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(System.Nullable<int> DesignID, System.Nullable<System.Guid> ElementGUID, System.Nullable<int> ElementPosition, System.Nullable<byte> Quantity, string ElementName, System.Nullable<bool> IsElementLocked, System.Nullable<bool> IsVisible, System.Nullable<byte> SocketTypeID, System.Nullable<bool> IsReadOnly) {
            if ((DesignID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[1].Value = ((int)(DesignID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((ElementGUID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[2].Value = ((global::System.Guid)(ElementGUID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((ElementPosition.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((int)(ElementPosition.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((Quantity.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((byte)(Quantity.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((ElementName == null)) {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = ((string)(ElementName));
            }
            if ((IsElementLocked.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[6].Value = ((bool)(IsElementLocked.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((IsVisible.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((bool)(IsVisible.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((SocketTypeID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((byte)(SocketTypeID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((IsReadOnly.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((bool)(IsReadOnly.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(System.Nullable<int> DesignID, System.Nullable<System.Guid> ElementGUID, System.Nullable<int> ElementPosition, System.Nullable<byte> Quantity, string ElementName, System.Nullable<bool> IsElementLocked, System.Nullable<bool> IsVisible, System.Nullable<byte> SocketTypeID, System.Nullable<bool> IsReadOnly, System.Nullable<int> Original_DesignID, System.Nullable<System.Guid> Original_ElementGUID, System.Nullable<int> Original_ElementPosition) {
            if ((DesignID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((int)(DesignID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((ElementGUID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((global::System.Guid)(ElementGUID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((ElementPosition.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((int)(ElementPosition.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((Quantity.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((byte)(Quantity.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((ElementName == null)) {
                this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((string)(ElementName));
            }
            if ((IsElementLocked.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((bool)(IsElementLocked.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((IsVisible.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((bool)(IsVisible.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((SocketTypeID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((byte)(SocketTypeID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((IsReadOnly.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((bool)(IsReadOnly.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((Original_DesignID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((int)(Original_DesignID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((Original_ElementGUID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((global::System.Guid)(Original_ElementGUID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((Original_ElementPosition.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((int)(Original_ElementPosition.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        internal virtual int InsertOrUpdateDesignElementInformation(System.Nullable<global::System.Guid> GUID, string ElementPartNumber, string ElementSimpleDescription, System.Nullable<bool> ElementNotRecommendForNewDesign, System.Nullable<byte> ElementType, System.Nullable<decimal> ElementValue, System.Nullable<int> ElementPackageID, string ElementPackageName, System.Nullable<decimal> ElementPackageArea, System.Nullable<decimal> ElementPackageHeight, System.Nullable<decimal> ElementPackageLength, System.Nullable<decimal> ElementPackageWidth, System.Nullable<decimal> ElementPackageTypicalWorstCaseLoss, System.Nullable<byte> ElementPackagePinCount, System.Nullable<short> ElementPackageTemperatureAmbMin, System.Nullable<short> ElementPackageTemperatureAmbMax, string ElementPackageMountTypeName, System.Nullable<byte> ElementPackageMountTypeID, System.Nullable<int> ElementManufacturerID, string ElementManufacturerName, System.Nullable<byte> ElementPackageRegionID, string ElementPackageRegionName, System.Nullable<decimal> ElementPackageCost1K, System.Nullable<decimal> ElementPackageCost1M) {
            global::VistaDB.Provider.VistaDBCommand command = this.CommandCollection[4];
            if ((GUID.HasValue == true)) {
                command.Parameters[1].Value = ((global::System.Guid)(GUID.Value));
            }
            else {
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((ElementPartNumber == null)) {
                command.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[2].Value = ((string)(ElementPartNumber));
            }
            if ((ElementSimpleDescription == null)) {
                command.Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[3].Value = ((string)(ElementSimpleDescription));
            }
            if ((ElementNotRecommendForNewDesign.HasValue == true)) {
                command.Parameters[4].Value = ((bool)(ElementNotRecommendForNewDesign.Value));
            }
            else {
                command.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((ElementType.HasValue == true)) {
                command.Parameters[5].Value = ((byte)(ElementType.Value));
            }
            else {
                command.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((ElementValue.HasValue == true)) {
                command.Parameters[6].Value = ((decimal)(ElementValue.Value));
            }
            else {
                command.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((ElementPackageID.HasValue == true)) {
                command.Parameters[7].Value = ((int)(ElementPackageID.Value));
            }
            else {
                command.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((ElementPackageName == null)) {
                command.Parameters[8].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[8].Value = ((string)(ElementPackageName));
            }
            if ((ElementPackageArea.HasValue == true)) {
                command.Parameters[9].Value = ((decimal)(ElementPackageArea.Value));
            }
            else {
                command.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((ElementPackageHeight.HasValue == true)) {
                command.Parameters[10].Value = ((decimal)(ElementPackageHeight.Value));
            }
            else {
                command.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((ElementPackageLength.HasValue == true)) {
                command.Parameters[11].Value = ((decimal)(ElementPackageLength.Value));
            }
            else {
                command.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((ElementPackageWidth.HasValue == true)) {
                command.Parameters[12].Value = ((decimal)(ElementPackageWidth.Value));
            }
            else {
                command.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((ElementPackageTypicalWorstCaseLoss.HasValue == true)) {
                command.Parameters[13].Value = ((decimal)(ElementPackageTypicalWorstCaseLoss.Value));
            }
            else {
                command.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((ElementPackagePinCount.HasValue == true)) {
                command.Parameters[14].Value = ((byte)(ElementPackagePinCount.Value));
            }
            else {
                command.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((ElementPackageTemperatureAmbMin.HasValue == true)) {
                command.Parameters[15].Value = ((short)(ElementPackageTemperatureAmbMin.Value));
            }
            else {
                command.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((ElementPackageTemperatureAmbMax.HasValue == true)) {
                command.Parameters[16].Value = ((short)(ElementPackageTemperatureAmbMax.Value));
            }
            else {
                command.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((ElementPackageMountTypeName == null)) {
                command.Parameters[17].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[17].Value = ((string)(ElementPackageMountTypeName));
            }
            if ((ElementPackageMountTypeID.HasValue == true)) {
                command.Parameters[18].Value = ((byte)(ElementPackageMountTypeID.Value));
            }
            else {
                command.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((ElementManufacturerID.HasValue == true)) {
                command.Parameters[19].Value = ((int)(ElementManufacturerID.Value));
            }
            else {
                command.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((ElementManufacturerName == null)) {
                command.Parameters[20].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[20].Value = ((string)(ElementManufacturerName));
            }
            if ((ElementPackageRegionID.HasValue == true)) {
                command.Parameters[21].Value = ((byte)(ElementPackageRegionID.Value));
            }
            else {
                command.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((ElementPackageRegionName == null)) {
                command.Parameters[22].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[22].Value = ((string)(ElementPackageRegionName));
            }
            if ((ElementPackageCost1K.HasValue == true)) {
                command.Parameters[23].Value = ((decimal)(ElementPackageCost1K.Value));
            }
            else {
                command.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((ElementPackageCost1M.HasValue == true)) {
                command.Parameters[24].Value = ((decimal)(ElementPackageCost1M.Value));
            }
            else {
                command.Parameters[24].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int InsertOrUpdateVirtualDeisgnElementInformation(System.Nullable<global::System.Guid> GUID) {
            global::VistaDB.Provider.VistaDBCommand command = this.CommandCollection[5];
            if ((GUID.HasValue == true)) {
                command.Parameters[1].Value = ((global::System.Guid)(GUID.Value));
            }
            else {
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int UpdateDesignElementByDesignID(System.Nullable<int> DesignID, System.Nullable<global::System.Guid> ElementGUID, System.Nullable<int> ElementPosition, System.Nullable<byte> Quantity, string ElementName, System.Nullable<bool> IsElementLocked, System.Nullable<bool> IsVisible, System.Nullable<byte> SocketTypeID, System.Nullable<bool> IsReadOnly) {
            global::VistaDB.Provider.VistaDBCommand command = this.CommandCollection[6];
            if ((DesignID.HasValue == true)) {
                command.Parameters[1].Value = ((int)(DesignID.Value));
            }
            else {
                command.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((ElementGUID.HasValue == true)) {
                command.Parameters[2].Value = ((global::System.Guid)(ElementGUID.Value));
            }
            else {
                command.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((ElementPosition.HasValue == true)) {
                command.Parameters[3].Value = ((int)(ElementPosition.Value));
            }
            else {
                command.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((Quantity.HasValue == true)) {
                command.Parameters[4].Value = ((byte)(Quantity.Value));
            }
            else {
                command.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((ElementName == null)) {
                command.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                command.Parameters[5].Value = ((string)(ElementName));
            }
            if ((IsElementLocked.HasValue == true)) {
                command.Parameters[6].Value = ((bool)(IsElementLocked.Value));
            }
            else {
                command.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((IsVisible.HasValue == true)) {
                command.Parameters[7].Value = ((bool)(IsVisible.Value));
            }
            else {
                command.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((SocketTypeID.HasValue == true)) {
                command.Parameters[8].Value = ((byte)(SocketTypeID.Value));
            }
            else {
                command.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((IsReadOnly.HasValue == true)) {
                command.Parameters[9].Value = ((bool)(IsReadOnly.Value));
            }
            else {
                command.Parameters[9].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            return returnValue;
        }
        #endregion
    }
}

#pragma warning restore 1591
