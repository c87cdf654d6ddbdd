/*
 * Wraps a VistaDB connection, a data adapter and a set of stored-procedure commands so callers can
 * load, insert, update and delete rows of the Folders table of TreeNodeDataSet. The connection,
 * the adapter with its insert, update and delete commands, and the two query commands are each
 * built lazily on first access, and every command is bound to the one shared connection. The query
 * methods assign one of the query commands to the adapter's SelectCommand, fill its parameters and
 * let the adapter fill a table. The direct Insert, Update and Delete methods set parameters on the
 * adapter's own commands and run them, opening the connection only for the call when it was
 * closed.
 */
#pragma warning disable 1591

namespace SwitcherPro2008.DataSets.TreeNodeDataSetTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class FoldersTableAdapter : global::System.ComponentModel.Component {
        /// <summary>
        /// Built by InitAdapter on the first read of Adapter; it holds the Folders table mapping
        /// and the insert, update and delete commands, while its SelectCommand is swapped by each
        /// query method before use.
        /// </summary>
        private global::VistaDB.Provider.VistaDBDataAdapter _adapter;

        /// <summary>
        /// Null until Connection is first read or assigned; every command this class creates is
        /// pointed at this one connection object.
        /// </summary>
        private global::VistaDB.Provider.VistaDBConnection _connection;

        /// <summary>
        /// Query commands, created together by InitCommandCollection: index 0 runs SelectFolders
        /// with ParentID and UserID, and index 1 runs SelectFoldersByUserID with UserID alone.
        /// </summary>
        private global::VistaDB.Provider.VistaDBCommand[] _commandCollection;
        
        /// <summary>
        /// Read only by Fill and FillByUserID; the GetData methods always fill a new, empty table
        /// and never consult it.
        /// </summary>
        private bool _clearBeforeFill;
        
        /// <summary>
        /// Only sets the clear flag; no connection, adapter or command exists until one of the lazy
        /// properties is first read.
        /// </summary>
        public FoldersTableAdapter() {
            this.ClearBeforeFill = true;
        }

