namespace SwitcherPro2008.DataSets.Core {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Xml.Schema;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [XmlRootAttribute("CapacitorDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class CapacitorDataSet : DataSet {
        
        private CapacitorViewDataTable tableCapacitorView;

        private System.Data.SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public CapacitorDataSet() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected CapacitorDataSet(SerializationInfo info, StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == System.Data.SchemaSerializationMode.IncludeSchema)) {
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new System.IO.StringReader(strSchema)));
                if ((ds.Tables["CapacitorView"] != null)) {
                    base.Tables.Add(new CapacitorViewDataTable(ds.Tables["CapacitorView"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new System.IO.StringReader(strSchema)));
            }
            this.GetSerializationData(info, context);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CapacitorViewDataTable CapacitorView {
            get {
                return this.tableCapacitorView;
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
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataRelationCollection Relations {
            get {
                return base.Relations;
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
            CapacitorDataSet cln = ((CapacitorDataSet)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["CapacitorView"] != null)) {
                    base.Tables.Add(new CapacitorViewDataTable(ds.Tables["CapacitorView"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override XmlSchema GetSchemaSerializable() {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            this.WriteXmlSchema(new XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableCapacitorView = ((CapacitorViewDataTable)(base.Tables["CapacitorView"]));
            if ((initTable == true)) {
                if ((this.tableCapacitorView != null)) {
                    this.tableCapacitorView.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "CapacitorDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/CapacitorDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableCapacitorView = new CapacitorViewDataTable();
            base.Tables.Add(this.tableCapacitorView);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeCapacitorView() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) {
            CapacitorDataSet ds = new CapacitorDataSet();
            XmlSchemaComplexType type = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            XmlSchemaAny any = new XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace)) {
                System.IO.MemoryStream s1 = new System.IO.MemoryStream();
                System.IO.MemoryStream s2 = new System.IO.MemoryStream();
                try {
                    XmlSchema schema = null;
                    dsSchema.Write(s1);
                    for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((XmlSchema)(schemas.Current));
                        s2.SetLength(0);
                        schema.Write(s2);
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            xs.Add(dsSchema);
            return type;
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CapacitorViewDataTable : DataTable, System.Collections.IEnumerable {
            
            private DataColumn columnGUID;
            
            private DataColumn columnElementPartNumber;
            
            private DataColumn columnElementSimpleDescription;
            
            private DataColumn columnElementValue;
            
            private DataColumn columnTypeID;
            
            private DataColumn columnTypeName;
            
            private DataColumn columnSubTypeID;
            
            private DataColumn columnSubTypeName;
            
            private DataColumn columnCapacitorVoltageRating;
            
            private DataColumn columnCapacitorIsStandard;
            
            private DataColumn columnCapacitorESL;
            
            private DataColumn columnCapacitorACCurrentRating;
            
            private DataColumn columnCapacitorMinESR;
            
            private DataColumn columnCapacitorMaxESR;
            
            private DataColumn columnCapacitorTolerance;
            
            private DataColumn columnCapacitorTanP;
            
            private DataColumn columnPackageID;
            
            private DataColumn columnPackageName;
            
            private DataColumn columnPackageArea;
            
            private DataColumn columnPackageHeight;
            
            private DataColumn columnMountTypeID;
            
            private DataColumn columnMountTypeName;
            
            private DataColumn columnRegionID;
            
            private DataColumn columnRegionName;
            
            private DataColumn columnManufacturerID;
            
            private DataColumn columnManufacturerName;
            
            private DataColumn columnCost1K;

            private DataColumn columnCost1M;

            private DataColumn columnElementNotRecommendForNewDesign;
            
            private DataColumn columnPackageWidth;
            
            private DataColumn columnPackageLength;

            private CapacitorViewRowChangeEventHandler capacitorViewRowChangingHandler;
            
            private CapacitorViewRowChangeEventHandler capacitorViewRowChangedHandler;
            
            private CapacitorViewRowChangeEventHandler capacitorViewRowDeletingHandler;
            
            private CapacitorViewRowChangeEventHandler capacitorViewRowDeletedHandler;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CapacitorViewDataTable() {
                this.TableName = "CapacitorView";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CapacitorViewDataTable(DataTable table) {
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
            protected CapacitorViewDataTable(SerializationInfo info, StreamingContext context) : 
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
            public DataColumn ElementValueColumn {
                get {
                    return this.columnElementValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TypeIDColumn {
                get {
                    return this.columnTypeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TypeNameColumn {
                get {
                    return this.columnTypeName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SubTypeIDColumn {
                get {
                    return this.columnSubTypeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SubTypeNameColumn {
                get {
                    return this.columnSubTypeName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CapacitorVoltageRatingColumn {
                get {
                    return this.columnCapacitorVoltageRating;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CapacitorIsStandardColumn {
                get {
                    return this.columnCapacitorIsStandard;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CapacitorESLColumn {
                get {
                    return this.columnCapacitorESL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CapacitorACCurrentRatingColumn {
                get {
                    return this.columnCapacitorACCurrentRating;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CapacitorMinESRColumn {
                get {
                    return this.columnCapacitorMinESR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CapacitorMaxESRColumn {
                get {
                    return this.columnCapacitorMaxESR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CapacitorToleranceColumn {
                get {
                    return this.columnCapacitorTolerance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CapacitorTanPColumn {
                get {
                    return this.columnCapacitorTanP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PackageIDColumn {
                get {
                    return this.columnPackageID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PackageNameColumn {
                get {
                    return this.columnPackageName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PackageAreaColumn {
                get {
                    return this.columnPackageArea;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PackageHeightColumn {
                get {
                    return this.columnPackageHeight;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MountTypeIDColumn {
                get {
                    return this.columnMountTypeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MountTypeNameColumn {
                get {
                    return this.columnMountTypeName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RegionIDColumn {
                get {
                    return this.columnRegionID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RegionNameColumn {
                get {
                    return this.columnRegionName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ManufacturerIDColumn {
                get {
                    return this.columnManufacturerID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ManufacturerNameColumn {
                get {
                    return this.columnManufacturerName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn Cost1KColumn {
                get {
                    return this.columnCost1K;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn Cost1MColumn {
                get {
                    return this.columnCost1M;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementNotRecommendForNewDesignColumn {
                get {
                    return this.columnElementNotRecommendForNewDesign;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PackageWidthColumn {
                get {
                    return this.columnPackageWidth;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PackageLengthColumn {
                get {
                    return this.columnPackageLength;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CapacitorViewRow this[int index] {
                get {
                    return ((CapacitorViewRow)(this.Rows[index]));
                }
            }
            
            public event CapacitorViewRowChangeEventHandler CapacitorViewRowChanging { 
                add {
                    this.capacitorViewRowChangingHandler = (CapacitorViewRowChangeEventHandler)System.Delegate.Combine(this.capacitorViewRowChangingHandler, value);
                }
                remove {
                    this.capacitorViewRowChangingHandler = (CapacitorViewRowChangeEventHandler)System.Delegate.Remove(this.capacitorViewRowChangingHandler, value);
                }
            }
            
            public event CapacitorViewRowChangeEventHandler CapacitorViewRowChanged { 
                add {
                    this.capacitorViewRowChangedHandler = (CapacitorViewRowChangeEventHandler)System.Delegate.Combine(this.capacitorViewRowChangedHandler, value);
                }
                remove {
                    this.capacitorViewRowChangedHandler = (CapacitorViewRowChangeEventHandler)System.Delegate.Remove(this.capacitorViewRowChangedHandler, value);
                }
            }
            
            public event CapacitorViewRowChangeEventHandler CapacitorViewRowDeleting { 
                add {
                    this.capacitorViewRowDeletingHandler = (CapacitorViewRowChangeEventHandler)System.Delegate.Combine(this.capacitorViewRowDeletingHandler, value);
                }
                remove {
                    this.capacitorViewRowDeletingHandler = (CapacitorViewRowChangeEventHandler)System.Delegate.Remove(this.capacitorViewRowDeletingHandler, value);
                }
            }
            
            public event CapacitorViewRowChangeEventHandler CapacitorViewRowDeleted { 
                add {
                    this.capacitorViewRowDeletedHandler = (CapacitorViewRowChangeEventHandler)System.Delegate.Combine(this.capacitorViewRowDeletedHandler, value);
                }
                remove {
                    this.capacitorViewRowDeletedHandler = (CapacitorViewRowChangeEventHandler)System.Delegate.Remove(this.capacitorViewRowDeletedHandler, value);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCapacitorViewRow(CapacitorViewRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CapacitorViewRow AddCapacitorViewRow(System.Guid GUID, string ElementPartNumber, string ElementSimpleDescription, decimal ElementValue, int TypeID, string TypeName, int SubTypeID, string SubTypeName, decimal CapacitorVoltageRating, bool CapacitorIsStandard, decimal CapacitorESL, decimal CapacitorACCurrentRating, decimal CapacitorMinESR, decimal CapacitorMaxESR, byte CapacitorTolerance, decimal CapacitorTanP, int PackageID, string PackageName, decimal PackageArea, decimal PackageHeight, byte MountTypeID, string MountTypeName, byte RegionID, string RegionName, int ManufacturerID, string ManufacturerName, decimal Cost1K, decimal Cost1M, bool ElementNotRecommendForNewDesign, decimal PackageWidth, decimal PackageLength) {
                CapacitorViewRow rowCapacitorViewRow = ((CapacitorViewRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        GUID,
                        ElementPartNumber,
                        ElementSimpleDescription,
                        ElementValue,
                        TypeID,
                        TypeName,
                        SubTypeID,
                        SubTypeName,
                        CapacitorVoltageRating,
                        CapacitorIsStandard,
                        CapacitorESL,
                        CapacitorACCurrentRating,
                        CapacitorMinESR,
                        CapacitorMaxESR,
                        CapacitorTolerance,
                        CapacitorTanP,
                        PackageID,
                        PackageName,
                        PackageArea,
                        PackageHeight,
                        MountTypeID,
                        MountTypeName,
                        RegionID,
                        RegionName,
                        ManufacturerID,
                        ManufacturerName,
                        Cost1K,
                        Cost1M,
                        ElementNotRecommendForNewDesign,
                        PackageWidth,
                        PackageLength};
                rowCapacitorViewRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCapacitorViewRow);
                return rowCapacitorViewRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                CapacitorViewDataTable cln = ((CapacitorViewDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new CapacitorViewDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnGUID = base.Columns["GUID"];
                this.columnElementPartNumber = base.Columns["ElementPartNumber"];
                this.columnElementSimpleDescription = base.Columns["ElementSimpleDescription"];
                this.columnElementValue = base.Columns["ElementValue"];
                this.columnTypeID = base.Columns["TypeID"];
                this.columnTypeName = base.Columns["TypeName"];
                this.columnSubTypeID = base.Columns["SubTypeID"];
                this.columnSubTypeName = base.Columns["SubTypeName"];
                this.columnCapacitorVoltageRating = base.Columns["CapacitorVoltageRating"];
                this.columnCapacitorIsStandard = base.Columns["CapacitorIsStandard"];
                this.columnCapacitorESL = base.Columns["CapacitorESL"];
                this.columnCapacitorACCurrentRating = base.Columns["CapacitorACCurrentRating"];
                this.columnCapacitorMinESR = base.Columns["CapacitorMinESR"];
                this.columnCapacitorMaxESR = base.Columns["CapacitorMaxESR"];
                this.columnCapacitorTolerance = base.Columns["CapacitorTolerance"];
                this.columnCapacitorTanP = base.Columns["CapacitorTanP"];
                this.columnPackageID = base.Columns["PackageID"];
                this.columnPackageName = base.Columns["PackageName"];
                this.columnPackageArea = base.Columns["PackageArea"];
                this.columnPackageHeight = base.Columns["PackageHeight"];
                this.columnMountTypeID = base.Columns["MountTypeID"];
                this.columnMountTypeName = base.Columns["MountTypeName"];
                this.columnRegionID = base.Columns["RegionID"];
                this.columnRegionName = base.Columns["RegionName"];
                this.columnManufacturerID = base.Columns["ManufacturerID"];
                this.columnManufacturerName = base.Columns["ManufacturerName"];
                this.columnCost1K = base.Columns["Cost1K"];
                this.columnCost1M = base.Columns["Cost1M"];
                this.columnElementNotRecommendForNewDesign = base.Columns["ElementNotRecommendForNewDesign"];
                this.columnPackageWidth = base.Columns["PackageWidth"];
                this.columnPackageLength = base.Columns["PackageLength"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnGUID = new DataColumn("GUID", typeof(System.Guid), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnGUID);
                this.columnElementPartNumber = new DataColumn("ElementPartNumber", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementPartNumber);
                this.columnElementSimpleDescription = new DataColumn("ElementSimpleDescription", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementSimpleDescription);
                this.columnElementValue = new DataColumn("ElementValue", typeof(decimal), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementValue);
                this.columnTypeID = new DataColumn("TypeID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnTypeID);
                this.columnTypeName = new DataColumn("TypeName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnTypeName);
                this.columnSubTypeID = new DataColumn("SubTypeID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubTypeID);
                this.columnSubTypeName = new DataColumn("SubTypeName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubTypeName);
                this.columnCapacitorVoltageRating = new DataColumn("CapacitorVoltageRating", typeof(decimal), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCapacitorVoltageRating);
                this.columnCapacitorIsStandard = new DataColumn("CapacitorIsStandard", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCapacitorIsStandard);
                this.columnCapacitorESL = new DataColumn("CapacitorESL", typeof(decimal), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCapacitorESL);
                this.columnCapacitorACCurrentRating = new DataColumn("CapacitorACCurrentRating", typeof(decimal), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCapacitorACCurrentRating);
                this.columnCapacitorMinESR = new DataColumn("CapacitorMinESR", typeof(decimal), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCapacitorMinESR);
                this.columnCapacitorMaxESR = new DataColumn("CapacitorMaxESR", typeof(decimal), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCapacitorMaxESR);
                this.columnCapacitorTolerance = new DataColumn("CapacitorTolerance", typeof(byte), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCapacitorTolerance);
                this.columnCapacitorTanP = new DataColumn("CapacitorTanP", typeof(decimal), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCapacitorTanP);
                this.columnPackageID = new DataColumn("PackageID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageID);
                this.columnPackageName = new DataColumn("PackageName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageName);
                this.columnPackageArea = new DataColumn("PackageArea", typeof(decimal), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageArea);
                this.columnPackageHeight = new DataColumn("PackageHeight", typeof(decimal), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageHeight);
                this.columnMountTypeID = new DataColumn("MountTypeID", typeof(byte), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMountTypeID);
                this.columnMountTypeName = new DataColumn("MountTypeName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMountTypeName);
                this.columnRegionID = new DataColumn("RegionID", typeof(byte), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegionID);
                this.columnRegionName = new DataColumn("RegionName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegionName);
                this.columnManufacturerID = new DataColumn("ManufacturerID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnManufacturerID);
                this.columnManufacturerName = new DataColumn("ManufacturerName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnManufacturerName);
                this.columnCost1K = new DataColumn("Cost1K", typeof(decimal), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCost1K);
                this.columnCost1M = new DataColumn("Cost1M", typeof(decimal), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCost1M);
                this.columnElementNotRecommendForNewDesign = new DataColumn("ElementNotRecommendForNewDesign", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementNotRecommendForNewDesign);
                this.columnPackageWidth = new DataColumn("PackageWidth", typeof(decimal), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageWidth);
                this.columnPackageLength = new DataColumn("PackageLength", typeof(decimal), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageLength);
                this.columnGUID.AllowDBNull = false;
                this.columnElementPartNumber.AllowDBNull = false;
                this.columnElementPartNumber.MaxLength = 50;
                this.columnElementSimpleDescription.MaxLength = 100;
                this.columnTypeID.AllowDBNull = false;
                this.columnTypeName.AllowDBNull = false;
                this.columnTypeName.MaxLength = 25;
                this.columnSubTypeID.AllowDBNull = false;
                this.columnSubTypeName.AllowDBNull = false;
                this.columnSubTypeName.MaxLength = 50;
                this.columnCapacitorVoltageRating.AllowDBNull = false;
                this.columnCapacitorIsStandard.AllowDBNull = false;
                this.columnCapacitorESL.AllowDBNull = false;
                this.columnCapacitorACCurrentRating.AllowDBNull = false;
                this.columnCapacitorMinESR.AllowDBNull = false;
                this.columnCapacitorMaxESR.AllowDBNull = false;
                this.columnCapacitorTolerance.AllowDBNull = false;
                this.columnCapacitorTanP.AllowDBNull = false;
                this.columnPackageID.AllowDBNull = false;
                this.columnPackageName.AllowDBNull = false;
                this.columnPackageName.MaxLength = 50;
                this.columnMountTypeID.AllowDBNull = false;
                this.columnMountTypeName.AllowDBNull = false;
                this.columnMountTypeName.MaxLength = 24;
                this.columnRegionID.AllowDBNull = false;
                this.columnRegionName.AllowDBNull = false;
                this.columnRegionName.MaxLength = 24;
                this.columnManufacturerID.AllowDBNull = false;
                this.columnManufacturerName.AllowDBNull = false;
                this.columnManufacturerName.MaxLength = 100;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CapacitorViewRow NewCapacitorViewRow() {
                return ((CapacitorViewRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new CapacitorViewRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(CapacitorViewRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.capacitorViewRowChangedHandler != null)) {
                    this.capacitorViewRowChangedHandler(this, new CapacitorViewRowChangeEvent(((CapacitorViewRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.capacitorViewRowChangingHandler != null)) {
                    this.capacitorViewRowChangingHandler(this, new CapacitorViewRowChangeEvent(((CapacitorViewRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.capacitorViewRowDeletedHandler != null)) {
                    this.capacitorViewRowDeletedHandler(this, new CapacitorViewRowChangeEvent(((CapacitorViewRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.capacitorViewRowDeletingHandler != null)) {
                    this.capacitorViewRowDeletingHandler(this, new CapacitorViewRowChangeEvent(((CapacitorViewRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveCapacitorViewRow(CapacitorViewRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                CapacitorDataSet ds = new CapacitorDataSet();
                XmlSchemaAny any1 = new XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                XmlSchemaAny any2 = new XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "CapacitorViewDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    System.IO.MemoryStream s1 = new System.IO.MemoryStream();
                    System.IO.MemoryStream s2 = new System.IO.MemoryStream();
                    try {
                        XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CapacitorViewRow : DataRow {
            
            private CapacitorViewDataTable tableCapacitorView;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CapacitorViewRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableCapacitorView = ((CapacitorViewDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid GUID {
                get {
                    return ((System.Guid)(this[this.tableCapacitorView.GUIDColumn]));
                }
                set {
                    this[this.tableCapacitorView.GUIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementPartNumber {
                get {
                    return ((string)(this[this.tableCapacitorView.ElementPartNumberColumn]));
                }
                set {
                    this[this.tableCapacitorView.ElementPartNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementSimpleDescription {
                get {
                    try {
                        return ((string)(this[this.tableCapacitorView.ElementSimpleDescriptionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementSimpleDescription\' in table \'CapacitorView\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableCapacitorView.ElementSimpleDescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ElementValue {
                get {
                    try {
                        return ((decimal)(this[this.tableCapacitorView.ElementValueColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementValue\' in table \'CapacitorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCapacitorView.ElementValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TypeID {
                get {
                    return ((int)(this[this.tableCapacitorView.TypeIDColumn]));
                }
                set {
                    this[this.tableCapacitorView.TypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TypeName {
                get {
                    return ((string)(this[this.tableCapacitorView.TypeNameColumn]));
                }
                set {
                    this[this.tableCapacitorView.TypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SubTypeID {
                get {
                    return ((int)(this[this.tableCapacitorView.SubTypeIDColumn]));
                }
                set {
                    this[this.tableCapacitorView.SubTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SubTypeName {
                get {
                    return ((string)(this[this.tableCapacitorView.SubTypeNameColumn]));
                }
                set {
                    this[this.tableCapacitorView.SubTypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CapacitorVoltageRating {
                get {
                    return ((decimal)(this[this.tableCapacitorView.CapacitorVoltageRatingColumn]));
                }
                set {
                    this[this.tableCapacitorView.CapacitorVoltageRatingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CapacitorIsStandard {
                get {
                    return ((bool)(this[this.tableCapacitorView.CapacitorIsStandardColumn]));
                }
                set {
                    this[this.tableCapacitorView.CapacitorIsStandardColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CapacitorESL {
                get {
                    return ((decimal)(this[this.tableCapacitorView.CapacitorESLColumn]));
                }
                set {
                    this[this.tableCapacitorView.CapacitorESLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CapacitorACCurrentRating {
                get {
                    return ((decimal)(this[this.tableCapacitorView.CapacitorACCurrentRatingColumn]));
                }
                set {
                    this[this.tableCapacitorView.CapacitorACCurrentRatingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CapacitorMinESR {
                get {
                    return ((decimal)(this[this.tableCapacitorView.CapacitorMinESRColumn]));
                }
                set {
                    this[this.tableCapacitorView.CapacitorMinESRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CapacitorMaxESR {
                get {
                    return ((decimal)(this[this.tableCapacitorView.CapacitorMaxESRColumn]));
                }
                set {
                    this[this.tableCapacitorView.CapacitorMaxESRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte CapacitorTolerance {
                get {
                    return ((byte)(this[this.tableCapacitorView.CapacitorToleranceColumn]));
                }
                set {
                    this[this.tableCapacitorView.CapacitorToleranceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CapacitorTanP {
                get {
                    return ((decimal)(this[this.tableCapacitorView.CapacitorTanPColumn]));
                }
                set {
                    this[this.tableCapacitorView.CapacitorTanPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PackageID {
                get {
                    return ((int)(this[this.tableCapacitorView.PackageIDColumn]));
                }
                set {
                    this[this.tableCapacitorView.PackageIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PackageName {
                get {
                    return ((string)(this[this.tableCapacitorView.PackageNameColumn]));
                }
                set {
                    this[this.tableCapacitorView.PackageNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PackageArea {
                get {
                    try {
                        return ((decimal)(this[this.tableCapacitorView.PackageAreaColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackageArea\' in table \'CapacitorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCapacitorView.PackageAreaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PackageHeight {
                get {
                    try {
                        return ((decimal)(this[this.tableCapacitorView.PackageHeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackageHeight\' in table \'CapacitorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCapacitorView.PackageHeightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte MountTypeID {
                get {
                    return ((byte)(this[this.tableCapacitorView.MountTypeIDColumn]));
                }
                set {
                    this[this.tableCapacitorView.MountTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MountTypeName {
                get {
                    return ((string)(this[this.tableCapacitorView.MountTypeNameColumn]));
                }
                set {
                    this[this.tableCapacitorView.MountTypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte RegionID {
                get {
                    return ((byte)(this[this.tableCapacitorView.RegionIDColumn]));
                }
                set {
                    this[this.tableCapacitorView.RegionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RegionName {
                get {
                    return ((string)(this[this.tableCapacitorView.RegionNameColumn]));
                }
                set {
                    this[this.tableCapacitorView.RegionNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ManufacturerID {
                get {
                    return ((int)(this[this.tableCapacitorView.ManufacturerIDColumn]));
                }
                set {
                    this[this.tableCapacitorView.ManufacturerIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ManufacturerName {
                get {
                    return ((string)(this[this.tableCapacitorView.ManufacturerNameColumn]));
                }
                set {
                    this[this.tableCapacitorView.ManufacturerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Cost1K {
                get {
                    try {
                        return ((decimal)(this[this.tableCapacitorView.Cost1KColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Cost1K\' in table \'CapacitorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCapacitorView.Cost1KColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Cost1M {
                get {
                    try {
                        return ((decimal)(this[this.tableCapacitorView.Cost1MColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Cost1M\' in table \'CapacitorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCapacitorView.Cost1MColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ElementNotRecommendForNewDesign {
                get {
                    try {
                        return ((bool)(this[this.tableCapacitorView.ElementNotRecommendForNewDesignColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementNotRecommendForNewDesign\' in table \'CapacitorView\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableCapacitorView.ElementNotRecommendForNewDesignColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PackageWidth {
                get {
                    try {
                        return ((decimal)(this[this.tableCapacitorView.PackageWidthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackageWidth\' in table \'CapacitorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCapacitorView.PackageWidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PackageLength {
                get {
                    try {
                        return ((decimal)(this[this.tableCapacitorView.PackageLengthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackageLength\' in table \'CapacitorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCapacitorView.PackageLengthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementSimpleDescriptionNull() {
                return this.IsNull(this.tableCapacitorView.ElementSimpleDescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetElementSimpleDescriptionNull() {
                this[this.tableCapacitorView.ElementSimpleDescriptionColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementValueNull() {
                return this.IsNull(this.tableCapacitorView.ElementValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetElementValueNull() {
                this[this.tableCapacitorView.ElementValueColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageAreaNull() {
                return this.IsNull(this.tableCapacitorView.PackageAreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPackageAreaNull() {
                this[this.tableCapacitorView.PackageAreaColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageHeightNull() {
                return this.IsNull(this.tableCapacitorView.PackageHeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPackageHeightNull() {
                this[this.tableCapacitorView.PackageHeightColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCost1KNull() {
                return this.IsNull(this.tableCapacitorView.Cost1KColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCost1KNull() {
                this[this.tableCapacitorView.Cost1KColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCost1MNull() {
                return this.IsNull(this.tableCapacitorView.Cost1MColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCost1MNull() {
                this[this.tableCapacitorView.Cost1MColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementNotRecommendForNewDesignNull() {
                return this.IsNull(this.tableCapacitorView.ElementNotRecommendForNewDesignColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetElementNotRecommendForNewDesignNull() {
                this[this.tableCapacitorView.ElementNotRecommendForNewDesignColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageWidthNull() {
                return this.IsNull(this.tableCapacitorView.PackageWidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPackageWidthNull() {
                this[this.tableCapacitorView.PackageWidthColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageLengthNull() {
                return this.IsNull(this.tableCapacitorView.PackageLengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPackageLengthNull() {
                this[this.tableCapacitorView.PackageLengthColumn] = System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CapacitorViewRowChangeEvent : EventArgs {
            
            private CapacitorViewRow eventRow;

            private DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CapacitorViewRowChangeEvent(CapacitorViewRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CapacitorViewRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void CapacitorViewRowChangeEventHandler(object sender, CapacitorViewRowChangeEvent e);
    }
}
