namespace SwitcherPro2008.DataSets.Core {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Collections;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data. InductorView: one row per inductor of the parts library.
    ///</summary>
    [Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [XmlRootAttribute("InductorDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class InductorDataSet : DataSet {
        
        private InductorViewDataTable tableInductorView;
        
        private System.Data.SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public InductorDataSet() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected InductorDataSet(SerializationInfo info, StreamingContext context) : 
                base(info, context, false) {
            this.InitVars(false);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public InductorViewDataTable InductorView {
            get {
                return this.tableInductorView;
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
            InductorDataSet cln = ((InductorDataSet)(base.Clone()));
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
            this.tableInductorView = ((InductorViewDataTable)(base.Tables["InductorView"]));
            if ((initTable == true)) {
                if ((this.tableInductorView != null)) {
                    this.tableInductorView.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "InductorDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/InductorDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableInductorView = new InductorViewDataTable();
            base.Tables.Add(this.tableInductorView);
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
        public class InductorViewDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnGUID;
            
            private DataColumn columnElementPartNumber;
            
            private DataColumn columnElementSimpleDescription;
            
            private DataColumn columnElementValue;
            
            private DataColumn columnName;
            
            private DataColumn columnArea;
            
            private DataColumn columnHeight;
            
            private DataColumn columnLength;
            
            private DataColumn columnWidth;
            
            private DataColumn columnTypicalWorstCaseLoss;
            
            private DataColumn columnPinCount;
            
            private DataColumn columnCost1K;
            
            private DataColumn columnCost1M;
            
            private DataColumn columnManufactureName;
            
            private DataColumn columnInductorDCR;
            
            private DataColumn columnInductorSATCurrentRating;
            
            private DataColumn columnInductorRMSCurrentRating;
            
            private DataColumn columnMountTypeName;
            
            private DataColumn columnMountTypeID;
            
            private DataColumn columnRegionName;
            
            private DataColumn columnRegionID;
            
            private DataColumn columnElementNotRecommendForNewDesign;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InductorViewDataTable() {
                this.TableName = "InductorView";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InductorViewDataTable(DataTable table) {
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
            protected InductorViewDataTable(SerializationInfo info, StreamingContext context) : 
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
            public DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn AreaColumn {
                get {
                    return this.columnArea;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn HeightColumn {
                get {
                    return this.columnHeight;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LengthColumn {
                get {
                    return this.columnLength;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn WidthColumn {
                get {
                    return this.columnWidth;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TypicalWorstCaseLossColumn {
                get {
                    return this.columnTypicalWorstCaseLoss;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PinCountColumn {
                get {
                    return this.columnPinCount;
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
            public DataColumn ManufactureNameColumn {
                get {
                    return this.columnManufactureName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InductorDCRColumn {
                get {
                    return this.columnInductorDCR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InductorSATCurrentRatingColumn {
                get {
                    return this.columnInductorSATCurrentRating;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InductorRMSCurrentRatingColumn {
                get {
                    return this.columnInductorRMSCurrentRating;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MountTypeNameColumn {
                get {
                    return this.columnMountTypeName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MountTypeIDColumn {
                get {
                    return this.columnMountTypeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RegionNameColumn {
                get {
                    return this.columnRegionName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RegionIDColumn {
                get {
                    return this.columnRegionID;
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
            public InductorViewRow this[int index] {
                get {
                    return ((InductorViewRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddInductorViewRow(InductorViewRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                InductorViewDataTable cln = ((InductorViewDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new InductorViewDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnGUID = base.Columns["GUID"];
                this.columnElementPartNumber = base.Columns["ElementPartNumber"];
                this.columnElementSimpleDescription = base.Columns["ElementSimpleDescription"];
                this.columnElementValue = base.Columns["ElementValue"];
                this.columnName = base.Columns["Name"];
                this.columnArea = base.Columns["Area"];
                this.columnHeight = base.Columns["Height"];
                this.columnLength = base.Columns["Length"];
                this.columnWidth = base.Columns["Width"];
                this.columnTypicalWorstCaseLoss = base.Columns["TypicalWorstCaseLoss"];
                this.columnPinCount = base.Columns["PinCount"];
                this.columnCost1K = base.Columns["Cost1K"];
                this.columnCost1M = base.Columns["Cost1M"];
                this.columnManufactureName = base.Columns["ManufactureName"];
                this.columnInductorDCR = base.Columns["InductorDCR"];
                this.columnInductorSATCurrentRating = base.Columns["InductorSATCurrentRating"];
                this.columnInductorRMSCurrentRating = base.Columns["InductorRMSCurrentRating"];
                this.columnMountTypeName = base.Columns["MountTypeName"];
                this.columnMountTypeID = base.Columns["MountTypeID"];
                this.columnRegionName = base.Columns["RegionName"];
                this.columnRegionID = base.Columns["RegionID"];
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
                this.columnElementValue = new DataColumn("ElementValue", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementValue);
                this.columnName = new DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnArea = new DataColumn("Area", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArea);
                this.columnHeight = new DataColumn("Height", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHeight);
                this.columnLength = new DataColumn("Length", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLength);
                this.columnWidth = new DataColumn("Width", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWidth);
                this.columnTypicalWorstCaseLoss = new DataColumn("TypicalWorstCaseLoss", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTypicalWorstCaseLoss);
                this.columnPinCount = new DataColumn("PinCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPinCount);
                this.columnCost1K = new DataColumn("Cost1K", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCost1K);
                this.columnCost1M = new DataColumn("Cost1M", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCost1M);
                this.columnManufactureName = new DataColumn("ManufactureName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnManufactureName);
                this.columnInductorDCR = new DataColumn("InductorDCR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInductorDCR);
                this.columnInductorSATCurrentRating = new DataColumn("InductorSATCurrentRating", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInductorSATCurrentRating);
                this.columnInductorRMSCurrentRating = new DataColumn("InductorRMSCurrentRating", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInductorRMSCurrentRating);
                this.columnMountTypeName = new DataColumn("MountTypeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMountTypeName);
                this.columnMountTypeID = new DataColumn("MountTypeID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMountTypeID);
                this.columnRegionName = new DataColumn("RegionName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegionName);
                this.columnRegionID = new DataColumn("RegionID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegionID);
                this.columnElementNotRecommendForNewDesign = new DataColumn("ElementNotRecommendForNewDesign", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementNotRecommendForNewDesign);
                this.columnGUID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InductorViewRow NewInductorViewRow() {
                return ((InductorViewRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new InductorViewRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(InductorViewRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class InductorViewRow : DataRow {
            
            private InductorViewDataTable tableInductorView;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InductorViewRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableInductorView = ((InductorViewDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid GUID {
                get {
                    return ((System.Guid)(this[this.tableInductorView.GUIDColumn]));
                }
                set {
                    this[this.tableInductorView.GUIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementPartNumber {
                get {
                    try {
                        return ((string)(this[this.tableInductorView.ElementPartNumberColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementPartNumber\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.ElementPartNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementSimpleDescription {
                get {
                    try {
                        return ((string)(this[this.tableInductorView.ElementSimpleDescriptionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementSimpleDescription\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.ElementSimpleDescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ElementValue {
                get {
                    try {
                        return ((decimal)(this[this.tableInductorView.ElementValueColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementValue\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.ElementValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableInductorView.NameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Name\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Area {
                get {
                    try {
                        return ((decimal)(this[this.tableInductorView.AreaColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Area\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.AreaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Height {
                get {
                    try {
                        return ((decimal)(this[this.tableInductorView.HeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Height\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.HeightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Length {
                get {
                    try {
                        return ((decimal)(this[this.tableInductorView.LengthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Length\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.LengthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Width {
                get {
                    try {
                        return ((decimal)(this[this.tableInductorView.WidthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Width\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.WidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal TypicalWorstCaseLoss {
                get {
                    try {
                        return ((decimal)(this[this.tableInductorView.TypicalWorstCaseLossColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TypicalWorstCaseLoss\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.TypicalWorstCaseLossColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PinCount {
                get {
                    try {
                        return ((int)(this[this.tableInductorView.PinCountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PinCount\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.PinCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Cost1K {
                get {
                    try {
                        return ((decimal)(this[this.tableInductorView.Cost1KColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Cost1K\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.Cost1KColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Cost1M {
                get {
                    try {
                        return ((decimal)(this[this.tableInductorView.Cost1MColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Cost1M\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.Cost1MColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ManufactureName {
                get {
                    try {
                        return ((string)(this[this.tableInductorView.ManufactureNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ManufactureName\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.ManufactureNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal InductorDCR {
                get {
                    try {
                        return ((decimal)(this[this.tableInductorView.InductorDCRColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InductorDCR\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.InductorDCRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal InductorSATCurrentRating {
                get {
                    try {
                        return ((decimal)(this[this.tableInductorView.InductorSATCurrentRatingColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InductorSATCurrentRating\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.InductorSATCurrentRatingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal InductorRMSCurrentRating {
                get {
                    try {
                        return ((decimal)(this[this.tableInductorView.InductorRMSCurrentRatingColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InductorRMSCurrentRating\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.InductorRMSCurrentRatingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MountTypeName {
                get {
                    try {
                        return ((string)(this[this.tableInductorView.MountTypeNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MountTypeName\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.MountTypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte MountTypeID {
                get {
                    try {
                        return ((byte)(this[this.tableInductorView.MountTypeIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MountTypeID\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.MountTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RegionName {
                get {
                    try {
                        return ((string)(this[this.tableInductorView.RegionNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RegionName\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.RegionNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte RegionID {
                get {
                    try {
                        return ((byte)(this[this.tableInductorView.RegionIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RegionID\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.RegionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ElementNotRecommendForNewDesign {
                get {
                    try {
                        return ((bool)(this[this.tableInductorView.ElementNotRecommendForNewDesignColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementNotRecommendForNewDesign\' in table \'InductorView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInductorView.ElementNotRecommendForNewDesignColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementPartNumberNull() {
                return this.IsNull(this.tableInductorView.ElementPartNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementSimpleDescriptionNull() {
                return this.IsNull(this.tableInductorView.ElementSimpleDescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementValueNull() {
                return this.IsNull(this.tableInductorView.ElementValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableInductorView.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaNull() {
                return this.IsNull(this.tableInductorView.AreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHeightNull() {
                return this.IsNull(this.tableInductorView.HeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLengthNull() {
                return this.IsNull(this.tableInductorView.LengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWidthNull() {
                return this.IsNull(this.tableInductorView.WidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypicalWorstCaseLossNull() {
                return this.IsNull(this.tableInductorView.TypicalWorstCaseLossColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPinCountNull() {
                return this.IsNull(this.tableInductorView.PinCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCost1KNull() {
                return this.IsNull(this.tableInductorView.Cost1KColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCost1MNull() {
                return this.IsNull(this.tableInductorView.Cost1MColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsManufactureNameNull() {
                return this.IsNull(this.tableInductorView.ManufactureNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInductorDCRNull() {
                return this.IsNull(this.tableInductorView.InductorDCRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInductorSATCurrentRatingNull() {
                return this.IsNull(this.tableInductorView.InductorSATCurrentRatingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInductorRMSCurrentRatingNull() {
                return this.IsNull(this.tableInductorView.InductorRMSCurrentRatingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMountTypeNameNull() {
                return this.IsNull(this.tableInductorView.MountTypeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMountTypeIDNull() {
                return this.IsNull(this.tableInductorView.MountTypeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegionNameNull() {
                return this.IsNull(this.tableInductorView.RegionNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegionIDNull() {
                return this.IsNull(this.tableInductorView.RegionIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementNotRecommendForNewDesignNull() {
                return this.IsNull(this.tableInductorView.ElementNotRecommendForNewDesignColumn);
            }
        }
    }
}
