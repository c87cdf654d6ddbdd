namespace SwitcherPro2008.DataSets {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Collections;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data. DesignInputs: a design's input specification, one row per channel.
    ///</summary>
    [Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [XmlRootAttribute("DesignInputDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class DesignInputDataSet : DataSet {
        
        private DesignInputsDataTable tableDesignInputs;
        
        private System.Data.SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DesignInputDataSet() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected DesignInputDataSet(SerializationInfo info, StreamingContext context) : 
                base(info, context, false) {
            this.InitVars(false);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DesignInputsDataTable DesignInputs {
            get {
                return this.tableDesignInputs;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override DataSet Clone() {
            DesignInputDataSet cln = ((DesignInputDataSet)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableDesignInputs = ((DesignInputsDataTable)(base.Tables["DesignInputs"]));
            if ((initTable == true)) {
                if ((this.tableDesignInputs != null)) {
                    this.tableDesignInputs.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "DesignInputDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DesignInputDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableDesignInputs = new DesignInputsDataTable();
            base.Tables.Add(this.tableDesignInputs);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DesignInputsDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnDesignID;
            
            private DataColumn columnChannelNo;
            
            private DataColumn columnNumberOfOutputs;
            
            private DataColumn columnVout;
            
            private DataColumn columnVinMin;
            
            private DataColumn columnVinMax;
            
            private DataColumn columnTransientStepVoltageMax;
            
            private DataColumn columnWorstCaseTransientStep;
            
            private DataColumn columnIoutMax;
            
            private DataColumn columnIoutMin;
            
            private DataColumn columnIoutCurrentLimit;
            
            private DataColumn columnVoRipple;
            
            private DataColumn columnVinRipple;
            
            private DataColumn columnGainMarginMin;
            
            private DataColumn columnPhaseMarginMin;
            
            private DataColumn columnDesignPriority;
            
            private DataColumn columnOutputCapacitorType;
            
            private DataColumn columnUseSheildedInductorOnly;
            
            private DataColumn columnSynchronousSwitchingOnly;
            
            private DataColumn columnSurfaceMountOnly;
            
            private DataColumn columnInternalSoftStart;
            
            private DataColumn columnSoftStartTime;
            
            private DataColumn columnInternalUVLO;
            
            private DataColumn columnDCMThreshold;
            
            private DataColumn columnHeightMax;
            
            private DataColumn columnFrequencySwitching;
            
            private DataColumn columnControllerApplicationTypeID;
            
            private DataColumn columnUVLOVinStartThreshold;
            
            private DataColumn columnNumberOfPhases;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DesignInputsDataTable() {
                this.TableName = "DesignInputs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DesignInputsDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected DesignInputsDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DesignIDColumn {
                get {
                    return this.columnDesignID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ChannelNoColumn {
                get {
                    return this.columnChannelNo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NumberOfOutputsColumn {
                get {
                    return this.columnNumberOfOutputs;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn VoutColumn {
                get {
                    return this.columnVout;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn VinMinColumn {
                get {
                    return this.columnVinMin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn VinMaxColumn {
                get {
                    return this.columnVinMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TransientStepVoltageMaxColumn {
                get {
                    return this.columnTransientStepVoltageMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn WorstCaseTransientStepColumn {
                get {
                    return this.columnWorstCaseTransientStep;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IoutMaxColumn {
                get {
                    return this.columnIoutMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IoutMinColumn {
                get {
                    return this.columnIoutMin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IoutCurrentLimitColumn {
                get {
                    return this.columnIoutCurrentLimit;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn VoRippleColumn {
                get {
                    return this.columnVoRipple;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn VinRippleColumn {
                get {
                    return this.columnVinRipple;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn GainMarginMinColumn {
                get {
                    return this.columnGainMarginMin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PhaseMarginMinColumn {
                get {
                    return this.columnPhaseMarginMin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DesignPriorityColumn {
                get {
                    return this.columnDesignPriority;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn OutputCapacitorTypeColumn {
                get {
                    return this.columnOutputCapacitorType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn UseSheildedInductorOnlyColumn {
                get {
                    return this.columnUseSheildedInductorOnly;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SynchronousSwitchingOnlyColumn {
                get {
                    return this.columnSynchronousSwitchingOnly;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SurfaceMountOnlyColumn {
                get {
                    return this.columnSurfaceMountOnly;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalSoftStartColumn {
                get {
                    return this.columnInternalSoftStart;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SoftStartTimeColumn {
                get {
                    return this.columnSoftStartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalUVLOColumn {
                get {
                    return this.columnInternalUVLO;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DCMThresholdColumn {
                get {
                    return this.columnDCMThreshold;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn HeightMaxColumn {
                get {
                    return this.columnHeightMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FrequencySwitchingColumn {
                get {
                    return this.columnFrequencySwitching;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ControllerApplicationTypeIDColumn {
                get {
                    return this.columnControllerApplicationTypeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn UVLOVinStartThresholdColumn {
                get {
                    return this.columnUVLOVinStartThreshold;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NumberOfPhasesColumn {
                get {
                    return this.columnNumberOfPhases;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DesignInputsRow this[int index] {
                get {
                    return ((DesignInputsRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDesignInputsRow(DesignInputsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                DesignInputsDataTable cln = ((DesignInputsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new DesignInputsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnDesignID = base.Columns["DesignID"];
                this.columnChannelNo = base.Columns["ChannelNo"];
                this.columnNumberOfOutputs = base.Columns["NumberOfOutputs"];
                this.columnVout = base.Columns["Vout"];
                this.columnVinMin = base.Columns["VinMin"];
                this.columnVinMax = base.Columns["VinMax"];
                this.columnTransientStepVoltageMax = base.Columns["TransientStepVoltageMax"];
                this.columnWorstCaseTransientStep = base.Columns["WorstCaseTransientStep"];
                this.columnIoutMax = base.Columns["IoutMax"];
                this.columnIoutMin = base.Columns["IoutMin"];
                this.columnIoutCurrentLimit = base.Columns["IoutCurrentLimit"];
                this.columnVoRipple = base.Columns["VoRipple"];
                this.columnVinRipple = base.Columns["VinRipple"];
                this.columnGainMarginMin = base.Columns["GainMarginMin"];
                this.columnPhaseMarginMin = base.Columns["PhaseMarginMin"];
                this.columnDesignPriority = base.Columns["DesignPriority"];
                this.columnOutputCapacitorType = base.Columns["OutputCapacitorType"];
                this.columnUseSheildedInductorOnly = base.Columns["UseSheildedInductorOnly"];
                this.columnSynchronousSwitchingOnly = base.Columns["SynchronousSwitchingOnly"];
                this.columnSurfaceMountOnly = base.Columns["SurfaceMountOnly"];
                this.columnInternalSoftStart = base.Columns["InternalSoftStart"];
                this.columnSoftStartTime = base.Columns["SoftStartTime"];
                this.columnInternalUVLO = base.Columns["InternalUVLO"];
                this.columnDCMThreshold = base.Columns["DCMThreshold"];
                this.columnHeightMax = base.Columns["HeightMax"];
                this.columnFrequencySwitching = base.Columns["FrequencySwitching"];
                this.columnControllerApplicationTypeID = base.Columns["ControllerApplicationTypeID"];
                this.columnUVLOVinStartThreshold = base.Columns["UVLOVinStartThreshold"];
                this.columnNumberOfPhases = base.Columns["NumberOfPhases"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnDesignID = new DataColumn("DesignID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignID);
                this.columnChannelNo = new DataColumn("ChannelNo", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnChannelNo);
                this.columnNumberOfOutputs = new DataColumn("NumberOfOutputs", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfOutputs);
                this.columnVout = new DataColumn("Vout", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVout);
                this.columnVinMin = new DataColumn("VinMin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVinMin);
                this.columnVinMax = new DataColumn("VinMax", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVinMax);
                this.columnTransientStepVoltageMax = new DataColumn("TransientStepVoltageMax", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTransientStepVoltageMax);
                this.columnWorstCaseTransientStep = new DataColumn("WorstCaseTransientStep", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWorstCaseTransientStep);
                this.columnIoutMax = new DataColumn("IoutMax", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIoutMax);
                this.columnIoutMin = new DataColumn("IoutMin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIoutMin);
                this.columnIoutCurrentLimit = new DataColumn("IoutCurrentLimit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIoutCurrentLimit);
                this.columnVoRipple = new DataColumn("VoRipple", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVoRipple);
                this.columnVinRipple = new DataColumn("VinRipple", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVinRipple);
                this.columnGainMarginMin = new DataColumn("GainMarginMin", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGainMarginMin);
                this.columnPhaseMarginMin = new DataColumn("PhaseMarginMin", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPhaseMarginMin);
                this.columnDesignPriority = new DataColumn("DesignPriority", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDesignPriority);
                this.columnOutputCapacitorType = new DataColumn("OutputCapacitorType", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutputCapacitorType);
                this.columnUseSheildedInductorOnly = new DataColumn("UseSheildedInductorOnly", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUseSheildedInductorOnly);
                this.columnSynchronousSwitchingOnly = new DataColumn("SynchronousSwitchingOnly", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSynchronousSwitchingOnly);
                this.columnSurfaceMountOnly = new DataColumn("SurfaceMountOnly", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSurfaceMountOnly);
                this.columnInternalSoftStart = new DataColumn("InternalSoftStart", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalSoftStart);
                this.columnSoftStartTime = new DataColumn("SoftStartTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSoftStartTime);
                this.columnInternalUVLO = new DataColumn("InternalUVLO", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalUVLO);
                this.columnDCMThreshold = new DataColumn("DCMThreshold", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDCMThreshold);
                this.columnHeightMax = new DataColumn("HeightMax", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHeightMax);
                this.columnFrequencySwitching = new DataColumn("FrequencySwitching", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFrequencySwitching);
                this.columnControllerApplicationTypeID = new DataColumn("ControllerApplicationTypeID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnControllerApplicationTypeID);
                this.columnUVLOVinStartThreshold = new DataColumn("UVLOVinStartThreshold", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUVLOVinStartThreshold);
                this.columnNumberOfPhases = new DataColumn("NumberOfPhases", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfPhases);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DesignInputsRow NewDesignInputsRow() {
                return ((DesignInputsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DesignInputsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(DesignInputsRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DesignInputsRow : DataRow {
            
            private DesignInputsDataTable tableDesignInputs;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DesignInputsRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableDesignInputs = ((DesignInputsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DesignID {
                get {
                    try {
                        return ((int)(this[this.tableDesignInputs.DesignIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DesignID\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.DesignIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ChannelNo {
                get {
                    try {
                        return ((int)(this[this.tableDesignInputs.ChannelNoColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ChannelNo\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.ChannelNoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte NumberOfOutputs {
                get {
                    try {
                        return ((byte)(this[this.tableDesignInputs.NumberOfOutputsColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'NumberOfOutputs\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.NumberOfOutputsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Vout {
                get {
                    try {
                        return ((double)(this[this.tableDesignInputs.VoutColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Vout\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.VoutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double VinMin {
                get {
                    try {
                        return ((double)(this[this.tableDesignInputs.VinMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VinMin\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.VinMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double VinMax {
                get {
                    try {
                        return ((double)(this[this.tableDesignInputs.VinMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VinMax\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.VinMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte TransientStepVoltageMax {
                get {
                    try {
                        return ((byte)(this[this.tableDesignInputs.TransientStepVoltageMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TransientStepVoltageMax\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.TransientStepVoltageMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte WorstCaseTransientStep {
                get {
                    try {
                        return ((byte)(this[this.tableDesignInputs.WorstCaseTransientStepColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'WorstCaseTransientStep\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.WorstCaseTransientStepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IoutMax {
                get {
                    try {
                        return ((double)(this[this.tableDesignInputs.IoutMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'IoutMax\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.IoutMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IoutMin {
                get {
                    try {
                        return ((double)(this[this.tableDesignInputs.IoutMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'IoutMin\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.IoutMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IoutCurrentLimit {
                get {
                    try {
                        return ((double)(this[this.tableDesignInputs.IoutCurrentLimitColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'IoutCurrentLimit\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.IoutCurrentLimitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double VoRipple {
                get {
                    try {
                        return ((double)(this[this.tableDesignInputs.VoRippleColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VoRipple\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.VoRippleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double VinRipple {
                get {
                    try {
                        return ((double)(this[this.tableDesignInputs.VinRippleColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VinRipple\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.VinRippleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte GainMarginMin {
                get {
                    try {
                        return ((byte)(this[this.tableDesignInputs.GainMarginMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'GainMarginMin\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.GainMarginMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte PhaseMarginMin {
                get {
                    try {
                        return ((byte)(this[this.tableDesignInputs.PhaseMarginMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PhaseMarginMin\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.PhaseMarginMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte DesignPriority {
                get {
                    try {
                        return ((byte)(this[this.tableDesignInputs.DesignPriorityColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DesignPriority\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.DesignPriorityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte OutputCapacitorType {
                get {
                    try {
                        return ((byte)(this[this.tableDesignInputs.OutputCapacitorTypeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'OutputCapacitorType\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.OutputCapacitorTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseSheildedInductorOnly {
                get {
                    try {
                        return ((bool)(this[this.tableDesignInputs.UseSheildedInductorOnlyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'UseSheildedInductorOnly\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.UseSheildedInductorOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SynchronousSwitchingOnly {
                get {
                    try {
                        return ((bool)(this[this.tableDesignInputs.SynchronousSwitchingOnlyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SynchronousSwitchingOnly\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.SynchronousSwitchingOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SurfaceMountOnly {
                get {
                    try {
                        return ((bool)(this[this.tableDesignInputs.SurfaceMountOnlyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SurfaceMountOnly\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.SurfaceMountOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool InternalSoftStart {
                get {
                    try {
                        return ((bool)(this[this.tableDesignInputs.InternalSoftStartColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalSoftStart\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.InternalSoftStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SoftStartTime {
                get {
                    try {
                        return ((double)(this[this.tableDesignInputs.SoftStartTimeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SoftStartTime\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.SoftStartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool InternalUVLO {
                get {
                    try {
                        return ((bool)(this[this.tableDesignInputs.InternalUVLOColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalUVLO\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.InternalUVLOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double DCMThreshold {
                get {
                    try {
                        return ((double)(this[this.tableDesignInputs.DCMThresholdColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DCMThreshold\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.DCMThresholdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte HeightMax {
                get {
                    try {
                        return ((byte)(this[this.tableDesignInputs.HeightMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'HeightMax\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.HeightMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FrequencySwitching {
                get {
                    try {
                        return ((int)(this[this.tableDesignInputs.FrequencySwitchingColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FrequencySwitching\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.FrequencySwitchingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte ControllerApplicationTypeID {
                get {
                    try {
                        return ((byte)(this[this.tableDesignInputs.ControllerApplicationTypeIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ControllerApplicationTypeID\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.ControllerApplicationTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double UVLOVinStartThreshold {
                get {
                    try {
                        return ((double)(this[this.tableDesignInputs.UVLOVinStartThresholdColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'UVLOVinStartThreshold\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.UVLOVinStartThresholdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte NumberOfPhases {
                get {
                    try {
                        return ((byte)(this[this.tableDesignInputs.NumberOfPhasesColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'NumberOfPhases\' in table \'DesignInputs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignInputs.NumberOfPhasesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDesignIDNull() {
                return this.IsNull(this.tableDesignInputs.DesignIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsChannelNoNull() {
                return this.IsNull(this.tableDesignInputs.ChannelNoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumberOfOutputsNull() {
                return this.IsNull(this.tableDesignInputs.NumberOfOutputsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVoutNull() {
                return this.IsNull(this.tableDesignInputs.VoutColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVinMinNull() {
                return this.IsNull(this.tableDesignInputs.VinMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVinMaxNull() {
                return this.IsNull(this.tableDesignInputs.VinMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTransientStepVoltageMaxNull() {
                return this.IsNull(this.tableDesignInputs.TransientStepVoltageMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWorstCaseTransientStepNull() {
                return this.IsNull(this.tableDesignInputs.WorstCaseTransientStepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIoutMaxNull() {
                return this.IsNull(this.tableDesignInputs.IoutMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIoutMinNull() {
                return this.IsNull(this.tableDesignInputs.IoutMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIoutCurrentLimitNull() {
                return this.IsNull(this.tableDesignInputs.IoutCurrentLimitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVoRippleNull() {
                return this.IsNull(this.tableDesignInputs.VoRippleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVinRippleNull() {
                return this.IsNull(this.tableDesignInputs.VinRippleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGainMarginMinNull() {
                return this.IsNull(this.tableDesignInputs.GainMarginMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPhaseMarginMinNull() {
                return this.IsNull(this.tableDesignInputs.PhaseMarginMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDesignPriorityNull() {
                return this.IsNull(this.tableDesignInputs.DesignPriorityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutputCapacitorTypeNull() {
                return this.IsNull(this.tableDesignInputs.OutputCapacitorTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseSheildedInductorOnlyNull() {
                return this.IsNull(this.tableDesignInputs.UseSheildedInductorOnlyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSynchronousSwitchingOnlyNull() {
                return this.IsNull(this.tableDesignInputs.SynchronousSwitchingOnlyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSurfaceMountOnlyNull() {
                return this.IsNull(this.tableDesignInputs.SurfaceMountOnlyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalSoftStartNull() {
                return this.IsNull(this.tableDesignInputs.InternalSoftStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSoftStartTimeNull() {
                return this.IsNull(this.tableDesignInputs.SoftStartTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalUVLONull() {
                return this.IsNull(this.tableDesignInputs.InternalUVLOColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDCMThresholdNull() {
                return this.IsNull(this.tableDesignInputs.DCMThresholdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHeightMaxNull() {
                return this.IsNull(this.tableDesignInputs.HeightMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFrequencySwitchingNull() {
                return this.IsNull(this.tableDesignInputs.FrequencySwitchingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsControllerApplicationTypeIDNull() {
                return this.IsNull(this.tableDesignInputs.ControllerApplicationTypeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUVLOVinStartThresholdNull() {
                return this.IsNull(this.tableDesignInputs.UVLOVinStartThresholdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumberOfPhasesNull() {
                return this.IsNull(this.tableDesignInputs.NumberOfPhasesColumn);
            }
        }
    }
}
