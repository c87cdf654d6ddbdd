/*
 * Writes and clears the stored messages of one design through two stored procedures on a VistaDB
 * database. Both commands share one connection, which is built from the application settings the
 * first time it is needed. The commands are built together on the first read of CommandCollection.
 * Insert uses slot 0 and DeleteDesignMessagesByDesignID uses slot 1. Each call fills its input
 * parameters by position, then opens the shared connection, runs the procedure, closes the
 * connection and returns the count from ExecuteNonQuery.
 */
namespace SwitcherPro2008.DataSets.DesignMessageDataSetTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to save data. DesignMessages: the messages
    ///(text and type) the last design run left on a design.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class DesignMessagesTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// The single connection behind both commands. The Connection getter creates it, and it
        /// stays closed except while ExecuteNonQuery runs.
        /// </summary>
        private global::VistaDB.Provider.VistaDBConnection _connection;
        
        /// <summary>
        /// Stays null until InitCommandCollection fills it. Index 0 holds the insert procedure and
        /// index 1 the delete-by-design procedure.
        /// </summary>
        private global::VistaDB.Provider.VistaDBCommand[] _commandCollection;
        
        internal global::VistaDB.Provider.VistaDBConnection Connection {
            get {
                if ((this._connection == null)) {
                    this._connection = new global::VistaDB.Provider.VistaDBConnection();
                    // The connection string is read only when the connection is first created, so
                    // a later change to the setting does not reach this adapter instance.
                    this._connection.ConnectionString = global::SwitcherPro2008.Properties.Settings.Default.VistaDBConnectionString;
                }
                return this._connection;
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
        
        private void InitCommandCollection() {
            this._commandCollection = new global::VistaDB.Provider.VistaDBCommand[2];
            this._commandCollection[0] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "InsertDesignMessage";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.StoredProcedure;
            // The order of these calls fixes the parameter positions: 0 is the return value, 1 is
            // DesignID, 2 is MessageText and 3 is MessageTypeID. Insert writes to positions 1 to 3
            // by index, so reordering these calls would send values to the wrong parameters.
            global::SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.DesignsTableAdapter.AddParameter(this._commandCollection[0], "@RETURN_VALUE", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.ReturnValue);
            global::SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.DesignsTableAdapter.AddParameter(this._commandCollection[0], "@DesignID", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.Input);
            global::SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.DesignsTableAdapter.AddParameter(this._commandCollection[0], "@MessageText", global::System.Data.DbType.String, global::System.Data.ParameterDirection.Input);
            global::SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.DesignsTableAdapter.AddParameter(this._commandCollection[0], "@MessageTypeID", global::System.Data.DbType.Byte, global::System.Data.ParameterDirection.Input);
            this._commandCollection[1] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[1].Connection = this.Connection;
            this._commandCollection[1].CommandText = "DeleteDesignMessagesByDesignID";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.StoredProcedure;
            global::SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.DesignsTableAdapter.AddParameter(this._commandCollection[1], "@RETURN_VALUE", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.ReturnValue);
            // Only DesignID is an input here, and DeleteDesignMessagesByDesignID writes it at
            // position 1.
            global::SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.DesignsTableAdapter.AddParameter(this._commandCollection[1], "@DesignID", global::System.Data.DbType.Int32, global::System.Data.ParameterDirection.Input);
        }
        
        private static int ExecuteNonQuery(global::VistaDB.Provider.VistaDBCommand command) {
            // The connection is opened for this one statement. The finally block closes it again
            // even when the procedure throws.
            command.Connection.Open();
            try {
                return command.ExecuteNonQuery();
            }
            finally {
                command.Connection.Close();
            }
        }
        
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(int DesignID, string MessageText, byte MessageTypeID) {
            // DesignID is assigned before the null check on MessageText. If that check fails, the
            // parameter is left changed, but nothing is executed.
            this.CommandCollection[0].Parameters[1].Value = DesignID;
            // A null text is rejected here instead of being passed as a database null. An empty
            // string is still accepted.
            if ((MessageText == null)) {
                throw new global::System.ArgumentNullException("MessageText");
            }
            this.CommandCollection[0].Parameters[2].Value = MessageText;
            this.CommandCollection[0].Parameters[3].Value = MessageTypeID;
            return ExecuteNonQuery(this.CommandCollection[0]);
        }
        
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, false)]
        public virtual int DeleteDesignMessagesByDesignID(int DesignID) {
            // Removes the design's messages in a single procedure call. The returned value is the
            // count reported by ExecuteNonQuery.
            this.CommandCollection[1].Parameters[1].Value = DesignID;
            return ExecuteNonQuery(this.CommandCollection[1]);
        }
    }
}
