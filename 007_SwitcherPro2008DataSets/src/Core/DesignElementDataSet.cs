namespace SwitcherPro2008.DataSets.Core {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Collections;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data. DesignElements: the parts placed in a design, one row per position.
    ///</summary>
    [Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [XmlRootAttribute("DesignElementDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class DesignElementDataSet : DataSet {
        
        private DesignElementsDataTable tableDesignElements;
        
        private System.Data.SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DesignElementDataSet() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected DesignElementDataSet(SerializationInfo info, StreamingContext context) : 
                base(info, context, false) {
            this.InitVars(false);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DesignElementsDataTable DesignElements {
            get {
                return this.tableDesignElements;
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
            DesignElementDataSet cln = ((DesignElementDataSet)(base.Clone()));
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
            this.tableDesignElements = ((DesignElementsDataTable)(base.Tables["DesignElements"]));
            if ((initTable == true)) {
                if ((this.tableDesignElements != null)) {
                    this.tableDesignElements.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "DesignElementDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DesignElementDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableDesignElements = new DesignElementsDataTable();
            base.Tables.Add(this.tableDesignElements);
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
        public class DesignElementsDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnElementGUID;
            
            private DataColumn columnElementPosition;
            
            private DataColumn columnQuantity;
            
            private DataColumn columnElementName;
            
            private DataColumn columnIsElementLocked;
            
            private DataColumn columnIsVisible;
            
            private DataColumn columnSocketTypeID;
            
            private DataColumn columnIsReadOnly;
            
            private DataColumn columnElementPartNumber;
            
            private DataColumn columnElementType;
            
            private DataColumn columnElementValue;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DesignElementsDataTable() {
                this.TableName = "DesignElements";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DesignElementsDataTable(DataTable table) {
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
            protected DesignElementsDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementGUIDColumn {
                get {
                    return this.columnElementGUID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementPositionColumn {
                get {
                    return this.columnElementPosition;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn QuantityColumn {
                get {
                    return this.columnQuantity;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementNameColumn {
                get {
                    return this.columnElementName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IsElementLockedColumn {
                get {
                    return this.columnIsElementLocked;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IsVisibleColumn {
                get {
                    return this.columnIsVisible;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SocketTypeIDColumn {
                get {
                    return this.columnSocketTypeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IsReadOnlyColumn {
                get {
                    return this.columnIsReadOnly;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementPartNumberColumn {
                get {
                    return this.columnElementPartNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementTypeColumn {
                get {
                    return this.columnElementType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementValueColumn {
                get {
                    return this.columnElementValue;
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
            public DesignElementsRow this[int index] {
                get {
                    return ((DesignElementsRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDesignElementsRow(DesignElementsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                DesignElementsDataTable cln = ((DesignElementsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new DesignElementsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnElementGUID = base.Columns["ElementGUID"];
                this.columnElementPosition = base.Columns["ElementPosition"];
                this.columnQuantity = base.Columns["Quantity"];
                this.columnElementName = base.Columns["ElementName"];
                this.columnIsElementLocked = base.Columns["IsElementLocked"];
                this.columnIsVisible = base.Columns["IsVisible"];
                this.columnSocketTypeID = base.Columns["SocketTypeID"];
                this.columnIsReadOnly = base.Columns["IsReadOnly"];
                this.columnElementPartNumber = base.Columns["ElementPartNumber"];
                this.columnElementType = base.Columns["ElementType"];
                this.columnElementValue = base.Columns["ElementValue"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnElementGUID = new DataColumn("ElementGUID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementGUID);
                this.columnElementPosition = new DataColumn("ElementPosition", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementPosition);
                this.columnQuantity = new DataColumn("Quantity", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQuantity);
                this.columnElementName = new DataColumn("ElementName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementName);
                this.columnIsElementLocked = new DataColumn("IsElementLocked", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsElementLocked);
                this.columnIsVisible = new DataColumn("IsVisible", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsVisible);
                this.columnSocketTypeID = new DataColumn("SocketTypeID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSocketTypeID);
                this.columnIsReadOnly = new DataColumn("IsReadOnly", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsReadOnly);
                this.columnElementPartNumber = new DataColumn("ElementPartNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementPartNumber);
                this.columnElementType = new DataColumn("ElementType", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementType);
                this.columnElementValue = new DataColumn("ElementValue", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementValue);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DesignElementsRow NewDesignElementsRow() {
                return ((DesignElementsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DesignElementsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(DesignElementsRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DesignElementsRow : DataRow {
            
            private DesignElementsDataTable tableDesignElements;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DesignElementsRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableDesignElements = ((DesignElementsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ElementGUID {
                get {
                    try {
                        return ((System.Guid)(this[this.tableDesignElements.ElementGUIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementGUID\' in table \'DesignElements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignElements.ElementGUIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ElementPosition {
                get {
                    try {
                        return ((int)(this[this.tableDesignElements.ElementPositionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementPosition\' in table \'DesignElements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignElements.ElementPositionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte Quantity {
                get {
                    try {
                        return ((byte)(this[this.tableDesignElements.QuantityColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Quantity\' in table \'DesignElements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignElements.QuantityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementName {
                get {
                    try {
                        return ((string)(this[this.tableDesignElements.ElementNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementName\' in table \'DesignElements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignElements.ElementNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementLocked {
                get {
                    try {
                        return ((bool)(this[this.tableDesignElements.IsElementLockedColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'IsElementLocked\' in table \'DesignElements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignElements.IsElementLockedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVisible {
                get {
                    try {
                        return ((bool)(this[this.tableDesignElements.IsVisibleColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'IsVisible\' in table \'DesignElements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignElements.IsVisibleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte SocketTypeID {
                get {
                    try {
                        return ((byte)(this[this.tableDesignElements.SocketTypeIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SocketTypeID\' in table \'DesignElements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignElements.SocketTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReadOnly {
                get {
                    try {
                        return ((bool)(this[this.tableDesignElements.IsReadOnlyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'IsReadOnly\' in table \'DesignElements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignElements.IsReadOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementPartNumber {
                get {
                    try {
                        return ((string)(this[this.tableDesignElements.ElementPartNumberColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementPartNumber\' in table \'DesignElements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignElements.ElementPartNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte ElementType {
                get {
                    try {
                        return ((byte)(this[this.tableDesignElements.ElementTypeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementType\' in table \'DesignElements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignElements.ElementTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ElementValue {
                get {
                    try {
                        return ((decimal)(this[this.tableDesignElements.ElementValueColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementValue\' in table \'DesignElements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesignElements.ElementValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementGUIDNull() {
                return this.IsNull(this.tableDesignElements.ElementGUIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementPositionNull() {
                return this.IsNull(this.tableDesignElements.ElementPositionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQuantityNull() {
                return this.IsNull(this.tableDesignElements.QuantityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementNameNull() {
                return this.IsNull(this.tableDesignElements.ElementNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsElementLockedNull() {
                return this.IsNull(this.tableDesignElements.IsElementLockedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsVisibleNull() {
                return this.IsNull(this.tableDesignElements.IsVisibleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSocketTypeIDNull() {
                return this.IsNull(this.tableDesignElements.SocketTypeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsReadOnlyNull() {
                return this.IsNull(this.tableDesignElements.IsReadOnlyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementPartNumberNull() {
                return this.IsNull(this.tableDesignElements.ElementPartNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementTypeNull() {
                return this.IsNull(this.tableDesignElements.ElementTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementValueNull() {
                return this.IsNull(this.tableDesignElements.ElementValueColumn);
            }
        }
    }
}