        /// <summary>
        /// Lazy accessor: the first read runs InitAdapter, which in turn reads Connection and so
        /// may also build the connection.
        /// </summary>
        private global::VistaDB.Provider.VistaDBDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        /// <summary>
        /// The getter builds a connection from the application settings on first use; the setter
        /// moves the adapter's commands and every query command onto the new connection.
        /// </summary>
        internal global::VistaDB.Provider.VistaDBConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // The field is stored before Adapter and CommandCollection are touched, so if
                // either is still unbuilt, its initializer reads Connection and already picks up
                // the new value instead of creating a connection from settings.
                this._connection = value;
                // The null checks allow for an adapter whose insert, delete or update command has
                // been removed; InitAdapter itself always creates all three.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Reading CommandCollection here can trigger InitCommandCollection, in which case
                // the commands already hold the new connection and the assignment just repeats it.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((global::VistaDB.Provider.VistaDBCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Lazy accessor for the query commands; the first read runs InitCommandCollection, which
        /// also reads Connection.
        /// </summary>
        protected global::VistaDB.Provider.VistaDBCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        /// <summary>
        /// When true, Fill and FillByUserID empty the target table before loading; when false,
        /// fetched rows are added to or merged with the rows already present.
        /// </summary>
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }
        
        /// <summary>
        /// Creates the adapter, maps the result columns onto the Folders table and builds the
        /// delete, insert and update commands, each calling a stored procedure whose parameters are
        /// bound to table columns for use by Adapter.Update.
        /// </summary>
        private void InitAdapter() {
            this._adapter = new global::VistaDB.Provider.VistaDBDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // "Table" is the name the adapter gives the first result set of a query, so this
            // mapping routes query results into the Folders table with each column kept under the
            // same name.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "Folders";
            tableMapping.ColumnMappings.Add("ID", "ID");
            tableMapping.ColumnMappings.Add("Name", "Name");
            tableMapping.ColumnMappings.Add("FolderTypeID", "FolderTypeID");
            tableMapping.ColumnMappings.Add("ParentID", "ParentID");
            tableMapping.ColumnMappings.Add("UserID", "UserID");
            this._adapter.TableMappings.Add(tableMapping);
            // Parameter 0 is the procedure's return value and parameter 1 the key; Delete writes
            // index 1, and during a batch update the key comes from the Original row version, so a
            // row whose ID was edited before deletion is still found by the key it was loaded
            // with.
            this._adapter.DeleteCommand = new global::VistaDB.Provider.VistaDBCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DeleteFolder";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter vistaDBDeleteCommandParameter1 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBDeleteCommandParameter1.ParameterName = "@RETURN_VALUE";
            vistaDBDeleteCommandParameter1.Direction = global::System.Data.ParameterDirection.ReturnValue;
            vistaDBDeleteCommandParameter1.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.DeleteCommand.Parameters.Add(vistaDBDeleteCommandParameter1);
            global::VistaDB.Provider.VistaDBParameter vistaDBDeleteCommandParameter2 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBDeleteCommandParameter2.ParameterName = "@Original_ID";
            vistaDBDeleteCommandParameter2.DbType = global::System.Data.DbType.Int32;
            vistaDBDeleteCommandParameter2.SourceColumn = "ID";
            vistaDBDeleteCommandParameter2.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(vistaDBDeleteCommandParameter2);
            // The insert takes no ID parameter; its inputs at indexes 1 to 4 are Name,
            // FolderTypeID, ParentID and UserID, in the same order that the Insert method writes
            // them.
            this._adapter.InsertCommand = new global::VistaDB.Provider.VistaDBCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "InsertFolder";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter vistaDBInsertCommandParameter1 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBInsertCommandParameter1.ParameterName = "@RETURN_VALUE";
            vistaDBInsertCommandParameter1.Direction = global::System.Data.ParameterDirection.ReturnValue;
            vistaDBInsertCommandParameter1.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(vistaDBInsertCommandParameter1);
            global::VistaDB.Provider.VistaDBParameter vistaDBInsertCommandParameter2 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBInsertCommandParameter2.ParameterName = "@Name";
            // Name is sent as a non-Unicode string, FolderTypeID as a single byte and UserID as a
            // Guid; the Update command below uses the same types for the same columns.
            vistaDBInsertCommandParameter2.DbType = global::System.Data.DbType.AnsiString;
            vistaDBInsertCommandParameter2.SourceColumn = "Name";
            vistaDBInsertCommandParameter2.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(vistaDBInsertCommandParameter2);
            global::VistaDB.Provider.VistaDBParameter vistaDBInsertCommandParameter3 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBInsertCommandParameter3.ParameterName = "@FolderTypeID";
            vistaDBInsertCommandParameter3.DbType = global::System.Data.DbType.Byte;
            vistaDBInsertCommandParameter3.SourceColumn = "FolderTypeID";
            vistaDBInsertCommandParameter3.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(vistaDBInsertCommandParameter3);
            global::VistaDB.Provider.VistaDBParameter vistaDBInsertCommandParameter4 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBInsertCommandParameter4.ParameterName = "@ParentID";
            vistaDBInsertCommandParameter4.DbType = global::System.Data.DbType.Int32;
            vistaDBInsertCommandParameter4.SourceColumn = "ParentID";
            vistaDBInsertCommandParameter4.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(vistaDBInsertCommandParameter4);
            global::VistaDB.Provider.VistaDBParameter vistaDBInsertCommandParameter5 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBInsertCommandParameter5.ParameterName = "@UserID";
            vistaDBInsertCommandParameter5.DbType = global::System.Data.DbType.Guid;
            vistaDBInsertCommandParameter5.SourceColumn = "UserID";
            vistaDBInsertCommandParameter5.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(vistaDBInsertCommandParameter5);
            // Update parameters: 0 is the return value, 1 to 4 carry the new Name, FolderTypeID,
            // ParentID and UserID, 5 the original key used to find the row and 6 the current key
            // value.
            this._adapter.UpdateCommand = new global::VistaDB.Provider.VistaDBCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = "UpdateFolder";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter vistaDBUpdateCommandParameter1 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBUpdateCommandParameter1.ParameterName = "@RETURN_VALUE";
            vistaDBUpdateCommandParameter1.Direction = global::System.Data.ParameterDirection.ReturnValue;
            vistaDBUpdateCommandParameter1.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(vistaDBUpdateCommandParameter1);
            global::VistaDB.Provider.VistaDBParameter vistaDBUpdateCommandParameter2 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBUpdateCommandParameter2.ParameterName = "@Name";
            vistaDBUpdateCommandParameter2.DbType = global::System.Data.DbType.AnsiString;
            vistaDBUpdateCommandParameter2.SourceColumn = "Name";
            vistaDBUpdateCommandParameter2.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(vistaDBUpdateCommandParameter2);
            global::VistaDB.Provider.VistaDBParameter vistaDBUpdateCommandParameter3 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBUpdateCommandParameter3.ParameterName = "@FolderTypeID";
            vistaDBUpdateCommandParameter3.DbType = global::System.Data.DbType.Byte;
            vistaDBUpdateCommandParameter3.SourceColumn = "FolderTypeID";
            vistaDBUpdateCommandParameter3.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(vistaDBUpdateCommandParameter3);
            global::VistaDB.Provider.VistaDBParameter vistaDBUpdateCommandParameter4 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBUpdateCommandParameter4.ParameterName = "@ParentID";
            vistaDBUpdateCommandParameter4.DbType = global::System.Data.DbType.Int32;
            vistaDBUpdateCommandParameter4.SourceColumn = "ParentID";
            vistaDBUpdateCommandParameter4.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(vistaDBUpdateCommandParameter4);
            global::VistaDB.Provider.VistaDBParameter vistaDBUpdateCommandParameter5 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBUpdateCommandParameter5.ParameterName = "@UserID";
            vistaDBUpdateCommandParameter5.DbType = global::System.Data.DbType.Guid;
            vistaDBUpdateCommandParameter5.SourceColumn = "UserID";
            vistaDBUpdateCommandParameter5.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(vistaDBUpdateCommandParameter5);
            // Both key parameters read the ID column but from different row versions: a row loaded
            // with ID 5 and edited to 7 sends @Original_ID 5 and @ID 7 during a batch update.
            global::VistaDB.Provider.VistaDBParameter vistaDBUpdateCommandParameter6 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBUpdateCommandParameter6.ParameterName = "@Original_ID";
            vistaDBUpdateCommandParameter6.DbType = global::System.Data.DbType.Int32;
            vistaDBUpdateCommandParameter6.SourceColumn = "ID";
            vistaDBUpdateCommandParameter6.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(vistaDBUpdateCommandParameter6);
            global::VistaDB.Provider.VistaDBParameter vistaDBUpdateCommandParameter7 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBUpdateCommandParameter7.ParameterName = "@ID";
            vistaDBUpdateCommandParameter7.DbType = global::System.Data.DbType.Int32;
            vistaDBUpdateCommandParameter7.Size = 4;
            vistaDBUpdateCommandParameter7.SourceColumn = "ID";
            vistaDBUpdateCommandParameter7.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(vistaDBUpdateCommandParameter7);
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        private void InitConnection() {
            this._connection = new global::VistaDB.Provider.VistaDBConnection();
            this._connection.ConnectionString = global::SwitcherPro2008.Properties.Settings.Default.VistaDBConnectionString;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        private void InitCommandCollection() {
            this._commandCollection = new global::VistaDB.Provider.VistaDBCommand[2];
            this._commandCollection[0] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SelectFolders";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.StoredProcedure;
            // Because parameter 0 of each query command is the return value, the query methods
            // write their inputs starting at index 1: ParentID goes to index 1 and UserID to index
            // 2.
            global::VistaDB.Provider.VistaDBParameter vistaDBCommand0Parameter1 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBCommand0Parameter1.ParameterName = "@RETURN_VALUE";
            vistaDBCommand0Parameter1.Direction = global::System.Data.ParameterDirection.ReturnValue;
            vistaDBCommand0Parameter1.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[0].Parameters.Add(vistaDBCommand0Parameter1);
            global::VistaDB.Provider.VistaDBParameter vistaDBCommand0Parameter2 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBCommand0Parameter2.ParameterName = "@ParentID";
            vistaDBCommand0Parameter2.DbType = global::System.Data.DbType.Int32;
            vistaDBCommand0Parameter2.Size = 4;
            vistaDBCommand0Parameter2.SourceColumn = "ParentID";
            vistaDBCommand0Parameter2.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[0].Parameters.Add(vistaDBCommand0Parameter2);
            global::VistaDB.Provider.VistaDBParameter vistaDBCommand0Parameter3 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBCommand0Parameter3.ParameterName = "@UserID";
            vistaDBCommand0Parameter3.DbType = global::System.Data.DbType.Guid;
            vistaDBCommand0Parameter3.Size = 16;
            vistaDBCommand0Parameter3.SourceColumn = "UserID";
            vistaDBCommand0Parameter3.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[0].Parameters.Add(vistaDBCommand0Parameter3);
            // The second query takes only a UserID, and its parameter has no source column because
            // it is only set directly by FillByUserID and GetDataByUserID.
            this._commandCollection[1] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[1].Connection = this.Connection;
            this._commandCollection[1].CommandText = "SelectFoldersByUserID";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter vistaDBCommand1Parameter1 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBCommand1Parameter1.ParameterName = "@RETURN_VALUE";
            vistaDBCommand1Parameter1.DbType = global::System.Data.DbType.Int32;
            vistaDBCommand1Parameter1.Size = 4;
            vistaDBCommand1Parameter1.Direction = global::System.Data.ParameterDirection.ReturnValue;
            vistaDBCommand1Parameter1.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[1].Parameters.Add(vistaDBCommand1Parameter1);
            global::VistaDB.Provider.VistaDBParameter vistaDBCommand1Parameter2 = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBCommand1Parameter2.ParameterName = "@UserID";
            vistaDBCommand1Parameter2.DbType = global::System.Data.DbType.Guid;
            vistaDBCommand1Parameter2.Size = 16;
            vistaDBCommand1Parameter2.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[1].Parameters.Add(vistaDBCommand1Parameter2);
        }
        
        /// <summary>
        /// Runs SelectFolders into the caller's table and returns the count the adapter reports for
        /// rows added or refreshed; the caller's table is emptied first only when ClearBeforeFill
        /// is true.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Fill(TreeNodeDataSet.FoldersDataTable dataTable, global::System.Nullable<int> ParentID, global::System.Guid UserID) {
            // SelectCommand is shared by all query methods, so each one reassigns it before
            // setting parameters; otherwise a previous call's command and parameter values would
            // run.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // A null ParentID is sent as DBNull, so the procedure receives SQL NULL rather than a
            // number.
            if ((ParentID.HasValue == true)) {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.SelectCommand.Parameters[1])).Value = ((int)(ParentID.Value));
            }
            else {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.SelectCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.SelectCommand.Parameters[2])).Value = ((global::System.Guid)(UserID));
            // Clearing happens after the parameters are set but before any database access, so if
            // Fill throws, the table has already been emptied.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // The adapter opens the connection itself when it is closed and closes it again
            // afterwards, so this method needs no connection handling of its own.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Same query and parameters as Fill, but the result goes into a new FoldersDataTable that
        /// is returned, and the adapter's row count is discarded.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual TreeNodeDataSet.FoldersDataTable GetData(global::System.Nullable<int> ParentID, global::System.Guid UserID) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((ParentID.HasValue == true)) {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.SelectCommand.Parameters[1])).Value = ((int)(ParentID.Value));
            }
            else {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.SelectCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.SelectCommand.Parameters[2])).Value = ((global::System.Guid)(UserID));
            // A fresh table starts empty, which is why ClearBeforeFill is not checked here.
            TreeNodeDataSet.FoldersDataTable dataTable = new TreeNodeDataSet.FoldersDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }

        /// <summary>
        /// Runs SelectFoldersByUserID into the caller's table, clearing it first only when
        /// ClearBeforeFill is true, and returns the adapter's count of rows added or refreshed.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int FillByUserID(TreeNodeDataSet.FoldersDataTable dataTable, global::System.Nullable<global::System.Guid> UserID) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            // A null UserID is passed as DBNull, so the procedure receives SQL NULL for the user
            // filter.
            if ((UserID.HasValue == true)) {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.SelectCommand.Parameters[1])).Value = ((global::System.Guid)(UserID.Value));
            }
            else {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.SelectCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }

        /// <summary>
        /// Runs SelectFoldersByUserID into a new table and returns that table; ClearBeforeFill
        /// plays no part because the table starts empty.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual TreeNodeDataSet.FoldersDataTable GetDataByUserID(global::System.Nullable<global::System.Guid> UserID) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((UserID.HasValue == true)) {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.SelectCommand.Parameters[1])).Value = ((global::System.Guid)(UserID.Value));
            }
            else {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.SelectCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            TreeNodeDataSet.FoldersDataTable dataTable = new TreeNodeDataSet.FoldersDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Sends every pending change in the table to the database: the adapter runs InsertFolder
        /// for added rows, UpdateFolder for modified rows and DeleteFolder for deleted rows, and
        /// returns the number of rows it reports as updated.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(TreeNodeDataSet.FoldersDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        /// <summary>
        /// Same batch save, applied to the Folders table of the given dataset.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(TreeNodeDataSet dataSet) {
            return this.Adapter.Update(dataSet, "Folders");
        }
        
        /// <summary>
        /// Wraps the single row in a one-element array so the adapter's row-array overload chooses
        /// the insert, update or delete command from that row's state.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        /// <summary>
        /// Saves only the listed rows, each by the command matching its row state; rows with no
        /// pending change are passed over by the adapter.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        /// <summary>
        /// Deletes the row whose key equals Original_ID through DeleteFolder and returns the row
        /// count reported by ExecuteNonQuery.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(int Original_ID) {
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((int)(Original_ID));
            // The state is captured before opening so the finally block can restore it: a
            // connection the caller already opened stays open, and one that was closed is closed
            // again.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // State is tested as a flag, so any state that includes Open counts as open and no
            // second Open is attempted.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                // Only an exactly Closed starting state leads to Close; for example, if the caller
                // opened the connection to run several calls, it is still open after this one, and
                // the close also runs when ExecuteNonQuery throws.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Inserts one folder through InsertFolder, using the same open-then-restore connection
        /// handling as Delete, and returns the row count from ExecuteNonQuery.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string Name, byte FolderTypeID, global::System.Nullable<int> ParentID, global::System.Guid UserID) {
            // A null Name is rejected before any parameter is written or the connection is
            // touched, so no database work happens in that case.
            if ((Name == null)) {
                throw new global::System.ArgumentNullException("Name");
            }
            else {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(Name));
            }
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((byte)(FolderTypeID));
            // A null ParentID becomes DBNull, so the new row gets SQL NULL as its parent value.
            if ((ParentID.HasValue == true)) {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((int)(ParentID.Value));
            }
            else {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((global::System.Guid)(UserID));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                // The result is the row count that the provider reports for the stored procedure
                // call, not the new row's ID, because the insert command has no output parameter
                // for the key.
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Updates one folder through UpdateFolder: Original_ID selects the row and ID carries the
        /// key value to store, so passing different values changes the key. Connection handling and
        /// the null check on Name follow the same pattern as Insert.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string Name, byte FolderTypeID, global::System.Nullable<int> ParentID, global::System.Guid UserID, int Original_ID, int ID) {
            if ((Name == null)) {
                throw new global::System.ArgumentNullException("Name");
            }
            else {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((string)(Name));
            }
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((byte)(FolderTypeID));
            // A null ParentID is sent as DBNull, which stores SQL NULL in the parent column.
            if ((ParentID.HasValue == true)) {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((int)(ParentID.Value));
            }
            else {
                ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = global::System.DBNull.Value;
            }
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((global::System.Guid)(UserID));
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((int)(Original_ID));
            ((global::VistaDB.Provider.VistaDBParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((int)(ID));
            // Same open-if-needed and restore-in-finally sequence as in Delete and Insert, applied
            // to the update command.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                // The return value is the row count the provider reports for UpdateFolder, so 0
                // can mean that no row matched Original_ID.
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string Name, byte FolderTypeID, global::System.Nullable<int> ParentID, global::System.Guid UserID, int Original_ID) {
            return this.Update(Name, FolderTypeID, ParentID, UserID, Original_ID, Original_ID);
        }
    }
}

#pragma warning restore 1591
