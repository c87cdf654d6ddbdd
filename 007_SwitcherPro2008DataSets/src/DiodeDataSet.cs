namespace SwitcherPro2008.DataSets {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Collections;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data. DiodeView: one row per diode of the parts library.
    ///</summary>
    [Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [XmlRootAttribute("DiodeDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class DiodeDataSet : DataSet {
        
        private DiodeViewDataTable tableDiodeView;
        
        private System.Data.SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DiodeDataSet() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected DiodeDataSet(SerializationInfo info, StreamingContext context) : 
                base(info, context, false) {
            this.InitVars(false);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DiodeViewDataTable DiodeView {
            get {
                return this.tableDiodeView;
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
            DiodeDataSet cln = ((DiodeDataSet)(base.Clone()));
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
            this.tableDiodeView = ((DiodeViewDataTable)(base.Tables["DiodeView"]));
            if ((initTable == true)) {
                if ((this.tableDiodeView != null)) {
                    this.tableDiodeView.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "DiodeDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DiodeDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableDiodeView = new DiodeViewDataTable();
            base.Tables.Add(this.tableDiodeView);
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
        public class DiodeViewDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnGUID;
            
            private DataColumn columnManufacturerName;
            
            private DataColumn columnElementPartNumber;
            
            private DataColumn columnElementManufacturerID;
            
            private DataColumn columnElementSimpleDescription;
            
            private DataColumn columnElementNotRecommendForNewDesign;
            
            private DataColumn columnElementType;
            
            private DataColumn columnElementValue;
            
            private DataColumn columnElementPackageID;
            
            private DataColumn columnDiodeTypeID;
            
            private DataColumn columnDiodeNumChannels;
            
            private DataColumn columnDiodeVoltageForward0;
            
            private DataColumn columnDiodeVoltageForward;
            
            private DataColumn columnDiodeCurrentForward;
            
            private DataColumn columnDiodeLeakageCurrent;
            
            private DataColumn columnDiodeBreakdownVoltage;
            
            private DataColumn columnDiodeTimeSwitching;
            
            private DataColumn columnDiodeReverseRecoveryCharge;
            
            private DataColumn columnDiodeRJunctionAmbient;
            
            private DataColumn columnDiodeRJunctionCase;
            
            private DataColumn columnDiodePowerDissipationMax;
            
            private DataColumn columnDiodeJunctionCapacitance;
            
            private DataColumn columnMountTypeName;
            
            private DataColumn columnMountTypeID;
            
            private DataColumn columnPackageName;
            
            private DataColumn columnRegionID;
            
            private DataColumn columnRegionName;
            
            private DataColumn columnTypeName;
            
            private DataColumn columnArea;
            
            private DataColumn columnHeight;
            
            private DataColumn columnLength;
            
            private DataColumn columnWidth;
            
            private DataColumn columnTypicalWorstCaseLoss;
            
            private DataColumn columnPinCount;
            
            private DataColumn columnCost1K;
            
            private DataColumn columnCost1M;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DiodeViewDataTable() {
                this.TableName = "DiodeView";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DiodeViewDataTable(DataTable table) {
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
            protected DiodeViewDataTable(SerializationInfo info, StreamingContext context) : 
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
            public DataColumn ManufacturerNameColumn {
                get {
                    return this.columnManufacturerName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementPartNumberColumn {
                get {
                    return this.columnElementPartNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementManufacturerIDColumn {
                get {
                    return this.columnElementManufacturerID;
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
            public DataColumn ElementValueColumn {
                get {
                    return this.columnElementValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementPackageIDColumn {
                get {
                    return this.columnElementPackageID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DiodeTypeIDColumn {
                get {
                    return this.columnDiodeTypeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DiodeNumChannelsColumn {
                get {
                    return this.columnDiodeNumChannels;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DiodeVoltageForward0Column {
                get {
                    return this.columnDiodeVoltageForward0;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DiodeVoltageForwardColumn {
                get {
                    return this.columnDiodeVoltageForward;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DiodeCurrentForwardColumn {
                get {
                    return this.columnDiodeCurrentForward;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DiodeLeakageCurrentColumn {
                get {
                    return this.columnDiodeLeakageCurrent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DiodeBreakdownVoltageColumn {
                get {
                    return this.columnDiodeBreakdownVoltage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DiodeTimeSwitchingColumn {
                get {
                    return this.columnDiodeTimeSwitching;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DiodeReverseRecoveryChargeColumn {
                get {
                    return this.columnDiodeReverseRecoveryCharge;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DiodeRJunctionAmbientColumn {
                get {
                    return this.columnDiodeRJunctionAmbient;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DiodeRJunctionCaseColumn {
                get {
                    return this.columnDiodeRJunctionCase;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DiodePowerDissipationMaxColumn {
                get {
                    return this.columnDiodePowerDissipationMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DiodeJunctionCapacitanceColumn {
                get {
                    return this.columnDiodeJunctionCapacitance;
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
            public DataColumn PackageNameColumn {
                get {
                    return this.columnPackageName;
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
            public DataColumn TypeNameColumn {
                get {
                    return this.columnTypeName;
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
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DiodeViewRow this[int index] {
                get {
                    return ((DiodeViewRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDiodeViewRow(DiodeViewRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                DiodeViewDataTable cln = ((DiodeViewDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new DiodeViewDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnGUID = base.Columns["GUID"];
                this.columnManufacturerName = base.Columns["ManufacturerName"];
                this.columnElementPartNumber = base.Columns["ElementPartNumber"];
                this.columnElementManufacturerID = base.Columns["ElementManufacturerID"];
                this.columnElementSimpleDescription = base.Columns["ElementSimpleDescription"];
                this.columnElementNotRecommendForNewDesign = base.Columns["ElementNotRecommendForNewDesign"];
                this.columnElementType = base.Columns["ElementType"];
                this.columnElementValue = base.Columns["ElementValue"];
                this.columnElementPackageID = base.Columns["ElementPackageID"];
                this.columnDiodeTypeID = base.Columns["DiodeTypeID"];
                this.columnDiodeNumChannels = base.Columns["DiodeNumChannels"];
                this.columnDiodeVoltageForward0 = base.Columns["DiodeVoltageForward0"];
                this.columnDiodeVoltageForward = base.Columns["DiodeVoltageForward"];
                this.columnDiodeCurrentForward = base.Columns["DiodeCurrentForward"];
                this.columnDiodeLeakageCurrent = base.Columns["DiodeLeakageCurrent"];
                this.columnDiodeBreakdownVoltage = base.Columns["DiodeBreakdownVoltage"];
                this.columnDiodeTimeSwitching = base.Columns["DiodeTimeSwitching"];
                this.columnDiodeReverseRecoveryCharge = base.Columns["DiodeReverseRecoveryCharge"];
                this.columnDiodeRJunctionAmbient = base.Columns["DiodeRJunctionAmbient"];
                this.columnDiodeRJunctionCase = base.Columns["DiodeRJunctionCase"];
                this.columnDiodePowerDissipationMax = base.Columns["DiodePowerDissipationMax"];
                this.columnDiodeJunctionCapacitance = base.Columns["DiodeJunctionCapacitance"];
                this.columnMountTypeName = base.Columns["MountTypeName"];
                this.columnMountTypeID = base.Columns["MountTypeID"];
                this.columnPackageName = base.Columns["PackageName"];
                this.columnRegionID = base.Columns["RegionID"];
                this.columnRegionName = base.Columns["RegionName"];
                this.columnTypeName = base.Columns["TypeName"];
                this.columnArea = base.Columns["Area"];
                this.columnHeight = base.Columns["Height"];
                this.columnLength = base.Columns["Length"];
                this.columnWidth = base.Columns["Width"];
                this.columnTypicalWorstCaseLoss = base.Columns["TypicalWorstCaseLoss"];
                this.columnPinCount = base.Columns["PinCount"];
                this.columnCost1K = base.Columns["Cost1K"];
                this.columnCost1M = base.Columns["Cost1M"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnGUID = new DataColumn("GUID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGUID);
                this.columnManufacturerName = new DataColumn("ManufacturerName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnManufacturerName);
                this.columnElementPartNumber = new DataColumn("ElementPartNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementPartNumber);
                this.columnElementManufacturerID = new DataColumn("ElementManufacturerID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementManufacturerID);
                this.columnElementSimpleDescription = new DataColumn("ElementSimpleDescription", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementSimpleDescription);
                this.columnElementNotRecommendForNewDesign = new DataColumn("ElementNotRecommendForNewDesign", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementNotRecommendForNewDesign);
                this.columnElementType = new DataColumn("ElementType", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementType);
                this.columnElementValue = new DataColumn("ElementValue", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementValue);
                this.columnElementPackageID = new DataColumn("ElementPackageID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementPackageID);
                this.columnDiodeTypeID = new DataColumn("DiodeTypeID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiodeTypeID);
                this.columnDiodeNumChannels = new DataColumn("DiodeNumChannels", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiodeNumChannels);
                this.columnDiodeVoltageForward0 = new DataColumn("DiodeVoltageForward0", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiodeVoltageForward0);
                this.columnDiodeVoltageForward = new DataColumn("DiodeVoltageForward", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiodeVoltageForward);
                this.columnDiodeCurrentForward = new DataColumn("DiodeCurrentForward", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiodeCurrentForward);
                this.columnDiodeLeakageCurrent = new DataColumn("DiodeLeakageCurrent", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiodeLeakageCurrent);
                this.columnDiodeBreakdownVoltage = new DataColumn("DiodeBreakdownVoltage", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiodeBreakdownVoltage);
                this.columnDiodeTimeSwitching = new DataColumn("DiodeTimeSwitching", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiodeTimeSwitching);
                this.columnDiodeReverseRecoveryCharge = new DataColumn("DiodeReverseRecoveryCharge", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiodeReverseRecoveryCharge);
                this.columnDiodeRJunctionAmbient = new DataColumn("DiodeRJunctionAmbient", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiodeRJunctionAmbient);
                this.columnDiodeRJunctionCase = new DataColumn("DiodeRJunctionCase", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiodeRJunctionCase);
                this.columnDiodePowerDissipationMax = new DataColumn("DiodePowerDissipationMax", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiodePowerDissipationMax);
                this.columnDiodeJunctionCapacitance = new DataColumn("DiodeJunctionCapacitance", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiodeJunctionCapacitance);
                this.columnMountTypeName = new DataColumn("MountTypeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMountTypeName);
                this.columnMountTypeID = new DataColumn("MountTypeID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMountTypeID);
                this.columnPackageName = new DataColumn("PackageName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageName);
                this.columnRegionID = new DataColumn("RegionID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegionID);
                this.columnRegionName = new DataColumn("RegionName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegionName);
                this.columnTypeName = new DataColumn("TypeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTypeName);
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
                this.columnPinCount = new DataColumn("PinCount", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPinCount);
                this.columnCost1K = new DataColumn("Cost1K", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCost1K);
                this.columnCost1M = new DataColumn("Cost1M", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCost1M);
                this.columnGUID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DiodeViewRow NewDiodeViewRow() {
                return ((DiodeViewRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DiodeViewRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(DiodeViewRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DiodeViewRow : DataRow {
            
            private DiodeViewDataTable tableDiodeView;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DiodeViewRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableDiodeView = ((DiodeViewDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid GUID {
                get {
                    return ((System.Guid)(this[this.tableDiodeView.GUIDColumn]));
                }
                set {
                    this[this.tableDiodeView.GUIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ManufacturerName {
                get {
                    try {
                        return ((string)(this[this.tableDiodeView.ManufacturerNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ManufacturerName\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.ManufacturerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementPartNumber {
                get {
                    try {
                        return ((string)(this[this.tableDiodeView.ElementPartNumberColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementPartNumber\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.ElementPartNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ElementManufacturerID {
                get {
                    try {
                        return ((int)(this[this.tableDiodeView.ElementManufacturerIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementManufacturerID\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.ElementManufacturerIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementSimpleDescription {
                get {
                    try {
                        return ((string)(this[this.tableDiodeView.ElementSimpleDescriptionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementSimpleDescription\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.ElementSimpleDescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ElementNotRecommendForNewDesign {
                get {
                    try {
                        return ((bool)(this[this.tableDiodeView.ElementNotRecommendForNewDesignColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementNotRecommendForNewDesign\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.ElementNotRecommendForNewDesignColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte ElementType {
                get {
                    try {
                        return ((byte)(this[this.tableDiodeView.ElementTypeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementType\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.ElementTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ElementValue {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.ElementValueColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementValue\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.ElementValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ElementPackageID {
                get {
                    try {
                        return ((int)(this[this.tableDiodeView.ElementPackageIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementPackageID\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.ElementPackageIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte DiodeTypeID {
                get {
                    try {
                        return ((byte)(this[this.tableDiodeView.DiodeTypeIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DiodeTypeID\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.DiodeTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte DiodeNumChannels {
                get {
                    try {
                        return ((byte)(this[this.tableDiodeView.DiodeNumChannelsColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DiodeNumChannels\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.DiodeNumChannelsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DiodeVoltageForward0 {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.DiodeVoltageForward0Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DiodeVoltageForward0\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.DiodeVoltageForward0Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DiodeVoltageForward {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.DiodeVoltageForwardColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DiodeVoltageForward\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.DiodeVoltageForwardColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DiodeCurrentForward {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.DiodeCurrentForwardColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DiodeCurrentForward\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.DiodeCurrentForwardColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DiodeLeakageCurrent {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.DiodeLeakageCurrentColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DiodeLeakageCurrent\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.DiodeLeakageCurrentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DiodeBreakdownVoltage {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.DiodeBreakdownVoltageColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DiodeBreakdownVoltage\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.DiodeBreakdownVoltageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DiodeTimeSwitching {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.DiodeTimeSwitchingColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DiodeTimeSwitching\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.DiodeTimeSwitchingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DiodeReverseRecoveryCharge {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.DiodeReverseRecoveryChargeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DiodeReverseRecoveryCharge\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.DiodeReverseRecoveryChargeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DiodeRJunctionAmbient {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.DiodeRJunctionAmbientColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DiodeRJunctionAmbient\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.DiodeRJunctionAmbientColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DiodeRJunctionCase {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.DiodeRJunctionCaseColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DiodeRJunctionCase\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.DiodeRJunctionCaseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DiodePowerDissipationMax {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.DiodePowerDissipationMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DiodePowerDissipationMax\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.DiodePowerDissipationMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal DiodeJunctionCapacitance {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.DiodeJunctionCapacitanceColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DiodeJunctionCapacitance\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.DiodeJunctionCapacitanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MountTypeName {
                get {
                    try {
                        return ((string)(this[this.tableDiodeView.MountTypeNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MountTypeName\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.MountTypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte MountTypeID {
                get {
                    try {
                        return ((byte)(this[this.tableDiodeView.MountTypeIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MountTypeID\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.MountTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PackageName {
                get {
                    try {
                        return ((string)(this[this.tableDiodeView.PackageNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackageName\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.PackageNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte RegionID {
                get {
                    try {
                        return ((byte)(this[this.tableDiodeView.RegionIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RegionID\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.RegionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RegionName {
                get {
                    try {
                        return ((string)(this[this.tableDiodeView.RegionNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RegionName\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.RegionNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TypeName {
                get {
                    try {
                        return ((string)(this[this.tableDiodeView.TypeNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TypeName\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.TypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Area {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.AreaColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Area\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.AreaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Height {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.HeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Height\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.HeightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Length {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.LengthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Length\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.LengthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Width {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.WidthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Width\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.WidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal TypicalWorstCaseLoss {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.TypicalWorstCaseLossColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TypicalWorstCaseLoss\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.TypicalWorstCaseLossColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte PinCount {
                get {
                    try {
                        return ((byte)(this[this.tableDiodeView.PinCountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PinCount\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.PinCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Cost1K {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.Cost1KColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Cost1K\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.Cost1KColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Cost1M {
                get {
                    try {
                        return ((decimal)(this[this.tableDiodeView.Cost1MColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Cost1M\' in table \'DiodeView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDiodeView.Cost1MColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsManufacturerNameNull() {
                return this.IsNull(this.tableDiodeView.ManufacturerNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementPartNumberNull() {
                return this.IsNull(this.tableDiodeView.ElementPartNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementManufacturerIDNull() {
                return this.IsNull(this.tableDiodeView.ElementManufacturerIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementSimpleDescriptionNull() {
                return this.IsNull(this.tableDiodeView.ElementSimpleDescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementNotRecommendForNewDesignNull() {
                return this.IsNull(this.tableDiodeView.ElementNotRecommendForNewDesignColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementTypeNull() {
                return this.IsNull(this.tableDiodeView.ElementTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementValueNull() {
                return this.IsNull(this.tableDiodeView.ElementValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementPackageIDNull() {
                return this.IsNull(this.tableDiodeView.ElementPackageIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiodeTypeIDNull() {
                return this.IsNull(this.tableDiodeView.DiodeTypeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiodeNumChannelsNull() {
                return this.IsNull(this.tableDiodeView.DiodeNumChannelsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiodeVoltageForward0Null() {
                return this.IsNull(this.tableDiodeView.DiodeVoltageForward0Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiodeVoltageForwardNull() {
                return this.IsNull(this.tableDiodeView.DiodeVoltageForwardColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiodeCurrentForwardNull() {
                return this.IsNull(this.tableDiodeView.DiodeCurrentForwardColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiodeLeakageCurrentNull() {
                return this.IsNull(this.tableDiodeView.DiodeLeakageCurrentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiodeBreakdownVoltageNull() {
                return this.IsNull(this.tableDiodeView.DiodeBreakdownVoltageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiodeTimeSwitchingNull() {
                return this.IsNull(this.tableDiodeView.DiodeTimeSwitchingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiodeReverseRecoveryChargeNull() {
                return this.IsNull(this.tableDiodeView.DiodeReverseRecoveryChargeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiodeRJunctionAmbientNull() {
                return this.IsNull(this.tableDiodeView.DiodeRJunctionAmbientColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiodeRJunctionCaseNull() {
                return this.IsNull(this.tableDiodeView.DiodeRJunctionCaseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiodePowerDissipationMaxNull() {
                return this.IsNull(this.tableDiodeView.DiodePowerDissipationMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiodeJunctionCapacitanceNull() {
                return this.IsNull(this.tableDiodeView.DiodeJunctionCapacitanceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMountTypeNameNull() {
                return this.IsNull(this.tableDiodeView.MountTypeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMountTypeIDNull() {
                return this.IsNull(this.tableDiodeView.MountTypeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageNameNull() {
                return this.IsNull(this.tableDiodeView.PackageNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegionIDNull() {
                return this.IsNull(this.tableDiodeView.RegionIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegionNameNull() {
                return this.IsNull(this.tableDiodeView.RegionNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypeNameNull() {
                return this.IsNull(this.tableDiodeView.TypeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaNull() {
                return this.IsNull(this.tableDiodeView.AreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHeightNull() {
                return this.IsNull(this.tableDiodeView.HeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLengthNull() {
                return this.IsNull(this.tableDiodeView.LengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWidthNull() {
                return this.IsNull(this.tableDiodeView.WidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypicalWorstCaseLossNull() {
                return this.IsNull(this.tableDiodeView.TypicalWorstCaseLossColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPinCountNull() {
                return this.IsNull(this.tableDiodeView.PinCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCost1KNull() {
                return this.IsNull(this.tableDiodeView.Cost1KColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCost1MNull() {
                return this.IsNull(this.tableDiodeView.Cost1MColumn);
            }
        }
    }
}
