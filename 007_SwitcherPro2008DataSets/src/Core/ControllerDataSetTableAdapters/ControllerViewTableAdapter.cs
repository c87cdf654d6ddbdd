/*
 * Loads rows of a controller view from a VistaDB database into a
 * ControllerDataSet.ControllerViewDataTable through three stored procedures: one returns the whole
 * view, one filters by part number and one filters by ID. The adapter, the connection and the
 * command array are each built lazily on first use. Building the commands reads the Connection
 * property, so a connection from the application settings is created before any command exists
 * unless one was assigned first. Each public query picks one command from the array, makes it the
 * adapter's SelectCommand, copies its argument into that command's second parameter and then fills
 * a table. Fill methods write into a table the caller passes in and honour ClearBeforeFill, while
 * GetData methods return a table they create themselves.
 */
namespace SwitcherPro2008.DataSets.Core.ControllerDataSetTableAdapters {
    
    
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class ControllerViewTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Built lazily by InitAdapter and holds the table mapping; the query methods swap its
        /// SelectCommand on every call.
        /// </summary>
        private global::VistaDB.Provider.VistaDBDataAdapter _adapter;
        
        /// <summary>
        /// Created from application settings on first read, unless a connection is assigned through
        /// the Connection property before that.
        /// </summary>
        private global::VistaDB.Provider.VistaDBConnection _connection;
        
        /// <summary>
        /// Holds three stored-procedure commands: slot 0 returns the whole view, slot 1 filters by
        /// part number and slot 2 filters by ID. The query methods pick commands by these
        /// positions, so reordering the slots changes which query each method runs.
        /// </summary>
        private global::VistaDB.Provider.VistaDBCommand[] _commandCollection;
        
        /// <summary>
        /// When true, the Fill methods empty the caller's table before loading rows into it; the
        /// GetData methods never read this flag.
        /// </summary>
        private bool _clearBeforeFill;
        
        /// <summary>
        /// Starts with ClearBeforeFill set to true, so by default each Fill replaces a table's
        /// contents instead of adding to them.
        /// </summary>
        public ControllerViewTableAdapter() {
            this.ClearBeforeFill = true;
        }
        
