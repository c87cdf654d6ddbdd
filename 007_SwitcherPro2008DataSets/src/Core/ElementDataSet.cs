namespace SwitcherPro2008.DataSets.Core {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Collections;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data. Elements: one row per part, from the parts library or the design database's virtual parts.
    ///</summary>
    [Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [XmlRootAttribute("ElementDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class ElementDataSet : DataSet {
        
        private ElementsDataTable tableElements;
        
        private System.Data.SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ElementDataSet() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected ElementDataSet(SerializationInfo info, StreamingContext context) : 
                base(info, context, false) {
            this.InitVars(false);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementsDataTable Elements {
            get {
                return this.tableElements;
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
            ElementDataSet cln = ((ElementDataSet)(base.Clone()));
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
            this.tableElements = ((ElementsDataTable)(base.Tables["Elements"]));
            if ((initTable == true)) {
                if ((this.tableElements != null)) {
                    this.tableElements.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "ElementDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/ElementDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableElements = new ElementsDataTable();
            base.Tables.Add(this.tableElements);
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
        public class ElementsDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnGUID;
            
            private DataColumn columnElementManufacturerID;
            
            private DataColumn columnElementValue;
            
            private DataColumn columnElementPartNumber;
            
            private DataColumn columnElementSimpleDescription;
            
            private DataColumn columnElementNotRecommendForNewDesign;
            
            private DataColumn columnElementType;
            
            private DataColumn columnTypeName;
            
            private DataColumn columnElementPackageID;
            
            private DataColumn columnPackageName;
            
            private DataColumn columnPackageArea;
            
            private DataColumn columnPackageHeight;
            
            private DataColumn columnPackageLength;
            
            private DataColumn columnPackageWidth;
            
            private DataColumn columnPinCount;
            
            private DataColumn columnTypicalWorstCaseLoss;
            
            private DataColumn columnCost1K;
            
            private DataColumn columnCost1M;
            
            private DataColumn columnMountTypeID;
            
            private DataColumn columnMountTypeName;
            
            private DataColumn columnRegionID;
            
            private DataColumn columnRegionName;
            
            private DataColumn columnManufacturerName;
            
            private DataColumn columnTemperatureAmbMin;
            
            private DataColumn columnTemperatureAmbMax;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ElementsDataTable() {
                this.TableName = "Elements";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ElementsDataTable(DataTable table) {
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
            protected ElementsDataTable(SerializationInfo info, StreamingContext context) : 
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
            public DataColumn ElementManufacturerIDColumn {
                get {
                    return this.columnElementManufacturerID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementValueColumn {
                get {
                    return this.columnElementValue;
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
            public DataColumn ElementNotRecommendForNewDesignColumn {
                get {
                    return this.columnElementNotRecommendForNewDesign;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementTypeColumn {
                get {
                    return this.columnElementType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TypeNameColumn {
                get {
                    return this.columnTypeName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementPackageIDColumn {
                get {
                    return this.columnElementPackageID;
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
            public DataColumn PackageLengthColumn {
                get {
                    return this.columnPackageLength;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PackageWidthColumn {
                get {
                    return this.columnPackageWidth;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PinCountColumn {
                get {
                    return this.columnPinCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TypicalWorstCaseLossColumn {
                get {
                    return this.columnTypicalWorstCaseLoss;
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
            public DataColumn ManufacturerNameColumn {
                get {
                    return this.columnManufacturerName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TemperatureAmbMinColumn {
                get {
                    return this.columnTemperatureAmbMin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TemperatureAmbMaxColumn {
                get {
                    return this.columnTemperatureAmbMax;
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
            public ElementsRow this[int index] {
                get {
                    return ((ElementsRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddElementsRow(ElementsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                ElementsDataTable cln = ((ElementsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new ElementsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnGUID = base.Columns["GUID"];
                this.columnElementManufacturerID = base.Columns["ElementManufacturerID"];
                this.columnElementValue = base.Columns["ElementValue"];
                this.columnElementPartNumber = base.Columns["ElementPartNumber"];
                this.columnElementSimpleDescription = base.Columns["ElementSimpleDescription"];
                this.columnElementNotRecommendForNewDesign = base.Columns["ElementNotRecommendForNewDesign"];
                this.columnElementType = base.Columns["ElementType"];
                this.columnTypeName = base.Columns["TypeName"];
                this.columnElementPackageID = base.Columns["ElementPackageID"];
                this.columnPackageName = base.Columns["PackageName"];
                this.columnPackageArea = base.Columns["PackageArea"];
                this.columnPackageHeight = base.Columns["PackageHeight"];
                this.columnPackageLength = base.Columns["PackageLength"];
                this.columnPackageWidth = base.Columns["PackageWidth"];
                this.columnPinCount = base.Columns["PinCount"];
                this.columnTypicalWorstCaseLoss = base.Columns["TypicalWorstCaseLoss"];
                this.columnCost1K = base.Columns["Cost1K"];
                this.columnCost1M = base.Columns["Cost1M"];
                this.columnMountTypeID = base.Columns["MountTypeID"];
                this.columnMountTypeName = base.Columns["MountTypeName"];
                this.columnRegionID = base.Columns["RegionID"];
                this.columnRegionName = base.Columns["RegionName"];
                this.columnManufacturerName = base.Columns["ManufacturerName"];
                this.columnTemperatureAmbMin = base.Columns["TemperatureAmbMin"];
                this.columnTemperatureAmbMax = base.Columns["TemperatureAmbMax"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnGUID = new DataColumn("GUID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGUID);
                this.columnElementManufacturerID = new DataColumn("ElementManufacturerID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementManufacturerID);
                this.columnElementValue = new DataColumn("ElementValue", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementValue);
                this.columnElementPartNumber = new DataColumn("ElementPartNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementPartNumber);
                this.columnElementSimpleDescription = new DataColumn("ElementSimpleDescription", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementSimpleDescription);
                this.columnElementNotRecommendForNewDesign = new DataColumn("ElementNotRecommendForNewDesign", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementNotRecommendForNewDesign);
                this.columnElementType = new DataColumn("ElementType", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementType);
                this.columnTypeName = new DataColumn("TypeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTypeName);
                this.columnElementPackageID = new DataColumn("ElementPackageID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementPackageID);
                this.columnPackageName = new DataColumn("PackageName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageName);
                this.columnPackageArea = new DataColumn("PackageArea", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageArea);
                this.columnPackageHeight = new DataColumn("PackageHeight", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageHeight);
                this.columnPackageLength = new DataColumn("PackageLength", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageLength);
                this.columnPackageWidth = new DataColumn("PackageWidth", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageWidth);
                this.columnPinCount = new DataColumn("PinCount", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPinCount);
                this.columnTypicalWorstCaseLoss = new DataColumn("TypicalWorstCaseLoss", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTypicalWorstCaseLoss);
                this.columnCost1K = new DataColumn("Cost1K", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCost1K);
                this.columnCost1M = new DataColumn("Cost1M", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCost1M);
                this.columnMountTypeID = new DataColumn("MountTypeID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMountTypeID);
                this.columnMountTypeName = new DataColumn("MountTypeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMountTypeName);
                this.columnRegionID = new DataColumn("RegionID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegionID);
                this.columnRegionName = new DataColumn("RegionName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegionName);
                this.columnManufacturerName = new DataColumn("ManufacturerName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnManufacturerName);
                this.columnTemperatureAmbMin = new DataColumn("TemperatureAmbMin", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTemperatureAmbMin);
                this.columnTemperatureAmbMax = new DataColumn("TemperatureAmbMax", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTemperatureAmbMax);
                this.columnGUID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ElementsRow NewElementsRow() {
                return ((ElementsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ElementsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(ElementsRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ElementsRow : DataRow {
            
            private ElementsDataTable tableElements;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ElementsRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableElements = ((ElementsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid GUID {
                get {
                    return ((System.Guid)(this[this.tableElements.GUIDColumn]));
                }
                set {
                    this[this.tableElements.GUIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ElementManufacturerID {
                get {
                    try {
                        return ((int)(this[this.tableElements.ElementManufacturerIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementManufacturerID\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.ElementManufacturerIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ElementValue {
                get {
                    try {
                        return ((decimal)(this[this.tableElements.ElementValueColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementValue\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.ElementValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementPartNumber {
                get {
                    try {
                        return ((string)(this[this.tableElements.ElementPartNumberColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementPartNumber\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.ElementPartNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementSimpleDescription {
                get {
                    try {
                        return ((string)(this[this.tableElements.ElementSimpleDescriptionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementSimpleDescription\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.ElementSimpleDescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ElementNotRecommendForNewDesign {
                get {
                    try {
                        return ((bool)(this[this.tableElements.ElementNotRecommendForNewDesignColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementNotRecommendForNewDesign\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.ElementNotRecommendForNewDesignColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte ElementType {
                get {
                    try {
                        return ((byte)(this[this.tableElements.ElementTypeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementType\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.ElementTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TypeName {
                get {
                    try {
                        return ((string)(this[this.tableElements.TypeNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TypeName\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.TypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ElementPackageID {
                get {
                    try {
                        return ((int)(this[this.tableElements.ElementPackageIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementPackageID\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.ElementPackageIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PackageName {
                get {
                    try {
                        return ((string)(this[this.tableElements.PackageNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackageName\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.PackageNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PackageArea {
                get {
                    try {
                        return ((decimal)(this[this.tableElements.PackageAreaColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackageArea\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.PackageAreaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PackageHeight {
                get {
                    try {
                        return ((decimal)(this[this.tableElements.PackageHeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackageHeight\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.PackageHeightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PackageLength {
                get {
                    try {
                        return ((decimal)(this[this.tableElements.PackageLengthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackageLength\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.PackageLengthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PackageWidth {
                get {
                    try {
                        return ((decimal)(this[this.tableElements.PackageWidthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackageWidth\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.PackageWidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte PinCount {
                get {
                    try {
                        return ((byte)(this[this.tableElements.PinCountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PinCount\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.PinCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal TypicalWorstCaseLoss {
                get {
                    try {
                        return ((decimal)(this[this.tableElements.TypicalWorstCaseLossColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TypicalWorstCaseLoss\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.TypicalWorstCaseLossColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Cost1K {
                get {
                    try {
                        return ((decimal)(this[this.tableElements.Cost1KColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Cost1K\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.Cost1KColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Cost1M {
                get {
                    try {
                        return ((decimal)(this[this.tableElements.Cost1MColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Cost1M\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.Cost1MColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte MountTypeID {
                get {
                    try {
                        return ((byte)(this[this.tableElements.MountTypeIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MountTypeID\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.MountTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MountTypeName {
                get {
                    try {
                        return ((string)(this[this.tableElements.MountTypeNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MountTypeName\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.MountTypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte RegionID {
                get {
                    try {
                        return ((byte)(this[this.tableElements.RegionIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RegionID\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.RegionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RegionName {
                get {
                    try {
                        return ((string)(this[this.tableElements.RegionNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RegionName\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.RegionNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ManufacturerName {
                get {
                    try {
                        return ((string)(this[this.tableElements.ManufacturerNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ManufacturerName\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.ManufacturerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short TemperatureAmbMin {
                get {
                    try {
                        return ((short)(this[this.tableElements.TemperatureAmbMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TemperatureAmbMin\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.TemperatureAmbMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short TemperatureAmbMax {
                get {
                    try {
                        return ((short)(this[this.tableElements.TemperatureAmbMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TemperatureAmbMax\' in table \'Elements\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableElements.TemperatureAmbMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementManufacturerIDNull() {
                return this.IsNull(this.tableElements.ElementManufacturerIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementValueNull() {
                return this.IsNull(this.tableElements.ElementValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementPartNumberNull() {
                return this.IsNull(this.tableElements.ElementPartNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementSimpleDescriptionNull() {
                return this.IsNull(this.tableElements.ElementSimpleDescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementNotRecommendForNewDesignNull() {
                return this.IsNull(this.tableElements.ElementNotRecommendForNewDesignColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementTypeNull() {
                return this.IsNull(this.tableElements.ElementTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypeNameNull() {
                return this.IsNull(this.tableElements.TypeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementPackageIDNull() {
                return this.IsNull(this.tableElements.ElementPackageIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageNameNull() {
                return this.IsNull(this.tableElements.PackageNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageAreaNull() {
                return this.IsNull(this.tableElements.PackageAreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageHeightNull() {
                return this.IsNull(this.tableElements.PackageHeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageLengthNull() {
                return this.IsNull(this.tableElements.PackageLengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageWidthNull() {
                return this.IsNull(this.tableElements.PackageWidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPinCountNull() {
                return this.IsNull(this.tableElements.PinCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypicalWorstCaseLossNull() {
                return this.IsNull(this.tableElements.TypicalWorstCaseLossColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCost1KNull() {
                return this.IsNull(this.tableElements.Cost1KColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCost1MNull() {
                return this.IsNull(this.tableElements.Cost1MColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMountTypeIDNull() {
                return this.IsNull(this.tableElements.MountTypeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMountTypeNameNull() {
                return this.IsNull(this.tableElements.MountTypeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegionIDNull() {
                return this.IsNull(this.tableElements.RegionIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegionNameNull() {
                return this.IsNull(this.tableElements.RegionNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsManufacturerNameNull() {
                return this.IsNull(this.tableElements.ManufacturerNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTemperatureAmbMinNull() {
                return this.IsNull(this.tableElements.TemperatureAmbMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTemperatureAmbMaxNull() {
                return this.IsNull(this.tableElements.TemperatureAmbMaxColumn);
            }
        }
    }
}
