/*
 * Loads inductor rows from a VistaDB database into the typed InductorView data table through five
 * stored procedures: two take no arguments, and three take filter values such as an ID, current
 * ratings, height or region. The connection, the adapter and the command array are each created
 * lazily on first use, and the commands are built after the connection so they share it. Each Fill
 * or GetData call points the one shared adapter at a prebuilt command, writes its arguments into
 * that command's parameters, and lets the adapter run the query. Fill variants load a caller's
 * table and return a row count; GetData variants return a new table.
 */
namespace SwitcherPro2008.DataSets.Core.InductorDataSetTableAdapters {
    
    
    /// <summary>
    /// Component holding the adapter, connection and commands. The DataObject attribute here and
    /// the DataObjectMethod attributes on the query methods let design-time data-source tools list
    /// those methods, with Fill and GetData marked as the defaults.
    /// </summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class InductorViewTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Created by InitAdapter on the first read of Adapter. Every Fill or GetData call
        /// reassigns its SelectCommand, so it only reflects the most recent query.
        /// </summary>
        private global::VistaDB.Provider.VistaDBDataAdapter _adapter;
        
        /// <summary>
        /// Null until the first read of Connection or an assignment through its setter; all five
        /// commands are pointed at this one instance.
        /// </summary>
        private global::VistaDB.Provider.VistaDBConnection _connection;
        
        /// <summary>
        /// Five stored-procedure commands at indexes 0 to 4, built together by
        /// InitCommandCollection. The query methods pick commands by index, so the slot order here
        /// must match theirs.
        /// </summary>
        private global::VistaDB.Provider.VistaDBCommand[] _commandCollection;

