namespace SwitcherPro2008.DataSets.Core {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Collections;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data. Designs: the saved designs; Schematics: the diagram of each controller family.
    ///</summary>
    [Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [XmlRootAttribute("DesignDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class DesignDataSet : DataSet {
        
        private DesignsDataTable tableDesigns;
        
        private SchematicsDataTable tableSchematics;
        
        private System.Data.SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DesignDataSet() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected DesignDataSet(SerializationInfo info, StreamingContext context) : 
                base(info, context, false) {
            this.InitVars(false);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DesignsDataTable Designs {
            get {
                return this.tableDesigns;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SchematicsDataTable Schematics {
            get {
                return this.tableSchematics;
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
            DesignDataSet cln = ((DesignDataSet)(base.Clone()));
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
            this.tableDesigns = ((DesignsDataTable)(base.Tables["Designs"]));
            if ((initTable == true)) {
                if ((this.tableDesigns != null)) {
                    this.tableDesigns.InitVars();
                }
            }
            this.tableSchematics = ((SchematicsDataTable)(base.Tables["Schematics"]));
            if ((initTable == true)) {
                if ((this.tableSchematics != null)) {
                    this.tableSchematics.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "DesignDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DesignDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableDesigns = new DesignsDataTable();
            base.Tables.Add(this.tableDesigns);
            this.tableSchematics = new SchematicsDataTable();
            base.Tables.Add(this.tableSchematics);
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
        public class DesignsDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnID;
            
            private DataColumn columnName;
            
            private DataColumn columnCreatedByUserID;
            
            private DataColumn columnOwnerUserID;
            
            private DataColumn columnFolderID;
            
            private DataColumn columnLastAccesed;
            
            private DataColumn columnIsGlobal;
            
            private DataColumn columnMarkedForDeletion;
            
            private DataColumn columnSchematicID;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DesignsDataTable() {
                this.TableName = "Designs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DesignsDataTable(DataTable table) {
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
            protected DesignsDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CreatedByUserIDColumn {
                get {
                    return this.columnCreatedByUserID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn OwnerUserIDColumn {
                get {
                    return this.columnOwnerUserID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FolderIDColumn {
                get {
                    return this.columnFolderID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LastAccesedColumn {
                get {
                    return this.columnLastAccesed;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IsGlobalColumn {
                get {
                    return this.columnIsGlobal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MarkedForDeletionColumn {
                get {
                    return this.columnMarkedForDeletion;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SchematicIDColumn {
                get {
                    return this.columnSchematicID;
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
            public DesignsRow this[int index] {
                get {
                    return ((DesignsRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDesignsRow(DesignsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                DesignsDataTable cln = ((DesignsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new DesignsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnName = base.Columns["Name"];
                this.columnCreatedByUserID = base.Columns["CreatedByUserID"];
                this.columnOwnerUserID = base.Columns["OwnerUserID"];
                this.columnFolderID = base.Columns["FolderID"];
                this.columnLastAccesed = base.Columns["LastAccesed"];
                this.columnIsGlobal = base.Columns["IsGlobal"];
                this.columnMarkedForDeletion = base.Columns["MarkedForDeletion"];
                this.columnSchematicID = base.Columns["SchematicID"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnName = new DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnCreatedByUserID = new DataColumn("CreatedByUserID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByUserID);
                this.columnOwnerUserID = new DataColumn("OwnerUserID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOwnerUserID);
                this.columnFolderID = new DataColumn("FolderID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolderID);
                this.columnLastAccesed = new DataColumn("LastAccesed", typeof(System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastAccesed);
                this.columnIsGlobal = new DataColumn("IsGlobal", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsGlobal);
                this.columnMarkedForDeletion = new DataColumn("MarkedForDeletion", typeof(System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMarkedForDeletion);
                this.columnSchematicID = new DataColumn("SchematicID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSchematicID);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DesignsRow NewDesignsRow() {
                return ((DesignsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DesignsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(DesignsRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DesignsRow : DataRow {
            
            private DesignsDataTable tableDesigns;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DesignsRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableDesigns = ((DesignsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ID {
                get {
                    try {
                        return ((int)(this[this.tableDesigns.IDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ID\' in table \'Designs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesigns.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableDesigns.NameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Name\' in table \'Designs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesigns.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByUserID {
                get {
                    try {
                        return ((System.Guid)(this[this.tableDesigns.CreatedByUserIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'CreatedByUserID\' in table \'Designs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesigns.CreatedByUserIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid OwnerUserID {
                get {
                    try {
                        return ((System.Guid)(this[this.tableDesigns.OwnerUserIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'OwnerUserID\' in table \'Designs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesigns.OwnerUserIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FolderID {
                get {
                    try {
                        return ((int)(this[this.tableDesigns.FolderIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FolderID\' in table \'Designs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesigns.FolderIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastAccesed {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableDesigns.LastAccesedColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'LastAccesed\' in table \'Designs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesigns.LastAccesedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGlobal {
                get {
                    try {
                        return ((bool)(this[this.tableDesigns.IsGlobalColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'IsGlobal\' in table \'Designs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesigns.IsGlobalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime MarkedForDeletion {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableDesigns.MarkedForDeletionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MarkedForDeletion\' in table \'Designs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesigns.MarkedForDeletionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SchematicID {
                get {
                    try {
                        return ((int)(this[this.tableDesigns.SchematicIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SchematicID\' in table \'Designs\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDesigns.SchematicIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDNull() {
                return this.IsNull(this.tableDesigns.IDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableDesigns.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByUserIDNull() {
                return this.IsNull(this.tableDesigns.CreatedByUserIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOwnerUserIDNull() {
                return this.IsNull(this.tableDesigns.OwnerUserIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderIDNull() {
                return this.IsNull(this.tableDesigns.FolderIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastAccesedNull() {
                return this.IsNull(this.tableDesigns.LastAccesedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsGlobalNull() {
                return this.IsNull(this.tableDesigns.IsGlobalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMarkedForDeletionNull() {
                return this.IsNull(this.tableDesigns.MarkedForDeletionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSchematicIDNull() {
                return this.IsNull(this.tableDesigns.SchematicIDColumn);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SchematicsDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnID;
            
            private DataColumn columnBasePartReference;
            
            private DataColumn columnDiagramFileName;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SchematicsDataTable() {
                this.TableName = "Schematics";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SchematicsDataTable(DataTable table) {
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
            protected SchematicsDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn BasePartReferenceColumn {
                get {
                    return this.columnBasePartReference;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DiagramFileNameColumn {
                get {
                    return this.columnDiagramFileName;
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
            public SchematicsRow this[int index] {
                get {
                    return ((SchematicsRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSchematicsRow(SchematicsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                SchematicsDataTable cln = ((SchematicsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new SchematicsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnBasePartReference = base.Columns["BasePartReference"];
                this.columnDiagramFileName = base.Columns["DiagramFileName"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnBasePartReference = new DataColumn("BasePartReference", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBasePartReference);
                this.columnDiagramFileName = new DataColumn("DiagramFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiagramFileName);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SchematicsRow NewSchematicsRow() {
                return ((SchematicsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new SchematicsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(SchematicsRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SchematicsRow : DataRow {
            
            private SchematicsDataTable tableSchematics;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SchematicsRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableSchematics = ((SchematicsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ID {
                get {
                    try {
                        return ((int)(this[this.tableSchematics.IDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ID\' in table \'Schematics\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSchematics.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BasePartReference {
                get {
                    try {
                        return ((string)(this[this.tableSchematics.BasePartReferenceColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'BasePartReference\' in table \'Schematics\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSchematics.BasePartReferenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DiagramFileName {
                get {
                    try {
                        return ((string)(this[this.tableSchematics.DiagramFileNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DiagramFileName\' in table \'Schematics\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSchematics.DiagramFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDNull() {
                return this.IsNull(this.tableSchematics.IDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBasePartReferenceNull() {
                return this.IsNull(this.tableSchematics.BasePartReferenceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiagramFileNameNull() {
                return this.IsNull(this.tableSchematics.DiagramFileNameColumn);
            }
        }
    }
}