        /// <summary>
        /// Private and built on first access, so the table mapping is in place before the first
        /// Fill runs.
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
        /// Internal, so code in the same assembly can read or replace the connection; the getter
        /// creates one from settings if none was assigned.
        /// </summary>
        internal global::VistaDB.Provider.VistaDBConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            // Assigns the field first and then pushes the new connection onto each existing
            // command. Reading Adapter and CommandCollection here builds them if they do not exist
            // yet, and commands built this way already take the new connection from the field.
            set {
                this._connection = value;
                // InitAdapter sets no insert, delete or update command, and the adapter is
                // private, so within this class these three checks find null and only the select
                // commands in the array get rewired.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Null slots are skipped; InitCommandCollection fills all three slots, so each of
                // them receives the connection.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        this.CommandCollection[i].Connection = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Protected so derived adapters can reach the commands. It is built on first access, which
        /// also forces the connection into existence.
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
        /// Example: a table holding 5 rows, filled with ClearBeforeFill false by a query that
        /// returns 3 rows, keeps the 5 and adds or merges the 3; with the flag true it ends up
        /// holding only those 3.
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
        /// Tells the adapter which typed table and columns receive the rows of the result set. Each
        /// query method depends on this mapping being registered before its Fill runs.
        /// </summary>
        private void InitAdapter() {
            this._adapter = new global::VistaDB.Provider.VistaDBDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // "Table" is the name a data adapter gives the first result set it reads. Mapping that
            // name to "ControllerView" makes Fill load the typed table rather than a new, untyped
            // one.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "ControllerView";
            // Each entry pairs a result column with the typed-table column of the same name.
            // Renaming a column in the stored procedures or in the typed table means updating the
            // matching entry here as well.
            tableMapping.ColumnMappings.Add("ElementID", "ElementID");
            tableMapping.ColumnMappings.Add("ElementPartNumber", "ElementPartNumber");
            tableMapping.ColumnMappings.Add("ElementSimpleDescription", "ElementSimpleDescription");
            tableMapping.ColumnMappings.Add("NumberOfOutputs", "NumberOfOutputs");
            tableMapping.ColumnMappings.Add("VoutMax", "VoutMax");
            tableMapping.ColumnMappings.Add("VoutMin", "VoutMin");
            tableMapping.ColumnMappings.Add("IoutMax", "IoutMax");
            tableMapping.ColumnMappings.Add("IoutMin", "IoutMin");
            tableMapping.ColumnMappings.Add("VinMin", "VinMin");
            tableMapping.ColumnMappings.Add("VinMax", "VinMax");
            tableMapping.ColumnMappings.Add("Vref", "Vref");
            tableMapping.ColumnMappings.Add("DefaultSwitchingFreq", "DefaultSwitchingFreq");
            tableMapping.ColumnMappings.Add("MinSwitchingFreq", "MinSwitchingFreq");
            tableMapping.ColumnMappings.Add("MaxSwitchingFreq", "MaxSwitchingFreq");
            tableMapping.ColumnMappings.Add("ControllerApplicationTypeName", "ControllerApplicationTypeName");
            tableMapping.ColumnMappings.Add("SupportExternalSoftStart", "SupportExternalSoftStart");
            tableMapping.ColumnMappings.Add("SupportInternalSoftStart", "SupportInternalSoftStart");
            tableMapping.ColumnMappings.Add("InternalSoftStartTimeMin", "InternalSoftStartTimeMin");
            tableMapping.ColumnMappings.Add("InternalSoftStartTimeMax", "InternalSoftStartTimeMax");
            tableMapping.ColumnMappings.Add("ExternalSoftStartTimeMax", "ExternalSoftStartTimeMax");
            tableMapping.ColumnMappings.Add("ExternalSoftStartTimeMin", "ExternalSoftStartTimeMin");
            tableMapping.ColumnMappings.Add("SupportSynchronous", "SupportSynchronous");
            tableMapping.ColumnMappings.Add("SupportNonSynchronous", "SupportNonSynchronous");
            tableMapping.ColumnMappings.Add("SupportInternalUVLO", "SupportInternalUVLO");
            tableMapping.ColumnMappings.Add("SupportExternalUVLO", "SupportExternalUVLO");
            tableMapping.ColumnMappings.Add("MinGainMargin", "MinGainMargin");
            tableMapping.ColumnMappings.Add("MaxGainMargin", "MaxGainMargin");
            tableMapping.ColumnMappings.Add("MinPhaseMargin", "MinPhaseMargin");
            tableMapping.ColumnMappings.Add("MaxPhaseMargin", "MaxPhaseMargin");
            tableMapping.ColumnMappings.Add("MinCrossOverFreq", "MinCrossOverFreq");
            tableMapping.ColumnMappings.Add("MaxCrossOverFreq", "MaxCrossOverFreq");
            tableMapping.ColumnMappings.Add("MaxOutRippleVoltage", "MaxOutRippleVoltage");
            tableMapping.ColumnMappings.Add("MinOutRippleVoltage", "MinOutRippleVoltage");
            tableMapping.ColumnMappings.Add("MaxInRippleVoltage", "MaxInRippleVoltage");
            tableMapping.ColumnMappings.Add("MinInRippleVoltage", "MinInRippleVoltage");
            tableMapping.ColumnMappings.Add("PackageName", "PackageName");
            tableMapping.ColumnMappings.Add("PackageArea", "PackageArea");
            tableMapping.ColumnMappings.Add("PackageHeight", "PackageHeight");
            tableMapping.ColumnMappings.Add("PackagePinCount", "PackagePinCount");
            tableMapping.ColumnMappings.Add("ControllerFamilyTypeName", "ControllerFamilyTypeName");
            tableMapping.ColumnMappings.Add("ControllerControlMethodTypeName", "ControllerControlMethodTypeName");
            tableMapping.ColumnMappings.Add("VrefTolerance", "VrefTolerance");
            tableMapping.ColumnMappings.Add("FamilyTypeID", "FamilyTypeID");
            tableMapping.ColumnMappings.Add("CurrentDirection", "CurrentDirection");
            tableMapping.ColumnMappings.Add("ControlMethodTypeID", "ControlMethodTypeID");
            tableMapping.ColumnMappings.Add("FreqTol", "FreqTol");
            tableMapping.ColumnMappings.Add("InternalHighSideMosFET", "InternalHighSideMosFET");
            tableMapping.ColumnMappings.Add("InternalLowSideMosFET", "InternalLowSideMosFET");
            tableMapping.ColumnMappings.Add("TopologyID", "TopologyID");
            tableMapping.ColumnMappings.Add("Name", "Name");
            tableMapping.ColumnMappings.Add("MinimumOutputCapacitance", "MinimumOutputCapacitance");
            tableMapping.ColumnMappings.Add("MaximumOutputCapacitance", "MaximumOutputCapacitance");
            tableMapping.ColumnMappings.Add("MinimumInputCapacitance", "MinimumInputCapacitance");
            tableMapping.ColumnMappings.Add("MaximumInputCapacitance", "MaximumInputCapacitance");
            tableMapping.ColumnMappings.Add("MinimumInductance", "MinimumInductance");
            tableMapping.ColumnMappings.Add("MaximumInductance", "MaximumInductance");
            tableMapping.ColumnMappings.Add("MaximumLCFrequency", "MaximumLCFrequency");
            tableMapping.ColumnMappings.Add("MinimumLCFrequency", "MinimumLCFrequency");
            tableMapping.ColumnMappings.Add("MaximumDutyCycle", "MaximumDutyCycle");
            tableMapping.ColumnMappings.Add("MinimumDutyCycle", "MinimumDutyCycle");
            tableMapping.ColumnMappings.Add("SoftStartChargeCurrentMin", "SoftStartChargeCurrentMin");
            tableMapping.ColumnMappings.Add("SoftStartChargeCurrentMax", "SoftStartChargeCurrentMax");
            tableMapping.ColumnMappings.Add("SoftStartChargeCurrentNominal", "SoftStartChargeCurrentNominal");
            tableMapping.ColumnMappings.Add("ErrorAmplifierTypeID", "ErrorAmplifierTypeID");
            tableMapping.ColumnMappings.Add("InternalBoostRegulator", "InternalBoostRegulator");
            tableMapping.ColumnMappings.Add("InternalBoostRegulatorVoltage", "InternalBoostRegulatorVoltage");
            tableMapping.ColumnMappings.Add("InternalBoostDropOutVoltage", "InternalBoostDropOutVoltage");
            tableMapping.ColumnMappings.Add("OscillatorVoltageRampMin", "OscillatorVoltageRampMin");
            tableMapping.ColumnMappings.Add("OscillatorVoltageRampMax", "OscillatorVoltageRampMax");
            tableMapping.ColumnMappings.Add("OscillatorPulseWidthDelay", "OscillatorPulseWidthDelay");
            tableMapping.ColumnMappings.Add("BiasVoltage", "BiasVoltage");
            tableMapping.ColumnMappings.Add("ErrorAmpGainBandwidthFrequency", "ErrorAmpGainBandwidthFrequency");
            tableMapping.ColumnMappings.Add("ErrorAmpOpenLoopGain", "ErrorAmpOpenLoopGain");
            tableMapping.ColumnMappings.Add("BiasCurrent", "BiasCurrent");
            tableMapping.ColumnMappings.Add("AmplifierTypeName", "AmplifierTypeName");
            tableMapping.ColumnMappings.Add("Area", "Area");
            tableMapping.ColumnMappings.Add("Height", "Height");
            tableMapping.ColumnMappings.Add("TypicalWorstCaseLoss", "TypicalWorstCaseLoss");
            tableMapping.ColumnMappings.Add("Cost1K", "Cost1K");
            tableMapping.ColumnMappings.Add("Cost1M", "Cost1M");
            tableMapping.ColumnMappings.Add("TemperatureAmbMin", "TemperatureAmbMin");
            tableMapping.ColumnMappings.Add("TemperatureAmbMax", "TemperatureAmbMax");
            tableMapping.ColumnMappings.Add("LineRegulation", "LineRegulation");
            tableMapping.ColumnMappings.Add("LoadRegulation", "LoadRegulation");
            tableMapping.ColumnMappings.Add("MinimumControllableOnTime", "MinimumControllableOnTime");
            tableMapping.ColumnMappings.Add("InternalUVLOMinStart", "InternalUVLOMinStart");
            tableMapping.ColumnMappings.Add("InternalUVLONomStart", "InternalUVLONomStart");
            tableMapping.ColumnMappings.Add("InternalUVLOMaxStart", "InternalUVLOMaxStart");
            tableMapping.ColumnMappings.Add("InternalUVLOMinStop", "InternalUVLOMinStop");
            tableMapping.ColumnMappings.Add("InternalUVLONomStop", "InternalUVLONomStop");
            tableMapping.ColumnMappings.Add("InternalUVLOMaxStop", "InternalUVLOMaxStop");
            tableMapping.ColumnMappings.Add("ExternalUVLOMinStart", "ExternalUVLOMinStart");
            tableMapping.ColumnMappings.Add("ExternalUVLONomStart", "ExternalUVLONomStart");
            tableMapping.ColumnMappings.Add("ExternalUVLOMaxStart", "ExternalUVLOMaxStart");
            tableMapping.ColumnMappings.Add("ExternalUVLOMinStop", "ExternalUVLOMinStop");
            tableMapping.ColumnMappings.Add("ExternalUVLONomStop", "ExternalUVLONomStop");
            tableMapping.ColumnMappings.Add("ExternalUVLOMaxStop", "ExternalUVLOMaxStop");
            tableMapping.ColumnMappings.Add("CurrentLimitThresholdMin", "CurrentLimitThresholdMin");
            tableMapping.ColumnMappings.Add("CurrentLimitThresholdNom", "CurrentLimitThresholdNom");
            tableMapping.ColumnMappings.Add("CurrentLimitThresholdMax", "CurrentLimitThresholdMax");
            // Registered only once, because InitAdapter runs only while _adapter is null.
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        /// <summary>
        /// Creates the connection but does not open it. The connection string is read from the
        /// application settings at the moment this method runs.
        /// </summary>
        private void InitConnection() {
            this._connection = new global::VistaDB.Provider.VistaDBConnection();
            this._connection.ConnectionString = global::SwitcherPro2008.Properties.Settings.Default.VistaDBConnectionString;
        }
        
        private void InitCommandCollection() {
            this._commandCollection = new global::VistaDB.Provider.VistaDBCommand[3];
            this._commandCollection[0] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[0].Connection = this.Connection;
            // Runs a stored procedure named in the database, not SQL text; the same holds for the
            // other two slots.
            this._commandCollection[0].CommandText = "SelectControllerView";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.StoredProcedure;
            // Slot 0 takes no input; only the procedure's integer return value is declared for it.
            global::VistaDB.Provider.VistaDBParameter parameter = new global::VistaDB.Provider.VistaDBParameter();
            // Receives the procedure's integer return value; none of the query methods in this
            // class read it back.
            parameter.ParameterName = "@RETURN_VALUE";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.Direction = global::System.Data.ParameterDirection.ReturnValue;
            parameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[0].Parameters.Add(parameter);
            this._commandCollection[1] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[1].Connection = this.Connection;
            this._commandCollection[1].CommandText = "SelectControllersByPartNumber";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.StoredProcedure;
            parameter = new global::VistaDB.Provider.VistaDBParameter();
            parameter.ParameterName = "@RETURN_VALUE";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.Direction = global::System.Data.ParameterDirection.ReturnValue;
            parameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[1].Parameters.Add(parameter);
            parameter = new global::VistaDB.Provider.VistaDBParameter();
            // Declared as a 50-character ANSI string. FillByPartNumber and GetDataByPartNumber
            // reach it as Parameters[1] of slot 1.
            parameter.ParameterName = "@ControllerPartNumber";
            parameter.DbType = global::System.Data.DbType.AnsiString;
            parameter.Size = 50;
            parameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[1].Parameters.Add(parameter);
            this._commandCollection[2] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[2].Connection = this.Connection;
            this._commandCollection[2].CommandText = "SelectControllersByID";
            this._commandCollection[2].CommandType = global::System.Data.CommandType.StoredProcedure;
            parameter = new global::VistaDB.Provider.VistaDBParameter();
            parameter.ParameterName = "@RETURN_VALUE";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.Direction = global::System.Data.ParameterDirection.ReturnValue;
            parameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[2].Parameters.Add(parameter);
            parameter = new global::VistaDB.Provider.VistaDBParameter();
            // The integer ID input at index 1 of slot 2. Both ID methods write either the
            // unwrapped value or DBNull into it.
            parameter.ParameterName = "@ControllerID";
            parameter.DbType = global::System.Data.DbType.Int32;
            parameter.Size = 4;
            parameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[2].Parameters.Add(parameter);
        }

        /// <summary>
        /// Marked as the default fill method for data-bound designers by the true flag. It loads
        /// the whole view into the caller's table and returns the count of rows that the adapter's
        /// Fill reports as added or refreshed.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int FillControllerView(ControllerDataSet.ControllerViewDataTable dataTable) {
            // SelectCommand is shared and stays set to this command after the call returns, which
            // is why every query method assigns its own command before filling.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // The clear happens before any row is read, so with the flag true a Fill that throws
            // leaves the caller's table empty.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // Returns zero when the view yields no rows; the table is then either emptied or left
            // unchanged, depending on ClearBeforeFill.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// The default select method. It loads into a new table on every call, so nothing is
        /// cleared and the row count is discarded.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual ControllerDataSet.ControllerViewDataTable GetDataControllerView() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // The table is created only after the command is chosen; the caller owns the returned
            // table.
            ControllerDataSet.ControllerViewDataTable dataTable = new ControllerDataSet.ControllerViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// A null part number is sent as DBNull.Value rather than skipped, so what a null filter
        /// matches is up to the stored procedure.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByPartNumber(ControllerDataSet.ControllerViewDataTable dataTable, string ControllerPartNumber) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            // DBNull.Value is how ADO.NET represents SQL NULL. Example: GetDataByPartNumber(null)
            // and FillByPartNumber(table, null) both set Parameters[1] of slot 1 to DBNull.Value.
            if ((ControllerPartNumber == null)) {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                // The value is overwritten on every call, so the part number from an earlier call
                // does not carry into the next one.
                this.Adapter.SelectCommand.Parameters[1].Value = ((string)(ControllerPartNumber));
            }
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Runs the same part-number lookup as FillByPartNumber but returns a new table, so
        /// ClearBeforeFill plays no part and rows from earlier calls never mix in.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual ControllerDataSet.ControllerViewDataTable GetDataByPartNumber(string ControllerPartNumber) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((ControllerPartNumber == null)) {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = ((string)(ControllerPartNumber));
            }
            ControllerDataSet.ControllerViewDataTable dataTable = new ControllerDataSet.ControllerViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Example: FillControllersByID(table, 42) sets Parameters[1] of slot 2 to 42, clears the
        /// table if ClearBeforeFill is true, and returns the number of rows loaded, which is zero
        /// when no controller has that ID.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillControllersByID(ControllerDataSet.ControllerViewDataTable dataTable, System.Nullable<int> ControllerID) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            // HasValue chooses between the unwrapped int and DBNull.Value, so an empty argument
            // reaches the procedure as SQL NULL.
            if ((ControllerID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(ControllerID.Value));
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
        
        /// <summary>
        /// Runs the same ID lookup into a table it creates itself. When no controller matches, the
        /// result is an empty table rather than null, because the table is created before Fill
        /// runs.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual ControllerDataSet.ControllerViewDataTable GetDataSelectControllersByID(System.Nullable<int> ControllerID) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((ControllerID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(ControllerID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            // The table is created only after the parameter is set and is filled once; the caller
            // owns the result.
            ControllerDataSet.ControllerViewDataTable dataTable = new ControllerDataSet.ControllerViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}
