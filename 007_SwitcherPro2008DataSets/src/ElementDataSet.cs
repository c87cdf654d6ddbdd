/*
 * Wraps a VistaDB element table behind a typed dataset and a table adapter. ElementDataSet adds
 * nothing to the core dataset; it only gives it a name in the SwitcherPro2008.DataSets namespace.
 * ElementsTableAdapter creates its data adapter, connection and two stored-procedure commands
 * lazily, on the first read of the matching property. Fill and GetData use command 0
 * (SelectElement, keyed by @GUID). FillBy and GetDataByPartNumber use command 1
 * (SelectElementByPartNumber, keyed by @PartNumber). Each of these methods installs its command as
 * the adapter's SelectCommand and writes the parameter value into it, so every call overwrites
 * what the previous call on the same instance set.
 */
using SwitcherPro2008.DataSets.ElementDataSetTableAdapters;

namespace SwitcherPro2008.DataSets
{
    /// <summary>
    /// Declares no members of its own; its only constructor forwards to the core dataset's
    /// parameterless constructor.
    /// </summary>
    public class ElementDataSet : global::SwitcherPro2008.DataSets.Core.ElementDataSet 
    {
        public ElementDataSet() : base()
        { }
        
    }
}
namespace SwitcherPro2008.DataSets.Core.ElementDataSetTableAdapters {

    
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
    public class ElementsTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Built on the first read of Adapter by InitAdapter. It holds the mapping from the
        /// provider's result table to the Elements table, and each select method reassigns its
        /// SelectCommand.
        /// </summary>
        private VistaDB.Provider.VistaDBDataAdapter _adapter;
        
        /// <summary>
        /// Created from application settings on the first read of Connection; the Connection setter
        /// replaces it and pushes the new value onto the commands.
        /// </summary>
        private VistaDB.Provider.VistaDBConnection _connection;
        
        /// <summary>
        /// Holds two commands: index 0 looks up one element by GUID, index 1 looks up elements by
        /// part number. Both are built together by InitCommandCollection.
        /// </summary>
        private VistaDB.Provider.VistaDBCommand[] _commandCollection;

