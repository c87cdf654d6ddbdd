#pragma warning disable 1591

using System.Data;

namespace SwitcherPro2008.DataSets.DiodeDataSetTableAdapters {
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class DiodeViewTableAdapter {
        
        /// <summary>
        /// Created by InitAdapter the first time Adapter is read. It holds only the table mapping;
        /// InitAdapter assigns no insert, update or delete commands.
        /// </summary>
        private VistaDB.Provider.VistaDBDataAdapter _adapter;
        
        /// <summary>
        /// Stays null until the Connection getter runs InitConnection or the setter stores a value.
        /// The setter may also store null.
        /// </summary>
        private VistaDB.Provider.VistaDBConnection _connection;
        
        /// <summary>
        /// Holds the four stored-procedure commands built by InitCommandCollection, in a fixed
        /// order: index 0 is SelectDiodeView, 1 is by part number, 2 is by ID, and 3 is by Vin,
        /// current, type, mount and priority.
        /// </summary>
        private VistaDB.Provider.VistaDBCommand[] _commandCollection;

        /// <summary>
        /// Backing value for ClearBeforeFill; the constructor sets it to true.
        /// </summary>
        private bool _clearBeforeFill;

        /// <summary>
        /// DebuggerNonUserCode marks the member as non-user code, so the debugger's Just My Code
        /// setting steps over it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DiodeViewTableAdapter() {
            // Goes through the property, so _clearBeforeFill holds true before any other member
            // runs.
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private VistaDB.Provider.VistaDBDataAdapter Adapter {
            get {
                // Lazy creation: the first read builds the adapter and its DiodeView mapping, and
                // every later read returns that same instance.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal VistaDB.Provider.VistaDBConnection Connection {
            get {
                // A connection is built from settings only while _connection is null, so a
                // connection given through the setter is kept and returned by later reads.
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                // The value is stored before CommandCollection is touched, because building the
                // commands reads this.Connection and would otherwise make its own connection. If
                // value is null and the commands don't exist yet, building them calls the getter,
                // which puts a settings connection into _connection. The loop below then sets each
                // command's Connection to null.
                this._connection = value;
                // Reading Adapter here runs InitAdapter if needed. As InitAdapter builds it, the
                // insert, delete and update commands are null, so these three checks are skipped.
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Reading CommandCollection builds the four commands on first use. Each non-null
                // entry is then pointed at value, so every command shares the connection just
                // given.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((VistaDB.Provider.VistaDBCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected VistaDB.Provider.VistaDBCommand[] CommandCollection {
            get {
                // Same lazy pattern as Adapter: the array and all four commands are built together
                // on the first read and reused afterwards.
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ClearBeforeFill {
            get {
                // Plain flag with no checks; any value is accepted.
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            // The mapping sends rows from the provider's default result-set name "Table" into the
            // typed DiodeView table. A Fill through this adapter would therefore land its rows in
            // DiodeView.
            this._adapter = new VistaDB.Provider.VistaDBDataAdapter();
            System.Data.Common.DataTableMapping tableMapping = new System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "DiodeView";
            // Each source column maps to a DataSet column of the same name, 34 pairs in all. A
            // result column that isn't listed falls under the adapter's MissingMappingAction,
            // which in ADO.NET defaults to passing the column through by its own name.
            tableMapping.ColumnMappings.Add("GUID", "GUID");
            tableMapping.ColumnMappings.Add("ManufacturerName", "ManufacturerName");
            tableMapping.ColumnMappings.Add("ElementPartNumber", "ElementPartNumber");
            tableMapping.ColumnMappings.Add("ElementManufacturerID", "ElementManufacturerID");
            tableMapping.ColumnMappings.Add("ElementSimpleDescription", "ElementSimpleDescription");
            tableMapping.ColumnMappings.Add("ElementNotRecommendForNewDesign", "ElementNotRecommendForNewDesign");
            tableMapping.ColumnMappings.Add("ElementType", "ElementType");
            tableMapping.ColumnMappings.Add("ElementValue", "ElementValue");
            tableMapping.ColumnMappings.Add("ElementPackageID", "ElementPackageID");
            tableMapping.ColumnMappings.Add("DiodeTypeID", "DiodeTypeID");
            tableMapping.ColumnMappings.Add("DiodeNumChannels", "DiodeNumChannels");
            tableMapping.ColumnMappings.Add("DiodeVoltageForward0", "DiodeVoltageForward0");
            tableMapping.ColumnMappings.Add("DiodeVoltageForward", "DiodeVoltageForward");
            tableMapping.ColumnMappings.Add("DiodeCurrentForward", "DiodeCurrentForward");
            tableMapping.ColumnMappings.Add("DiodeLeakageCurrent", "DiodeLeakageCurrent");
            tableMapping.ColumnMappings.Add("DiodeBreakdownVoltage", "DiodeBreakdownVoltage");
            tableMapping.ColumnMappings.Add("DiodeTimeSwitching", "DiodeTimeSwitching");
            tableMapping.ColumnMappings.Add("DiodeReverseRecoveryCharge", "DiodeReverseRecoveryCharge");
            tableMapping.ColumnMappings.Add("DiodeRJunctionAmbient", "DiodeRJunctionAmbient");
            tableMapping.ColumnMappings.Add("DiodeRJunctionCase", "DiodeRJunctionCase");
            tableMapping.ColumnMappings.Add("DiodePowerDissipationMax", "DiodePowerDissipationMax");
            tableMapping.ColumnMappings.Add("DiodeJunctionCapacitance", "DiodeJunctionCapacitance");
            tableMapping.ColumnMappings.Add("MountTypeName", "MountTypeName");
            tableMapping.ColumnMappings.Add("MountTypeID", "MountTypeID");
            tableMapping.ColumnMappings.Add("PackageName", "PackageName");
            tableMapping.ColumnMappings.Add("RegionID", "RegionID");
            tableMapping.ColumnMappings.Add("RegionName", "RegionName");
            tableMapping.ColumnMappings.Add("TypeName", "TypeName");
            tableMapping.ColumnMappings.Add("Area", "Area");
            tableMapping.ColumnMappings.Add("Height", "Height");
            tableMapping.ColumnMappings.Add("TypicalWorstCaseLoss", "TypicalWorstCaseLoss");
            tableMapping.ColumnMappings.Add("PinCount", "PinCount");
            tableMapping.ColumnMappings.Add("Cost1K", "Cost1K");
            tableMapping.ColumnMappings.Add("Cost1M", "Cost1M");
            // The mapping is added once per adapter instance, because InitAdapter runs only while
            // _adapter is null.
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            // The connection string is read from application settings when the connection is
            // created. A later change to that setting doesn't reach this connection object.
            this._connection = new VistaDB.Provider.VistaDBConnection();
            this._connection.ConnectionString = global::SwitcherPro2008.Properties.Settings.Default.VistaDBConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // The array length is fixed at four, and entries are filled by index. Code that
            // indexes CommandCollection depends on this order.
            this._commandCollection = new VistaDB.Provider.VistaDBCommand[4];
            this._commandCollection[0] = new VistaDB.Provider.VistaDBCommand();
            ((VistaDB.Provider.VistaDBCommand)(this._commandCollection[0])).Connection = this.Connection;
            ((VistaDB.Provider.VistaDBCommand)(this._commandCollection[0])).CommandText = "SelectDiodeView";
            ((VistaDB.Provider.VistaDBCommand)(this._commandCollection[0])).CommandType = System.Data.CommandType.StoredProcedure;
            // This return-value parameter gets no DbType or Size. The return-value parameters of
            // the other three commands are Int32 with size 4.
            VistaDB.Provider.VistaDBParameter returnParam = new VistaDB.Provider.VistaDBParameter();
            returnParam.ParameterName = "@RETURN_VALUE";
            ((VistaDB.Provider.VistaDBParameter)(returnParam)).Direction = System.Data.ParameterDirection.ReturnValue;
            ((VistaDB.Provider.VistaDBParameter)(returnParam)).SourceVersion = System.Data.DataRowVersion.Current;
            // Each command owns its own parameter objects; returnParam is replaced with a new
            // instance before it is used for the next command.
            this._commandCollection[0].Parameters.Add(returnParam);
            this._commandCollection[1] = new VistaDB.Provider.VistaDBCommand();
            ((VistaDB.Provider.VistaDBCommand)(this._commandCollection[1])).Connection = this.Connection;
            ((VistaDB.Provider.VistaDBCommand)(this._commandCollection[1])).CommandText = "SelectDiodesByPartNumber";
            ((VistaDB.Provider.VistaDBCommand)(this._commandCollection[1])).CommandType = System.Data.CommandType.StoredProcedure;
            // A new parameter object is needed here, because one parameter can belong to only one
            // command's collection.
            returnParam = new VistaDB.Provider.VistaDBParameter();
            returnParam.ParameterName = "@RETURN_VALUE";
            returnParam.DbType = System.Data.DbType.Int32;
            returnParam.Size = 4;
            ((VistaDB.Provider.VistaDBParameter)(returnParam)).Direction = System.Data.ParameterDirection.ReturnValue;
            ((VistaDB.Provider.VistaDBParameter)(returnParam)).SourceVersion = System.Data.DataRowVersion.Current;
            this._commandCollection[1].Parameters.Add(returnParam);
            // An input parameter, since that is the default direction. It is an AnsiString of up
            // to 50 characters. No value is set here, so whoever executes the command must assign
            // one first.
            VistaDB.Provider.VistaDBParameter param = new VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@PartNumber";
            param.DbType = System.Data.DbType.AnsiString;
            param.Size = 50;
            ((VistaDB.Provider.VistaDBParameter)(param)).SourceVersion = System.Data.DataRowVersion.Current;
            this._commandCollection[1].Parameters.Add(param);
            this._commandCollection[2] = new VistaDB.Provider.VistaDBCommand();
            ((VistaDB.Provider.VistaDBCommand)(this._commandCollection[2])).Connection = this.Connection;
            ((VistaDB.Provider.VistaDBCommand)(this._commandCollection[2])).CommandText = "SelectDiodesByID";
            ((VistaDB.Provider.VistaDBCommand)(this._commandCollection[2])).CommandType = System.Data.CommandType.StoredProcedure;
            returnParam = new VistaDB.Provider.VistaDBParameter();
            returnParam.ParameterName = "@RETURN_VALUE";
            returnParam.DbType = System.Data.DbType.Int32;
            returnParam.Size = 4;
            ((VistaDB.Provider.VistaDBParameter)(returnParam)).Direction = System.Data.ParameterDirection.ReturnValue;
            ((VistaDB.Provider.VistaDBParameter)(returnParam)).SourceVersion = System.Data.DataRowVersion.Current;
            this._commandCollection[2].Parameters.Add(returnParam);
            // Typed as Guid with a size of 16, the byte length of a Guid.
            param = new VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@DiodeID";
            param.DbType = DbType.Guid;
            param.Size = 16;
            ((VistaDB.Provider.VistaDBParameter)(param)).SourceVersion = System.Data.DataRowVersion.Current;
            this._commandCollection[2].Parameters.Add(param);
            this._commandCollection[3] = new VistaDB.Provider.VistaDBCommand();
            ((VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).Connection = this.Connection;
            ((VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).CommandText = "SelectDiodesByVinCurrentTypeAndMountAndPriority";
            ((VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).CommandType = System.Data.CommandType.StoredProcedure;
            returnParam = new VistaDB.Provider.VistaDBParameter();
            returnParam.ParameterName = "@RETURN_VALUE";
            returnParam.DbType = System.Data.DbType.Int32;
            returnParam.Size = 4;
            ((VistaDB.Provider.VistaDBParameter)(returnParam)).Direction = System.Data.ParameterDirection.ReturnValue;
            ((VistaDB.Provider.VistaDBParameter)(returnParam)).SourceVersion = System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(returnParam);
            // @Vin and @Current are Decimal with size 9; @TypeID, @MountTypeID and @Priority are
            // Byte, so their values range from 0 to 255. None of them gets a value here.
            param = new VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@Vin";
            param.DbType = DbType.Decimal;
            param.Size = 9;
            ((VistaDB.Provider.VistaDBParameter)(param)).SourceVersion = System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(param);
            param = new VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@Current";
            param.DbType = DbType.Decimal;
            param.Size = 9;
            ((VistaDB.Provider.VistaDBParameter)(param)).SourceVersion = System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(param);
            param = new VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@TypeID";
            param.DbType = DbType.Byte;
            param.Size = 1;
            ((VistaDB.Provider.VistaDBParameter)(param)).SourceVersion = System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(param);
            param = new VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@MountTypeID";
            param.DbType = DbType.Byte;
            param.Size = 1;
            ((VistaDB.Provider.VistaDBParameter)(param)).SourceVersion = System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(param);
            param = new VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@Priority";
            param.DbType = DbType.Byte;
            param.Size = 1;
            ((VistaDB.Provider.VistaDBParameter)(param)).SourceVersion = System.Data.DataRowVersion.Current;
            this._commandCollection[3].Parameters.Add(param);
        }


        /// <summary>
        /// Rebuilds the table's rows from the diode list. It empties the table, then for each diode
        /// creates a row, walks the table's own column list and fills each column by name through
        /// the switch, and adds the row once every column is handled. Because the table's columns
        /// drive the loop, a column added to DiodeViewDataTable without a matching case makes every
        /// fill with at least one diode throw. A null list throws at the foreach after the table is
        /// cleared; an empty list leaves an empty table.
        /// </summary>
        private void FillDataTableFromJalroBexDiodeList(ref DiodeDataSet.DiodeViewDataTable diodeViewDataTable, System.Collections.Generic.List<JalroBex.ProTools.Elements.Diode> diodeList)
        {
            // Removes any existing rows first. The Get methods always pass a freshly made table,
            // so in those calls this removes nothing.
            diodeViewDataTable.Rows.Clear();
            foreach (JalroBex.ProTools.Elements.Diode diode in diodeList)
            {
                // NewDiodeViewRow returns a detached row that has the table's schema. It joins the
                // table only at Rows.Add below, so an exception partway through leaves this row
                // out while rows for earlier diodes stay in the table.
                DiodeDataSet.DiodeViewRow diodeViewRow = diodeViewDataTable.NewDiodeViewRow();
                foreach (System.Data.DataColumn dataColumn in diodeViewDataTable.Columns)
                {
                    string dataColumnName = dataColumn.ColumnName;
                    // Column names must match the case labels exactly, including case. Several
                    // columns read a differently named diode property, for example ElementType
                    // reads TypeID and TypeName reads DiodeTypeName.
                    switch (dataColumnName)
                    {
                        case "GUID":
                            {
                                diodeViewRow.GUID = diode.GUID;
                                break;
                            }
                        case "ManufacturerName":
                            {
                                diodeViewRow.ManufacturerName = diode.ManufacturerName;
                                break;
                            }
                        case "ElementPartNumber":
                            {
                                diodeViewRow.ElementPartNumber = diode.ElementPartNumber;
                                break;
                            }
                        case "ElementManufacturerID":
                        {
                            // The value comes from the diode's ManufacturerID, not from a property
                            // named ElementManufacturerID.
                            diodeViewRow.ElementManufacturerID = diode.ManufacturerID;
                            break;
                        }
                        case "ElementSimpleDescription":
                            {
                                diodeViewRow.ElementSimpleDescription = diode.ElementSimpleDescription;
                                break;
                            }
                        case "ElementNotRecommendForNewDesign":
                            {
                                diodeViewRow.ElementNotRecommendForNewDesign = diode.ElementNotRecommendForNewDesign;
                                break;
                            }
                        case "ElementType":
                            {
                                diodeViewRow.ElementType = diode.TypeID;
                                break;
                            }
                        // nullable type so check for null value
                        case "ElementValue":
                            {
                                // A null ElementValue leaves the column unassigned, so it keeps
                                // whatever default a new row has. Compare DiodeTimeSwitching
                                // below, where null becomes 0.
                                if (diode.ElementValue != null)
                                    diodeViewRow.ElementValue = (System.Decimal) diode.ElementValue;
                                break;
                            }
                        case "ElementPackageID":
                            {
                                diodeViewRow.ElementPackageID = diode.PackageID;
                                break;
                            }
                        case "DiodeTypeID":
                            {
                                diodeViewRow.DiodeTypeID = diode.DiodeTypeID;
                                break;
                            }
                        case "DiodeNumChannels":
                            {
                                diodeViewRow.DiodeNumChannels = diode.DiodeNumChannels;
                                break;
                            }
                        case "DiodeVoltageForward0":
                            {
                                diodeViewRow.DiodeVoltageForward0 = diode.DiodeVoltageForward0;
                                break;
                            }
                        case "DiodeVoltageForward":
                            {
                                diodeViewRow.DiodeVoltageForward = diode.DiodeVoltageForward;
                                break;
                            }
                        case "DiodeCurrentForward":
                            {
                                diodeViewRow.DiodeCurrentForward = diode.DiodeCurrentForward;
                                break;
                            }
                        case "DiodeLeakageCurrent":
                            {
                                diodeViewRow.DiodeLeakageCurrent = diode.DiodeLeakageCurrent;
                                break;
                            }
                        case "DiodeBreakdownVoltage":
                            {
                                diodeViewRow.DiodeBreakdownVoltage = diode.DiodeBreakdownVoltage;
                                break;
                            }
                        // note this is a nullable type so check for null value
                        case "DiodeTimeSwitching":
                            {
                                // Null is written as 0 instead of being left unset. A diode whose
                                // DiodeTimeSwitching is null shows 0 in the table, the same as a
                                // diode with a real 0. The four cases that follow handle null the
                                // same way, apart from DiodeRJunctionCase.
                                if (diode.DiodeTimeSwitching != null)
                                    diodeViewRow.DiodeTimeSwitching = (System.Decimal)diode.DiodeTimeSwitching;
                                else
                                    diodeViewRow.DiodeTimeSwitching = 0;
                                break;
                            }
                        // note this is a nullable type so check for null value
                        case "DiodeReverseRecoveryCharge":
                            {
                                if (diode.DiodeReverseRecoveryCharge != null)
                                    diodeViewRow.DiodeReverseRecoveryCharge = (System.Decimal)diode.DiodeReverseRecoveryCharge;
                                else
                                    diodeViewRow.DiodeReverseRecoveryCharge = 0;
                                break;
                            }
                        // note this is a nullable type so check for null value
                        case "DiodeRJunctionAmbient":
                            {
                                if (diode.DiodeRJunctionAmbient != null)
                                    diodeViewRow.DiodeRJunctionAmbient = (System.Decimal)diode.DiodeRJunctionAmbient;
                                else
                                    diodeViewRow.DiodeRJunctionAmbient = 0;
                                break;
                            }
                        // note this is a nullable type so check for null value
                        case "DiodeRJunctionCase":
                            {
                                // Unlike DiodeRJunctionAmbient just above, a null here is not
                                // replaced by 0; the column stays at the row's default.
                                if (diode.DiodeRJunctionCase != null)
                                    diodeViewRow.DiodeRJunctionCase = (System.Decimal)diode.DiodeRJunctionCase;
                                break;
                            }
                        // note this is a nullable type so check for null value
                        case "DiodePowerDissipationMax":
                            {
                                if (diode.DiodePowerDissipationMax != null)
                                    diodeViewRow.DiodePowerDissipationMax = (System.Decimal)diode.DiodePowerDissipationMax;
                                else
                                    diodeViewRow.DiodePowerDissipationMax = 0;
                                break;
                            }
                        // note this is a nullable type so check for null value
                        case "DiodeJunctionCapacitance":
                            {
                                if (diode.DiodeJunctionCapacitance != null)
                                    diodeViewRow.DiodeJunctionCapacitance = (System.Decimal)diode.DiodeJunctionCapacitance;
                                else
                                    diodeViewRow.DiodeJunctionCapacitance = 0;
                                break;
                            }
                        case "MountTypeName":
                            {
                                diodeViewRow.MountTypeName = diode.MountTypeName;
                                break;
                            }
                        case "MountTypeID":
                            {
                                diodeViewRow.MountTypeID = diode.MountTypeID;
                                break;
                            }
                        case "PackageName":
                            {
                                diodeViewRow.PackageName = diode.PackageName;
                                break;
                            }
                        case "RegionID":
                            {
                                diodeViewRow.RegionID = diode.RegionID;
                                break;
                            }
                        case "RegionName":
                            {
                                diodeViewRow.RegionName = diode.RegionName;
                                break;
                            }
                        case "TypeName":
                            {
                                diodeViewRow.TypeName = diode.DiodeTypeName;
                                break;
                            }
                        // note this is a nullable type so check for null value
                        case "Area":
                            {
                                // Area, Height, Length and Width come from the diode's
                                // PackageArea, PackageHeight, PackageLength and PackageWidth. Each
                                // is left unassigned when its value is null.
                                if (diode.PackageArea != null)
                                    diodeViewRow.Area = (System.Decimal)diode.PackageArea;
                                break;
                            }
                        // note this is a nullable type so check for null value
                        case "Height":
                            {
                                if (diode.PackageHeight != null)
                                    diodeViewRow.Height = (System.Decimal)diode.PackageHeight;
                                break;
                            }
                        // note this is a nullable type so check for null value
                        case "Length":
                            {
                                if (diode.PackageLength != null)
                                    diodeViewRow.Length = (System.Decimal)diode.PackageLength;
                                break;
                            }
                        // note this is a nullable type so check for null value
                        case "Width":
                            {
                                if (diode.PackageWidth != null)
                                    diodeViewRow.Width = (System.Decimal)diode.PackageWidth;
                                break;
                            }
                        // note this is a nullable type so check for null value
                        case "TypicalWorstCaseLoss":
                            {
                                // Left unassigned on null, in the same way as the package
                                // dimensions.
                                if (diode.TypicalWorstCaseLoss != null)
                                    diodeViewRow.TypicalWorstCaseLoss = (System.Decimal)diode.TypicalWorstCaseLoss;
                                break;
                            }
                         // note this is a nullable type so check for null value
                        case "PinCount":
                            {
                                // Left unassigned on null. Otherwise the value is cast to byte
                                // before it is stored in the row.
                                if (diode.PinCount != null)
                                    diodeViewRow.PinCount = (System.Byte)diode.PinCount;
                                break;
                            }
                        case "Cost1K":
                        {
                            // Cost1K and Cost1M follow the same rule: each is assigned only when
                            // it has a value.
                            if(diode.Cost1K != null)
                                diodeViewRow.Cost1K = (System.Decimal)diode.Cost1K;
                            break;
                        }
                        case "Cost1M":
                        {
                            if(diode.Cost1M != null)
                                diodeViewRow.Cost1M = (System.Decimal)diode.Cost1M;
                            break;
                        }
                        default:
                            {
                                // Any column without a case ends up here. The message names the
                                // column and the table, and the exception stops the whole fill
                                // partway through the list.
                                throw new System.Exception("Column " + dataColumnName + " is not defined in the FillDataTable method for " + diodeViewDataTable.TableName);
                            }
                    }
                }
                // Added only after every column of the table has been visited for this diode.
                diodeViewDataTable.Rows.Add(diodeViewRow);
            }
        }

        public virtual DiodeDataSet.DiodeViewDataTable GetData()
        {
            // A new table is made on each call, so results from earlier calls are never shared or
            // merged.
            DiodeDataSet.DiodeViewDataTable dataTable = new DiodeDataSet.DiodeViewDataTable();
            System.Collections.Generic.List<JalroBex.ProTools.Elements.Diode> diodeList = null;
            
            // Reads all diodes from the repository on the LibraryManager singleton. It does not
            // use the connection, adapter or commands held by this class.
            diodeList = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance.DiodeRepository.GetData();
            
            // The table is passed by reference, but the fill only changes its rows, so dataTable
            // still refers to the same table afterwards.
            FillDataTableFromJalroBexDiodeList(ref dataTable, diodeList);

            return dataTable;
        }

        /// <summary>
        /// This uses the repository's user-friendly read on the shared LibraryManager instance.
        /// </summary>
        public virtual DiodeDataSet.DiodeViewDataTable GetDataUserFriendlyValues()
        {
            // Same flow as GetData; only the repository call differs.
            DiodeDataSet.DiodeViewDataTable dataTable = new DiodeDataSet.DiodeViewDataTable();
            System.Collections.Generic.List<JalroBex.ProTools.Elements.Diode> diodeList = null;

            diodeList = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance.DiodeRepository.GetDataUserFriendlyValues();

            FillDataTableFromJalroBexDiodeList(ref dataTable, diodeList);

            return dataTable;
        }

        public virtual DiodeDataSet.DiodeViewDataTable GetDataUserFriendlyValuesFromLibrary(JalroBex.ProTools.PartsLibrary.Library library)
        {
            DiodeDataSet.DiodeViewDataTable dataTable = new DiodeDataSet.DiodeViewDataTable();
            System.Collections.Generic.List<JalroBex.ProTools.Elements.Diode> diodeList = null;

            // Reads from the library given as an argument, not from the singleton. A null library
            // throws NullReferenceException here, before the fill starts.
            diodeList = library.DiodeRepository.GetDataUserFriendlyValues();

            FillDataTableFromJalroBexDiodeList(ref dataTable, diodeList);

            return dataTable;
        }

        public virtual DiodeDataSet.DiodeViewDataTable GetDataByPartNumber(string PartNumber)
        {
            DiodeDataSet.DiodeViewDataTable dataTable = new DiodeDataSet.DiodeViewDataTable();
            System.Collections.Generic.List<JalroBex.ProTools.Elements.Diode> diodeList = null;

            // The part number goes to the repository unchanged. Any matching rules, and how a null
            // or empty string is handled, are up to the repository.
            diodeList = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance.DiodeRepository.GetDataByPartNumber(PartNumber);

            FillDataTableFromJalroBexDiodeList(ref dataTable, diodeList);

            return dataTable;
        }

        public virtual DiodeDataSet.DiodeViewDataTable GetDataByID(global::System.Nullable<global::System.Guid> DiodeID)
        {
            DiodeDataSet.DiodeViewDataTable dataTable = new DiodeDataSet.DiodeViewDataTable();
            System.Collections.Generic.List<JalroBex.ProTools.Elements.Diode> diodeList = null;

            JalroBex.ProTools.PartsLibrary.LibraryManager libraryManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
            // DiodeID.Value throws InvalidOperationException when no ID is given, before the
            // repository is called.
            diodeList = libraryManager.DiodeRepository.GetDataByID(DiodeID.Value);

            FillDataTableFromJalroBexDiodeList(ref dataTable, diodeList);

            return dataTable;
        }

        public virtual DiodeDataSet.DiodeViewDataTable GetDataByVinCurrentMountAndPriority(global::System.Nullable<decimal> Vin, global::System.Nullable<decimal> Current, global::System.Nullable<byte> TypeID, global::System.Nullable<byte> MountTypeID, global::System.Nullable<byte> Priority)
        {
            DiodeDataSet.DiodeViewDataTable dataTable = new DiodeDataSet.DiodeViewDataTable();
            System.Collections.Generic.List<JalroBex.ProTools.Elements.Diode> diodeList = null;

            // All five arguments must have values. Each .Value is read in argument order, and the
            // first null one throws InvalidOperationException. For example, Vin = 12, Current =
            // 1.5 and TypeID = null fails at TypeID, and the repository is never called.
            diodeList = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance.DiodeRepository.GetDataByVinCurrentMountAndPriority(Vin.Value, Current.Value, TypeID.Value, MountTypeID.Value, Priority.Value);

            FillDataTableFromJalroBexDiodeList(ref dataTable, diodeList);

            return dataTable;
        }

        public virtual DiodeDataSet.DiodeViewDataTable GetDataByRecommendedDiodes(global::System.Nullable<decimal> breakDownVoltage)
        {
            DiodeDataSet.DiodeViewDataTable dataTable = new DiodeDataSet.DiodeViewDataTable();
            System.Collections.Generic.List<JalroBex.ProTools.Elements.Diode> diodeList = null;

            JalroBex.ProTools.PartsLibrary.LibraryManager libraryManager = JalroBex.ProTools.PartsLibrary.LibraryManager.Instance;
            // The explicit (decimal) cast on a nullable throws InvalidOperationException when
            // breakDownVoltage is null, just as .Value does.
            diodeList = libraryManager.DiodeRepository.GetDataByRecommendedDiodes((decimal)breakDownVoltage);

            FillDataTableFromJalroBexDiodeList(ref dataTable, diodeList);

            return dataTable;
        }

        public virtual DiodeDataSet.DiodeViewDataTable GetDataByRecommendedDiodes(JalroBex.ProTools.PartsLibrary.Library library, global::System.Nullable<decimal> breakDownVoltage)
        {
            DiodeDataSet.DiodeViewDataTable dataTable = new DiodeDataSet.DiodeViewDataTable();
            System.Collections.Generic.List<JalroBex.ProTools.Elements.Diode> diodeList = null;

            // Same as the other overload, but the query runs against the library passed in; a null
            // library or a null breakDownVoltage throws before the fill starts.
            diodeList = library.DiodeRepository.GetDataByRecommendedDiodes((decimal)breakDownVoltage);

            FillDataTableFromJalroBexDiodeList(ref dataTable, diodeList);

            return dataTable;
        }

        /// <summary>
        /// Returns true only when the library reports success. opResult is passed by reference, so
        /// the caller gets back whatever result details the library writes into it.
        /// </summary>
        public bool DeleteDiode(JalroBex.ProTools.PartsLibrary.Library library, System.Guid GUID, ref JalroBex.ProTools.PartsLibrary.OperationalResult opResult)
        {
            // DeleteElement gets opResult by reference and may fill in or replace it. Success is
            // read only after the call returns.
            library.DeleteElement(GUID, ref opResult);

            // The elements table adapter's cache is cleared only after a successful delete; after
            // a failure it is left as it was.
            if (opResult.IsSuccess)
            {
                // when an element is successfully deleted, make sure to clear elements table cache.  always.
                SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter.ClearCache();
            }            

            // Returns the same flag that decided whether the cache was cleared, so the return
            // value and the cache state always agree.
            return opResult.IsSuccess;
        }
    }
}

#pragma warning restore 1591