        /// <summary>
        /// When true, the Fill methods empty the caller's table before loading. GetData methods
        /// ignore it because they always start from a new table.
        /// </summary>
        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public InductorViewTableAdapter() {
            // Clearing is the default, so a Fill call replaces the table's rows instead of adding
            // to them.
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::VistaDB.Provider.VistaDBDataAdapter Adapter {
            get {
                // On first access this builds the adapter together with its table mapping.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::VistaDB.Provider.VistaDBConnection Connection {
            get {
                // If nothing was assigned, the first read creates a connection from the
                // application settings.
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // The field is stored first. If CommandCollection has not been built yet, reading
                // it below triggers its lazy setup, and that setup reads the new connection
                // through the getter.
                this._connection = value;
                // Each adapter command is repointed only if it exists, so a missing one is skipped
                // instead of being dereferenced.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Reading CommandCollection here may build it. In either case every non-null
                // command moves to the new connection, so later queries run on it.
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
                // Built once. Later calls reuse the same command objects, so parameter values from
                // one call stay on a command until the next call overwrites them.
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
            // The adapter starts with no commands. Each query method supplies SelectCommand just
            // before filling.
            this._adapter = new global::VistaDB.Provider.VistaDBDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // "Table" is the name an ADO.NET adapter gives the first result set. This mapping
            // routes that result set to the InductorView table.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "InductorView";
            // Source and data-set column names are identical in all 18 pairs, so each result
            // column lands in the column of the same name.
            tableMapping.ColumnMappings.Add("ID", "ID");
            tableMapping.ColumnMappings.Add("ElementPartNumber", "ElementPartNumber");
            tableMapping.ColumnMappings.Add("ElementSimpleDescription", "ElementSimpleDescription");
            tableMapping.ColumnMappings.Add("ElementValue", "ElementValue");
            tableMapping.ColumnMappings.Add("Name", "Name");
            tableMapping.ColumnMappings.Add("Area", "Area");
            tableMapping.ColumnMappings.Add("Height", "Height");
            tableMapping.ColumnMappings.Add("TypicalWorstCaseLoss", "TypicalWorstCaseLoss");
            tableMapping.ColumnMappings.Add("PinCount", "PinCount");
            tableMapping.ColumnMappings.Add("Cost1K", "Cost1K");
            tableMapping.ColumnMappings.Add("Cost1M", "Cost1M");
            tableMapping.ColumnMappings.Add("ManufactureName", "ManufactureName");
            tableMapping.ColumnMappings.Add("InductorDCR", "InductorDCR");
            tableMapping.ColumnMappings.Add("InductorSATCurrentRating", "InductorSATCurrentRating");
            tableMapping.ColumnMappings.Add("InductorRMSCurrentRating", "InductorRMSCurrentRating");
            tableMapping.ColumnMappings.Add("MountTypeName", "MountTypeName");
            tableMapping.ColumnMappings.Add("RegionName", "RegionName");
            tableMapping.ColumnMappings.Add("RegionID", "RegionID");
            // The mapping is registered on the adapter itself, so it applies to whichever select
            // command the adapter runs.
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            // The connection is only configured here, not opened. The adapter's Fill opens a
            // closed connection for the query and closes it again afterwards.
            this._connection = new global::VistaDB.Provider.VistaDBConnection();
            // The connection string is read from the VistaDBConnectionString application setting
            // when the connection is first needed.
            this._connection.ConnectionString = global::SwitcherPro2008.Properties.Settings.Default.VistaDBConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // All five slots are filled in one pass. Each command is a stored procedure whose
            // parameter 0 is @RETURN_VALUE, so caller arguments always start at index 1.
            this._commandCollection = new global::VistaDB.Provider.VistaDBCommand[5];
            this._commandCollection[0] = new global::VistaDB.Provider.VistaDBCommand();
            // Reading this.Connection builds the connection first if none exists, so every command
            // shares the same instance.
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SelectInductorView";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.StoredProcedure;
            // A ReturnValue parameter receives the procedure's return code. None of the query
            // methods write a value into it.
            global::VistaDB.Provider.VistaDBParameter vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBParameter.ParameterName = "@RETURN_VALUE";
            vistaDBParameter.DbType = global::System.Data.DbType.Int32;
            vistaDBParameter.Size = 4;
            vistaDBParameter.Direction = global::System.Data.ParameterDirection.ReturnValue;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[0].Parameters.Add(vistaDBParameter);            
            this._commandCollection[1] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[1].Connection = this.Connection;
            this._commandCollection[1].CommandText = "SelectInductorsByID";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.StoredProcedure;
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBParameter.ParameterName = "@RETURN_VALUE";
            vistaDBParameter.DbType = global::System.Data.DbType.Int32;
            vistaDBParameter.Size = 4;
            vistaDBParameter.Direction = global::System.Data.ParameterDirection.ReturnValue;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[1].Parameters.Add(vistaDBParameter);
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            // This becomes index 1 on command 1; FillByID and GetDataByID write the ID here.
            vistaDBParameter.ParameterName = "@ID";
            vistaDBParameter.DbType = global::System.Data.DbType.Int32;
            vistaDBParameter.Size = 4;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[1].Parameters.Add(vistaDBParameter);            
            this._commandCollection[2] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[2].Connection = this.Connection;
            this._commandCollection[2].CommandText = "ShowRecommendedInductor";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.StoredProcedure;
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBParameter.ParameterName = "@RETURN_VALUE";
            vistaDBParameter.DbType = global::System.Data.DbType.Int32;
            vistaDBParameter.Size = 4;
            vistaDBParameter.Direction = global::System.Data.ParameterDirection.ReturnValue;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[2].Parameters.Add(vistaDBParameter);
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            // Indexes 1 and 2 on command 2 receive currentRating and currentRatingHigherLim, in
            // that order.
            vistaDBParameter.ParameterName = "@currentRating";
            vistaDBParameter.DbType = global::System.Data.DbType.Decimal;
            vistaDBParameter.Size = 9;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[2].Parameters.Add(vistaDBParameter);
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBParameter.ParameterName = "@currentRatingHigherLim";
            vistaDBParameter.DbType = global::System.Data.DbType.Decimal;
            vistaDBParameter.Size = 9;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[2].Parameters.Add(vistaDBParameter);            
            this._commandCollection[3] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[3].Connection = this.Connection;
            this._commandCollection[3].CommandText = "SelectInductorsByValueAndRMSandSATandHeightAndRegion";
            this._commandCollection[3].CommandType = global::System.Data.CommandType.StoredProcedure;
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBParameter.ParameterName = "@RETURN_VALUE";
            vistaDBParameter.DbType = global::System.Data.DbType.Int32;
            vistaDBParameter.Size = 4;
            vistaDBParameter.Direction = global::System.Data.ParameterDirection.ReturnValue;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(vistaDBParameter);
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            // Command 3 takes eight inputs at indexes 1 to 8: MaxValue, MinValue, RMS min and max,
            // SAT min and max, MaxHeight, RegionID. The query methods write to these by position,
            // so reordering them here without changing the methods would send each value to the
            // wrong filter.
            vistaDBParameter.ParameterName = "@MaxValue";
            vistaDBParameter.DbType = global::System.Data.DbType.Decimal;
            vistaDBParameter.Size = 13;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(vistaDBParameter);
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBParameter.ParameterName = "@MinValue";
            vistaDBParameter.DbType = global::System.Data.DbType.Decimal;
            vistaDBParameter.Size = 13;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(vistaDBParameter);
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBParameter.ParameterName = "@RMSRatingMin";
            vistaDBParameter.DbType = global::System.Data.DbType.Decimal;
            vistaDBParameter.Size = 9;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(vistaDBParameter);
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBParameter.ParameterName = "@RMSRatingMax";
            vistaDBParameter.DbType = global::System.Data.DbType.Decimal;
            vistaDBParameter.Size = 9;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(vistaDBParameter);
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBParameter.ParameterName = "@SATRatingMin";
            vistaDBParameter.DbType = global::System.Data.DbType.Decimal;
            vistaDBParameter.Size = 9;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(vistaDBParameter);
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBParameter.ParameterName = "@SATRatingMax";
            vistaDBParameter.DbType = global::System.Data.DbType.Decimal;
            vistaDBParameter.Size = 9;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(vistaDBParameter);
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            // MaxHeight is a 16-bit integer and RegionID a single byte, matching the short and
            // byte casts in the query methods.
            vistaDBParameter.ParameterName = "@MaxHeight";
            vistaDBParameter.DbType = global::System.Data.DbType.Int16;
            vistaDBParameter.Size = 2;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(vistaDBParameter);
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBParameter.ParameterName = "@RegionID";
            vistaDBParameter.DbType = global::System.Data.DbType.Byte;
            vistaDBParameter.Size = 1;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(vistaDBParameter);            
            this._commandCollection[4] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[4].Connection = this.Connection;
            // Command 4, like command 0, carries only the return-value parameter and takes no
            // input.
            this._commandCollection[4].CommandText = "SelectInductorViewUserFriendly";
            this._commandCollection[4].CommandType = global::System.Data.CommandType.StoredProcedure;
            vistaDBParameter = new global::VistaDB.Provider.VistaDBParameter();
            vistaDBParameter.ParameterName = "@RETURN_VALUE";
            vistaDBParameter.DbType = global::System.Data.DbType.Int32;
            vistaDBParameter.Size = 4;
            vistaDBParameter.Direction = global::System.Data.ParameterDirection.ReturnValue;
            vistaDBParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[4].Parameters.Add(vistaDBParameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(InductorDataSet.InductorViewDataTable dataTable) {
            // Command 0 has no inputs, so nothing is written before the fill.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // Clearing happens before the query runs. If ClearBeforeFill is false, the new rows
            // add to those already in the table; if the table defines a primary key, rows with a
            // matching key are refreshed instead of duplicated.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // Fill returns the number of rows it added or refreshed. For an empty result this is
            // 0, and a table cleared above stays empty.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual InductorDataSet.InductorViewDataTable GetData() {
            // A new table is filled, so ClearBeforeFill has no effect here and the row count from
            // Fill is discarded.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            InductorDataSet.InductorViewDataTable dataTable = new InductorDataSet.InductorViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByID(InductorDataSet.InductorViewDataTable dataTable, System.Nullable<int> ID) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            // A null ID becomes DBNull. For example, ID 42 sets parameter 1 to the int 42, while a
            // null ID sends a database NULL and leaves its handling to the stored procedure.
            if ((ID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(ID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            // Parameters are set before the table is cleared, and clearing comes before the query,
            // so an exception from Fill leaves the caller's table empty.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual InductorDataSet.InductorViewDataTable GetDataByID(System.Nullable<int> ID) {
            // Same parameter handling as FillByID, but the rows go into a new table that is
            // returned.
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((ID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(ID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            InductorDataSet.InductorViewDataTable dataTable = new InductorDataSet.InductorViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByRecommendedInductors(InductorDataSet.InductorViewDataTable dataTable, System.Nullable<decimal> currentRating, System.Nullable<decimal> currentRatingHigherLim) {
            // Each bound is checked on its own. Passing 1.5 and null sends 1.5 at index 1 and a
            // database NULL at index 2; what NULL means is decided by the procedure.
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((currentRating.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((decimal)(currentRating.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((currentRatingHigherLim.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((decimal)(currentRatingHigherLim.Value));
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
        public virtual InductorDataSet.InductorViewDataTable GetDataByRecommendedInductors(System.Nullable<decimal> currentRating, System.Nullable<decimal> currentRatingHigherLim) {
            // Same binding as FillByRecommendedInductors, but into a new table.
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((currentRating.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((decimal)(currentRating.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((currentRatingHigherLim.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((decimal)(currentRatingHigherLim.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            InductorDataSet.InductorViewDataTable dataTable = new InductorDataSet.InductorViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByValueAndRmsAndSATandHeightAndRegion(InductorDataSet.InductorViewDataTable dataTable, System.Nullable<decimal> MaxValue, System.Nullable<decimal> MinValue, System.Nullable<decimal> RMSRatingMin, System.Nullable<decimal> RMSRatingMax, System.Nullable<decimal> SATRatingMin, System.Nullable<decimal> SATRatingMax, System.Nullable<short> MaxHeight, System.Nullable<byte> RegionID) {
            // The eight arguments map one-to-one onto indexes 1 to 8 in declaration order, and
            // each null becomes DBNull. For example, MaxHeight 5 and RegionID null put (short)5 at
            // index 7 and NULL at index 8.
            this.Adapter.SelectCommand = this.CommandCollection[3];
            // MaxValue comes before MinValue both in the signature and at indexes 1 and 2, so
            // callers must pass the maximum first.
            if ((MaxValue.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((decimal)(MaxValue.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((MinValue.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((decimal)(MinValue.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((RMSRatingMin.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[3].Value = ((decimal)(RMSRatingMin.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((RMSRatingMax.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[4].Value = ((decimal)(RMSRatingMax.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((SATRatingMin.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[5].Value = ((decimal)(SATRatingMin.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((SATRatingMax.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[6].Value = ((decimal)(SATRatingMax.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((MaxHeight.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[7].Value = ((short)(MaxHeight.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((RegionID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[8].Value = ((byte)(RegionID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            // All eight parameters are rewritten on every call, so values from an earlier search
            // on this shared command never carry over.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual InductorDataSet.InductorViewDataTable GetDataByValueAndRmsAndSATandHeightAndRegion(System.Nullable<decimal> MaxValue, System.Nullable<decimal> MinValue, System.Nullable<decimal> RMSRatingMin, System.Nullable<decimal> RMSRatingMax, System.Nullable<decimal> SATRatingMin, System.Nullable<decimal> SATRatingMax, System.Nullable<short> MaxHeight, System.Nullable<byte> RegionID) {
            // Binds the parameters exactly as FillByValueAndRmsAndSATandHeightAndRegion does, but
            // returns a new table instead of loading a caller's.
            this.Adapter.SelectCommand = this.CommandCollection[3];
            if ((MaxValue.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((decimal)(MaxValue.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((MinValue.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((decimal)(MinValue.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((RMSRatingMin.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[3].Value = ((decimal)(RMSRatingMin.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((RMSRatingMax.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[4].Value = ((decimal)(RMSRatingMax.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((SATRatingMin.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[5].Value = ((decimal)(SATRatingMin.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((SATRatingMax.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[6].Value = ((decimal)(SATRatingMax.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((MaxHeight.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[7].Value = ((short)(MaxHeight.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((RegionID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[8].Value = ((byte)(RegionID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            InductorDataSet.InductorViewDataTable dataTable = new InductorDataSet.InductorViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillUserFriendlyValues(InductorDataSet.InductorViewDataTable dataTable) {
            // Command 4 takes no input. This works like Fill, but through the other argument-free
            // procedure.
            this.Adapter.SelectCommand = this.CommandCollection[4];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual InductorDataSet.InductorViewDataTable GetDataUserFriendlyValues() {
            // A new table is built on each call, so ClearBeforeFill plays no part and the row
            // count is discarded.
            this.Adapter.SelectCommand = this.CommandCollection[4];
            InductorDataSet.InductorViewDataTable dataTable = new InductorDataSet.InductorViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}
