namespace SwitcherPro2008.DataSets.Core {
    using System;
    using System.Data;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Collections;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data. ControllerView: one row per controller; its columns are those of the parts library's ControllerView, name for name.
    ///</summary>
    [Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [XmlRootAttribute("ControllerDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class ControllerDataSet : DataSet {
        
        private ControllerViewDataTable tableControllerView;
        
        private System.Data.SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ControllerDataSet() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected ControllerDataSet(SerializationInfo info, StreamingContext context) : 
                base(info, context, false) {
            this.InitVars(false);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ControllerViewDataTable ControllerView {
            get {
                return this.tableControllerView;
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
            ControllerDataSet cln = ((ControllerDataSet)(base.Clone()));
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
            this.tableControllerView = ((ControllerViewDataTable)(base.Tables["ControllerView"]));
            if ((initTable == true)) {
                if ((this.tableControllerView != null)) {
                    this.tableControllerView.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "ControllerDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/ControllerDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableControllerView = new ControllerViewDataTable();
            base.Tables.Add(this.tableControllerView);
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
        public class ControllerViewDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnElementGUID;
            
            private DataColumn columnElementID;
            
            private DataColumn columnElementPartNumber;
            
            private DataColumn columnElementSimpleDescription;
            
            private DataColumn columnNumberOfOutputs;
            
            private DataColumn columnVoutMax;
            
            private DataColumn columnVoutMin;
            
            private DataColumn columnIoutMax;
            
            private DataColumn columnIoutMin;
            
            private DataColumn columnVinMin;
            
            private DataColumn columnVinMax;
            
            private DataColumn columnVref;
            
            private DataColumn columnDefaultSwitchingFreq;
            
            private DataColumn columnMinSwitchingFreq;
            
            private DataColumn columnMaxSwitchingFreq;
            
            private DataColumn columnControllerApplicationTypeName;
            
            private DataColumn columnSupportExternalSoftStart;
            
            private DataColumn columnSupportInternalSoftStart;
            
            private DataColumn columnInternalSoftStartTimeMin;
            
            private DataColumn columnInternalSoftStartTimeMax;
            
            private DataColumn columnExternalSoftStartTimeMax;
            
            private DataColumn columnExternalSoftStartTimeMin;
            
            private DataColumn columnSupportSynchronous;
            
            private DataColumn columnSupportNonSynchronous;
            
            private DataColumn columnSupportInternalUVLO;
            
            private DataColumn columnSupportExternalUVLO;
            
            private DataColumn columnMinGainMargin;
            
            private DataColumn columnMaxGainMargin;
            
            private DataColumn columnMinPhaseMargin;
            
            private DataColumn columnMaxPhaseMargin;
            
            private DataColumn columnMinCrossOverFreq;
            
            private DataColumn columnMaxCrossOverFreq;
            
            private DataColumn columnMaxOutRippleVoltage;
            
            private DataColumn columnMinOutRippleVoltage;
            
            private DataColumn columnMaxInRippleVoltage;
            
            private DataColumn columnMinInRippleVoltage;
            
            private DataColumn columnPackageName;
            
            private DataColumn columnPackageArea;
            
            private DataColumn columnPackageHeight;
            
            private DataColumn columnPackagePinCount;
            
            private DataColumn columnControllerFamilyTypeName;
            
            private DataColumn columnControllerControlMethodTypeName;
            
            private DataColumn columnVrefTolerance;
            
            private DataColumn columnFamilyTypeID;
            
            private DataColumn columnCurrentDirection;
            
            private DataColumn columnControlMethodTypeID;
            
            private DataColumn columnFreqTol;
            
            private DataColumn columnInternalHighSideMosFET;
            
            private DataColumn columnInternalLowSideMosFET;
            
            private DataColumn columnTopologyID;
            
            private DataColumn columnName;
            
            private DataColumn columnMinimumOutputCapacitance;
            
            private DataColumn columnMaximumOutputCapacitance;
            
            private DataColumn columnMinimumInputCapacitance;
            
            private DataColumn columnMaximumInputCapacitance;
            
            private DataColumn columnMinimumInductance;
            
            private DataColumn columnMaximumInductance;
            
            private DataColumn columnMaximumLCFrequency;
            
            private DataColumn columnMinimumLCFrequency;
            
            private DataColumn columnMaximumDutyCycle;
            
            private DataColumn columnMinimumDutyCycle;
            
            private DataColumn columnSoftStartChargeCurrentMin;
            
            private DataColumn columnSoftStartChargeCurrentMax;
            
            private DataColumn columnSoftStartChargeCurrentNominal;
            
            private DataColumn columnErrorAmplifierTypeID;
            
            private DataColumn columnInternalBoostRegulator;
            
            private DataColumn columnInternalBoostRegulatorVoltage;
            
            private DataColumn columnInternalBoostDropOutVoltage;
            
            private DataColumn columnOscillatorVoltageRampMin;
            
            private DataColumn columnOscillatorVoltageRampMax;
            
            private DataColumn columnOscillatorPulseWidthDelay;
            
            private DataColumn columnBiasVoltage;
            
            private DataColumn columnErrorAmpGainBandwidthFrequency;
            
            private DataColumn columnErrorAmpOpenLoopGain;
            
            private DataColumn columnBiasCurrent;
            
            private DataColumn columnAmplifierTypeName;
            
            private DataColumn columnArea;
            
            private DataColumn columnHeight;
            
            private DataColumn columnTypicalWorstCaseLoss;
            
            private DataColumn columnCost1K;
            
            private DataColumn columnCost1M;
            
            private DataColumn columnTemperatureAmbMin;
            
            private DataColumn columnTemperatureAmbMax;
            
            private DataColumn columnLineRegulation;
            
            private DataColumn columnLoadRegulation;
            
            private DataColumn columnMinimumControllableOnTime;
            
            private DataColumn columnInternalUVLOMinStart;
            
            private DataColumn columnInternalUVLONomStart;
            
            private DataColumn columnInternalUVLOMaxStart;
            
            private DataColumn columnInternalUVLOMinStop;
            
            private DataColumn columnInternalUVLONomStop;
            
            private DataColumn columnInternalUVLOMaxStop;
            
            private DataColumn columnExternalUVLOMinStart;
            
            private DataColumn columnExternalUVLONomStart;
            
            private DataColumn columnExternalUVLOMaxStart;
            
            private DataColumn columnExternalUVLOMinStop;
            
            private DataColumn columnExternalUVLONomStop;
            
            private DataColumn columnExternalUVLOMaxStop;
            
            private DataColumn columnCurrentLimitThresholdMin;
            
            private DataColumn columnCurrentLimitThresholdNom;
            
            private DataColumn columnCurrentLimitThresholdMax;
            
            private DataColumn columnElementNotRecommendForNewDesign;
            
            private DataColumn columnNumberOfPhases;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControllerViewDataTable() {
                this.TableName = "ControllerView";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ControllerViewDataTable(DataTable table) {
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
            protected ControllerViewDataTable(SerializationInfo info, StreamingContext context) : 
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
            public DataColumn ElementIDColumn {
                get {
                    return this.columnElementID;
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
            public DataColumn VoutMaxColumn {
                get {
                    return this.columnVoutMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn VoutMinColumn {
                get {
                    return this.columnVoutMin;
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
            public DataColumn VrefColumn {
                get {
                    return this.columnVref;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DefaultSwitchingFreqColumn {
                get {
                    return this.columnDefaultSwitchingFreq;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MinSwitchingFreqColumn {
                get {
                    return this.columnMinSwitchingFreq;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MaxSwitchingFreqColumn {
                get {
                    return this.columnMaxSwitchingFreq;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ControllerApplicationTypeNameColumn {
                get {
                    return this.columnControllerApplicationTypeName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SupportExternalSoftStartColumn {
                get {
                    return this.columnSupportExternalSoftStart;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SupportInternalSoftStartColumn {
                get {
                    return this.columnSupportInternalSoftStart;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalSoftStartTimeMinColumn {
                get {
                    return this.columnInternalSoftStartTimeMin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalSoftStartTimeMaxColumn {
                get {
                    return this.columnInternalSoftStartTimeMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ExternalSoftStartTimeMaxColumn {
                get {
                    return this.columnExternalSoftStartTimeMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ExternalSoftStartTimeMinColumn {
                get {
                    return this.columnExternalSoftStartTimeMin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SupportSynchronousColumn {
                get {
                    return this.columnSupportSynchronous;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SupportNonSynchronousColumn {
                get {
                    return this.columnSupportNonSynchronous;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SupportInternalUVLOColumn {
                get {
                    return this.columnSupportInternalUVLO;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SupportExternalUVLOColumn {
                get {
                    return this.columnSupportExternalUVLO;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MinGainMarginColumn {
                get {
                    return this.columnMinGainMargin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MaxGainMarginColumn {
                get {
                    return this.columnMaxGainMargin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MinPhaseMarginColumn {
                get {
                    return this.columnMinPhaseMargin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MaxPhaseMarginColumn {
                get {
                    return this.columnMaxPhaseMargin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MinCrossOverFreqColumn {
                get {
                    return this.columnMinCrossOverFreq;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MaxCrossOverFreqColumn {
                get {
                    return this.columnMaxCrossOverFreq;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MaxOutRippleVoltageColumn {
                get {
                    return this.columnMaxOutRippleVoltage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MinOutRippleVoltageColumn {
                get {
                    return this.columnMinOutRippleVoltage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MaxInRippleVoltageColumn {
                get {
                    return this.columnMaxInRippleVoltage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MinInRippleVoltageColumn {
                get {
                    return this.columnMinInRippleVoltage;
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
            public DataColumn PackagePinCountColumn {
                get {
                    return this.columnPackagePinCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ControllerFamilyTypeNameColumn {
                get {
                    return this.columnControllerFamilyTypeName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ControllerControlMethodTypeNameColumn {
                get {
                    return this.columnControllerControlMethodTypeName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn VrefToleranceColumn {
                get {
                    return this.columnVrefTolerance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FamilyTypeIDColumn {
                get {
                    return this.columnFamilyTypeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CurrentDirectionColumn {
                get {
                    return this.columnCurrentDirection;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ControlMethodTypeIDColumn {
                get {
                    return this.columnControlMethodTypeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FreqTolColumn {
                get {
                    return this.columnFreqTol;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalHighSideMosFETColumn {
                get {
                    return this.columnInternalHighSideMosFET;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalLowSideMosFETColumn {
                get {
                    return this.columnInternalLowSideMosFET;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TopologyIDColumn {
                get {
                    return this.columnTopologyID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MinimumOutputCapacitanceColumn {
                get {
                    return this.columnMinimumOutputCapacitance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MaximumOutputCapacitanceColumn {
                get {
                    return this.columnMaximumOutputCapacitance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MinimumInputCapacitanceColumn {
                get {
                    return this.columnMinimumInputCapacitance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MaximumInputCapacitanceColumn {
                get {
                    return this.columnMaximumInputCapacitance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MinimumInductanceColumn {
                get {
                    return this.columnMinimumInductance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MaximumInductanceColumn {
                get {
                    return this.columnMaximumInductance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MaximumLCFrequencyColumn {
                get {
                    return this.columnMaximumLCFrequency;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MinimumLCFrequencyColumn {
                get {
                    return this.columnMinimumLCFrequency;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MaximumDutyCycleColumn {
                get {
                    return this.columnMaximumDutyCycle;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MinimumDutyCycleColumn {
                get {
                    return this.columnMinimumDutyCycle;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SoftStartChargeCurrentMinColumn {
                get {
                    return this.columnSoftStartChargeCurrentMin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SoftStartChargeCurrentMaxColumn {
                get {
                    return this.columnSoftStartChargeCurrentMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SoftStartChargeCurrentNominalColumn {
                get {
                    return this.columnSoftStartChargeCurrentNominal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ErrorAmplifierTypeIDColumn {
                get {
                    return this.columnErrorAmplifierTypeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalBoostRegulatorColumn {
                get {
                    return this.columnInternalBoostRegulator;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalBoostRegulatorVoltageColumn {
                get {
                    return this.columnInternalBoostRegulatorVoltage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalBoostDropOutVoltageColumn {
                get {
                    return this.columnInternalBoostDropOutVoltage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn OscillatorVoltageRampMinColumn {
                get {
                    return this.columnOscillatorVoltageRampMin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn OscillatorVoltageRampMaxColumn {
                get {
                    return this.columnOscillatorVoltageRampMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn OscillatorPulseWidthDelayColumn {
                get {
                    return this.columnOscillatorPulseWidthDelay;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn BiasVoltageColumn {
                get {
                    return this.columnBiasVoltage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ErrorAmpGainBandwidthFrequencyColumn {
                get {
                    return this.columnErrorAmpGainBandwidthFrequency;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ErrorAmpOpenLoopGainColumn {
                get {
                    return this.columnErrorAmpOpenLoopGain;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn BiasCurrentColumn {
                get {
                    return this.columnBiasCurrent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn AmplifierTypeNameColumn {
                get {
                    return this.columnAmplifierTypeName;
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
            public DataColumn LineRegulationColumn {
                get {
                    return this.columnLineRegulation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LoadRegulationColumn {
                get {
                    return this.columnLoadRegulation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MinimumControllableOnTimeColumn {
                get {
                    return this.columnMinimumControllableOnTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalUVLOMinStartColumn {
                get {
                    return this.columnInternalUVLOMinStart;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalUVLONomStartColumn {
                get {
                    return this.columnInternalUVLONomStart;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalUVLOMaxStartColumn {
                get {
                    return this.columnInternalUVLOMaxStart;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalUVLOMinStopColumn {
                get {
                    return this.columnInternalUVLOMinStop;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalUVLONomStopColumn {
                get {
                    return this.columnInternalUVLONomStop;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn InternalUVLOMaxStopColumn {
                get {
                    return this.columnInternalUVLOMaxStop;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ExternalUVLOMinStartColumn {
                get {
                    return this.columnExternalUVLOMinStart;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ExternalUVLONomStartColumn {
                get {
                    return this.columnExternalUVLONomStart;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ExternalUVLOMaxStartColumn {
                get {
                    return this.columnExternalUVLOMaxStart;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ExternalUVLOMinStopColumn {
                get {
                    return this.columnExternalUVLOMinStop;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ExternalUVLONomStopColumn {
                get {
                    return this.columnExternalUVLONomStop;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ExternalUVLOMaxStopColumn {
                get {
                    return this.columnExternalUVLOMaxStop;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CurrentLimitThresholdMinColumn {
                get {
                    return this.columnCurrentLimitThresholdMin;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CurrentLimitThresholdNomColumn {
                get {
                    return this.columnCurrentLimitThresholdNom;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CurrentLimitThresholdMaxColumn {
                get {
                    return this.columnCurrentLimitThresholdMax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ElementNotRecommendForNewDesignColumn {
                get {
                    return this.columnElementNotRecommendForNewDesign;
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
            public ControllerViewRow this[int index] {
                get {
                    return ((ControllerViewRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddControllerViewRow(ControllerViewRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                ControllerViewDataTable cln = ((ControllerViewDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new ControllerViewDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnElementGUID = base.Columns["ElementGUID"];
                this.columnElementID = base.Columns["ElementID"];
                this.columnElementPartNumber = base.Columns["ElementPartNumber"];
                this.columnElementSimpleDescription = base.Columns["ElementSimpleDescription"];
                this.columnNumberOfOutputs = base.Columns["NumberOfOutputs"];
                this.columnVoutMax = base.Columns["VoutMax"];
                this.columnVoutMin = base.Columns["VoutMin"];
                this.columnIoutMax = base.Columns["IoutMax"];
                this.columnIoutMin = base.Columns["IoutMin"];
                this.columnVinMin = base.Columns["VinMin"];
                this.columnVinMax = base.Columns["VinMax"];
                this.columnVref = base.Columns["Vref"];
                this.columnDefaultSwitchingFreq = base.Columns["DefaultSwitchingFreq"];
                this.columnMinSwitchingFreq = base.Columns["MinSwitchingFreq"];
                this.columnMaxSwitchingFreq = base.Columns["MaxSwitchingFreq"];
                this.columnControllerApplicationTypeName = base.Columns["ControllerApplicationTypeName"];
                this.columnSupportExternalSoftStart = base.Columns["SupportExternalSoftStart"];
                this.columnSupportInternalSoftStart = base.Columns["SupportInternalSoftStart"];
                this.columnInternalSoftStartTimeMin = base.Columns["InternalSoftStartTimeMin"];
                this.columnInternalSoftStartTimeMax = base.Columns["InternalSoftStartTimeMax"];
                this.columnExternalSoftStartTimeMax = base.Columns["ExternalSoftStartTimeMax"];
                this.columnExternalSoftStartTimeMin = base.Columns["ExternalSoftStartTimeMin"];
                this.columnSupportSynchronous = base.Columns["SupportSynchronous"];
                this.columnSupportNonSynchronous = base.Columns["SupportNonSynchronous"];
                this.columnSupportInternalUVLO = base.Columns["SupportInternalUVLO"];
                this.columnSupportExternalUVLO = base.Columns["SupportExternalUVLO"];
                this.columnMinGainMargin = base.Columns["MinGainMargin"];
                this.columnMaxGainMargin = base.Columns["MaxGainMargin"];
                this.columnMinPhaseMargin = base.Columns["MinPhaseMargin"];
                this.columnMaxPhaseMargin = base.Columns["MaxPhaseMargin"];
                this.columnMinCrossOverFreq = base.Columns["MinCrossOverFreq"];
                this.columnMaxCrossOverFreq = base.Columns["MaxCrossOverFreq"];
                this.columnMaxOutRippleVoltage = base.Columns["MaxOutRippleVoltage"];
                this.columnMinOutRippleVoltage = base.Columns["MinOutRippleVoltage"];
                this.columnMaxInRippleVoltage = base.Columns["MaxInRippleVoltage"];
                this.columnMinInRippleVoltage = base.Columns["MinInRippleVoltage"];
                this.columnPackageName = base.Columns["PackageName"];
                this.columnPackageArea = base.Columns["PackageArea"];
                this.columnPackageHeight = base.Columns["PackageHeight"];
                this.columnPackagePinCount = base.Columns["PackagePinCount"];
                this.columnControllerFamilyTypeName = base.Columns["ControllerFamilyTypeName"];
                this.columnControllerControlMethodTypeName = base.Columns["ControllerControlMethodTypeName"];
                this.columnVrefTolerance = base.Columns["VrefTolerance"];
                this.columnFamilyTypeID = base.Columns["FamilyTypeID"];
                this.columnCurrentDirection = base.Columns["CurrentDirection"];
                this.columnControlMethodTypeID = base.Columns["ControlMethodTypeID"];
                this.columnFreqTol = base.Columns["FreqTol"];
                this.columnInternalHighSideMosFET = base.Columns["InternalHighSideMosFET"];
                this.columnInternalLowSideMosFET = base.Columns["InternalLowSideMosFET"];
                this.columnTopologyID = base.Columns["TopologyID"];
                this.columnName = base.Columns["Name"];
                this.columnMinimumOutputCapacitance = base.Columns["MinimumOutputCapacitance"];
                this.columnMaximumOutputCapacitance = base.Columns["MaximumOutputCapacitance"];
                this.columnMinimumInputCapacitance = base.Columns["MinimumInputCapacitance"];
                this.columnMaximumInputCapacitance = base.Columns["MaximumInputCapacitance"];
                this.columnMinimumInductance = base.Columns["MinimumInductance"];
                this.columnMaximumInductance = base.Columns["MaximumInductance"];
                this.columnMaximumLCFrequency = base.Columns["MaximumLCFrequency"];
                this.columnMinimumLCFrequency = base.Columns["MinimumLCFrequency"];
                this.columnMaximumDutyCycle = base.Columns["MaximumDutyCycle"];
                this.columnMinimumDutyCycle = base.Columns["MinimumDutyCycle"];
                this.columnSoftStartChargeCurrentMin = base.Columns["SoftStartChargeCurrentMin"];
                this.columnSoftStartChargeCurrentMax = base.Columns["SoftStartChargeCurrentMax"];
                this.columnSoftStartChargeCurrentNominal = base.Columns["SoftStartChargeCurrentNominal"];
                this.columnErrorAmplifierTypeID = base.Columns["ErrorAmplifierTypeID"];
                this.columnInternalBoostRegulator = base.Columns["InternalBoostRegulator"];
                this.columnInternalBoostRegulatorVoltage = base.Columns["InternalBoostRegulatorVoltage"];
                this.columnInternalBoostDropOutVoltage = base.Columns["InternalBoostDropOutVoltage"];
                this.columnOscillatorVoltageRampMin = base.Columns["OscillatorVoltageRampMin"];
                this.columnOscillatorVoltageRampMax = base.Columns["OscillatorVoltageRampMax"];
                this.columnOscillatorPulseWidthDelay = base.Columns["OscillatorPulseWidthDelay"];
                this.columnBiasVoltage = base.Columns["BiasVoltage"];
                this.columnErrorAmpGainBandwidthFrequency = base.Columns["ErrorAmpGainBandwidthFrequency"];
                this.columnErrorAmpOpenLoopGain = base.Columns["ErrorAmpOpenLoopGain"];
                this.columnBiasCurrent = base.Columns["BiasCurrent"];
                this.columnAmplifierTypeName = base.Columns["AmplifierTypeName"];
                this.columnArea = base.Columns["Area"];
                this.columnHeight = base.Columns["Height"];
                this.columnTypicalWorstCaseLoss = base.Columns["TypicalWorstCaseLoss"];
                this.columnCost1K = base.Columns["Cost1K"];
                this.columnCost1M = base.Columns["Cost1M"];
                this.columnTemperatureAmbMin = base.Columns["TemperatureAmbMin"];
                this.columnTemperatureAmbMax = base.Columns["TemperatureAmbMax"];
                this.columnLineRegulation = base.Columns["LineRegulation"];
                this.columnLoadRegulation = base.Columns["LoadRegulation"];
                this.columnMinimumControllableOnTime = base.Columns["MinimumControllableOnTime"];
                this.columnInternalUVLOMinStart = base.Columns["InternalUVLOMinStart"];
                this.columnInternalUVLONomStart = base.Columns["InternalUVLONomStart"];
                this.columnInternalUVLOMaxStart = base.Columns["InternalUVLOMaxStart"];
                this.columnInternalUVLOMinStop = base.Columns["InternalUVLOMinStop"];
                this.columnInternalUVLONomStop = base.Columns["InternalUVLONomStop"];
                this.columnInternalUVLOMaxStop = base.Columns["InternalUVLOMaxStop"];
                this.columnExternalUVLOMinStart = base.Columns["ExternalUVLOMinStart"];
                this.columnExternalUVLONomStart = base.Columns["ExternalUVLONomStart"];
                this.columnExternalUVLOMaxStart = base.Columns["ExternalUVLOMaxStart"];
                this.columnExternalUVLOMinStop = base.Columns["ExternalUVLOMinStop"];
                this.columnExternalUVLONomStop = base.Columns["ExternalUVLONomStop"];
                this.columnExternalUVLOMaxStop = base.Columns["ExternalUVLOMaxStop"];
                this.columnCurrentLimitThresholdMin = base.Columns["CurrentLimitThresholdMin"];
                this.columnCurrentLimitThresholdNom = base.Columns["CurrentLimitThresholdNom"];
                this.columnCurrentLimitThresholdMax = base.Columns["CurrentLimitThresholdMax"];
                this.columnElementNotRecommendForNewDesign = base.Columns["ElementNotRecommendForNewDesign"];
                this.columnNumberOfPhases = base.Columns["NumberOfPhases"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnElementGUID = new DataColumn("ElementGUID", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementGUID);
                this.columnElementID = new DataColumn("ElementID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementID);
                this.columnElementPartNumber = new DataColumn("ElementPartNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementPartNumber);
                this.columnElementSimpleDescription = new DataColumn("ElementSimpleDescription", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementSimpleDescription);
                this.columnNumberOfOutputs = new DataColumn("NumberOfOutputs", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfOutputs);
                this.columnVoutMax = new DataColumn("VoutMax", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVoutMax);
                this.columnVoutMin = new DataColumn("VoutMin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVoutMin);
                this.columnIoutMax = new DataColumn("IoutMax", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIoutMax);
                this.columnIoutMin = new DataColumn("IoutMin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIoutMin);
                this.columnVinMin = new DataColumn("VinMin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVinMin);
                this.columnVinMax = new DataColumn("VinMax", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVinMax);
                this.columnVref = new DataColumn("Vref", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVref);
                this.columnDefaultSwitchingFreq = new DataColumn("DefaultSwitchingFreq", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDefaultSwitchingFreq);
                this.columnMinSwitchingFreq = new DataColumn("MinSwitchingFreq", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinSwitchingFreq);
                this.columnMaxSwitchingFreq = new DataColumn("MaxSwitchingFreq", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxSwitchingFreq);
                this.columnControllerApplicationTypeName = new DataColumn("ControllerApplicationTypeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnControllerApplicationTypeName);
                this.columnSupportExternalSoftStart = new DataColumn("SupportExternalSoftStart", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupportExternalSoftStart);
                this.columnSupportInternalSoftStart = new DataColumn("SupportInternalSoftStart", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupportInternalSoftStart);
                this.columnInternalSoftStartTimeMin = new DataColumn("InternalSoftStartTimeMin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalSoftStartTimeMin);
                this.columnInternalSoftStartTimeMax = new DataColumn("InternalSoftStartTimeMax", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalSoftStartTimeMax);
                this.columnExternalSoftStartTimeMax = new DataColumn("ExternalSoftStartTimeMax", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalSoftStartTimeMax);
                this.columnExternalSoftStartTimeMin = new DataColumn("ExternalSoftStartTimeMin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalSoftStartTimeMin);
                this.columnSupportSynchronous = new DataColumn("SupportSynchronous", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupportSynchronous);
                this.columnSupportNonSynchronous = new DataColumn("SupportNonSynchronous", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupportNonSynchronous);
                this.columnSupportInternalUVLO = new DataColumn("SupportInternalUVLO", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupportInternalUVLO);
                this.columnSupportExternalUVLO = new DataColumn("SupportExternalUVLO", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupportExternalUVLO);
                this.columnMinGainMargin = new DataColumn("MinGainMargin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinGainMargin);
                this.columnMaxGainMargin = new DataColumn("MaxGainMargin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxGainMargin);
                this.columnMinPhaseMargin = new DataColumn("MinPhaseMargin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinPhaseMargin);
                this.columnMaxPhaseMargin = new DataColumn("MaxPhaseMargin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxPhaseMargin);
                this.columnMinCrossOverFreq = new DataColumn("MinCrossOverFreq", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinCrossOverFreq);
                this.columnMaxCrossOverFreq = new DataColumn("MaxCrossOverFreq", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxCrossOverFreq);
                this.columnMaxOutRippleVoltage = new DataColumn("MaxOutRippleVoltage", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxOutRippleVoltage);
                this.columnMinOutRippleVoltage = new DataColumn("MinOutRippleVoltage", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinOutRippleVoltage);
                this.columnMaxInRippleVoltage = new DataColumn("MaxInRippleVoltage", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxInRippleVoltage);
                this.columnMinInRippleVoltage = new DataColumn("MinInRippleVoltage", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinInRippleVoltage);
                this.columnPackageName = new DataColumn("PackageName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageName);
                this.columnPackageArea = new DataColumn("PackageArea", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageArea);
                this.columnPackageHeight = new DataColumn("PackageHeight", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackageHeight);
                this.columnPackagePinCount = new DataColumn("PackagePinCount", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPackagePinCount);
                this.columnControllerFamilyTypeName = new DataColumn("ControllerFamilyTypeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnControllerFamilyTypeName);
                this.columnControllerControlMethodTypeName = new DataColumn("ControllerControlMethodTypeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnControllerControlMethodTypeName);
                this.columnVrefTolerance = new DataColumn("VrefTolerance", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVrefTolerance);
                this.columnFamilyTypeID = new DataColumn("FamilyTypeID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFamilyTypeID);
                this.columnCurrentDirection = new DataColumn("CurrentDirection", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrentDirection);
                this.columnControlMethodTypeID = new DataColumn("ControlMethodTypeID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnControlMethodTypeID);
                this.columnFreqTol = new DataColumn("FreqTol", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFreqTol);
                this.columnInternalHighSideMosFET = new DataColumn("InternalHighSideMosFET", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalHighSideMosFET);
                this.columnInternalLowSideMosFET = new DataColumn("InternalLowSideMosFET", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalLowSideMosFET);
                this.columnTopologyID = new DataColumn("TopologyID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTopologyID);
                this.columnName = new DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnMinimumOutputCapacitance = new DataColumn("MinimumOutputCapacitance", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumOutputCapacitance);
                this.columnMaximumOutputCapacitance = new DataColumn("MaximumOutputCapacitance", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumOutputCapacitance);
                this.columnMinimumInputCapacitance = new DataColumn("MinimumInputCapacitance", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumInputCapacitance);
                this.columnMaximumInputCapacitance = new DataColumn("MaximumInputCapacitance", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumInputCapacitance);
                this.columnMinimumInductance = new DataColumn("MinimumInductance", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumInductance);
                this.columnMaximumInductance = new DataColumn("MaximumInductance", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumInductance);
                this.columnMaximumLCFrequency = new DataColumn("MaximumLCFrequency", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumLCFrequency);
                this.columnMinimumLCFrequency = new DataColumn("MinimumLCFrequency", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumLCFrequency);
                this.columnMaximumDutyCycle = new DataColumn("MaximumDutyCycle", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaximumDutyCycle);
                this.columnMinimumDutyCycle = new DataColumn("MinimumDutyCycle", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumDutyCycle);
                this.columnSoftStartChargeCurrentMin = new DataColumn("SoftStartChargeCurrentMin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSoftStartChargeCurrentMin);
                this.columnSoftStartChargeCurrentMax = new DataColumn("SoftStartChargeCurrentMax", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSoftStartChargeCurrentMax);
                this.columnSoftStartChargeCurrentNominal = new DataColumn("SoftStartChargeCurrentNominal", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSoftStartChargeCurrentNominal);
                this.columnErrorAmplifierTypeID = new DataColumn("ErrorAmplifierTypeID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnErrorAmplifierTypeID);
                this.columnInternalBoostRegulator = new DataColumn("InternalBoostRegulator", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalBoostRegulator);
                this.columnInternalBoostRegulatorVoltage = new DataColumn("InternalBoostRegulatorVoltage", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalBoostRegulatorVoltage);
                this.columnInternalBoostDropOutVoltage = new DataColumn("InternalBoostDropOutVoltage", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalBoostDropOutVoltage);
                this.columnOscillatorVoltageRampMin = new DataColumn("OscillatorVoltageRampMin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOscillatorVoltageRampMin);
                this.columnOscillatorVoltageRampMax = new DataColumn("OscillatorVoltageRampMax", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOscillatorVoltageRampMax);
                this.columnOscillatorPulseWidthDelay = new DataColumn("OscillatorPulseWidthDelay", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOscillatorPulseWidthDelay);
                this.columnBiasVoltage = new DataColumn("BiasVoltage", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBiasVoltage);
                this.columnErrorAmpGainBandwidthFrequency = new DataColumn("ErrorAmpGainBandwidthFrequency", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnErrorAmpGainBandwidthFrequency);
                this.columnErrorAmpOpenLoopGain = new DataColumn("ErrorAmpOpenLoopGain", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnErrorAmpOpenLoopGain);
                this.columnBiasCurrent = new DataColumn("BiasCurrent", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBiasCurrent);
                this.columnAmplifierTypeName = new DataColumn("AmplifierTypeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAmplifierTypeName);
                this.columnArea = new DataColumn("Area", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArea);
                this.columnHeight = new DataColumn("Height", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHeight);
                this.columnTypicalWorstCaseLoss = new DataColumn("TypicalWorstCaseLoss", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTypicalWorstCaseLoss);
                this.columnCost1K = new DataColumn("Cost1K", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCost1K);
                this.columnCost1M = new DataColumn("Cost1M", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCost1M);
                this.columnTemperatureAmbMin = new DataColumn("TemperatureAmbMin", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTemperatureAmbMin);
                this.columnTemperatureAmbMax = new DataColumn("TemperatureAmbMax", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTemperatureAmbMax);
                this.columnLineRegulation = new DataColumn("LineRegulation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLineRegulation);
                this.columnLoadRegulation = new DataColumn("LoadRegulation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLoadRegulation);
                this.columnMinimumControllableOnTime = new DataColumn("MinimumControllableOnTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinimumControllableOnTime);
                this.columnInternalUVLOMinStart = new DataColumn("InternalUVLOMinStart", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalUVLOMinStart);
                this.columnInternalUVLONomStart = new DataColumn("InternalUVLONomStart", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalUVLONomStart);
                this.columnInternalUVLOMaxStart = new DataColumn("InternalUVLOMaxStart", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalUVLOMaxStart);
                this.columnInternalUVLOMinStop = new DataColumn("InternalUVLOMinStop", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalUVLOMinStop);
                this.columnInternalUVLONomStop = new DataColumn("InternalUVLONomStop", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalUVLONomStop);
                this.columnInternalUVLOMaxStop = new DataColumn("InternalUVLOMaxStop", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInternalUVLOMaxStop);
                this.columnExternalUVLOMinStart = new DataColumn("ExternalUVLOMinStart", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalUVLOMinStart);
                this.columnExternalUVLONomStart = new DataColumn("ExternalUVLONomStart", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalUVLONomStart);
                this.columnExternalUVLOMaxStart = new DataColumn("ExternalUVLOMaxStart", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalUVLOMaxStart);
                this.columnExternalUVLOMinStop = new DataColumn("ExternalUVLOMinStop", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalUVLOMinStop);
                this.columnExternalUVLONomStop = new DataColumn("ExternalUVLONomStop", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalUVLONomStop);
                this.columnExternalUVLOMaxStop = new DataColumn("ExternalUVLOMaxStop", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExternalUVLOMaxStop);
                this.columnCurrentLimitThresholdMin = new DataColumn("CurrentLimitThresholdMin", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrentLimitThresholdMin);
                this.columnCurrentLimitThresholdNom = new DataColumn("CurrentLimitThresholdNom", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrentLimitThresholdNom);
                this.columnCurrentLimitThresholdMax = new DataColumn("CurrentLimitThresholdMax", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCurrentLimitThresholdMax);
                this.columnElementNotRecommendForNewDesign = new DataColumn("ElementNotRecommendForNewDesign", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElementNotRecommendForNewDesign);
                this.columnNumberOfPhases = new DataColumn("NumberOfPhases", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumberOfPhases);
                this.columnElementGUID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ControllerViewRow NewControllerViewRow() {
                return ((ControllerViewRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ControllerViewRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(ControllerViewRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ControllerViewRow : DataRow {
            
            private ControllerViewDataTable tableControllerView;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ControllerViewRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableControllerView = ((ControllerViewDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ElementGUID {
                get {
                    return ((System.Guid)(this[this.tableControllerView.ElementGUIDColumn]));
                }
                set {
                    this[this.tableControllerView.ElementGUIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ElementID {
                get {
                    try {
                        return ((int)(this[this.tableControllerView.ElementIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementID\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ElementIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementPartNumber {
                get {
                    try {
                        return ((string)(this[this.tableControllerView.ElementPartNumberColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementPartNumber\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ElementPartNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ElementSimpleDescription {
                get {
                    try {
                        return ((string)(this[this.tableControllerView.ElementSimpleDescriptionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementSimpleDescription\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ElementSimpleDescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte NumberOfOutputs {
                get {
                    try {
                        return ((byte)(this[this.tableControllerView.NumberOfOutputsColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'NumberOfOutputs\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.NumberOfOutputsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double VoutMax {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.VoutMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VoutMax\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.VoutMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double VoutMin {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.VoutMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VoutMin\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.VoutMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IoutMax {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.IoutMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'IoutMax\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.IoutMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IoutMin {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.IoutMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'IoutMin\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.IoutMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double VinMin {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.VinMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VinMin\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.VinMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double VinMax {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.VinMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VinMax\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.VinMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Vref {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.VrefColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Vref\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.VrefColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double DefaultSwitchingFreq {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.DefaultSwitchingFreqColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DefaultSwitchingFreq\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.DefaultSwitchingFreqColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinSwitchingFreq {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MinSwitchingFreqColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MinSwitchingFreq\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MinSwitchingFreqColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaxSwitchingFreq {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MaxSwitchingFreqColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MaxSwitchingFreq\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MaxSwitchingFreqColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ControllerApplicationTypeName {
                get {
                    try {
                        return ((string)(this[this.tableControllerView.ControllerApplicationTypeNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ControllerApplicationTypeName\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ControllerApplicationTypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SupportExternalSoftStart {
                get {
                    try {
                        return ((bool)(this[this.tableControllerView.SupportExternalSoftStartColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SupportExternalSoftStart\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.SupportExternalSoftStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SupportInternalSoftStart {
                get {
                    try {
                        return ((bool)(this[this.tableControllerView.SupportInternalSoftStartColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SupportInternalSoftStart\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.SupportInternalSoftStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double InternalSoftStartTimeMin {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.InternalSoftStartTimeMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalSoftStartTimeMin\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.InternalSoftStartTimeMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double InternalSoftStartTimeMax {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.InternalSoftStartTimeMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalSoftStartTimeMax\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.InternalSoftStartTimeMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ExternalSoftStartTimeMax {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.ExternalSoftStartTimeMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ExternalSoftStartTimeMax\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ExternalSoftStartTimeMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ExternalSoftStartTimeMin {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.ExternalSoftStartTimeMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ExternalSoftStartTimeMin\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ExternalSoftStartTimeMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SupportSynchronous {
                get {
                    try {
                        return ((bool)(this[this.tableControllerView.SupportSynchronousColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SupportSynchronous\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.SupportSynchronousColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SupportNonSynchronous {
                get {
                    try {
                        return ((bool)(this[this.tableControllerView.SupportNonSynchronousColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SupportNonSynchronous\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.SupportNonSynchronousColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SupportInternalUVLO {
                get {
                    try {
                        return ((bool)(this[this.tableControllerView.SupportInternalUVLOColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SupportInternalUVLO\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.SupportInternalUVLOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SupportExternalUVLO {
                get {
                    try {
                        return ((bool)(this[this.tableControllerView.SupportExternalUVLOColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SupportExternalUVLO\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.SupportExternalUVLOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinGainMargin {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MinGainMarginColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MinGainMargin\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MinGainMarginColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaxGainMargin {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MaxGainMarginColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MaxGainMargin\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MaxGainMarginColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinPhaseMargin {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MinPhaseMarginColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MinPhaseMargin\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MinPhaseMarginColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaxPhaseMargin {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MaxPhaseMarginColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MaxPhaseMargin\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MaxPhaseMarginColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinCrossOverFreq {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MinCrossOverFreqColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MinCrossOverFreq\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MinCrossOverFreqColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaxCrossOverFreq {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MaxCrossOverFreqColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MaxCrossOverFreq\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MaxCrossOverFreqColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaxOutRippleVoltage {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MaxOutRippleVoltageColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MaxOutRippleVoltage\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MaxOutRippleVoltageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinOutRippleVoltage {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MinOutRippleVoltageColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MinOutRippleVoltage\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MinOutRippleVoltageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaxInRippleVoltage {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MaxInRippleVoltageColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MaxInRippleVoltage\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MaxInRippleVoltageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinInRippleVoltage {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MinInRippleVoltageColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MinInRippleVoltage\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MinInRippleVoltageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PackageName {
                get {
                    try {
                        return ((string)(this[this.tableControllerView.PackageNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackageName\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.PackageNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PackageArea {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.PackageAreaColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackageArea\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.PackageAreaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PackageHeight {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.PackageHeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackageHeight\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.PackageHeightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte PackagePinCount {
                get {
                    try {
                        return ((byte)(this[this.tableControllerView.PackagePinCountColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackagePinCount\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.PackagePinCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ControllerFamilyTypeName {
                get {
                    try {
                        return ((string)(this[this.tableControllerView.ControllerFamilyTypeNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ControllerFamilyTypeName\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ControllerFamilyTypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ControllerControlMethodTypeName {
                get {
                    try {
                        return ((string)(this[this.tableControllerView.ControllerControlMethodTypeNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ControllerControlMethodTypeName\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ControllerControlMethodTypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double VrefTolerance {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.VrefToleranceColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'VrefTolerance\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.VrefToleranceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte FamilyTypeID {
                get {
                    try {
                        return ((byte)(this[this.tableControllerView.FamilyTypeIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FamilyTypeID\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.FamilyTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte CurrentDirection {
                get {
                    try {
                        return ((byte)(this[this.tableControllerView.CurrentDirectionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'CurrentDirection\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.CurrentDirectionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte ControlMethodTypeID {
                get {
                    try {
                        return ((byte)(this[this.tableControllerView.ControlMethodTypeIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ControlMethodTypeID\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ControlMethodTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FreqTol {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.FreqTolColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FreqTol\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.FreqTolColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool InternalHighSideMosFET {
                get {
                    try {
                        return ((bool)(this[this.tableControllerView.InternalHighSideMosFETColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalHighSideMosFET\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.InternalHighSideMosFETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool InternalLowSideMosFET {
                get {
                    try {
                        return ((bool)(this[this.tableControllerView.InternalLowSideMosFETColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalLowSideMosFET\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.InternalLowSideMosFETColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte TopologyID {
                get {
                    try {
                        return ((byte)(this[this.tableControllerView.TopologyIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TopologyID\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.TopologyIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableControllerView.NameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Name\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumOutputCapacitance {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MinimumOutputCapacitanceColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MinimumOutputCapacitance\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MinimumOutputCapacitanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumOutputCapacitance {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MaximumOutputCapacitanceColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MaximumOutputCapacitance\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MaximumOutputCapacitanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumInputCapacitance {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MinimumInputCapacitanceColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MinimumInputCapacitance\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MinimumInputCapacitanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumInputCapacitance {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MaximumInputCapacitanceColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MaximumInputCapacitance\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MaximumInputCapacitanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumInductance {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MinimumInductanceColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MinimumInductance\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MinimumInductanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumInductance {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MaximumInductanceColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MaximumInductance\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MaximumInductanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumLCFrequency {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MaximumLCFrequencyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MaximumLCFrequency\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MaximumLCFrequencyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumLCFrequency {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MinimumLCFrequencyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MinimumLCFrequency\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MinimumLCFrequencyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumDutyCycle {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MaximumDutyCycleColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MaximumDutyCycle\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MaximumDutyCycleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumDutyCycle {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MinimumDutyCycleColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MinimumDutyCycle\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MinimumDutyCycleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SoftStartChargeCurrentMin {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.SoftStartChargeCurrentMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SoftStartChargeCurrentMin\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.SoftStartChargeCurrentMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SoftStartChargeCurrentMax {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.SoftStartChargeCurrentMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SoftStartChargeCurrentMax\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.SoftStartChargeCurrentMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SoftStartChargeCurrentNominal {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.SoftStartChargeCurrentNominalColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SoftStartChargeCurrentNominal\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.SoftStartChargeCurrentNominalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte ErrorAmplifierTypeID {
                get {
                    try {
                        return ((byte)(this[this.tableControllerView.ErrorAmplifierTypeIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ErrorAmplifierTypeID\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ErrorAmplifierTypeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool InternalBoostRegulator {
                get {
                    try {
                        return ((bool)(this[this.tableControllerView.InternalBoostRegulatorColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalBoostRegulator\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.InternalBoostRegulatorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double InternalBoostRegulatorVoltage {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.InternalBoostRegulatorVoltageColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalBoostRegulatorVoltage\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.InternalBoostRegulatorVoltageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double InternalBoostDropOutVoltage {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.InternalBoostDropOutVoltageColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalBoostDropOutVoltage\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.InternalBoostDropOutVoltageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double OscillatorVoltageRampMin {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.OscillatorVoltageRampMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'OscillatorVoltageRampMin\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.OscillatorVoltageRampMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double OscillatorVoltageRampMax {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.OscillatorVoltageRampMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'OscillatorVoltageRampMax\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.OscillatorVoltageRampMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double OscillatorPulseWidthDelay {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.OscillatorPulseWidthDelayColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'OscillatorPulseWidthDelay\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.OscillatorPulseWidthDelayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BiasVoltage {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.BiasVoltageColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'BiasVoltage\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.BiasVoltageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ErrorAmpGainBandwidthFrequency {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.ErrorAmpGainBandwidthFrequencyColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ErrorAmpGainBandwidthFrequency\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ErrorAmpGainBandwidthFrequencyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ErrorAmpOpenLoopGain {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.ErrorAmpOpenLoopGainColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ErrorAmpOpenLoopGain\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ErrorAmpOpenLoopGainColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BiasCurrent {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.BiasCurrentColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'BiasCurrent\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.BiasCurrentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AmplifierTypeName {
                get {
                    try {
                        return ((string)(this[this.tableControllerView.AmplifierTypeNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'AmplifierTypeName\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.AmplifierTypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Area {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.AreaColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Area\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.AreaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Height {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.HeightColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Height\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.HeightColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TypicalWorstCaseLoss {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.TypicalWorstCaseLossColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TypicalWorstCaseLoss\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.TypicalWorstCaseLossColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Cost1K {
                get {
                    try {
                        return ((decimal)(this[this.tableControllerView.Cost1KColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Cost1K\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.Cost1KColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Cost1M {
                get {
                    try {
                        return ((decimal)(this[this.tableControllerView.Cost1MColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Cost1M\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.Cost1MColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short TemperatureAmbMin {
                get {
                    try {
                        return ((short)(this[this.tableControllerView.TemperatureAmbMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TemperatureAmbMin\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.TemperatureAmbMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short TemperatureAmbMax {
                get {
                    try {
                        return ((short)(this[this.tableControllerView.TemperatureAmbMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TemperatureAmbMax\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.TemperatureAmbMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LineRegulation {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.LineRegulationColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'LineRegulation\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.LineRegulationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double LoadRegulation {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.LoadRegulationColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'LoadRegulation\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.LoadRegulationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumControllableOnTime {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.MinimumControllableOnTimeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MinimumControllableOnTime\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.MinimumControllableOnTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double InternalUVLOMinStart {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.InternalUVLOMinStartColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalUVLOMinStart\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.InternalUVLOMinStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double InternalUVLONomStart {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.InternalUVLONomStartColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalUVLONomStart\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.InternalUVLONomStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double InternalUVLOMaxStart {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.InternalUVLOMaxStartColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalUVLOMaxStart\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.InternalUVLOMaxStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double InternalUVLOMinStop {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.InternalUVLOMinStopColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalUVLOMinStop\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.InternalUVLOMinStopColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double InternalUVLONomStop {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.InternalUVLONomStopColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalUVLONomStop\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.InternalUVLONomStopColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double InternalUVLOMaxStop {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.InternalUVLOMaxStopColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'InternalUVLOMaxStop\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.InternalUVLOMaxStopColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ExternalUVLOMinStart {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.ExternalUVLOMinStartColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ExternalUVLOMinStart\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ExternalUVLOMinStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ExternalUVLONomStart {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.ExternalUVLONomStartColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ExternalUVLONomStart\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ExternalUVLONomStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ExternalUVLOMaxStart {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.ExternalUVLOMaxStartColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ExternalUVLOMaxStart\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ExternalUVLOMaxStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ExternalUVLOMinStop {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.ExternalUVLOMinStopColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ExternalUVLOMinStop\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ExternalUVLOMinStopColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ExternalUVLONomStop {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.ExternalUVLONomStopColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ExternalUVLONomStop\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ExternalUVLONomStopColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ExternalUVLOMaxStop {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.ExternalUVLOMaxStopColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ExternalUVLOMaxStop\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ExternalUVLOMaxStopColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurrentLimitThresholdMin {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.CurrentLimitThresholdMinColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'CurrentLimitThresholdMin\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.CurrentLimitThresholdMinColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurrentLimitThresholdNom {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.CurrentLimitThresholdNomColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'CurrentLimitThresholdNom\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.CurrentLimitThresholdNomColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CurrentLimitThresholdMax {
                get {
                    try {
                        return ((double)(this[this.tableControllerView.CurrentLimitThresholdMaxColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'CurrentLimitThresholdMax\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.CurrentLimitThresholdMaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ElementNotRecommendForNewDesign {
                get {
                    try {
                        return ((bool)(this[this.tableControllerView.ElementNotRecommendForNewDesignColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ElementNotRecommendForNewDesign\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.ElementNotRecommendForNewDesignColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte NumberOfPhases {
                get {
                    try {
                        return ((byte)(this[this.tableControllerView.NumberOfPhasesColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'NumberOfPhases\' in table \'ControllerView\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableControllerView.NumberOfPhasesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementIDNull() {
                return this.IsNull(this.tableControllerView.ElementIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementPartNumberNull() {
                return this.IsNull(this.tableControllerView.ElementPartNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementSimpleDescriptionNull() {
                return this.IsNull(this.tableControllerView.ElementSimpleDescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumberOfOutputsNull() {
                return this.IsNull(this.tableControllerView.NumberOfOutputsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVoutMaxNull() {
                return this.IsNull(this.tableControllerView.VoutMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVoutMinNull() {
                return this.IsNull(this.tableControllerView.VoutMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIoutMaxNull() {
                return this.IsNull(this.tableControllerView.IoutMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIoutMinNull() {
                return this.IsNull(this.tableControllerView.IoutMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVinMinNull() {
                return this.IsNull(this.tableControllerView.VinMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVinMaxNull() {
                return this.IsNull(this.tableControllerView.VinMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVrefNull() {
                return this.IsNull(this.tableControllerView.VrefColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDefaultSwitchingFreqNull() {
                return this.IsNull(this.tableControllerView.DefaultSwitchingFreqColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinSwitchingFreqNull() {
                return this.IsNull(this.tableControllerView.MinSwitchingFreqColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaxSwitchingFreqNull() {
                return this.IsNull(this.tableControllerView.MaxSwitchingFreqColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsControllerApplicationTypeNameNull() {
                return this.IsNull(this.tableControllerView.ControllerApplicationTypeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSupportExternalSoftStartNull() {
                return this.IsNull(this.tableControllerView.SupportExternalSoftStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSupportInternalSoftStartNull() {
                return this.IsNull(this.tableControllerView.SupportInternalSoftStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalSoftStartTimeMinNull() {
                return this.IsNull(this.tableControllerView.InternalSoftStartTimeMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalSoftStartTimeMaxNull() {
                return this.IsNull(this.tableControllerView.InternalSoftStartTimeMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalSoftStartTimeMaxNull() {
                return this.IsNull(this.tableControllerView.ExternalSoftStartTimeMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalSoftStartTimeMinNull() {
                return this.IsNull(this.tableControllerView.ExternalSoftStartTimeMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSupportSynchronousNull() {
                return this.IsNull(this.tableControllerView.SupportSynchronousColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSupportNonSynchronousNull() {
                return this.IsNull(this.tableControllerView.SupportNonSynchronousColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSupportInternalUVLONull() {
                return this.IsNull(this.tableControllerView.SupportInternalUVLOColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSupportExternalUVLONull() {
                return this.IsNull(this.tableControllerView.SupportExternalUVLOColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinGainMarginNull() {
                return this.IsNull(this.tableControllerView.MinGainMarginColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaxGainMarginNull() {
                return this.IsNull(this.tableControllerView.MaxGainMarginColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinPhaseMarginNull() {
                return this.IsNull(this.tableControllerView.MinPhaseMarginColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaxPhaseMarginNull() {
                return this.IsNull(this.tableControllerView.MaxPhaseMarginColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinCrossOverFreqNull() {
                return this.IsNull(this.tableControllerView.MinCrossOverFreqColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaxCrossOverFreqNull() {
                return this.IsNull(this.tableControllerView.MaxCrossOverFreqColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaxOutRippleVoltageNull() {
                return this.IsNull(this.tableControllerView.MaxOutRippleVoltageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinOutRippleVoltageNull() {
                return this.IsNull(this.tableControllerView.MinOutRippleVoltageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaxInRippleVoltageNull() {
                return this.IsNull(this.tableControllerView.MaxInRippleVoltageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinInRippleVoltageNull() {
                return this.IsNull(this.tableControllerView.MinInRippleVoltageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageNameNull() {
                return this.IsNull(this.tableControllerView.PackageNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageAreaNull() {
                return this.IsNull(this.tableControllerView.PackageAreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackageHeightNull() {
                return this.IsNull(this.tableControllerView.PackageHeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPackagePinCountNull() {
                return this.IsNull(this.tableControllerView.PackagePinCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsControllerFamilyTypeNameNull() {
                return this.IsNull(this.tableControllerView.ControllerFamilyTypeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsControllerControlMethodTypeNameNull() {
                return this.IsNull(this.tableControllerView.ControllerControlMethodTypeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVrefToleranceNull() {
                return this.IsNull(this.tableControllerView.VrefToleranceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFamilyTypeIDNull() {
                return this.IsNull(this.tableControllerView.FamilyTypeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurrentDirectionNull() {
                return this.IsNull(this.tableControllerView.CurrentDirectionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsControlMethodTypeIDNull() {
                return this.IsNull(this.tableControllerView.ControlMethodTypeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFreqTolNull() {
                return this.IsNull(this.tableControllerView.FreqTolColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalHighSideMosFETNull() {
                return this.IsNull(this.tableControllerView.InternalHighSideMosFETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalLowSideMosFETNull() {
                return this.IsNull(this.tableControllerView.InternalLowSideMosFETColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTopologyIDNull() {
                return this.IsNull(this.tableControllerView.TopologyIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableControllerView.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumOutputCapacitanceNull() {
                return this.IsNull(this.tableControllerView.MinimumOutputCapacitanceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumOutputCapacitanceNull() {
                return this.IsNull(this.tableControllerView.MaximumOutputCapacitanceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumInputCapacitanceNull() {
                return this.IsNull(this.tableControllerView.MinimumInputCapacitanceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumInputCapacitanceNull() {
                return this.IsNull(this.tableControllerView.MaximumInputCapacitanceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumInductanceNull() {
                return this.IsNull(this.tableControllerView.MinimumInductanceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumInductanceNull() {
                return this.IsNull(this.tableControllerView.MaximumInductanceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumLCFrequencyNull() {
                return this.IsNull(this.tableControllerView.MaximumLCFrequencyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumLCFrequencyNull() {
                return this.IsNull(this.tableControllerView.MinimumLCFrequencyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumDutyCycleNull() {
                return this.IsNull(this.tableControllerView.MaximumDutyCycleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumDutyCycleNull() {
                return this.IsNull(this.tableControllerView.MinimumDutyCycleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSoftStartChargeCurrentMinNull() {
                return this.IsNull(this.tableControllerView.SoftStartChargeCurrentMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSoftStartChargeCurrentMaxNull() {
                return this.IsNull(this.tableControllerView.SoftStartChargeCurrentMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSoftStartChargeCurrentNominalNull() {
                return this.IsNull(this.tableControllerView.SoftStartChargeCurrentNominalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsErrorAmplifierTypeIDNull() {
                return this.IsNull(this.tableControllerView.ErrorAmplifierTypeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalBoostRegulatorNull() {
                return this.IsNull(this.tableControllerView.InternalBoostRegulatorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalBoostRegulatorVoltageNull() {
                return this.IsNull(this.tableControllerView.InternalBoostRegulatorVoltageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalBoostDropOutVoltageNull() {
                return this.IsNull(this.tableControllerView.InternalBoostDropOutVoltageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOscillatorVoltageRampMinNull() {
                return this.IsNull(this.tableControllerView.OscillatorVoltageRampMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOscillatorVoltageRampMaxNull() {
                return this.IsNull(this.tableControllerView.OscillatorVoltageRampMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOscillatorPulseWidthDelayNull() {
                return this.IsNull(this.tableControllerView.OscillatorPulseWidthDelayColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBiasVoltageNull() {
                return this.IsNull(this.tableControllerView.BiasVoltageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsErrorAmpGainBandwidthFrequencyNull() {
                return this.IsNull(this.tableControllerView.ErrorAmpGainBandwidthFrequencyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsErrorAmpOpenLoopGainNull() {
                return this.IsNull(this.tableControllerView.ErrorAmpOpenLoopGainColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBiasCurrentNull() {
                return this.IsNull(this.tableControllerView.BiasCurrentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAmplifierTypeNameNull() {
                return this.IsNull(this.tableControllerView.AmplifierTypeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaNull() {
                return this.IsNull(this.tableControllerView.AreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHeightNull() {
                return this.IsNull(this.tableControllerView.HeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypicalWorstCaseLossNull() {
                return this.IsNull(this.tableControllerView.TypicalWorstCaseLossColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCost1KNull() {
                return this.IsNull(this.tableControllerView.Cost1KColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCost1MNull() {
                return this.IsNull(this.tableControllerView.Cost1MColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTemperatureAmbMinNull() {
                return this.IsNull(this.tableControllerView.TemperatureAmbMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTemperatureAmbMaxNull() {
                return this.IsNull(this.tableControllerView.TemperatureAmbMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLineRegulationNull() {
                return this.IsNull(this.tableControllerView.LineRegulationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLoadRegulationNull() {
                return this.IsNull(this.tableControllerView.LoadRegulationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumControllableOnTimeNull() {
                return this.IsNull(this.tableControllerView.MinimumControllableOnTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalUVLOMinStartNull() {
                return this.IsNull(this.tableControllerView.InternalUVLOMinStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalUVLONomStartNull() {
                return this.IsNull(this.tableControllerView.InternalUVLONomStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalUVLOMaxStartNull() {
                return this.IsNull(this.tableControllerView.InternalUVLOMaxStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalUVLOMinStopNull() {
                return this.IsNull(this.tableControllerView.InternalUVLOMinStopColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalUVLONomStopNull() {
                return this.IsNull(this.tableControllerView.InternalUVLONomStopColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInternalUVLOMaxStopNull() {
                return this.IsNull(this.tableControllerView.InternalUVLOMaxStopColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalUVLOMinStartNull() {
                return this.IsNull(this.tableControllerView.ExternalUVLOMinStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalUVLONomStartNull() {
                return this.IsNull(this.tableControllerView.ExternalUVLONomStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalUVLOMaxStartNull() {
                return this.IsNull(this.tableControllerView.ExternalUVLOMaxStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalUVLOMinStopNull() {
                return this.IsNull(this.tableControllerView.ExternalUVLOMinStopColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalUVLONomStopNull() {
                return this.IsNull(this.tableControllerView.ExternalUVLONomStopColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalUVLOMaxStopNull() {
                return this.IsNull(this.tableControllerView.ExternalUVLOMaxStopColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurrentLimitThresholdMinNull() {
                return this.IsNull(this.tableControllerView.CurrentLimitThresholdMinColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurrentLimitThresholdNomNull() {
                return this.IsNull(this.tableControllerView.CurrentLimitThresholdNomColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurrentLimitThresholdMaxNull() {
                return this.IsNull(this.tableControllerView.CurrentLimitThresholdMaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsElementNotRecommendForNewDesignNull() {
                return this.IsNull(this.tableControllerView.ElementNotRecommendForNewDesignColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumberOfPhasesNull() {
                return this.IsNull(this.tableControllerView.NumberOfPhasesColumn);
            }
        }
    }
}
