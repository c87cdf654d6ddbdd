/*
 * Runs four stored procedures on one design through VistaDB commands: inserting a design and
 * reading back its new ID, reading its controller ID, reading its folder type, and marking it for
 * deletion. The commands are built once, on first use, and kept in a shared array; each public
 * method fills its command's parameters by position, runs it through RunCommand and copies any
 * output value back to its ref argument. Parameter 0 of every command is the return value, so
 * caller values start at index 1, and each method's indices must match the order of the
 * AddParameter calls that built its command.
 */
namespace SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data. The Designs table and
    ///its commands are those of the design tree's DesignsTableAdapter; this adapter adds the
    ///queries the design engine runs on one design.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class DesignsTableAdapter : global::SwitcherPro2008.DataSets.TreeNodeDataSetTableAdapters.DesignsTableAdapter {
        
        private global::VistaDB.Provider.VistaDBCommand[] _queriesCommandCollection;
        
        protected global::VistaDB.Provider.VistaDBCommand[] QueriesCommandCollection {
            get {
                // The array is built on first access and the same command objects are reused
                // afterwards, so every call overwrites the parameter values left by the previous
                // one.
                if ((this._queriesCommandCollection == null)) {
                    this.InitQueriesCommandCollection();
                }
                return this._queriesCommandCollection;
            }
        }
        
        private void InitQueriesCommandCollection() {
            this._queriesCommandCollection = new global::VistaDB.Provider.VistaDBCommand[4];
            this._queriesCommandCollection[0] = NewProcedureCommand("InsertDesignReturnID");
            AddParameter(this._queriesCommandCollection[0], "@Name", global::System.Data.DbType.AnsiString, global::System.Data.ParameterDirection.Input);
            AddParameter(this._queriesCommandCollection[0], "@UserID", global::System.Data.DbType.Guid, global::System.Data.ParameterDirection.Input);
            AddParameter(this._queriesCommandCollection[0], "@FolderID", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.Input);
            AddParameter(this._queriesCommandCollection[0], "@SchematicID", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.Input);
            AddParameter(this._queriesCommandCollection[0], "@DesignStatusID", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.Input);
            // InputOutput so the procedure can write the new design's ID back;
            // InsertDesignReturnID reads it from Parameters[6] after execution.
            AddParameter(this._queriesCommandCollection[0], "@DesignID", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.InputOutput);
            this._queriesCommandCollection[1] = NewProcedureCommand("SelectDesignControllerIDbyDesignID");
            AddParameter(this._queriesCommandCollection[1], "@DesignID", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.Input);
            // Also InputOutput: the caller's ControllerID is sent in, and the value in
            // Parameters[2] after execution replaces it.
            AddParameter(this._queriesCommandCollection[1], "@ControllerID", global::System.Data.DbType.Guid, global::System.Data.ParameterDirection.InputOutput);
            this._queriesCommandCollection[2] = NewProcedureCommand("SelectDesignFolderType");
            AddParameter(this._queriesCommandCollection[2], "@DesignID", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.Input);
            this._queriesCommandCollection[3] = NewProcedureCommand("UpdateDesignMarkForDeletion");
            AddParameter(this._queriesCommandCollection[3], "@DesignID", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.Input);
        }
        
        /// <summary>
        /// Creates a stored-procedure command named after the procedure and adds the return-value
        /// parameter first, which is why that parameter sits at index 0 of every command.
        /// </summary>
        private global::VistaDB.Provider.VistaDBCommand NewProcedureCommand(string procedureName) {
            global::VistaDB.Provider.VistaDBCommand command = new global::VistaDB.Provider.VistaDBCommand();
            // Each command keeps the Connection the adapter has at the moment the collection is
            // first built.
            command.Connection = this.Connection;
            command.CommandText = procedureName;
            command.CommandType = global::System.Data.CommandType.StoredProcedure;
            AddParameter(command, "@RETURN_VALUE", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.ReturnValue);
            return command;
        }
        
        /// <summary>
        /// Sets only the name, DbType and direction; the query methods assign the value before each
        /// execution.
        /// </summary>
        internal static void AddParameter(global::VistaDB.Provider.VistaDBCommand command, string name, global::System.Data.DbType type, global::System.Data.ParameterDirection direction) {
            global::VistaDB.Provider.VistaDBParameter param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = name;
            param.DbType = type;
            param.Direction = direction;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            command.Parameters.Add(param);
        }
        
        /// <summary>
        /// Maps a null reference to DBNull.Value for ADO.NET; a Nullable&lt;int&gt; with no value
        /// boxes to null, so FolderID = null is sent as DBNull, while FolderID = 7 is sent as 7.
        /// </summary>
        private static object ValueOrDBNull(object value) {
            return value ?? global::System.DBNull.Value;
        }
        
        /// <summary>
        /// Returns ExecuteScalar's object when scalar is true, otherwise the boxed row count from
        /// ExecuteNonQuery.
        /// </summary>
        private static object RunCommand(global::VistaDB.Provider.VistaDBCommand command, bool scalar) {
            global::System.Data.ConnectionState previousConnectionState = command.Connection.State;
            // Opens the connection only when its Open flag is not set, so a connection the caller
            // already opened is used as it is.
            if (((command.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                command.Connection.Open();
            }
            try {
                if (scalar) {
                    return command.ExecuteScalar();
                }
                return command.ExecuteNonQuery();
            }
            finally {
                // The connection is closed only if it was Closed on entry, even when the command
                // throws; a caller that opened it beforehand for several calls in a row finds it
                // still open.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
        }
        
        /// <summary>
        ///Saves a new design in the folder and returns its ID through DesignID.
        ///</summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int InsertDesignReturnID(string Name, global::System.Nullable<global::System.Guid> UserID, global::System.Nullable<int> FolderID, global::System.Nullable<int> SchematicID, global::System.Nullable<int> DesignStatusID, ref global::System.Nullable<int> DesignID) {
            global::VistaDB.Provider.VistaDBCommand command = this.QueriesCommandCollection[0];
            // Parameters[1] through [6] follow the order of the AddParameter calls in
            // InitQueriesCommandCollection; [0] is the return value and is not set.
            command.Parameters[1].Value = ValueOrDBNull(Name);
            command.Parameters[2].Value = ValueOrDBNull(UserID);
            command.Parameters[3].Value = ValueOrDBNull(FolderID);
            command.Parameters[4].Value = ValueOrDBNull(SchematicID);
            command.Parameters[5].Value = ValueOrDBNull(DesignStatusID);
            command.Parameters[6].Value = ValueOrDBNull(DesignID);
            // The int returned is the affected-row count from ExecuteNonQuery, not the new ID.
            int returnValue = (int)RunCommand(command, false);
            // Null or DBNull in the output parameter becomes an empty DesignID; any other value
            // goes through Convert.ToInt32, so a returned 42 gives DesignID = 42.
            if (((command.Parameters[6].Value == null) 
                        || (command.Parameters[6].Value.GetType() == typeof(global::System.DBNull)))) {
                DesignID = new global::System.Nullable<int>();
            }
            else {
                DesignID = new global::System.Nullable<int>(global::System.Convert.ToInt32(command.Parameters[6].Value));
            }
            return returnValue;
        }
        
        /// <summary>
        ///The controller of the design: the part at position 0 of its design elements; null when
        ///there is none.
        ///</summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int SelectDesignControllerIDbyDesignID(global::System.Nullable<int> DesignID, ref global::System.Nullable<global::System.Guid> ControllerID) {
            global::VistaDB.Provider.VistaDBCommand command = this.QueriesCommandCollection[1];
            command.Parameters[1].Value = ValueOrDBNull(DesignID);
            command.Parameters[2].Value = ValueOrDBNull(ControllerID);
            int returnValue = (int)RunCommand(command, false);
            if (((command.Parameters[2].Value == null) 
                        || (command.Parameters[2].Value.GetType() == typeof(global::System.DBNull)))) {
                ControllerID = new global::System.Nullable<global::System.Guid>();
            }
            else {
                // This is a direct unboxing cast, so the output value must be a Guid, whereas the
                // insert method converts its output with Convert.ToInt32.
                ControllerID = new global::System.Nullable<global::System.Guid>(((global::System.Guid)(command.Parameters[2].Value)));
            }
            return returnValue;
        }
        
        /// <summary>
        ///The FolderTypeID (a byte) of the folder that holds the design; null when there is none.
        ///</summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual object SelectDesignFolderType(global::System.Nullable<int> DesignID) {
            global::VistaDB.Provider.VistaDBCommand command = this.QueriesCommandCollection[2];
            command.Parameters[1].Value = ValueOrDBNull(DesignID);
            // Runs as a scalar query: the result is the first column of the first row, or null
            // when no row comes back.
            object returnValue = RunCommand(command, true);
            // Both no row (null) and a database NULL (DBNull) become null; any other value is
            // returned boxed and unconverted, so callers must cast it to its stored type.
            if (((returnValue == null) 
                        || (returnValue.GetType() == typeof(global::System.DBNull)))) {
                return null;
            }
            return returnValue;
        }
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int UpdateDesignMarkForDeletion(global::System.Nullable<int> DesignID) {
            global::VistaDB.Provider.VistaDBCommand command = this.QueriesCommandCollection[3];
            command.Parameters[1].Value = ValueOrDBNull(DesignID);
            // Returns the affected-row count from ExecuteNonQuery; DesignID = null is sent as
            // DBNull.
            return (int)RunCommand(command, false);
        }
    }
}
