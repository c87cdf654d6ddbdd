/*
 * Loads capacitor rows from a VistaDB database into the typed CapacitorViewDataTable by running
 * one of six stored procedures. The data adapter, the connection and the command array are each
 * built lazily on first access and then reused, so every query method shares them. Each query
 * method points the adapter's SelectCommand at one slot of the command array, copies its arguments
 * into that command's parameters by position (DBNull for nulls), and then fills a table. Fill*
 * methods load a table the caller passes in and honour ClearBeforeFill; GetData* methods always
 * return a freshly created table.
 */
namespace SwitcherPro2008.DataSets.Core.CapacitorDataSetTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class CapacitorViewTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Created on first use of Adapter by InitAdapter. It carries the table mapping, and its
        /// SelectCommand is reassigned by each query method, so whatever command it holds reflects
        /// only the most recent call.
        /// </summary>
        private global::VistaDB.Provider.VistaDBDataAdapter _adapter;
        
        /// <summary>
        /// Set by InitConnection or the Connection setter. Every command in _commandCollection gets
        /// this connection when the collection is built, and the setter pushes any later value into
        /// the commands.
        /// </summary>
        private global::VistaDB.Provider.VistaDBConnection _connection;
        
        /// <summary>
        /// Six stored-procedure commands built once by InitCommandCollection. The slot index is how
        /// each query method picks its procedure: 0 is the full view, 1 is lookup by GUID, 2 by
        /// part number, 3 the filtered output search, 4 the value/voltage/tolerance search, and 5
        /// the user-friendly view.
        /// </summary>
        private global::VistaDB.Provider.VistaDBCommand[] _commandCollection;

        /// <summary>
        /// Read only by the Fill* methods; the GetData* methods never consult it because they
        /// always start from a new empty table.
        /// </summary>
        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public CapacitorViewTableAdapter() {
            // Starts as true, so a Fill* call replaces the table's rows by default instead of
            // adding to them.
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::VistaDB.Provider.VistaDBDataAdapter Adapter {
            // Builds the adapter on the first read. Later reads return the same instance, so the
            // mapping is configured once per adapter object.
            get {
                if ((_adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::VistaDB.Provider.VistaDBConnection Connection {
            // If no connection has been assigned yet, a default one is made from the application
            // settings. Because InitCommandCollection reads this property, building the commands
            // also triggers this default connection.
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            // The field is stored before Adapter or CommandCollection are touched. If the command
            // array does not exist yet, reading CommandCollection below builds it, and
            // InitCommandCollection reads this.Connection, which then already returns the new
            // value. Trace on a new instance with connection X: _connection becomes X, the six
            // commands are created holding X, and the loop assigns X to them again.
            set {
                this._connection = value;
                // The insert, delete and update commands are changed only when the adapter has
                // them; a null command is left as it is.
                if ((Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Reading CommandCollection here forces the command array to exist, so a
                // connection set before any query still reaches all six commands.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((global::VistaDB.Provider.VistaDBCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected global::VistaDB.Provider.VistaDBCommand[] CommandCollection {
            // Lazily runs InitCommandCollection the first time. Protected, so a subclass can reach
            // the commands by index, and it sees the same slot layout the query methods use.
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
            // When false, Fill* calls add the loaded rows to what the table already holds. Whether
            // matching rows are merged or duplicated depends on the key defined on
            // CapacitorViewDataTable, which the adapter uses during Fill.
            set {
                this._clearBeforeFill = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            // Sets up only the table mapping. The query methods supply the SelectCommand on each
            // call, so none is assigned here.
            this._adapter = new global::VistaDB.Provider.VistaDBDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // "Table" is the name a data adapter gives the first result set it reads. Mapping it
            // to "CapacitorView" makes the procedure results land in the CapacitorView table.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "CapacitorView";
            // All 28 column mappings use the same name on both sides. A stored procedure must
            // therefore return columns named exactly like the typed table's columns; a renamed
            // result column would not line up with the table's column.
            tableMapping.ColumnMappings.Add("GUID", "GUID");
            tableMapping.ColumnMappings.Add("ElementPartNumber", "ElementPartNumber");
            tableMapping.ColumnMappings.Add("ElementSimpleDescription", "ElementSimpleDescription");
            tableMapping.ColumnMappings.Add("ElementValue", "ElementValue");
            tableMapping.ColumnMappings.Add("TypeID", "TypeID");
            tableMapping.ColumnMappings.Add("TypeName", "TypeName");
            tableMapping.ColumnMappings.Add("SubTypeID", "SubTypeID");
            tableMapping.ColumnMappings.Add("SubTypeName", "SubTypeName");
            tableMapping.ColumnMappings.Add("CapacitorVoltageRating", "CapacitorVoltageRating");
            tableMapping.ColumnMappings.Add("CapacitorIsStandard", "CapacitorIsStandard");
            tableMapping.ColumnMappings.Add("CapacitorESL", "CapacitorESL");
            tableMapping.ColumnMappings.Add("CapacitorACCurrentRating", "CapacitorACCurrentRating");
            tableMapping.ColumnMappings.Add("CapacitorMinESR", "CapacitorMinESR");
            tableMapping.ColumnMappings.Add("CapacitorMaxESR", "CapacitorMaxESR");
            tableMapping.ColumnMappings.Add("CapacitorTolerance", "CapacitorTolerance");
            tableMapping.ColumnMappings.Add("CapacitorTanP", "CapacitorTanP");
            tableMapping.ColumnMappings.Add("PackageID", "PackageID");
            tableMapping.ColumnMappings.Add("PackageName", "PackageName");
            tableMapping.ColumnMappings.Add("PackageArea", "PackageArea");
            tableMapping.ColumnMappings.Add("PackageHeight", "PackageHeight");
            tableMapping.ColumnMappings.Add("MountTypeID", "MountTypeID");
            tableMapping.ColumnMappings.Add("MountTypeName", "MountTypeName");
            tableMapping.ColumnMappings.Add("RegionID", "RegionID");
            tableMapping.ColumnMappings.Add("RegionName", "RegionName");
            tableMapping.ColumnMappings.Add("ManufacturerID", "ManufacturerID");
            tableMapping.ColumnMappings.Add("ManufacturerName", "ManufacturerName");
            tableMapping.ColumnMappings.Add("Cost1K", "Cost1K");
            tableMapping.ColumnMappings.Add("Cost1M", "Cost1M");
            // Only this one mapping is registered. Every procedure is expected to return its rows
            // as the first result set, in the CapacitorView shape.
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            // Only builds the connection and sets its string. Opening and closing the connection
            // is left to the adapter's Fill.
            this._connection = new global::VistaDB.Provider.VistaDBConnection();
            // The connection string comes from the application settings entry
            // SwitcherProConnectionString. Changing that setting affects only adapters whose
            // connection has not been created yet.
            this._connection.ConnectionString = global::SwitcherPro2008.Properties.Settings.Default.SwitcherProConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // The array size must match the highest slot index used by the query methods, which is
            // 5. Adding a procedure means growing this array and assigning the new slot here.
            this._commandCollection = new global::VistaDB.Provider.VistaDBCommand[6];
            // Slot 0 runs SelectCapacitorView with no input parameters. It is used by Fill and
            // GetData.
            this._commandCollection[0] = new global::VistaDB.Provider.VistaDBCommand();
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[0])).Connection = this.Connection;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[0])).CommandText = "SelectCapacitorView";
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[0])).CommandType = global::System.Data.CommandType.StoredProcedure;
            // Every command in this array adds @RETURN_VALUE first, so it sits at Parameters[0].
            // That is why the query methods start writing their arguments at index 1.
            global::VistaDB.Provider.VistaDBParameter p0 = new global::VistaDB.Provider.VistaDBParameter();
            p0.ParameterName = "@RETURN_VALUE";
            p0.DbType = global::System.Data.DbType.Int32;
            p0.Size = 4;
            p0.Direction = global::System.Data.ParameterDirection.ReturnValue;
            p0.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[0])).Parameters.Add(p0);
            // Slot 1 runs SelectCapacitorsByID. It is used by FillByID and GetDataByID.
            this._commandCollection[1] = new global::VistaDB.Provider.VistaDBCommand();
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[1])).Connection = this.Connection;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[1])).CommandText = "SelectCapacitorsByID";
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[1])).CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter p1 = new global::VistaDB.Provider.VistaDBParameter();
            p1.ParameterName = "@RETURN_VALUE";
            p1.DbType = global::System.Data.DbType.Int32;
            p1.Size = 4;
            p1.Direction = global::System.Data.ParameterDirection.ReturnValue;
            p1.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[1])).Parameters.Add(p1);
            // @ElementGUID is Parameters[1], the only input of slot 1. A null argument from the
            // caller is sent as DBNull.
            global::VistaDB.Provider.VistaDBParameter p2 = new global::VistaDB.Provider.VistaDBParameter();
            p2.ParameterName = "@ElementGUID";
            p2.DbType = global::System.Data.DbType.Guid;
            p2.Size = 16;
            p2.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[1])).Parameters.Add(p2);
            // Slot 2 runs SelectCapacitorsByPartNumber. It is used by FillByPartNumber and
            // GetDataByPartNumber.
            this._commandCollection[2] = new global::VistaDB.Provider.VistaDBCommand();
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[2])).Connection = this.Connection;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[2])).CommandText = "SelectCapacitorsByPartNumber";
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[2])).CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter p3 = new global::VistaDB.Provider.VistaDBParameter();
            p3.ParameterName = "@RETURN_VALUE";
            p3.DbType = global::System.Data.DbType.Int32;
            p3.Size = 4;
            p3.Direction = global::System.Data.ParameterDirection.ReturnValue;
            p3.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[2])).Parameters.Add(p3);
            // @PartNumber is Parameters[1], declared as a non-Unicode string with size 50.
            global::VistaDB.Provider.VistaDBParameter p4 = new global::VistaDB.Provider.VistaDBParameter();
            p4.ParameterName = "@PartNumber";
            p4.DbType = global::System.Data.DbType.AnsiString;
            p4.Size = 50;
            p4.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[2])).Parameters.Add(p4);
            // Slot 3 runs SelectCapacitorOutput with ten inputs. It is used by
            // FillBySelectCapacitorOutput and GetDataBySelectCapacitorOutput, which write these
            // parameters by index, not by name.
            this._commandCollection[3] = new global::VistaDB.Provider.VistaDBCommand();
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).Connection = this.Connection;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).CommandText = "SelectCapacitorOutput";
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter p5 = new global::VistaDB.Provider.VistaDBParameter();
            p5.ParameterName = "@RETURN_VALUE";
            p5.DbType = global::System.Data.DbType.Int32;
            p5.Size = 4;
            p5.Direction = global::System.Data.ParameterDirection.ReturnValue;
            p5.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).Parameters.Add(p5);
            // @MaxValue is Parameters[1] and @MinValue (next) is Parameters[2]. The rest follow in
            // the order they are added, through @RegionID at Parameters[10]. Reordering these Add
            // calls would hand arguments to the wrong procedure parameters without any error.
            global::VistaDB.Provider.VistaDBParameter p6 = new global::VistaDB.Provider.VistaDBParameter();
            p6.ParameterName = "@MaxValue";
            p6.DbType = global::System.Data.DbType.Decimal;
            p6.Size = 13;
            p6.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).Parameters.Add(p6);
            global::VistaDB.Provider.VistaDBParameter p7 = new global::VistaDB.Provider.VistaDBParameter();
            p7.ParameterName = "@MinValue";
            p7.DbType = global::System.Data.DbType.Decimal;
            p7.Size = 13;
            p7.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).Parameters.Add(p7);
            // @TypeID is Parameters[3], an Int32. It is the only integer filter here except
            // @RegionID at index 10.
            global::VistaDB.Provider.VistaDBParameter p8 = new global::VistaDB.Provider.VistaDBParameter();
            p8.ParameterName = "@TypeID";
            p8.DbType = global::System.Data.DbType.Int32;
            p8.Size = 4;
            p8.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).Parameters.Add(p8);
            global::VistaDB.Provider.VistaDBParameter p9 = new global::VistaDB.Provider.VistaDBParameter();
            p9.ParameterName = "@VoltageRating";
            p9.DbType = global::System.Data.DbType.Decimal;
            p9.Size = 9;
            p9.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).Parameters.Add(p9);
            global::VistaDB.Provider.VistaDBParameter p10 = new global::VistaDB.Provider.VistaDBParameter();
            p10.ParameterName = "@ACCurrentRating";
            p10.DbType = global::System.Data.DbType.Decimal;
            p10.Size = 9;
            p10.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).Parameters.Add(p10);
            global::VistaDB.Provider.VistaDBParameter p11 = new global::VistaDB.Provider.VistaDBParameter();
            p11.ParameterName = "@MinESR";
            p11.DbType = global::System.Data.DbType.Decimal;
            p11.Size = 9;
            p11.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).Parameters.Add(p11);
            global::VistaDB.Provider.VistaDBParameter p12 = new global::VistaDB.Provider.VistaDBParameter();
            p12.ParameterName = "@MaxESR";
            p12.DbType = global::System.Data.DbType.Decimal;
            p12.Size = 9;
            p12.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).Parameters.Add(p12);
            // @Tolerance in this command is a Decimal with size 5, unlike the Int32 @Tolerance of
            // slot 4. The two search methods pass different CLR types for it to match.
            global::VistaDB.Provider.VistaDBParameter p13 = new global::VistaDB.Provider.VistaDBParameter();
            p13.ParameterName = "@Tolerance";
            p13.DbType = global::System.Data.DbType.Decimal;
            p13.Size = 5;
            p13.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).Parameters.Add(p13);
            global::VistaDB.Provider.VistaDBParameter p14 = new global::VistaDB.Provider.VistaDBParameter();
            // @MaxHeight is Parameters[9] and is declared Int16, so callers pass a short.
            p14.ParameterName = "@MaxHeight";
            p14.DbType = global::System.Data.DbType.Int16;
            p14.Size = 2;
            p14.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).Parameters.Add(p14);
            global::VistaDB.Provider.VistaDBParameter p15 = new global::VistaDB.Provider.VistaDBParameter();
            p15.ParameterName = "@RegionID";
            p15.DbType = global::System.Data.DbType.Int32;
            p15.Size = 4;
            p15.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[3])).Parameters.Add(p15);
            // Slot 4 runs SelectCapacitorsVirtualByValueAndVoltageAndTolerance with three inputs
            // at indexes 1 to 3: @Value, @Voltage and @Tolerance.
            this._commandCollection[4] = new global::VistaDB.Provider.VistaDBCommand();
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[4])).Connection = this.Connection;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[4])).CommandText = "SelectCapacitorsVirtualByValueAndVoltageAndTolerance";
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[4])).CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter p16 = new global::VistaDB.Provider.VistaDBParameter();
            p16.ParameterName = "@RETURN_VALUE";
            p16.DbType = global::System.Data.DbType.Int32;
            p16.Size = 4;
            p16.Direction = global::System.Data.ParameterDirection.ReturnValue;
            p16.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[4])).Parameters.Add(p16);
            global::VistaDB.Provider.VistaDBParameter p17 = new global::VistaDB.Provider.VistaDBParameter();
            p17.ParameterName = "@Value";
            p17.DbType = global::System.Data.DbType.Decimal;
            p17.Size = 13;
            p17.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[4])).Parameters.Add(p17);
            global::VistaDB.Provider.VistaDBParameter p18 = new global::VistaDB.Provider.VistaDBParameter();
            p18.ParameterName = "@Voltage";
            p18.DbType = global::System.Data.DbType.Decimal;
            p18.Size = 9;
            p18.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[4])).Parameters.Add(p18);
            // This @Tolerance is declared Int32, matching the int? argument of the slot-4 methods.
            global::VistaDB.Provider.VistaDBParameter p19 = new global::VistaDB.Provider.VistaDBParameter();
            p19.ParameterName = "@Tolerance";
            p19.DbType = global::System.Data.DbType.Int32;
            p19.Size = 4;
            p19.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[4])).Parameters.Add(p19);
            // Slot 5 runs SelectCapacitorViewUserFriendly and has no inputs besides the return
            // value. It is used by FillUserFriendlyValues and GetDataUserFriendlyValues.
            this._commandCollection[5] = new global::VistaDB.Provider.VistaDBCommand();
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[5])).Connection = this.Connection;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[5])).CommandText = "SelectCapacitorViewUserFriendly";
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[5])).CommandType = global::System.Data.CommandType.StoredProcedure;
            global::VistaDB.Provider.VistaDBParameter p20 = new global::VistaDB.Provider.VistaDBParameter();
            p20.ParameterName = "@RETURN_VALUE";
            p20.DbType = global::System.Data.DbType.Int32;
            p20.Size = 4;
            p20.Direction = global::System.Data.ParameterDirection.ReturnValue;
            p20.SourceVersion = global::System.Data.DataRowVersion.Current;
            ((global::VistaDB.Provider.VistaDBCommand)(this._commandCollection[5])).Parameters.Add(p20);
        }
        
        /// <summary>
        /// Loads the whole view (slot 0) into the caller's table and returns the row count
        /// Adapter.Fill reports. The DataObjectMethod attribute marks it as the default Fill method
        /// for data-binding designers.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(CapacitorDataSet.CapacitorViewDataTable dataTable) {
            // SelectCommand must be set before Fill. The adapter is shared, so it would otherwise
            // still hold whatever command the previous call chose.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // With the default ClearBeforeFill of true, existing rows are removed first. A table
            // holding 10 old rows that is filled with 4 ends up with exactly those 4.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // Passing a null dataTable fails here when ClearBeforeFill is false, or at Clear above
            // when it is true.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Runs the same slot-0 procedure as Fill but into a new table, so ClearBeforeFill has no
        /// effect. The row count from Adapter.Fill is dropped; callers read it from the returned
        /// table's Rows.Count.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual CapacitorDataSet.CapacitorViewDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // A new table is created on every call, so the returned table is never shared with an
            // earlier result.
            CapacitorDataSet.CapacitorViewDataTable dataTable = new CapacitorDataSet.CapacitorViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Loads rows matching one element GUID through slot 1. A null ElementGUID is sent as SQL
        /// NULL instead of being rejected; which rows come back then is up to the stored procedure.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByID(CapacitorDataSet.CapacitorViewDataTable dataTable, System.Nullable<System.Guid> ElementGUID) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            // Parameters[1] is @ElementGUID, because index 0 is the return value. Every call
            // writes this index, so a value left over from an earlier call is never reused.
            if ((ElementGUID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.Guid)(ElementGUID.Value));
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
        
        /// <summary>
        /// The GetData form of FillByID: it binds the GUID the same way but returns a new table,
        /// ignoring ClearBeforeFill.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual CapacitorDataSet.CapacitorViewDataTable GetDataByID(System.Nullable<System.Guid> ElementGUID) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((ElementGUID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.Guid)(ElementGUID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            CapacitorDataSet.CapacitorViewDataTable dataTable = new CapacitorDataSet.CapacitorViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Loads rows for a part number through slot 2. Only null becomes DBNull. An empty string
        /// "" is sent as an empty string, so it is a different query from passing null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillByPartNumber(CapacitorDataSet.CapacitorViewDataTable dataTable, string PartNumber) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            // The reference check here is the only null handling. The string is not trimmed or
            // length-checked before being bound to the 50-size parameter.
            if ((PartNumber == null)) {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = ((string)(PartNumber));
            }
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// The same binding as FillByPartNumber, returning a new table instead of filling one.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual CapacitorDataSet.CapacitorViewDataTable GetDataByPartNumber(string PartNumber) {
            this.Adapter.SelectCommand = this.CommandCollection[2];
            if ((PartNumber == null)) {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = ((string)(PartNumber));
            }
            CapacitorDataSet.CapacitorViewDataTable dataTable = new CapacitorDataSet.CapacitorViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Runs the multi-filter search in slot 3. Each of the ten nullable arguments maps to one
        /// parameter index, 1 to 10, in declaration order, and any argument without a value becomes
        /// DBNull. It honours ClearBeforeFill and returns the row count from Adapter.Fill.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillBySelectCapacitorOutput(CapacitorDataSet.CapacitorViewDataTable dataTable, System.Nullable<decimal> MaxValue, System.Nullable<decimal> MinValue, System.Nullable<int> TypeID, System.Nullable<decimal> VoltageRating, System.Nullable<decimal> ACCurrentRating, System.Nullable<decimal> MinESR, System.Nullable<decimal> MaxESR, System.Nullable<decimal> Tolerance, System.Nullable<short> MaxHeight, System.Nullable<int> RegionID) {
            this.Adapter.SelectCommand = this.CommandCollection[3];
            // Worked example: MaxValue = 100, MinValue = null, TypeID = 3 gives Parameters[1] =
            // 100m, Parameters[2] = DBNull.Value and Parameters[3] = 3. The remaining indexes are
            // set the same way from their own arguments.
            if ((MaxValue.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((decimal)(MaxValue.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((MinValue.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((decimal)(MinValue.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((TypeID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[3].Value = ((int)(TypeID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((VoltageRating.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[4].Value = ((decimal)(VoltageRating.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((ACCurrentRating.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[5].Value = ((decimal)(ACCurrentRating.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((MinESR.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[6].Value = ((decimal)(MinESR.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((MaxESR.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[7].Value = ((decimal)(MaxESR.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            // Tolerance is a decimal here, matching the Decimal @Tolerance of slot 3. The slot-4
            // methods take an int for their tolerance instead.
            if ((Tolerance.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[8].Value = ((decimal)(Tolerance.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            // MaxHeight is bound as a short to the Int16 @MaxHeight at index 9.
            if ((MaxHeight.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[9].Value = ((short)(MaxHeight.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            // RegionID fills the last index, 10. The command has 11 parameters in all, counting
            // @RETURN_VALUE.
            if ((RegionID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[10].Value = ((int)(RegionID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            // Clearing happens only after all ten parameters are bound, so a null dataTable is not
            // detected until this point.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Returns a new table with the slot-3 search results. The parameter binding is the same as
        /// in FillBySelectCapacitorOutput; any change to the index layout in InitCommandCollection
        /// must be made in both methods.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual CapacitorDataSet.CapacitorViewDataTable GetDataBySelectCapacitorOutput(System.Nullable<decimal> MaxValue, System.Nullable<decimal> MinValue, System.Nullable<int> TypeID, System.Nullable<decimal> VoltageRating, System.Nullable<decimal> ACCurrentRating, System.Nullable<decimal> MinESR, System.Nullable<decimal> MaxESR, System.Nullable<decimal> Tolerance, System.Nullable<short> MaxHeight, System.Nullable<int> RegionID) {
            this.Adapter.SelectCommand = this.CommandCollection[3];
            if ((MaxValue.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((decimal)(MaxValue.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((MinValue.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((decimal)(MinValue.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((TypeID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[3].Value = ((int)(TypeID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((VoltageRating.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[4].Value = ((decimal)(VoltageRating.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((ACCurrentRating.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[5].Value = ((decimal)(ACCurrentRating.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((MinESR.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[6].Value = ((decimal)(MinESR.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((MaxESR.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[7].Value = ((decimal)(MaxESR.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((Tolerance.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[8].Value = ((decimal)(Tolerance.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((MaxHeight.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[9].Value = ((short)(MaxHeight.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((RegionID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[10].Value = ((int)(RegionID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            // The table is created only after binding, so a conversion problem in the arguments
            // cannot leave a half-built table for the caller.
            CapacitorDataSet.CapacitorViewDataTable dataTable = new CapacitorDataSet.CapacitorViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Runs the slot-4 search by value, voltage and integer tolerance into the caller's table.
        /// Nulls become DBNull, and the method honours ClearBeforeFill.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillBySelectCapacitorVirtualByValueAndVoltageAndTolerance(CapacitorDataSet.CapacitorViewDataTable dataTable, System.Nullable<decimal> Value, System.Nullable<decimal> Voltage, System.Nullable<int> Tolerance) {
            this.Adapter.SelectCommand = this.CommandCollection[4];
            if ((Value.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((decimal)(Value.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((Voltage.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((decimal)(Voltage.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            // Tolerance is bound as an int at index 3. For example, Value = 0.0001, Voltage = 25
            // and Tolerance = null produce Parameters[1] = 0.0001m, Parameters[2] = 25m and
            // Parameters[3] = DBNull.Value.
            if ((Tolerance.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[3].Value = ((int)(Tolerance.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Binds the same three parameters as the Fill form and returns a new table; the row count
        /// is not returned.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual CapacitorDataSet.CapacitorViewDataTable GetDataBySelectCapacitorVirtualByValueAndVoltageAndTolerance(System.Nullable<decimal> Value, System.Nullable<decimal> Voltage, System.Nullable<int> Tolerance) {
            this.Adapter.SelectCommand = this.CommandCollection[4];
            if ((Value.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((decimal)(Value.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((Voltage.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[2].Value = ((decimal)(Voltage.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((Tolerance.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[3].Value = ((int)(Tolerance.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            CapacitorDataSet.CapacitorViewDataTable dataTable = new CapacitorDataSet.CapacitorViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Loads the slot-5 user-friendly view. Its rows go through the same CapacitorView mapping
        /// as the other procedures, so it has to return columns with the mapped names. It honours
        /// ClearBeforeFill.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillUserFriendlyValues(CapacitorDataSet.CapacitorViewDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[5];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Returns the slot-5 results in a new table. Slot 5 has no inputs, so only SelectCommand
        /// needs setting before the fill.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual CapacitorDataSet.CapacitorViewDataTable GetDataUserFriendlyValues() {
            this.Adapter.SelectCommand = this.CommandCollection[5];
            CapacitorDataSet.CapacitorViewDataTable dataTable = new CapacitorDataSet.CapacitorViewDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}
