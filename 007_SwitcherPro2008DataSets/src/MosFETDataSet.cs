namespace SwitcherPro2008.DataSets {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Collections;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data. MosFETView: one row per MOSFET of the parts library.
    ///</summary>
    [Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [XmlRootAttribute("MosFETDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class MosFETDataSet : DataSet {
        
        private MosFETViewDataTable tableMosFETView;
        
        private System.Data.SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MosFETDataSet() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected MosFETDataSet(SerializationInfo info, StreamingContext context) : 
                base(info, context, false) {
            this.InitVars(false);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MosFETViewDataTable MosFETView {
            get {
                return this.tableMosFETView;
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
            MosFETDataSet cln = ((MosFETDataSet)(base.Clone()));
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
            this.tableMosFETView = ((MosFETViewDataTable)(base.Tables["MosFETView"]));
            if ((initTable == true)) {
                if ((this.tableMosFETView != null)) {
                    this.tableMosFETView.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "MosFETDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/MosFETDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableMosFETView = new MosFETViewDataTable();
            base.Tables.Add(this.tableMosFETView);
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
        public class MosFETViewDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnGUID;
            
            private DataColumn columnElementManufacturerID;
            
            private DataColumn columnElementPartNumber;
            
            private DataColumn columnElementSimpleDescription;
            
            private DataColumn columnElementNotRecommendForNewDesign;
            
            private DataColumn columnElementType;
            
            private DataColumn columnElementValue;
            
            private DataColumn columnElementPackageID;
            
            private DataColumn columnMosFETIsNType;
            
            private DataColumn columnMosFETNumChannels;
            
            private DataColumn columnMosFETBreakDownVoltage;
            
            private DataColumn columnMosFETForwardCurrentRating;
            
            private DataColumn columnMosFETRDSon2_5;
            
            private DataColumn columnMosFETRDson4_5;
            
            private DataColumn columnMosFETRDson10;
            
            private DataColumn columnMosFETRJunctionAmbient;
            
            private DataColumn columnMosFETRJunctionCase;
            
            private DataColumn columnMosFETPowerDissipationMax;
            
            private DataColumn columnMosFETGateCharge;
            
            private DataColumn columnMosFETGateDrainCharge;
            
            private DataColumn columnMosFETGateSourceCharge;
            
            private DataColumn columnMosFETSwitchCharge;
            
            private DataColumn columnMosFETThresholdVoltage;
            
            private DataColumn columnMosFETGateResistance;
            
            private DataColumn columnMosFETCapacitanceOutput;
            
            private DataColumn columnMosFETReverseRecoveryCharge;
            
            private DataColumn columnMosFETForwardTransconductance;
            
            private DataColumn columnMosFETFallTime;
            
            private DataColumn columnMosFETDeadTime;
            
            private DataColumn columnMosFET125to25Ratio;
            
            private DataColumn columnManufacturerName;
            
            private DataColumn columnPackageName;
            
            private DataColumn columnMountTypeID;
            
            private DataColumn columnMountTypeName;
            
            private DataColumn columnRegionID;
            
            private DataColumn columnRegionName;
            
            private DataColumn columnArea;
            
            private DataColumn columnHeight;
            
            private DataColumn columnLength;
            
            private DataColumn columnWidth;
            
            private DataColumn columnTypicalWorstCaseLoss;
            
            private DataColumn columnPinCount;
            
            private DataColumn columnCost1K;
            
            private DataColumn columnCost1M;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MosFETViewDataTable() {
                this.TableName = "MosFETView";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MosFETViewDataTable(DataTable table) {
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
            protected MosFETViewDataTable(SerializationInfo info, StreamingContext context) : 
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
            public DataColumn MosFETIsNTypeColumn {
                get {
                    return this.columnMosFETIsNType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETNumChannelsColumn {
                get {
                    return this.columnMosFETNumChannels;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETBreakDownVoltageColumn {
                get {
                    return this.columnMosFETBreakDownVoltage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETForwardCurrentRatingColumn {
                get {
                    return this.columnMosFETForwardCurrentRating;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETRDSon2_5Column {
                get {
                    return this.columnMosFETRDSon2_5;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETRDson4_5Column {
                get {
                    return this.columnMosFETRDson4_5;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETRDson10Column {
                get {
                    return this.columnMosFETRDson10;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETRJunctionAmbientColumn {
                get {
                    return this.columnMosFETRJunctionAmbient;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETRJunctionCaseColumn {
                get {
                    return this.columnMosFETRJunctionCase;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETPowerDissipationMaxColumn {
                get {
                    return this.columnMosFETPowerDissipationMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETGateChargeColumn {
                get {
                    return this.columnMosFETGateCharge;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETGateDrainChargeColumn {
                get {
                    return this.columnMosFETGateDrainCharge;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETGateSourceChargeColumn {
                get {
                    return this.columnMosFETGateSourceCharge;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETSwitchChargeColumn {
                get {
                    return this.columnMosFETSwitchCharge;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETThresholdVoltageColumn {
                get {
                    return this.columnMosFETThresholdVoltage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETGateResistanceColumn {
                get {
                    return this.columnMosFETGateResistance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETCapacitanceOutputColumn {
                get {
                    return this.columnMosFETCapacitanceOutput;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETReverseRecoveryChargeColumn {
                get {
                    return this.columnMosFETReverseRecoveryCharge;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETForwardTransconductanceColumn {
                get {
                    return this.columnMosFETForwardTransconductance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETFallTimeColumn {
                get {
                    return this.columnMosFETFallTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFETDeadTimeColumn {
                get {
                    return this.columnMosFETDeadTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MosFET125to25RatioColumn {
                get {
                    return this.columnMosFET125to25Ratio;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ManufacturerNameColumn {
                get {
                    return this.columnManufacturerName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PackageNameColumn {
                get {
                    return this.columnPackageName;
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
            public MosFETViewRow this[int index] {
                get {
                    return ((MosFETViewRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddMosFETViewRow(MosFETViewRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                MosFETViewDataTable cln = ((MosFETViewDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new MosFETViewDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnGUID = base.Columns["GUID"];
                this.columnElementManufacturerID = base.Columns["ElementManufacturerID"];
                this.columnElementPartNumber = base.Columns["ElementPartNumber"];
                this.columnElementSimpleDescription = base.Columns["ElementSimpleDescription"];
                this.columnElementNotRecommendForNewDesign = base.Columns["ElementNotRecommendForNewDesign"];
                this.columnElementType = base.Columns["ElementType"];
                this.columnElementValue = base.Columns["ElementValue"];
                this.columnElementPackageID = base.Columns["ElementPackageID"];
                this.columnMosFETIsNType = base.Columns["MosFETIsNType"];
                this.columnMosFETNumChannels = base.Columns["MosFETNumChannels"];
                this.columnMosFETBreakDownVoltage = base.Columns["MosFETBreakDownVoltage"];
                this.columnMosFETForwardCurrentRating = base.Columns["MosFETForwardCurrentRating"];
                this.columnMosFETRDSon2_5 = base.Columns["MosFETRDSon2_5"];
                this.columnMosFETRDson4_5 = base.Columns["MosFETRDson4_5"];
                this.columnMosFETRDson10 = base.Columns["MosFETRDson10"];
                this.columnMosFETRJunctionAmbient = base.Columns["MosFETRJunctionAmbient"];
                this.columnMosFETRJunctionCase = base.Columns["MosFETRJunctionCase"];
                this.columnMosFETPowerDissipationMax = base.Columns["MosFETPowerDissipationMax"];
                this.columnMosFETGateCharge = base.Columns["MosFETGateCharge"];
                this.columnMosFETGateDrainCharge = base.Columns["MosFETGateDrainCharge"];
                this.columnMosFETGateSourceCharge = base.Columns["MosFETGateSourceCharge"];
                this.columnMosFETSwitchCharge = base.Columns["MosFETSwitchCharge"];
                this.columnMosFETThresholdVoltage = base.Columns["MosFETThresholdVoltage"];
                this.columnMosFETGateResistance = base.Columns["MosFETGateResistance"];
                this.columnMosFETCapacitanceOutput = base.Columns["MosFETCapacitanceOutput"];
                this.columnMosFETReverseRecoveryCharge = base.Columns["MosFETReverseRecoveryCharge"];
                this.columnMosFETForwardTransconductance = base.Columns["MosFETForwardTransconductance"];
                this.columnMosFETFallTime = base.Columns["MosFETFallTime"];
                this.columnMosFETDeadTime = base.Columns["MosFETDeadTime"];
                this.columnMosFET125to25Ratio = base.Columns["MosFET125to25Ratio"];
                this.columnManufacturerName = base.Columns["ManufacturerName"];
                this.columnPackageName = base.Columns["PackageName"];
                this.columnMountTypeID = base.Columns["MountTypeID"];
                this.columnMountTypeName = base.Columns["MountTypeName"];
                this.columnRegionID = base.Columns["RegionID"];
                this.columnRegionName = base.Columns["RegionName"];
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
                this.columnElementManufacturerID = new DataColumn("ElementManufacturerID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementManufacturerID);
                this.columnElementPartNumber = new DataColumn("ElementPartNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementPartNumber);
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
                this.columnMosFETIsNType = new DataColumn("MosFETIsNType", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETIsNType);
                this.columnMosFETNumChannels = new DataColumn("MosFETNumChannels", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETNumChannels);
                this.columnMosFETBreakDownVoltage = new DataColumn("MosFETBreakDownVoltage", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETBreakDownVoltage);
                this.columnMosFETForwardCurrentRating = new DataColumn("MosFETForwardCurrentRating", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETForwardCurrentRating);
                this.columnMosFETRDSon2_5 = new DataColumn("MosFETRDSon2_5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETRDSon2_5);
                this.columnMosFETRDson4_5 = new DataColumn("MosFETRDson4_5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETRDson4_5);
                this.columnMosFETRDson10 = new DataColumn("MosFETRDson10", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETRDson10);
                this.columnMosFETRJunctionAmbient = new DataColumn("MosFETRJunctionAmbient", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETRJunctionAmbient);
                this.columnMosFETRJunctionCase = new DataColumn("MosFETRJunctionCase", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETRJunctionCase);
                this.columnMosFETPowerDissipationMax = new DataColumn("MosFETPowerDissipationMax", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETPowerDissipationMax);
                this.columnMosFETGateCharge = new DataColumn("MosFETGateCharge", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETGateCharge);
                this.columnMosFETGateDrainCharge = new DataColumn("MosFETGateDrainCharge", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETGateDrainCharge);
                this.columnMosFETGateSourceCharge = new DataColumn("MosFETGateSourceCharge", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETGateSourceCharge);
                this.columnMosFETSwitchCharge = new DataColumn("MosFETSwitchCharge", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETSwitchCharge);
                this.columnMosFETThresholdVoltage = new DataColumn("MosFETThresholdVoltage", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETThresholdVoltage);
                this.columnMosFETGateResistance = new DataColumn("MosFETGateResistance", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETGateResistance);
                this.columnMosFETCapacitanceOutput = new DataColumn("MosFETCapacitanceOutput", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETCapacitanceOutput);
                this.columnMosFETReverseRecoveryCharge = new DataColumn("MosFETReverseRecoveryCharge", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETReverseRecoveryCharge);
                this.columnMosFETForwardTransconductance = new DataColumn("MosFETForwardTransconductance", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETForwardTransconductance);
                this.columnMosFETFallTime = new DataColumn("MosFETFallTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETFallTime);
                this.columnMosFETDeadTime = new DataColumn("MosFETDeadTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFETDeadTime);
                this.columnMosFET125to25Ratio = new DataColumn("MosFET125to25Ratio", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMosFET125to25Ratio);
                this.columnManufacturerName = new DataColumn("ManufacturerName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnManufacturerName);
                this.columnPackageName = new DataColumn("PackageName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageName);
                this.columnMountTypeID = new DataColumn("MountTypeID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMountTypeID);
                this.columnMountTypeName = new DataColumn("MountTypeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMountTypeName);
                this.columnRegionID = new DataColumn("RegionID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegionID);
                this.columnRegionName = new DataColumn("RegionName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegionName);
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
            public MosFETViewRow NewMosFETViewRow() {
                return ((MosFETViewRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new MosFETViewRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(MosFETViewRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class MosFETViewRow : DataRow {
            
            private MosFETViewDataTable tableMosFETView;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MosFETViewRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableMosFETView = ((MosFETViewDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid GUID {
                get {
                    return ((System.Guid)(this[this.tableMosFETView.GUIDColumn]));
                }
                set {
                    this[this.tableMosFETView.GUIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ElementManufacturerID {
                get {
                    try {
                        return ((int)(this[this.tableMosFETView.ElementManufacturerIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementManufacturerID\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.ElementManufacturerIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementPartNumber {
                get {
                    try {
                        return ((string)(this[this.tableMosFETView.ElementPartNumberColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementPartNumber\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.ElementPartNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementSimpleDescription {
                get {
                    try {
                        return ((string)(this[this.tableMosFETView.ElementSimpleDescriptionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementSimpleDescription\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.ElementSimpleDescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ElementNotRecommendForNewDesign {
                get {
                    try {
                        return ((bool)(this[this.tableMosFETView.ElementNotRecommendForNewDesignColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementNotRecommendForNewDesign\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.ElementNotRecommendForNewDesignColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte ElementType {
                get {
                    try {
                        return ((byte)(this[this.tableMosFETView.ElementTypeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementType\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.ElementTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ElementValue {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.ElementValueColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementValue\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.ElementValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ElementPackageID {
                get {
                    try {
                        return ((int)(this[this.tableMosFETView.ElementPackageIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementPackageID\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.ElementPackageIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MosFETIsNType {
                get {
                    try {
                        return ((bool)(this[this.tableMosFETView.MosFETIsNTypeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETIsNType\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETIsNTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte MosFETNumChannels {
                get {
                    try {
                        return ((byte)(this[this.tableMosFETView.MosFETNumChannelsColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETNumChannels\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETNumChannelsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MosFETBreakDownVoltage {
                get {
                    try {
                        return ((int)(this[this.tableMosFETView.MosFETBreakDownVoltageColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETBreakDownVoltage\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETBreakDownVoltageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETForwardCurrentRating {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETForwardCurrentRatingColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETForwardCurrentRating\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETForwardCurrentRatingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETRDSon2_5 {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETRDSon2_5Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETRDSon2_5\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETRDSon2_5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETRDson4_5 {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETRDson4_5Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETRDson4_5\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETRDson4_5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETRDson10 {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETRDson10Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETRDson10\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETRDson10Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETRJunctionAmbient {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETRJunctionAmbientColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETRJunctionAmbient\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETRJunctionAmbientColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETRJunctionCase {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETRJunctionCaseColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETRJunctionCase\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETRJunctionCaseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETPowerDissipationMax {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETPowerDissipationMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETPowerDissipationMax\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETPowerDissipationMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETGateCharge {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETGateChargeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETGateCharge\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETGateChargeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETGateDrainCharge {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETGateDrainChargeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETGateDrainCharge\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETGateDrainChargeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETGateSourceCharge {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETGateSourceChargeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETGateSourceCharge\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETGateSourceChargeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETSwitchCharge {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETSwitchChargeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETSwitchCharge\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETSwitchChargeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETThresholdVoltage {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETThresholdVoltageColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETThresholdVoltage\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETThresholdVoltageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETGateResistance {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETGateResistanceColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETGateResistance\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETGateResistanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETCapacitanceOutput {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETCapacitanceOutputColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETCapacitanceOutput\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETCapacitanceOutputColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETReverseRecoveryCharge {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETReverseRecoveryChargeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETReverseRecoveryCharge\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETReverseRecoveryChargeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFETForwardTransconductance {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFETForwardTransconductanceColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETForwardTransconductance\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETForwardTransconductanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MosFETFallTime {
                get {
                    try {
                        return ((int)(this[this.tableMosFETView.MosFETFallTimeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETFallTime\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETFallTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MosFETDeadTime {
                get {
                    try {
                        return ((int)(this[this.tableMosFETView.MosFETDeadTimeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFETDeadTime\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFETDeadTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MosFET125to25Ratio {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.MosFET125to25RatioColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MosFET125to25Ratio\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MosFET125to25RatioColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ManufacturerName {
                get {
                    try {
                        return ((string)(this[this.tableMosFETView.ManufacturerNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ManufacturerName\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.ManufacturerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PackageName {
                get {
                    try {
                        return ((string)(this[this.tableMosFETView.PackageNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackageName\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.PackageNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte MountTypeID {
                get {
                    try {
                        return ((byte)(this[this.tableMosFETView.MountTypeIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MountTypeID\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MountTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MountTypeName {
                get {
                    try {
                        return ((string)(this[this.tableMosFETView.MountTypeNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MountTypeName\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.MountTypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte RegionID {
                get {
                    try {
                        return ((byte)(this[this.tableMosFETView.RegionIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RegionID\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.RegionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RegionName {
                get {
                    try {
                        return ((string)(this[this.tableMosFETView.RegionNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RegionName\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.RegionNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Area {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.AreaColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Area\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.AreaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Height {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.HeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Height\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.HeightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Length {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.LengthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Length\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.LengthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Width {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.WidthColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Width\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.WidthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal TypicalWorstCaseLoss {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.TypicalWorstCaseLossColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TypicalWorstCaseLoss\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.TypicalWorstCaseLossColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte PinCount {
                get {
                    try {
                        return ((byte)(this[this.tableMosFETView.PinCountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PinCount\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.PinCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Cost1K {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.Cost1KColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Cost1K\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.Cost1KColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Cost1M {
                get {
                    try {
                        return ((decimal)(this[this.tableMosFETView.Cost1MColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Cost1M\' in table \'MosFETView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMosFETView.Cost1MColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementManufacturerIDNull() {
                return this.IsNull(this.tableMosFETView.ElementManufacturerIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementPartNumberNull() {
                return this.IsNull(this.tableMosFETView.ElementPartNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementSimpleDescriptionNull() {
                return this.IsNull(this.tableMosFETView.ElementSimpleDescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementNotRecommendForNewDesignNull() {
                return this.IsNull(this.tableMosFETView.ElementNotRecommendForNewDesignColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementTypeNull() {
                return this.IsNull(this.tableMosFETView.ElementTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementValueNull() {
                return this.IsNull(this.tableMosFETView.ElementValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementPackageIDNull() {
                return this.IsNull(this.tableMosFETView.ElementPackageIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETIsNTypeNull() {
                return this.IsNull(this.tableMosFETView.MosFETIsNTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETNumChannelsNull() {
                return this.IsNull(this.tableMosFETView.MosFETNumChannelsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETBreakDownVoltageNull() {
                return this.IsNull(this.tableMosFETView.MosFETBreakDownVoltageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETForwardCurrentRatingNull() {
                return this.IsNull(this.tableMosFETView.MosFETForwardCurrentRatingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETRDSon2_5Null() {
                return this.IsNull(this.tableMosFETView.MosFETRDSon2_5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETRDson4_5Null() {
                return this.IsNull(this.tableMosFETView.MosFETRDson4_5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETRDson10Null() {
                return this.IsNull(this.tableMosFETView.MosFETRDson10Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETRJunctionAmbientNull() {
                return this.IsNull(this.tableMosFETView.MosFETRJunctionAmbientColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETRJunctionCaseNull() {
                return this.IsNull(this.tableMosFETView.MosFETRJunctionCaseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETPowerDissipationMaxNull() {
                return this.IsNull(this.tableMosFETView.MosFETPowerDissipationMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETGateChargeNull() {
                return this.IsNull(this.tableMosFETView.MosFETGateChargeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETGateDrainChargeNull() {
                return this.IsNull(this.tableMosFETView.MosFETGateDrainChargeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETGateSourceChargeNull() {
                return this.IsNull(this.tableMosFETView.MosFETGateSourceChargeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETSwitchChargeNull() {
                return this.IsNull(this.tableMosFETView.MosFETSwitchChargeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETThresholdVoltageNull() {
                return this.IsNull(this.tableMosFETView.MosFETThresholdVoltageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETGateResistanceNull() {
                return this.IsNull(this.tableMosFETView.MosFETGateResistanceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETCapacitanceOutputNull() {
                return this.IsNull(this.tableMosFETView.MosFETCapacitanceOutputColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETReverseRecoveryChargeNull() {
                return this.IsNull(this.tableMosFETView.MosFETReverseRecoveryChargeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETForwardTransconductanceNull() {
                return this.IsNull(this.tableMosFETView.MosFETForwardTransconductanceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETFallTimeNull() {
                return this.IsNull(this.tableMosFETView.MosFETFallTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFETDeadTimeNull() {
                return this.IsNull(this.tableMosFETView.MosFETDeadTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMosFET125to25RatioNull() {
                return this.IsNull(this.tableMosFETView.MosFET125to25RatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsManufacturerNameNull() {
                return this.IsNull(this.tableMosFETView.ManufacturerNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageNameNull() {
                return this.IsNull(this.tableMosFETView.PackageNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMountTypeIDNull() {
                return this.IsNull(this.tableMosFETView.MountTypeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMountTypeNameNull() {
                return this.IsNull(this.tableMosFETView.MountTypeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegionIDNull() {
                return this.IsNull(this.tableMosFETView.RegionIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegionNameNull() {
                return this.IsNull(this.tableMosFETView.RegionNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaNull() {
                return this.IsNull(this.tableMosFETView.AreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHeightNull() {
                return this.IsNull(this.tableMosFETView.HeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLengthNull() {
                return this.IsNull(this.tableMosFETView.LengthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWidthNull() {
                return this.IsNull(this.tableMosFETView.WidthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypicalWorstCaseLossNull() {
                return this.IsNull(this.tableMosFETView.TypicalWorstCaseLossColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPinCountNull() {
                return this.IsNull(this.tableMosFETView.PinCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCost1KNull() {
                return this.IsNull(this.tableMosFETView.Cost1KColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCost1MNull() {
                return this.IsNull(this.tableMosFETView.Cost1MColumn);
            }
        }
    }
}
