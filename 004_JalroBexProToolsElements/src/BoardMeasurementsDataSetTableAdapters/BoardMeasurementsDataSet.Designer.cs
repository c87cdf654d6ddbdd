namespace JalroBex.ProTools.Elements {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Collections;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data. BoardSpecifications describes the measured
    ///evaluation boards of a controller; MeasuredLoop and MeasuredEfficiency hold their measured points.
    ///The second column of each measurement table is the one the repositories sort by.
    ///</summary>
    [Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [XmlRootAttribute("BoardMeasurementsDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class BoardMeasurementsDataSet : DataSet {
        
        private BoardSpecificationsDataTable tableBoardSpecifications;
        
        private MeasuredLoopDataTable tableMeasuredLoop;
        
        private MeasuredEfficiencyDataTable tableMeasuredEfficiency;
        
        private System.Data.SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public BoardMeasurementsDataSet() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected BoardMeasurementsDataSet(SerializationInfo info, StreamingContext context) : 
                base(info, context, false) {
            this.InitVars(false);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BoardSpecificationsDataTable BoardSpecifications {
            get {
                return this.tableBoardSpecifications;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MeasuredLoopDataTable MeasuredLoop {
            get {
                return this.tableMeasuredLoop;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MeasuredEfficiencyDataTable MeasuredEfficiency {
            get {
                return this.tableMeasuredEfficiency;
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
            BoardMeasurementsDataSet cln = ((BoardMeasurementsDataSet)(base.Clone()));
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
            this.tableBoardSpecifications = ((BoardSpecificationsDataTable)(base.Tables["BoardSpecifications"]));
            if ((initTable == true)) {
                if ((this.tableBoardSpecifications != null)) {
                    this.tableBoardSpecifications.InitVars();
                }
            }
            this.tableMeasuredLoop = ((MeasuredLoopDataTable)(base.Tables["MeasuredLoop"]));
            if ((initTable == true)) {
                if ((this.tableMeasuredLoop != null)) {
                    this.tableMeasuredLoop.InitVars();
                }
            }
            this.tableMeasuredEfficiency = ((MeasuredEfficiencyDataTable)(base.Tables["MeasuredEfficiency"]));
            if ((initTable == true)) {
                if ((this.tableMeasuredEfficiency != null)) {
                    this.tableMeasuredEfficiency.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "BoardMeasurementsDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/BoardMeasurementsDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableBoardSpecifications = new BoardSpecificationsDataTable();
            base.Tables.Add(this.tableBoardSpecifications);
            this.tableMeasuredLoop = new MeasuredLoopDataTable();
            base.Tables.Add(this.tableMeasuredLoop);
            this.tableMeasuredEfficiency = new MeasuredEfficiencyDataTable();
            base.Tables.Add(this.tableMeasuredEfficiency);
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
        public class BoardSpecificationsDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnBoardSpecID;
            
            private DataColumn columnControllerGUID;
            
            private DataColumn columnVinMax;
            
            private DataColumn columnVoutMax;
            
            private DataColumn columnHasEfficiencyData;
            
            private DataColumn columnHasLoopData;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BoardSpecificationsDataTable() {
                this.TableName = "BoardSpecifications";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BoardSpecificationsDataTable(DataTable table) {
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
            protected BoardSpecificationsDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn BoardSpecIDColumn {
                get {
                    return this.columnBoardSpecID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ControllerGUIDColumn {
                get {
                    return this.columnControllerGUID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn VinMaxColumn {
                get {
                    return this.columnVinMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn VoutMaxColumn {
                get {
                    return this.columnVoutMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn HasEfficiencyDataColumn {
                get {
                    return this.columnHasEfficiencyData;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn HasLoopDataColumn {
                get {
                    return this.columnHasLoopData;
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
            public BoardSpecificationsRow this[int index] {
                get {
                    return ((BoardSpecificationsRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddBoardSpecificationsRow(BoardSpecificationsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                BoardSpecificationsDataTable cln = ((BoardSpecificationsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new BoardSpecificationsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBoardSpecID = base.Columns["BoardSpecID"];
                this.columnControllerGUID = base.Columns["ControllerGUID"];
                this.columnVinMax = base.Columns["VinMax"];
                this.columnVoutMax = base.Columns["VoutMax"];
                this.columnHasEfficiencyData = base.Columns["HasEfficiencyData"];
                this.columnHasLoopData = base.Columns["HasLoopData"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBoardSpecID = new DataColumn("BoardSpecID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBoardSpecID);
                this.columnControllerGUID = new DataColumn("ControllerGUID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnControllerGUID);
                this.columnVinMax = new DataColumn("VinMax", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVinMax);
                this.columnVoutMax = new DataColumn("VoutMax", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVoutMax);
                this.columnHasEfficiencyData = new DataColumn("HasEfficiencyData", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHasEfficiencyData);
                this.columnHasLoopData = new DataColumn("HasLoopData", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHasLoopData);
                this.columnBoardSpecID.AllowDBNull = false;
                this.columnControllerGUID.AllowDBNull = false;
                this.columnVinMax.AllowDBNull = false;
                this.columnVoutMax.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BoardSpecificationsRow NewBoardSpecificationsRow() {
                return ((BoardSpecificationsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new BoardSpecificationsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(BoardSpecificationsRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class BoardSpecificationsRow : DataRow {
            
            private BoardSpecificationsDataTable tableBoardSpecifications;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BoardSpecificationsRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableBoardSpecifications = ((BoardSpecificationsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid BoardSpecID {
                get {
                    return ((System.Guid)(this[this.tableBoardSpecifications.BoardSpecIDColumn]));
                }
                set {
                    this[this.tableBoardSpecifications.BoardSpecIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ControllerGUID {
                get {
                    return ((System.Guid)(this[this.tableBoardSpecifications.ControllerGUIDColumn]));
                }
                set {
                    this[this.tableBoardSpecifications.ControllerGUIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double VinMax {
                get {
                    return ((double)(this[this.tableBoardSpecifications.VinMaxColumn]));
                }
                set {
                    this[this.tableBoardSpecifications.VinMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double VoutMax {
                get {
                    return ((double)(this[this.tableBoardSpecifications.VoutMaxColumn]));
                }
                set {
                    this[this.tableBoardSpecifications.VoutMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HasEfficiencyData {
                get {
                    try {
                        return ((bool)(this[this.tableBoardSpecifications.HasEfficiencyDataColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'HasEfficiencyData\' in table \'BoardSpecifications\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBoardSpecifications.HasEfficiencyDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HasLoopData {
                get {
                    try {
                        return ((bool)(this[this.tableBoardSpecifications.HasLoopDataColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'HasLoopData\' in table \'BoardSpecifications\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBoardSpecifications.HasLoopDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHasEfficiencyDataNull() {
                return this.IsNull(this.tableBoardSpecifications.HasEfficiencyDataColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHasLoopDataNull() {
                return this.IsNull(this.tableBoardSpecifications.HasLoopDataColumn);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class MeasuredLoopDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnBoardSpecID;
            
            private DataColumn columnFrequency;
            
            private DataColumn columnGain;
            
            private DataColumn columnPhase;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MeasuredLoopDataTable() {
                this.TableName = "MeasuredLoop";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MeasuredLoopDataTable(DataTable table) {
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
            protected MeasuredLoopDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn BoardSpecIDColumn {
                get {
                    return this.columnBoardSpecID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FrequencyColumn {
                get {
                    return this.columnFrequency;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn GainColumn {
                get {
                    return this.columnGain;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PhaseColumn {
                get {
                    return this.columnPhase;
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
            public MeasuredLoopRow this[int index] {
                get {
                    return ((MeasuredLoopRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddMeasuredLoopRow(MeasuredLoopRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                MeasuredLoopDataTable cln = ((MeasuredLoopDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new MeasuredLoopDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBoardSpecID = base.Columns["BoardSpecID"];
                this.columnFrequency = base.Columns["Frequency"];
                this.columnGain = base.Columns["Gain"];
                this.columnPhase = base.Columns["Phase"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBoardSpecID = new DataColumn("BoardSpecID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBoardSpecID);
                this.columnFrequency = new DataColumn("Frequency", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFrequency);
                this.columnGain = new DataColumn("Gain", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGain);
                this.columnPhase = new DataColumn("Phase", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPhase);
                this.columnBoardSpecID.AllowDBNull = false;
                this.columnFrequency.AllowDBNull = false;
                this.columnGain.AllowDBNull = false;
                this.columnPhase.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MeasuredLoopRow NewMeasuredLoopRow() {
                return ((MeasuredLoopRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new MeasuredLoopRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(MeasuredLoopRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class MeasuredLoopRow : DataRow {
            
            private MeasuredLoopDataTable tableMeasuredLoop;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MeasuredLoopRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableMeasuredLoop = ((MeasuredLoopDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid BoardSpecID {
                get {
                    return ((System.Guid)(this[this.tableMeasuredLoop.BoardSpecIDColumn]));
                }
                set {
                    this[this.tableMeasuredLoop.BoardSpecIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Frequency {
                get {
                    return ((double)(this[this.tableMeasuredLoop.FrequencyColumn]));
                }
                set {
                    this[this.tableMeasuredLoop.FrequencyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Gain {
                get {
                    return ((double)(this[this.tableMeasuredLoop.GainColumn]));
                }
                set {
                    this[this.tableMeasuredLoop.GainColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Phase {
                get {
                    return ((double)(this[this.tableMeasuredLoop.PhaseColumn]));
                }
                set {
                    this[this.tableMeasuredLoop.PhaseColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class MeasuredEfficiencyDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnBoardSpecID;
            
            private DataColumn columnIout;
            
            private DataColumn columnEfficiency;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MeasuredEfficiencyDataTable() {
                this.TableName = "MeasuredEfficiency";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MeasuredEfficiencyDataTable(DataTable table) {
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
            protected MeasuredEfficiencyDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn BoardSpecIDColumn {
                get {
                    return this.columnBoardSpecID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IoutColumn {
                get {
                    return this.columnIout;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn EfficiencyColumn {
                get {
                    return this.columnEfficiency;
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
            public MeasuredEfficiencyRow this[int index] {
                get {
                    return ((MeasuredEfficiencyRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddMeasuredEfficiencyRow(MeasuredEfficiencyRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                MeasuredEfficiencyDataTable cln = ((MeasuredEfficiencyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new MeasuredEfficiencyDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBoardSpecID = base.Columns["BoardSpecID"];
                this.columnIout = base.Columns["Iout"];
                this.columnEfficiency = base.Columns["Efficiency"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBoardSpecID = new DataColumn("BoardSpecID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBoardSpecID);
                this.columnIout = new DataColumn("Iout", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIout);
                this.columnEfficiency = new DataColumn("Efficiency", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEfficiency);
                this.columnBoardSpecID.AllowDBNull = false;
                this.columnIout.AllowDBNull = false;
                this.columnEfficiency.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MeasuredEfficiencyRow NewMeasuredEfficiencyRow() {
                return ((MeasuredEfficiencyRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new MeasuredEfficiencyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(MeasuredEfficiencyRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class MeasuredEfficiencyRow : DataRow {
            
            private MeasuredEfficiencyDataTable tableMeasuredEfficiency;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MeasuredEfficiencyRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableMeasuredEfficiency = ((MeasuredEfficiencyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid BoardSpecID {
                get {
                    return ((System.Guid)(this[this.tableMeasuredEfficiency.BoardSpecIDColumn]));
                }
                set {
                    this[this.tableMeasuredEfficiency.BoardSpecIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Iout {
                get {
                    return ((double)(this[this.tableMeasuredEfficiency.IoutColumn]));
                }
                set {
                    this[this.tableMeasuredEfficiency.IoutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Efficiency {
                get {
                    return ((double)(this[this.tableMeasuredEfficiency.EfficiencyColumn]));
                }
                set {
                    this[this.tableMeasuredEfficiency.EfficiencyColumn] = value;
                }
            }
        }
    }
}
