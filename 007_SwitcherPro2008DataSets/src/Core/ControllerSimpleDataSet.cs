namespace SwitcherPro2008.DataSets.Core {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Collections;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data. ControllerSimple: a controller's input and output ranges.
    ///</summary>
    [Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [XmlRootAttribute("ControllerSimpleDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class ControllerSimpleDataSet : DataSet {
        
        private ControllerSimpleDataTable tableControllerSimple;
        
        private System.Data.SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ControllerSimpleDataSet() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected ControllerSimpleDataSet(SerializationInfo info, StreamingContext context) : 
                base(info, context, false) {
            this.InitVars(false);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ControllerSimpleDataTable ControllerSimple {
            get {
                return this.tableControllerSimple;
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
            ControllerSimpleDataSet cln = ((ControllerSimpleDataSet)(base.Clone()));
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
            this.tableControllerSimple = ((ControllerSimpleDataTable)(base.Tables["ControllerSimple"]));
            if ((initTable == true)) {
                if ((this.tableControllerSimple != null)) {
                    this.tableControllerSimple.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "ControllerSimpleDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/ControllerSimpleDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableControllerSimple = new ControllerSimpleDataTable();
            base.Tables.Add(this.tableControllerSimple);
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
        public class ControllerSimpleDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnGUID;
            
            private DataColumn columnElementPartNumber;
            
            private DataColumn columnElementSimpleDescription;
            
            private DataColumn columnNumberOfOutputs;
            
            private DataColumn columnVinMin;
            
            private DataColumn columnVinMax;
            
            private DataColumn columnVoutMin;
            
            private DataColumn columnVoutMax;
            
            private DataColumn columnIoutMin;
            
            private DataColumn columnIoutMax;
            
            private DataColumn columnElementNotRecommendForNewDesign;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControllerSimpleDataTable() {
                this.TableName = "ControllerSimple";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ControllerSimpleDataTable(DataTable table) {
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
            protected ControllerSimpleDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn GUIDColumn {
                get {
                    return this.columnGUID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementPartNumberColumn {
                get {
                    return this.columnElementPartNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementSimpleDescriptionColumn {
                get {
                    return this.columnElementSimpleDescription;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NumberOfOutputsColumn {
                get {
                    return this.columnNumberOfOutputs;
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
            public DataColumn VoutMinColumn {
                get {
                    return this.columnVoutMin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn VoutMaxColumn {
                get {
                    return this.columnVoutMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IoutMinColumn {
                get {
                    return this.columnIoutMin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IoutMaxColumn {
                get {
                    return this.columnIoutMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementNotRecommendForNewDesignColumn {
                get {
                    return this.columnElementNotRecommendForNewDesign;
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
            public ControllerSimpleRow this[int index] {
                get {
                    return ((ControllerSimpleRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddControllerSimpleRow(ControllerSimpleRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                ControllerSimpleDataTable cln = ((ControllerSimpleDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new ControllerSimpleDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnGUID = base.Columns["GUID"];
                this.columnElementPartNumber = base.Columns["ElementPartNumber"];
                this.columnElementSimpleDescription = base.Columns["ElementSimpleDescription"];
                this.columnNumberOfOutputs = base.Columns["NumberOfOutputs"];
                this.columnVinMin = base.Columns["VinMin"];
                this.columnVinMax = base.Columns["VinMax"];
                this.columnVoutMin = base.Columns["VoutMin"];
                this.columnVoutMax = base.Columns["VoutMax"];
                this.columnIoutMin = base.Columns["IoutMin"];
                this.columnIoutMax = base.Columns["IoutMax"];
                this.columnElementNotRecommendForNewDesign = base.Columns["ElementNotRecommendForNewDesign"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnGUID = new DataColumn("GUID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGUID);
                this.columnElementPartNumber = new DataColumn("ElementPartNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementPartNumber);
                this.columnElementSimpleDescription = new DataColumn("ElementSimpleDescription", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementSimpleDescription);
                this.columnNumberOfOutputs = new DataColumn("NumberOfOutputs", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfOutputs);
                this.columnVinMin = new DataColumn("VinMin", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVinMin);
                this.columnVinMax = new DataColumn("VinMax", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVinMax);
                this.columnVoutMin = new DataColumn("VoutMin", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVoutMin);
                this.columnVoutMax = new DataColumn("VoutMax", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVoutMax);
                this.columnIoutMin = new DataColumn("IoutMin", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIoutMin);
                this.columnIoutMax = new DataColumn("IoutMax", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIoutMax);
                this.columnElementNotRecommendForNewDesign = new DataColumn("ElementNotRecommendForNewDesign", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementNotRecommendForNewDesign);
                this.columnGUID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControllerSimpleRow NewControllerSimpleRow() {
                return ((ControllerSimpleRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ControllerSimpleRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(ControllerSimpleRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ControllerSimpleRow : DataRow {
            
            private ControllerSimpleDataTable tableControllerSimple;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ControllerSimpleRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableControllerSimple = ((ControllerSimpleDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid GUID {
                get {
                    return ((System.Guid)(this[this.tableControllerSimple.GUIDColumn]));
                }
                set {
                    this[this.tableControllerSimple.GUIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementPartNumber {
                get {
                    try {
                        return ((string)(this[this.tableControllerSimple.ElementPartNumberColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementPartNumber\' in table \'ControllerSimple\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerSimple.ElementPartNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementSimpleDescription {
                get {
                    try {
                        return ((string)(this[this.tableControllerSimple.ElementSimpleDescriptionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementSimpleDescription\' in table \'ControllerSimple\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerSimple.ElementSimpleDescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte NumberOfOutputs {
                get {
                    try {
                        return ((byte)(this[this.tableControllerSimple.NumberOfOutputsColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'NumberOfOutputs\' in table \'ControllerSimple\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerSimple.NumberOfOutputsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal VinMin {
                get {
                    try {
                        return ((decimal)(this[this.tableControllerSimple.VinMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VinMin\' in table \'ControllerSimple\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerSimple.VinMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal VinMax {
                get {
                    try {
                        return ((decimal)(this[this.tableControllerSimple.VinMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VinMax\' in table \'ControllerSimple\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerSimple.VinMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal VoutMin {
                get {
                    try {
                        return ((decimal)(this[this.tableControllerSimple.VoutMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VoutMin\' in table \'ControllerSimple\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerSimple.VoutMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal VoutMax {
                get {
                    try {
                        return ((decimal)(this[this.tableControllerSimple.VoutMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VoutMax\' in table \'ControllerSimple\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerSimple.VoutMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal IoutMin {
                get {
                    try {
                        return ((decimal)(this[this.tableControllerSimple.IoutMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'IoutMin\' in table \'ControllerSimple\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerSimple.IoutMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal IoutMax {
                get {
                    try {
                        return ((decimal)(this[this.tableControllerSimple.IoutMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'IoutMax\' in table \'ControllerSimple\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerSimple.IoutMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ElementNotRecommendForNewDesign {
                get {
                    try {
                        return ((bool)(this[this.tableControllerSimple.ElementNotRecommendForNewDesignColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementNotRecommendForNewDesign\' in table \'ControllerSimple\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerSimple.ElementNotRecommendForNewDesignColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementPartNumberNull() {
                return this.IsNull(this.tableControllerSimple.ElementPartNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementSimpleDescriptionNull() {
                return this.IsNull(this.tableControllerSimple.ElementSimpleDescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumberOfOutputsNull() {
                return this.IsNull(this.tableControllerSimple.NumberOfOutputsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVinMinNull() {
                return this.IsNull(this.tableControllerSimple.VinMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVinMaxNull() {
                return this.IsNull(this.tableControllerSimple.VinMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVoutMinNull() {
                return this.IsNull(this.tableControllerSimple.VoutMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVoutMaxNull() {
                return this.IsNull(this.tableControllerSimple.VoutMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIoutMinNull() {
                return this.IsNull(this.tableControllerSimple.IoutMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIoutMaxNull() {
                return this.IsNull(this.tableControllerSimple.IoutMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementNotRecommendForNewDesignNull() {
                return this.IsNull(this.tableControllerSimple.ElementNotRecommendForNewDesignColumn);
            }
        }
    }
}