        /// <summary>
        /// When true, Fill and FillBy empty the target table before loading, so the result holds
        /// only the rows of the current query.
        /// </summary>
        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ElementsTableAdapter() {
            // Defaults to clearing, so calling Fill twice on the same table leaves one result set
            // rather than two appended ones.
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private VistaDB.Provider.VistaDBDataAdapter Adapter {
            // Lazy creation means no adapter exists until the first query or connection assignment
            // touches this property.
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal VistaDB.Provider.VistaDBConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            // The field is assigned before CommandCollection is read. If the collection is built
            // here for the first time, InitCommandCollection reads this.Connection and so already
            // picks up the new value. The loop below then sets it again on every command.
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
                // Skips null slots, so a partly filled command array does not throw here.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((VistaDB.Provider.VistaDBCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected VistaDB.Provider.VistaDBCommand[] CommandCollection {
            // Protected so derived adapters can reach the prepared commands; the first access
            // builds all of them at once.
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
            // The provider names an unnamed result set "Table". This mapping redirects it into the
            // dataset's "Elements" table, with every column keeping its own name.
            this._adapter = new VistaDB.Provider.VistaDBDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "Elements";
            tableMapping.ColumnMappings.Add("GUID", "GUID");
            tableMapping.ColumnMappings.Add("ElementManufacturerID", "ElementManufacturerID");
            tableMapping.ColumnMappings.Add("ElementValue", "ElementValue");
            tableMapping.ColumnMappings.Add("ElementPartNumber", "ElementPartNumber");
            tableMapping.ColumnMappings.Add("ElementSimpleDescription", "ElementSimpleDescription");
            tableMapping.ColumnMappings.Add("ElementNotRecommendForNewDesign", "ElementNotRecommendForNewDesign");
            tableMapping.ColumnMappings.Add("ElementType", "ElementType");
            tableMapping.ColumnMappings.Add("TypeName", "TypeName");
            tableMapping.ColumnMappings.Add("ElementPackageID", "ElementPackageID");
            tableMapping.ColumnMappings.Add("PackageName", "PackageName");
            tableMapping.ColumnMappings.Add("PackageArea", "PackageArea");
            tableMapping.ColumnMappings.Add("PackageHeight", "PackageHeight");
            tableMapping.ColumnMappings.Add("PinCount", "PinCount");
            tableMapping.ColumnMappings.Add("TypicalWorstCaseLoss", "TypicalWorstCaseLoss");
            tableMapping.ColumnMappings.Add("Cost1K", "Cost1K");
            tableMapping.ColumnMappings.Add("Cost1M", "Cost1M");
            tableMapping.ColumnMappings.Add("MountTypeID", "MountTypeID");
            tableMapping.ColumnMappings.Add("MountTypeName", "MountTypeName");
            tableMapping.ColumnMappings.Add("RegionID", "RegionID");
            tableMapping.ColumnMappings.Add("RegionName", "RegionName");
            tableMapping.ColumnMappings.Add("ManufacturerName", "ManufacturerName");
            tableMapping.ColumnMappings.Add("TemperatureAmbMin", "TemperatureAmbMin");
            tableMapping.ColumnMappings.Add("TemperatureAmbMax", "TemperatureAmbMax");
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            // The connection is only configured here, not opened. Adapter.Fill opens a closed
            // connection for the duration of the fill and closes it again.
            this._connection = new VistaDB.Provider.VistaDBConnection();
            this._connection.ConnectionString = global::SwitcherPro2008.Properties.Settings.Default.VistaDBConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            // The array size of two must match the indexes used by the select methods: 0 for GUID,
            // 1 for part number.
            this._commandCollection = new VistaDB.Provider.VistaDBCommand[2];
            this._commandCollection[0] = new VistaDB.Provider.VistaDBCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SelectElement";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.StoredProcedure;
            // The return-value parameter is added first, so it sits at index 0. That is why the
            // select methods write their input value into Parameters[1].
            VistaDB.Provider.VistaDBParameter returnParameter = new VistaDB.Provider.VistaDBParameter();
			returnParameter.ParameterName = "@RETURN_VALUE";
			returnParameter.DbType = global::System.Data.DbType.Int32;
			returnParameter.Size = 4;
			returnParameter.Direction = global::System.Data.ParameterDirection.ReturnValue;
            returnParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[0].Parameters.Add(returnParameter);
            VistaDB.Provider.VistaDBParameter param = new VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@GUID";
            param.DbType = global::System.Data.DbType.Guid;
            // 16 bytes is the size of a Guid.
            param.Size = 16;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[0].Parameters.Add(param);
            // Same layout as command 0: return value at index 0 and the single input at index 1.
            this._commandCollection[1] = new VistaDB.Provider.VistaDBCommand();
            this._commandCollection[1].Connection = this.Connection;
            this._commandCollection[1].CommandText = "SelectElementByPartNumber";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.StoredProcedure;
            returnParameter = new VistaDB.Provider.VistaDBParameter();
			returnParameter.ParameterName = "@RETURN_VALUE";
			returnParameter.DbType = global::System.Data.DbType.Int32;
			returnParameter.Size = 4;
			returnParameter.Direction = global::System.Data.ParameterDirection.ReturnValue;
            returnParameter.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[1].Parameters.Add(returnParameter);
            param = new VistaDB.Provider.VistaDBParameter();
            param.ParameterName = "@PartNumber";
            // Part numbers are sent as non-Unicode strings with a declared size of 50.
            param.DbType = global::System.Data.DbType.AnsiString;
            param.Size = 50;
            param.SourceVersion = global::System.Data.DataRowVersion.Current;
            this._commandCollection[1].Parameters.Add(param);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(ElementDataSet.ElementsDataTable dataTable, global::System.Nullable<global::System.Guid> GUID) {
            // Command 0 becomes the select command for this call. A GUID without a value is sent
            // as DBNull, leaving the stored procedure to decide what a null key returns.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((GUID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.Guid)(GUID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            // The table is emptied only after the parameter is set, and only when ClearBeforeFill
            // is true. Otherwise the new rows are merged into the existing ones.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // Returns the count reported by the adapter's Fill, that is, the rows added or
            // refreshed in the table.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual ElementDataSet.ElementsDataTable GetData(global::System.Nullable<global::System.Guid> GUID) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((GUID.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[1].Value = ((System.Guid)(GUID.Value));
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            // Always returns a new table, so ClearBeforeFill has no effect here.
            ElementDataSet.ElementsDataTable dataTable = new ElementDataSet.ElementsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        public virtual int FillBy(ElementDataSet.ElementsDataTable dataTable, string PartNumber) {
            // Mirrors Fill but switches to command 1. A null part number becomes DBNull, and any
            // other string is passed unchanged.
            this.Adapter.SelectCommand = this.CommandCollection[1];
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
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        public virtual ElementDataSet.ElementsDataTable GetDataByPartNumber(string PartNumber) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            if ((PartNumber == null)) {
                this.Adapter.SelectCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.SelectCommand.Parameters[1].Value = ((string)(PartNumber));
            }
            // Like GetData, this builds a fresh table each call and leaves no rows in any table
            // the caller already holds.
            ElementDataSet.ElementsDataTable dataTable = new ElementDataSet.ElementsDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}
