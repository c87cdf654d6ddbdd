#pragma warning disable 1591

namespace SwitcherPro2008.DataSets.DesignInputDataSetTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class DesignInputsTableAdapter : global::System.ComponentModel.Component {
        
        private global::VistaDB.Provider.VistaDBDataAdapter _adapter;
        
        private global::VistaDB.Provider.VistaDBConnection _connection;
        
        private global::VistaDB.Provider.VistaDBCommand[] _commandCollection;
        
        private bool _clearBeforeFill;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DesignInputsTableAdapter() {
            this.ClearBeforeFill = true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::VistaDB.Provider.VistaDBDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::VistaDB.Provider.VistaDBConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        this.CommandCollection[i].Connection = value;
                    }
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected global::VistaDB.Provider.VistaDBCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            this._adapter = new global::VistaDB.Provider.VistaDBDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "DesignInputs";
            tableMapping.ColumnMappings.Add("DesignID", "DesignID");
            tableMapping.ColumnMappings.Add("NumberOfOutputs", "NumberOfOutputs");
            tableMapping.ColumnMappings.Add("Vout", "Vout");
            tableMapping.ColumnMappings.Add("VinMin", "VinMin");
            tableMapping.ColumnMappings.Add("VinMax", "VinMax");
            tableMapping.ColumnMappings.Add("TransientStepVoltageMax", "TransientStepVoltageMax");
            tableMapping.ColumnMappings.Add("WorstCaseTransientStep", "WorstCaseTransientStep");
            tableMapping.ColumnMappings.Add("IoutMax", "IoutMax");
            tableMapping.ColumnMappings.Add("IoutMin", "IoutMin");
            tableMapping.ColumnMappings.Add("IoutCurrentLimit", "IoutCurrentLimit");
            tableMapping.ColumnMappings.Add("VoRipple", "VoRipple");
            tableMapping.ColumnMappings.Add("VinRipple", "VinRipple");
            tableMapping.ColumnMappings.Add("GainMarginMin", "GainMarginMin");
            tableMapping.ColumnMappings.Add("PhaseMarginMin", "PhaseMarginMin");
            tableMapping.ColumnMappings.Add("DesignPriority", "DesignPriority");
            tableMapping.ColumnMappings.Add("OutputCapacitorType", "OutputCapacitorType");
            tableMapping.ColumnMappings.Add("UseSheildedInductorOnly", "UseSheildedInductorOnly");
            tableMapping.ColumnMappings.Add("SynchronousSwitchingOnly", "SynchronousSwitchingOnly");
            tableMapping.ColumnMappings.Add("SurfaceMountOnly", "SurfaceMountOnly");
            tableMapping.ColumnMappings.Add("InternalSoftStart", "InternalSoftStart");
            tableMapping.ColumnMappings.Add("SoftStartTime", "SoftStartTime");
            tableMapping.ColumnMappings.Add("InternalUVLO", "InternalUVLO");
            tableMapping.ColumnMappings.Add("DCMThreshold", "DCMThreshold");
            tableMapping.ColumnMappings.Add("HeightMax", "HeightMax");
            tableMapping.ColumnMappings.Add("FrequencySwitching", "FrequencySwitching");
            tableMapping.ColumnMappings.Add("ControllerApplicationTypeID", "ControllerApplicationTypeID");
            tableMapping.ColumnMappings.Add("UVLOVinStartThreshold", "UVLOVinStartThreshold");
            tableMapping.ColumnMappings.Add("ChannelNo", "ChannelNo");
            tableMapping.ColumnMappings.Add("NumberOfPhases", "NumberOfPhases");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::VistaDB.Provider.VistaDBCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DeleteDesignInput";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.DeleteCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@Original_DesignID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceColumn = "DesignID";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param);
            this._adapter.InsertCommand = new global::VistaDB.Provider.VistaDBCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "InsertDesignInput";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@DesignID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceColumn = "DesignID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ChannelNo";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceColumn = "ChannelNo";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@NumberOfOutputs";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "NumberOfOutputs";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@Vout";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "Vout";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@VinMin";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "VinMin";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@VinMax";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "VinMax";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@TransientStepVoltageMax";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "TransientStepVoltageMax";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@WorstCaseTransientStep";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "WorstCaseTransientStep";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@IoutMax";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "IoutMax";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@IoutMin";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "IoutMin";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@IoutCurrentLimit";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "IoutCurrentLimit";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@VoRipple";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "VoRipple";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@VinRipple";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "VinRipple";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@GainMarginMin";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "GainMarginMin";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@PhaseMarginMin";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "PhaseMarginMin";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@DesignPriority";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "DesignPriority";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@OutputCapacitorType";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "OutputCapacitorType";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@UseSheildedInductorOnly";
            param.DbType = global::System.Data.DbType.Boolean;
            param.Size = 1;
            param.SourceColumn = "UseSheildedInductorOnly";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@SynchronousSwitchingOnly";
            param.DbType = global::System.Data.DbType.Boolean;
            param.Size = 1;
            param.SourceColumn = "SynchronousSwitchingOnly";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@SurfaceMountOnly";
            param.DbType = global::System.Data.DbType.Boolean;
            param.Size = 1;
            param.SourceColumn = "SurfaceMountOnly";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@InternalSoftStart";
            param.DbType = global::System.Data.DbType.Boolean;
            param.Size = 1;
            param.SourceColumn = "InternalSoftStart";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@SoftStartTime";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "SoftStartTime";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@InternalUVLO";
            param.DbType = global::System.Data.DbType.Boolean;
            param.Size = 1;
            param.SourceColumn = "InternalUVLO";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@DCMThreshold";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "DCMThreshold";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@HeightMax";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "HeightMax";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@FrequencySwitching";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceColumn = "FrequencySwitching";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ControllerApplicationTypeID";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "ControllerApplicationTypeID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@NumberOfPhases";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "NumberOfPhases";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.InsertCommand.Parameters.Add(param);
            this._adapter.UpdateCommand = new global::VistaDB.Provider.VistaDBCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = "UpdateDesignInput";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.StoredProcedure;
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@NumberOfOutputs";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "NumberOfOutputs";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@Vout";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "Vout";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@VinMin";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "VinMin";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@VinMax";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "VinMax";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@TransientStepVoltageMax";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "TransientStepVoltageMax";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@WorstCaseTransientStep";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "WorstCaseTransientStep";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@IoutMax";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "IoutMax";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@IoutMin";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "IoutMin";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@IoutCurrentLimit";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "IoutCurrentLimit";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@VoRipple";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "VoRipple";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@VinRipple";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "VinRipple";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@GainMarginMin";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "GainMarginMin";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@PhaseMarginMin";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "PhaseMarginMin";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@DesignPriority";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "DesignPriority";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@OutputCapacitorType";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "OutputCapacitorType";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@UseSheildedInductorOnly";
            param.DbType = global::System.Data.DbType.Boolean;
            param.Size = 1;
            param.SourceColumn = "UseSheildedInductorOnly";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@SynchronousSwitchingOnly";
            param.DbType = global::System.Data.DbType.Boolean;
            param.Size = 1;
            param.SourceColumn = "SynchronousSwitchingOnly";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@SurfaceMountOnly";
            param.DbType = global::System.Data.DbType.Boolean;
            param.Size = 1;
            param.SourceColumn = "SurfaceMountOnly";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@InternalSoftStart";
            param.DbType = global::System.Data.DbType.Boolean;
            param.Size = 1;
            param.SourceColumn = "InternalSoftStart";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@SoftStartTime";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "SoftStartTime";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@InternalUVLO";
            param.DbType = global::System.Data.DbType.Boolean;
            param.Size = 1;
            param.SourceColumn = "InternalUVLO";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@DCMThreshold";
            param.DbType = global::System.Data.DbType.Decimal;
            param.Size = 9;
            param.SourceColumn = "DCMThreshold";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@HeightMax";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "HeightMax";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@FrequencySwitching";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceColumn = "FrequencySwitching";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@ControllerApplicationTypeID";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "ControllerApplicationTypeID";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@Original_DesignID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceColumn = "DesignID";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@Original_ChannelNo";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceColumn = "ChannelNo";
            param.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@NumberOfPhases";
            param.DbType = global::System.Data.DbType.Byte;
            param.Size = 1;
            param.SourceColumn = "NumberOfPhases";
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._adapter.UpdateCommand.Parameters.Add(param);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            this._connection = new global::VistaDB.Provider.VistaDBConnection();
            this._connection.ConnectionString = global::SwitcherPro2008.Properties.Settings.Default.VistaDBConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            this._commandCollection = new global::VistaDB.Provider.VistaDBCommand[1];
            this._commandCollection[0] = new global::VistaDB.Provider.VistaDBCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SelectDesignInput";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@RETURN_VALUE";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.Direction = global::System.Data.ParameterDirection.ReturnValue;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[0].Parameters.Add(param);
            param = new global::VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@DesignID";
            param.DbType = global::System.Data.DbType.Int32;
            param.Size = 4;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[0].Parameters.Add(param);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Fill(DesignInputDataSet.DesignInputsDataTable dataTable, global::System.Nullable<int> DesignID) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((DesignID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(DesignID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual DesignInputDataSet.DesignInputsDataTable GetData(global::System.Nullable<int> DesignID) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((DesignID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((int)(DesignID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            DesignInputDataSet.DesignInputsDataTable dataTable = new DesignInputDataSet.DesignInputsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DesignInputDataSet.DesignInputsDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DesignInputDataSet dataSet) {
            return this.Adapter.Update(dataSet, "DesignInputs");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Delete(global::System.Nullable<int> Original_DesignID) {
            if ((Original_DesignID.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[1].Value = ((int)(Original_DesignID.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(global::System.Nullable<int> DesignID, global::System.Nullable<int> ChannelNo, global::System.Nullable<byte> NumberOfOutputs, global::System.Nullable<decimal> Vout, global::System.Nullable<decimal> VinMin, global::System.Nullable<decimal> VinMax, global::System.Nullable<byte> TransientStepVoltageMax, global::System.Nullable<byte> WorstCaseTransientStep, global::System.Nullable<decimal> IoutMax, global::System.Nullable<decimal> IoutMin, global::System.Nullable<decimal> IoutCurrentLimit, global::System.Nullable<decimal> VoRipple, global::System.Nullable<decimal> VinRipple, global::System.Nullable<byte> GainMarginMin, global::System.Nullable<byte> PhaseMarginMin, global::System.Nullable<byte> DesignPriority, global::System.Nullable<byte> OutputCapacitorType, global::System.Nullable<bool> UseSheildedInductorOnly, global::System.Nullable<bool> SynchronousSwitchingOnly, global::System.Nullable<bool> SurfaceMountOnly, global::System.Nullable<bool> InternalSoftStart, global::System.Nullable<decimal> SoftStartTime, global::System.Nullable<bool> InternalUVLO, global::System.Nullable<decimal> DCMThreshold, global::System.Nullable<byte> HeightMax, global::System.Nullable<int> FrequencySwitching, global::System.Nullable<byte> ControllerApplicationTypeID, byte NumberOfPhases) {
            if ((DesignID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[1].Value = ((int)(DesignID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((ChannelNo.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[2].Value = ((int)(ChannelNo.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((NumberOfOutputs.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((byte)(NumberOfOutputs.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((Vout.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((decimal)(Vout.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((VinMin.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[5].Value = ((decimal)(VinMin.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((VinMax.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[6].Value = ((decimal)(VinMax.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((TransientStepVoltageMax.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((byte)(TransientStepVoltageMax.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((WorstCaseTransientStep.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((byte)(WorstCaseTransientStep.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((IoutMax.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((decimal)(IoutMax.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((IoutMin.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((decimal)(IoutMin.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((IoutCurrentLimit.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((decimal)(IoutCurrentLimit.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((VoRipple.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[12].Value = ((decimal)(VoRipple.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((VinRipple.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((decimal)(VinRipple.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((GainMarginMin.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((byte)(GainMarginMin.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((PhaseMarginMin.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((byte)(PhaseMarginMin.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((DesignPriority.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[16].Value = ((byte)(DesignPriority.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((OutputCapacitorType.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((byte)(OutputCapacitorType.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((UseSheildedInductorOnly.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((bool)(UseSheildedInductorOnly.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((SynchronousSwitchingOnly.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((bool)(SynchronousSwitchingOnly.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((SurfaceMountOnly.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((bool)(SurfaceMountOnly.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((InternalSoftStart.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((bool)(InternalSoftStart.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((SoftStartTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((decimal)(SoftStartTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((InternalUVLO.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((bool)(InternalUVLO.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((DCMThreshold.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((decimal)(DCMThreshold.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((HeightMax.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[25].Value = ((byte)(HeightMax.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((FrequencySwitching.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((int)(FrequencySwitching.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((ControllerApplicationTypeID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((byte)(ControllerApplicationTypeID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[28].Value = ((byte)(NumberOfPhases));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(global::System.Nullable<byte> NumberOfOutputs, global::System.Nullable<decimal> Vout, global::System.Nullable<decimal> VinMin, global::System.Nullable<decimal> VinMax, global::System.Nullable<byte> TransientStepVoltageMax, global::System.Nullable<byte> WorstCaseTransientStep, global::System.Nullable<decimal> IoutMax, global::System.Nullable<decimal> IoutMin, global::System.Nullable<decimal> IoutCurrentLimit, global::System.Nullable<decimal> VoRipple, global::System.Nullable<decimal> VinRipple, global::System.Nullable<byte> GainMarginMin, global::System.Nullable<byte> PhaseMarginMin, global::System.Nullable<byte> DesignPriority, global::System.Nullable<byte> OutputCapacitorType, global::System.Nullable<bool> UseSheildedInductorOnly, global::System.Nullable<bool> SynchronousSwitchingOnly, global::System.Nullable<bool> SurfaceMountOnly, global::System.Nullable<bool> InternalSoftStart, global::System.Nullable<decimal> SoftStartTime, global::System.Nullable<bool> InternalUVLO, global::System.Nullable<decimal> DCMThreshold, global::System.Nullable<byte> HeightMax, global::System.Nullable<int> FrequencySwitching, global::System.Nullable<byte> ControllerApplicationTypeID, global::System.Nullable<int> Original_DesignID, global::System.Nullable<int> Original_ChannelNo, byte NumberOfPhases) {
            if ((NumberOfOutputs.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((byte)(NumberOfOutputs.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((Vout.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((decimal)(Vout.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((VinMin.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((decimal)(VinMin.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((VinMax.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((decimal)(VinMax.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((TransientStepVoltageMax.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((byte)(TransientStepVoltageMax.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((WorstCaseTransientStep.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((byte)(WorstCaseTransientStep.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((IoutMax.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((decimal)(IoutMax.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((IoutMin.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((decimal)(IoutMin.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((IoutCurrentLimit.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((decimal)(IoutCurrentLimit.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((VoRipple.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((decimal)(VoRipple.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((VinRipple.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((decimal)(VinRipple.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((GainMarginMin.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((byte)(GainMarginMin.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((PhaseMarginMin.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((byte)(PhaseMarginMin.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((DesignPriority.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((byte)(DesignPriority.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((OutputCapacitorType.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((byte)(OutputCapacitorType.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((UseSheildedInductorOnly.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((bool)(UseSheildedInductorOnly.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((SynchronousSwitchingOnly.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((bool)(SynchronousSwitchingOnly.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((SurfaceMountOnly.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((bool)(SurfaceMountOnly.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((InternalSoftStart.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((bool)(InternalSoftStart.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((SoftStartTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((decimal)(SoftStartTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((InternalUVLO.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((bool)(InternalUVLO.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((DCMThreshold.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((decimal)(DCMThreshold.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((HeightMax.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((byte)(HeightMax.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((FrequencySwitching.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((int)(FrequencySwitching.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((ControllerApplicationTypeID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((byte)(ControllerApplicationTypeID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((Original_DesignID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((int)(Original_DesignID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((Original_ChannelNo.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((int)(Original_ChannelNo.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[28].Value = ((byte)(NumberOfPhases));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}

#pragma warning restore 1591
