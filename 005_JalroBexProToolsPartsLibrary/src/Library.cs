/*
 * Wraps one parts library database, either a SQL Server Compact file or a SQL Server database, and
 * exposes reads of lookup tables and part counts plus inserts of manufacturers, packages and
 * electronic parts. Each constructor records the provider kind and calls InitializeLibrary, which
 * test-opens the connection, reads the schema version, upgrades an old user file and classifies
 * the file against the running assembly's version. Later reads and writes go through two helpers
 * that check that classification, open and close the shared connection and report outcomes in an
 * OperationalResult. Part inserts write a common element row first, then a type-specific row
 * linked to it by a shared GUID.
 */
namespace JalroBex.ProTools.PartsLibrary {
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using JalroBex.ProTools.Elements;
    using JalroBex.ProTools.Elements.Enums;
    using JalroBex.ProTools.PartsLibrary.Properties;
    using JalroBex.ProTools.PartsLibrary.Provider;

    /// <summary>
    /// Represents an individual parts library.
    /// </summary>
    public class Library {
        /// <summary>
        /// True for libraries built on a SqlConnection. It picks the SQL Server branch in every
        /// provider switch (command, adapter, fill) and makes the schema version properties report
        /// the assembly version instead of reading the file.
        /// </summary>
        internal bool _isSQLServerLibrary;
        /// <summary>
        /// Always true for SQL Server libraries and set by the caller for SQL CE files. A system
        /// library skips the 1.0 to 1.1 upgrade, reports an empty LibraryFilePath and is refused by
        /// ExecuteWriteQueryCommandOnLibrary.
        /// </summary>
        internal bool _isSystemLibrary;
        internal System.Data.DataTable resultSet;
        /// <summary>
        /// Shared by all operations and kept closed between calls, since each method opens and
        /// closes it itself. CreateLibraryDatabaseFile can replace it with a connection to a newly
        /// created file.
        /// </summary>
        internal DbConnection _connection;
        /// <summary>
        /// NotSet when the library is built by either of the two constructors that take no type
        /// argument.
        /// </summary>
        internal LibraryType _libraryType;
        /// <summary>
        /// Filled only by InitializeLibrary, and only for a SQL CE file that opened. The read and
        /// write helpers proceed only when it holds one of the three ReadWrite values.
        /// </summary>
        internal LibraryFileFormatCompatibilityStatus _libraryFileFormatCompatibilityStatus;

        #region Private Fields

        /// <summary>
        /// This method is used to Upgrade the Database to Version 1.1 from version 1.0. This has to be done seperately by executing various SQL Queries
        /// because SQL CE cannot add a column with a default value and not  null option.
        /// </summary>
        /// <returns></returns>
        private OperationalResult AutoUpgradeTo_v11() {
            // Starts as success, so a SQL Server library, a system library or a file whose cached
            // version is not exactly 1.0 returns success with nothing done. The version checked is
            // the one InitializeLibrary has already cached.
            OperationalResult opResult = new OperationalResult(true, "Upgraded sucessfully");
            if (!this._isSQLServerLibrary && !this._isSystemLibrary) {
                // Check if this is version 1.0 then upgrade
                if (this.DBSchemaMajorVersion == 1 && this.DBSchemaMinorVersion == 0) {
                    // First create the Query file from the upgrade script for Version 1.1
                    string tempFilePath = System.IO.Path.GetTempFileName();
                    FileStream newDBFileStream = new FileStream(tempFilePath, FileMode.Create, FileAccess.ReadWrite);
                    BinaryWriter newDBFileBinaryWriter = new BinaryWriter(newDBFileStream);
                    newDBFileBinaryWriter.Write(Resources.Version1_0_1_1);
                    newDBFileBinaryWriter.Close();
                    string createLibraryQuery = System.IO.File.ReadAllText(tempFilePath);
                    // Since SQL CE doesnt understand 'GO', split the file based on "GO"
                    Regex r = new Regex("^GO", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                    // With Multiline, ^ matches at each line start, so every line starting with GO
                    // (in any case) ends one batch and the GO text itself is dropped. For a script
                    // "A\nGO\nB" the pieces are "A\n" and "\nB", and each piece runs as its own
                    // command.
                    string[] result = r.Split(Resources.Version1_0_1_1);
                    DbCommand updateSchemaCommand = null;
                    try {
                        // Each batch opens and closes the connection around its own
                        // ExecuteNonQuery. The first batch that throws skips the rest, including
                        // the version update, and the catch below reports its message.
                        foreach (var commandText in result) {
                            updateSchemaCommand = new SqlCeCommand();
                            updateSchemaCommand.CommandText = commandText;
                            updateSchemaCommand.Connection = this._connection;
                            updateSchemaCommand.Connection.Open();
                            updateSchemaCommand.ExecuteNonQuery();
                            updateSchemaCommand.Connection.Close();
                        }
                        // Replacing every SchemaVersion row with the single row (1,1) marks the
                        // upgrade done. InitializeLibrary's re-read then sees 1.1, and later opens
                        // of the file do not upgrade it again.
                        updateSchemaCommand = new SqlCeCommand();
                        updateSchemaCommand.CommandText = "Delete from SchemaVersion;";
                        updateSchemaCommand.Connection = this._connection;
                        updateSchemaCommand.Connection.Open();
                        updateSchemaCommand.ExecuteNonQuery();
                        updateSchemaCommand.Connection.Close();
                        updateSchemaCommand = new SqlCeCommand();
                        updateSchemaCommand.CommandText = "Insert into SchemaVersion(Major, Minor) Values (1,1);";
                        updateSchemaCommand.Connection = this._connection;
                        updateSchemaCommand.Connection.Open();
                        updateSchemaCommand.ExecuteNonQuery();
                        updateSchemaCommand.Connection.Close();
                    }
                    catch (Exception exception) {
                        // Failure is reported only through the returned result. If a script batch
                        // failed, the delete and insert never ran and SchemaVersion still says
                        // 1.0.
                        opResult = new OperationalResult(false, exception.Message);
                    }
                    finally {
                        // Closes the connection when a command threw between its Open and Close,
                        // so the library returns to its usual closed state.
                        if (this._connection.State == System.Data.ConnectionState.Open) {
                            this._connection.Close();
                        }
                    }
                }
            }
            return opResult;
        }
        public Version SchemaVersion() {
            return new Version();
        }

        /// <summary>
        /// Cached schema state filled by InitializeLibrary for SQL CE libraries only. These fields
        /// stay null for SQL Server libraries and for files that could not be opened.
        /// </summary>
        internal bool? _isCurrentVersion = null;
        internal int? _dbSchemaMajorVersion = null;
        internal int? _dbSchemaMinorVersion = null;
        /// <summary>
        /// Starts as CannotOpenDatabase rather than NoDatabaseFilePath, so the first
        /// InitializeLibrary call from a constructor always tries to open the connection.
        /// </summary>
        internal LibraryConnectionStatus _libraryConnectionStatus = LibraryConnectionStatus.CannotOpenDatabase;
        private string _name = "";
        #endregion




        #region Constructors

        /// <summary>
        /// The name is the text after the last backslash of the SQL CE data source, so
        /// C:\Libs\Power.plib gives Power.plib. The whole data source is used when there is no
        /// backslash or when the first backslash is at index 0, because IndexOf must be greater
        /// than zero.
        /// </summary>
        internal Library(SqlCeConnection connection, bool isSystemLibrary, LibraryType libraryType) {
            this._isSQLServerLibrary = false;
            this._isSystemLibrary = isSystemLibrary;
            this._connection = connection;
            this._libraryType = libraryType;
            if (this._connection.Database.IndexOf("\\") > 0) {
                _name = connection.Database.Substring(connection.Database.LastIndexOf("\\") + 1);
            }
            else {
                _name = connection.Database;
            }
            // Must run after the fields above are set, because it reads them to choose the SQL CE
            // path and to decide whether an upgrade is allowed.
            this.InitializeLibrary();
        }

        /// <summary>
        /// A SQL Server library is always treated as a system library. Its name is the connection's
        /// database name, taken without any path trimming.
        /// </summary>
        internal Library(SqlConnection connection, LibraryType libraryType) {
            this._connection = connection;
            this._isSQLServerLibrary = true;
            this._isSystemLibrary = true;
            this._libraryType = libraryType;
            this._name = connection.Database;
            this.InitializeLibrary();
        }

        /// <summary>
        /// Behaves like the typed SQL CE constructor, including the same name trimming, but leaves
        /// LibraryType as NotSet.
        /// </summary>
        internal Library(SqlCeConnection connection, bool isSystemLibrary) {
            this._isSQLServerLibrary = false;
            this._isSystemLibrary = isSystemLibrary;
            this._connection = connection;
            this._libraryType = LibraryType.NotSet;
            if (this._connection.Database.IndexOf("\\") > 0) {
                _name = connection.Database.Substring(connection.Database.LastIndexOf("\\") + 1);
            }
            else {
                _name = connection.Database;
            }
            this.InitializeLibrary();
        }

        /// <summary>
        /// Behaves like the typed SQL Server constructor but leaves LibraryType as NotSet.
        /// </summary>
        internal Library(SqlConnection connection) {
            this._connection = connection;
            this._isSQLServerLibrary = true;
            this._isSystemLibrary = true;
            this._libraryType = LibraryType.NotSet;
            this._name = connection.Database;
            this.InitializeLibrary();
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// Gets the name of the library. This has to be literally unique as there can never be two parts libraries with the same name.
        /// </summary>
        public string Name {
            get {
                return this._name;
            }
        }

        public bool IsSystemLibrary {
            get {
                return this._isSystemLibrary;
            }
        }

        /// <summary>
        /// SQL Server libraries are always reported as current. For SQL CE the cached flag exists
        /// only after InitializeLibrary opened the file and compared versions; for a file that
        /// could not be opened it is still null.
        /// </summary>
        public bool IsCurrentVersion {
            get {
                if (this._isSQLServerLibrary) {
                    return true;
                }
                else {
                    return this._isCurrentVersion.Value;
                }
            }
        }

        public LibraryType LibraryType {
            get {
                return this._libraryType;
            }
        }

        /// <summary>
        /// For SQL Server this is the major part of this assembly's version, so a SQL Server
        /// library always matches the running code. For SQL CE it is the value read from the file's
        /// SchemaVersion table, or null if the file never opened.
        /// </summary>
        public int? DBSchemaMajorVersion {
            get {
                if (this._isSQLServerLibrary) {
                    Assembly Ass = Assembly.GetExecutingAssembly();
                    return Ass.GetName().Version.Major;
                }
                else {
                    return this._dbSchemaMajorVersion;
                }
            }
        }

        /// <summary>
        /// Minor counterpart of DBSchemaMajorVersion, resolved the same way for each provider.
        /// </summary>
        public int? DBSchemaMinorVersion {
            get {
                if (this._isSQLServerLibrary) {
                    Assembly Ass = Assembly.GetExecutingAssembly();
                    return Ass.GetName().Version.Minor;
                }
                else {
                    return this._dbSchemaMinorVersion;
                }
            }
        }

        /// <summary>
        /// Major part of the effective schema version. The insert and delete methods pass it,
        /// together with the minor part and a command name, to SQLCeHelper.GetCommandObject.
        /// </summary>
        public int SQLMajorVersion {
            get {
                return this.SchemaVersionForSQL.Major;
            }
        }

        public int SQLMinorVersion {
            get {
                return this.SchemaVersionForSQL.Minor;
            }
        }

        /// <summary>
        /// This property is used to Return the database schema version of this library.
        /// </summary>
        /// <returns></returns>
        internal System.Version GetSchemaVersionForSQL() {
            return this.SchemaVersionForSQL;
        }

        /// <summary>
        /// The property wil return the schema version for the Library file. Minor versions greater than the current CaptureCalc version will be ignored.
        /// </summary>
        internal System.Version SchemaVersionForSQL {
            // Yields the lower of the assembly's major.minor and the file's major.minor; for SQL
            // Server both sides are the assembly version. With assembly 1.3, file 1.1 gives 1.1
            // and file 1.4 gives 1.3; with assembly 2.0, file 1.5 gives 1.5.
            // DBSchemaMajorVersion.Value is read first, so a SQL CE file needs a cached version.
            get {
                Version CaptureCalcSchemaVersion, DatabaseSchemaVersion;
                DatabaseSchemaVersion = new Version(DBSchemaMajorVersion.Value, DBSchemaMinorVersion.Value);
                Assembly Ass = System.Reflection.Assembly.GetExecutingAssembly();
                CaptureCalcSchemaVersion = new Version(Ass.GetName().Version.Major, Ass.GetName().Version.Minor);
                if (this._isSQLServerLibrary) {
                    return CaptureCalcSchemaVersion;
                }
                else {
                    if (CaptureCalcSchemaVersion.Major == DatabaseSchemaVersion.Major && CaptureCalcSchemaVersion.Minor == DatabaseSchemaVersion.Minor) {
                        return CaptureCalcSchemaVersion;
                    }
                    else {
                        // The assembly is older than the file, so the version is capped at what
                        // this code knows.
                        if (CaptureCalcSchemaVersion.Major < DatabaseSchemaVersion.Major || (CaptureCalcSchemaVersion.Major == DatabaseSchemaVersion.Major && CaptureCalcSchemaVersion.Minor < DatabaseSchemaVersion.Minor)) {
                            return CaptureCalcSchemaVersion;
                        }
                        else {
                            // The file is older than the assembly, so the file's own version is
                            // used.
                            if (CaptureCalcSchemaVersion.Major > DatabaseSchemaVersion.Major || (CaptureCalcSchemaVersion.Major == DatabaseSchemaVersion.Major && CaptureCalcSchemaVersion.Minor > DatabaseSchemaVersion.Minor)) {
                                return DatabaseSchemaVersion;
                            }
                        }
                    }
                    return DatabaseSchemaVersion;
                }
            }
        }


        /// <summary>
        /// Gets the Library's connection string. Returns the empty string for a system part library.
        /// </summary>
        public string LibraryFilePath {
            // For a user library this returns the whole connection string rather than a bare path.
            // A file made by CreateLibraryDatabaseFile gives "data source=" followed by the path.
            get {
                if (!this.IsSystemLibrary) {
                    return this._connection.ConnectionString;
                }
                else {
                    return "";
                }
            }
        }

        /// <summary>
        /// Gets a LibraryFileFormatCompatibilityStatus
        /// </summary>
        public LibraryFileFormatCompatibilityStatus LibraryFileFormatCompatibilityStatus {
            get {
                return this._libraryFileFormatCompatibilityStatus;
            }
        }

        /// <summary>
        /// Get the LibraryConnectionStatus
        /// </summary>
        public LibraryConnectionStatus LibraryConnectionStatus {
            get {
                return this._libraryConnectionStatus;
            }
        }

        /// <summary>
        /// This code checks the SQL CE database file and reads the verion of the database file.
        /// </summary>
        /// <returns></returns>
        private System.Version ReadSchemaVersionFromSQLCeDatabaseFile() {
            // Opens the connection itself and reads only the first row of SchemaVersion; after an
            // upgrade that table holds the single row (1,1). If the table has no rows, Read
            // returns false and the column access that follows throws.
            if (!this._isSQLServerLibrary) {
                string commandText = "select * from SchemaVersion";
                DbCommand dbCommand = this.GetCommandObject(commandText);
                dbCommand.Connection.Open();
                DbDataReader reader = dbCommand.ExecuteReader();
                reader.Read();
                int dbMajorVersion = Convert.ToInt32(reader["Major"]);
                int dbMinorVersion = Convert.ToInt32(reader["Minor"]);
                reader.Close();
                dbCommand.Connection.Close();
                return new Version(dbMajorVersion, dbMinorVersion);
            }
            else {
                // Both call sites in InitializeLibrary are guarded for SQL CE, so this branch is
                // not reached from them.
                return null;
            }
        }

        /// <summary>
        /// This method checks for the various property values of libraries. It also does several operational tests to check if the library file, connections are correct.
        /// </summary>
        internal void InitializeLibrary() {
            // Do this only if the database did not have already connection issue
            if (this._libraryConnectionStatus != LibraryConnectionStatus.NoDatabaseFilePath) {
                // The open is only a probe. Success marks the library connected and any exception
                // marks it as unopenable. The finally block closes the connection again, so later
                // operations start from a closed state.
                try {
                    this._connection.Open();
                    this._libraryConnectionStatus = LibraryConnectionStatus.ConnectedToTheDatabase;
                }
                catch (Exception) {
                    this._libraryConnectionStatus = LibraryConnectionStatus.CannotOpenDatabase;
                }
                finally {
                    if (this._connection.State == System.Data.ConnectionState.Open) {
                        this._connection.Close();
                    }
                }
            }
            // Version checks run only for SQL CE files that opened. SQL Server libraries and files
            // that did not open keep their compatibility status unchanged and their version fields
            // null.
            if (!this._isSQLServerLibrary && this._libraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase) {
                System.Version LibrarySchemaVersion = this.ReadSchemaVersionFromSQLCeDatabaseFile();
                this._dbSchemaMajorVersion = LibrarySchemaVersion.Major;
                this._dbSchemaMinorVersion = LibrarySchemaVersion.Minor;
                // Only user (non-system) files at exactly 1.0 are upgraded. The version is then
                // read again, so the classification below uses the value after the upgrade, which
                // is still 1.0 if the upgrade failed.
                if (!this._isSystemLibrary) {
                    if (this._dbSchemaMajorVersion == 1 && this._dbSchemaMinorVersion == 0) {
                        this.AutoUpgradeTo_v11();
                        LibrarySchemaVersion = this.ReadSchemaVersionFromSQLCeDatabaseFile();
                        this._dbSchemaMajorVersion = LibrarySchemaVersion.Major;
                        this._dbSchemaMinorVersion = LibrarySchemaVersion.Minor;
                    }
                }
                // Now check if the version in the library file is same as the schema version supported by the Software
                Assembly Ass = System.Reflection.Assembly.GetExecutingAssembly();
                // Only the major and minor parts of the full assembly version take part in the
                // comparison; build and revision numbers are ignored.
                Version CCSchemaVersion = Ass.GetName().Version;
                // With the same major part the file stays writable and only the minor part sets
                // the label. For assembly 1.2, a 1.1 file gives OlderReadWrite, a 1.3 file gives
                // NewerReadWrite and a 1.2 file gives CurrentReadWrite.
                if (CCSchemaVersion.Major == this._dbSchemaMajorVersion.Value) {
                    if (CCSchemaVersion.Minor == this._dbSchemaMinorVersion.Value) {
                        this._isCurrentVersion = true;
                        this._libraryFileFormatCompatibilityStatus = LibraryFileFormatCompatibilityStatus.CurrentReadWrite;
                        return;
                    }
                    else {
                        if (CCSchemaVersion.Minor < this._dbSchemaMinorVersion.Value) {
                            this._isCurrentVersion = false;
                            this._libraryFileFormatCompatibilityStatus = LibraryFileFormatCompatibilityStatus.NewerReadWrite;
                            return;
                        }
                        else {
                            if (CCSchemaVersion.Minor > this._dbSchemaMinorVersion.Value) {
                                this._isCurrentVersion = false;
                                this._libraryFileFormatCompatibilityStatus = LibraryFileFormatCompatibilityStatus.OlderReadWrite;
                                return;
                            }
                        }
                    }
                }
                else {
                    // A different major part marks the library incompatible, which also blocks
                    // reads and writes because both helpers require ConnectedToTheDatabase.
                    // Assembly 2.0 with a 1.1 file gives OlderUnSupported, and assembly 1.x with a
                    // 2.0 file gives NewerUnSupported.
                    this._isCurrentVersion = false;
                    this._libraryConnectionStatus = LibraryConnectionStatus.IncompatibleLibrary;
                    if (CCSchemaVersion.Major > this._dbSchemaMajorVersion.Value) {
                        this._libraryFileFormatCompatibilityStatus = LibraryFileFormatCompatibilityStatus.OlderUnSupported;
                        return;
                    }
                    else {
                        this._libraryFileFormatCompatibilityStatus = LibraryFileFormatCompatibilityStatus.NewerUnSupported;
                        return;
                    }

                }
            }
        }

        /// <summary>
        /// Always replaces dt with a fresh table before filling it. The adapter is cast to the
        /// provider's concrete type, so it must come from GetAdapterObject on this same library.
        /// Fill opens and closes a closed connection by itself, which is why the read paths need no
        /// explicit Open.
        /// </summary>
        private void FillDataTable(IDataAdapter adapter, ref DataTable dt) {
            dt = new DataTable();
            if (this._isSQLServerLibrary) {
                ((SqlDataAdapter)adapter).Fill(dt);
            }
            else {
                ((SqlCeDataAdapter)adapter).Fill(dt);
            }

        }

        /// <summary>
        /// Wraps the command in the provider's data adapter. The command must be of the matching
        /// provider type, or the cast throws InvalidCastException.
        /// </summary>
        private IDataAdapter GetAdapterObject(DbCommand command) {
            IDataAdapter adapter = null;
            if (this._isSQLServerLibrary) {
                adapter = new SqlDataAdapter((SqlCommand)command);
            }
            else {
                adapter = new SqlCeDataAdapter((SqlCeCommand)command);
            }
            return adapter;
        }

        /// <summary>
        /// Creates a plain-text command for the library's provider and binds it to the shared
        /// connection. The result can go straight to GetAdapterObject or be executed.
        /// </summary>
        private DbCommand GetCommandObject(string commandText) {
            DbCommand command = null;
            if (this._isSQLServerLibrary) {
                command = this.GetSQLServerCommandObject(commandText);
            }
            else {
                command = this.GetSQLCeCommandObject(commandText);
            }
            command.Connection = this._connection;
            return command;
        }

        private DbCommand GetSQLServerCommandObject(string commandText) {
            SqlCommand Command = null;
            Command = new SqlCommand();
            Command.CommandText = commandText;
            Command.CommandType = CommandType.Text;
            return Command;
        }

        private DbCommand GetSQLCeCommandObject(string commandText) {
            SqlCeCommand Command = null;

            Command = new SqlCeCommand();
            Command.CommandText = commandText;
            Command.CommandType = CommandType.Text;

            return Command;
        }

        private static object lockThis = new object();



        #endregion


        #region Public Methods


        #region DataAccess Objects

        private IInductorRepository _inductorRepository;
        /// <summary>
        /// Gets the inductor repository of this library, created on first use.
        /// </summary>
        public IInductorRepository InductorRepository {
            get {
                if (this._inductorRepository == null) {
                    this._inductorRepository = new InductorRepository(this);
                }
                return this._inductorRepository;
            }
        }


        private ICapacitorRepository _capacitorRepository;
        /// <summary>
        /// Gets the capacitor repository of this library, created on first use.
        /// </summary>
        public ICapacitorRepository CapacitorRepository {
            get {
                if (this._capacitorRepository == null) {
                    this._capacitorRepository = new CapacitorRepository(this);
                }
                return this._capacitorRepository;
            }
        }

        private IDiodeRepository _diodeRepository;
        /// <summary>
        /// Gets the diode repository of this library, created on first use.
        /// </summary>
        public IDiodeRepository DiodeRepository {
            get {
                if (this._diodeRepository == null) {
                    this._diodeRepository = new DiodeRepository(this);
                }
                return this._diodeRepository;
            }
        }

        private IElementRepository _elementRepository;
        /// <summary>
        /// Gets the element repository of this library, created on first use.
        /// </summary>
        public IElementRepository ElementRepository {
            get {
                if (this._elementRepository == null) {
                    this._elementRepository = new ElementRepository(this);
                }
                return this._elementRepository;
            }
        }

        private IMosFETRepository _mosfetRepository;
        /// <summary>
        /// Gets the MOSFET repository of this library, created on first use.
        /// </summary>
        public IMosFETRepository MosFETRepository {
            get {
                if (this._mosfetRepository == null) {
                    this._mosfetRepository = new MosFETRepository(this);
                }
                return this._mosfetRepository;
            }
        }

        private IControllerRepository _controllerRepository;

        private ISimpleControllerRepository _simpleControllerRepository;
        #endregion




        #region Manufacturers

        /// <summary>
        /// Provides a list of manufacturers in the library.
        /// </summary>
        public List<Manufacturer> GetManufacturers() {
            List<Manufacturer> manufacturerList = new List<Manufacturer>();
            if (this.LibraryConnectionStatus == LibraryConnectionStatus.NoDatabaseFilePath) {
                return manufacturerList;
            }
            // This read bypasses ExecuteReadQueryCommandOnLibrary and so skips its connection and
            // compatibility checks. A failed fill throws to the caller rather than returning an
            // empty list.
            DbCommand command = this.GetCommandObject("select * from manufacturers");
            command.Connection = this._connection;
            IDataAdapter adapter = this.GetAdapterObject(command);
            DataTable dt = null;
            this.FillDataTable(adapter, ref dt);
            foreach (DataRow dr in dt.Rows) {
                Manufacturer m = new Manufacturer();
                // Name and ID are unboxed directly and must be non-null and of exactly string and
                // int type. WebPage, Phone and Email map DBNull to null, so a missing contact
                // detail comes back as null rather than an empty string.
                m.Name = (string)dr["Name"];
                m.ID = (int)dr["ID"];
                if (dr["WebPage"] != DBNull.Value) {
                    m.WebPage = (string)dr["WebPage"];
                }
                else {
                    m.WebPage = null;
                }
                if (dr["Phone"] != DBNull.Value) {
                    m.Phone = (string)dr["Phone"];
                }
                else {
                    m.Phone = null;
                }
                if (dr["Email"] != DBNull.Value) {
                    m.Email = (string)dr["Email"];
                }
                else {
                    m.Email = null;
                }
                manufacturerList.Add(m);
            }

            return manufacturerList;
        }

        #endregion

        #region Diodes

        /// <summary>
        /// Returns the diode types in the library.
        /// </summary>
        /// <returns></returns>
        public List<DiodeType> GetDiodeTypes() {
            List<DiodeType> diodeTypes = new List<DiodeType>();

            // Unlike GetManufacturers, there is no NoDatabaseFilePath guard here, and the fill
            // runs without any status check, so a database error propagates to the caller.
            DbCommand command = this.GetCommandObject("Select * from DiodeTypes");

            command.Connection = this._connection;
            IDataAdapter adapter = this.GetAdapterObject(command);
            DataTable dt = null;
            this.FillDataTable(adapter, ref dt);
            foreach (DataRow dr in dt.Rows) {
                DiodeType diodeType = new DiodeType();
                // ID is unboxed as byte, so the column must hold byte-typed values; an int-typed
                // column would throw InvalidCastException.
                diodeType.ID = (byte)dr["ID"];
                diodeType.TypeName = (string)dr["TypeName"];
                diodeTypes.Add(diodeType);
            }
            return diodeTypes;
        }

        #endregion

        #region Capacitors

        public List<CapacitorSubType> GetCapacitorSubTypes() {
            List<CapacitorSubType> capacitorTypes = new List<CapacitorSubType>();

            // Reads with no status check, like GetDiodeTypes, so errors propagate to the caller.
            DbCommand command = this.GetCommandObject("Select * from CapacitorSubTypes");

            command.Connection = this._connection;
            IDataAdapter adapter = this.GetAdapterObject(command);
            DataTable dt = null;
            this.FillDataTable(adapter, ref dt);
            foreach (DataRow dr in dt.Rows) {
                CapacitorSubType capacitorSubType = new CapacitorSubType();
                capacitorSubType.ID = (byte)dr["ID"];
                // The sub-type's display name comes from the SubTypeName column, not from a Name
                // column.
                capacitorSubType.Name = (string)dr["SubTypeName"];
                capacitorTypes.Add(capacitorSubType);
            }
            return capacitorTypes;

        }

        #endregion

        #region MountTypes

        public List<MountType> GetMountTypes() {
            List<MountType> mountTypes = new List<MountType>();
            // Mount type IDs read here are the values Packages.MountTypeID is joined against in
            // GetPackages, and both are unboxed as byte.
            DbCommand command = this.GetCommandObject("Select * from MountTypes");
            command.Connection = this._connection;
            IDataAdapter adapter = this.GetAdapterObject(command);
            DataTable dt = null;
            this.FillDataTable(adapter, ref dt);
            foreach (DataRow dr in dt.Rows) {
                MountType mountType = new MountType();
                mountType.ID = (byte)dr["ID"];
                mountType.Name = (string)dr["Name"];
                mountTypes.Add(mountType);
            }
            return mountTypes;
        }

        #endregion

        #region Region

        public List<Region> GetRegions() {
            List<Region> regions = new List<Region>();
            // Region IDs read here are the values Packages.RegionID is joined against in
            // GetPackages. A package whose region is missing from this table drops out of that
            // join.
            DbCommand command = this.GetCommandObject("Select * from Regions");
            command.Connection = this._connection;
            IDataAdapter adapter = this.GetAdapterObject(command);
            DataTable dt = null;
            this.FillDataTable(adapter, ref dt);
            foreach (DataRow dr in dt.Rows) {
                Region region = new Region();
                region.ID = (byte)dr["ID"];
                region.Name = (string)dr["Name"];
                regions.Add(region);
            }
            return regions;
        }

        #endregion

        #region Capacitors

        /// <summary>
        /// Provides the number of capacitors in the library
        /// </summary>
        public int GetCapacitorCount() {
            if (this.LibraryConnectionStatus == LibraryConnectionStatus.NoDatabaseFilePath) {
                return 0;
            }
            // Counts only rows whose ElementType is one of the four listed codes and whose
            // ElementNotRecommendForNewDesign is 0, so parts flagged as not recommended are left
            // out of the total.
            string commandText = @"select count(*) as TotalCount from elements where  ( ElementType = 8 or  ElementType = 9 or" +
                                " ElementType = 10 or" +
                                " ElementType = 16)" +
                                " and ElementNotRecommendForNewDesign=0";
            DbCommand command = this.GetCommandObject(commandText);
            OperationalResult opResult = null;
            DataTable dt = null;
            // The read helper turns any error into a false return and stores it in opResult, which
            // is discarded here. So 0 is returned both for an empty library and for a failed read,
            // for example on a file with an unsupported version.
            if (this.ExecuteReadQueryCommandOnLibrary(command, ref dt, ref opResult)) {
                return Convert.ToInt32(dt.Rows[0]["TotalCount"]);
            }
            else {
                return 0;
            }
        }

        #endregion

        #region Inductors

        /// <summary>
        /// Provides the number of Inductors in the library
        /// </summary>
        public int GetInductorCount() {
            if (this.LibraryConnectionStatus == LibraryConnectionStatus.NoDatabaseFilePath) {
                return 0;
            }
            // Uses the same recommended-only filter as GetCapacitorCount, with the single type
            // code 2.
            string commandText = @"select count(*) as TotalCount from elements where  ( ElementType = 2)" +
                                " and ElementNotRecommendForNewDesign=0";
            DbCommand command = this.GetCommandObject(commandText);
            OperationalResult opResult = null;
            DataTable dt = null;
            if (this.ExecuteReadQueryCommandOnLibrary(command, ref dt, ref opResult)) {
                return Convert.ToInt32(dt.Rows[0]["TotalCount"]);
            }
            else {
                return 0;
            }
        }

        #endregion

        #region Diode
        /// <summary>
        /// Provides the number of Diodes in the library
        /// </summary>
        public int GetDiodeCount() {
            if (this.LibraryConnectionStatus == LibraryConnectionStatus.NoDatabaseFilePath) {
                return 0;
            }
            // Uses the same recommended-only filter with type code 5. Like the other counts, it
            // returns 0 instead of throwing when the read fails.
            string commandText = @"select count(*) as TotalCount from elements where  ( ElementType = 5)" +
                                " and ElementNotRecommendForNewDesign=0";
            DbCommand command = this.GetCommandObject(commandText);
            OperationalResult opResult = null;
            DataTable dt = null;
            if (this.ExecuteReadQueryCommandOnLibrary(command, ref dt, ref opResult)) {
                return Convert.ToInt32(dt.Rows[0]["TotalCount"]);
            }
            else {
                return 0;
            }
        }
        #endregion

        #region Mosfet
        /// <summary>
        /// Provides the number of Mosfet in the library
        /// </summary>
        public int GetMosfetCount() {
            if (this.LibraryConnectionStatus == LibraryConnectionStatus.NoDatabaseFilePath) {
                return 0;
            }
            // Uses the same recommended-only filter with type code 4. count(*) always yields one
            // row, so Rows[0] exists whenever the read succeeds.
            string commandText = @"select count(*) as TotalCount from elements where  ( ElementType = 4)" +
                                " and ElementNotRecommendForNewDesign=0";
            DbCommand command = this.GetCommandObject(commandText);
            OperationalResult opResult = null;
            DataTable dt = null;
            if (this.ExecuteReadQueryCommandOnLibrary(command, ref dt, ref opResult)) {
                return Convert.ToInt32(dt.Rows[0]["TotalCount"]);
            }
            else {
                return 0;
            }
        }
        #endregion


        #region Package

        public List<Package> GetPackages() {
            List<Package> packageList = new List<Package>();
            if (LibraryConnectionStatus == LibraryConnectionStatus.NoDatabaseFilePath) {
                return packageList;
            }
            // The inner joins leave out any package whose RegionID or MountTypeID has no matching
            // row in Regions or MountTypes.
            string command = "select P.*, R.Name as RegionName, M.Name as MountTypeName from Packages P " +
                             " Inner Join Regions R on R.ID = P.RegionID " +
                             " inner join MountTypes M on M.ID = P.MountTypeID";

            // Like GetManufacturers, this fills directly and skips the read helper's status
            // checks, so database errors propagate to the caller.
            DbCommand sqlCommand = this.GetCommandObject(command);
            sqlCommand.Connection = this._connection;
            IDataAdapter adapter = this.GetAdapterObject(sqlCommand);
            DataTable dt = null;
            this.FillDataTable(adapter, ref dt);

            foreach (DataRow dr in dt.Rows) {
                Package m = new Package();
                // Columns are unboxed to exact types: ID as int, the two foreign keys and PinCount
                // as byte, sizes, loss and costs as decimal, and temperatures as short. A column
                // of any other type throws InvalidCastException.
                m.ID = (int)dr["ID"];
                m.Name = (string)dr["Name"];
                m.MountTypeID = (byte)dr["MountTypeID"];
                m.RegionID = (byte)dr["RegionID"];
                m.MountTypeName = (string)dr["MountTypeName"];
                m.RegionName = (string)dr["RegionName"];
                // UIDescription is built in steps: the name, then a bracketed list. Name SOT23,
                // Area 2.9, PinCount 3, Height 1.1, no Length and Width 1.3 give
                // "SOT23(Area:2.9mm²,PinCount:3,Height:1.1mmLength:N/AWidth:1.3mm)". The loss,
                // cost and temperature columns below are read but never added to it.
                m.UIDescription = m.Name;
                if (dr["Area"] != DBNull.Value) {
                    m.Area = (decimal)dr["Area"];
                    m.UIDescription += "(Area:" + m.Area.ToString() + "mm²,";
                }
                else {
                    m.Area = null;
                    m.UIDescription += "(Area:N/A,";
                }
                if (dr["PinCount"] != DBNull.Value) {
                    m.PinCount = (byte)dr["PinCount"];
                    m.UIDescription += "PinCount:" + m.PinCount.ToString() + ",";
                }
                else {
                    m.PinCount = null;
                    m.UIDescription += "PinCount:N/A,";
                }
                if (dr["Height"] != DBNull.Value) {
                    m.Height = (decimal)dr["Height"];
                    m.UIDescription += "Height:" + m.Height.ToString() + "mm";
                }
                else {
                    m.Height = null;
                    m.UIDescription += "Height:N/A";
                }
                if (dr["Length"] != DBNull.Value) {
                    m.Length = (decimal)dr["Length"];
                    m.UIDescription += "Length:" + m.Length.ToString() + "mm";
                }
                else {
                    m.Length = null;
                    m.UIDescription += "Length:N/A";
                }
                if (dr["Width"] != DBNull.Value) {
                    m.Width = (decimal)dr["Width"];
                    m.UIDescription += "Width:" + m.Width.ToString() + "mm";
                }
                else {
                    m.Width = null;
                    m.UIDescription += "Width:N/A";
                }
                if (dr["TypicalWorstCaseLoss"] != DBNull.Value) {
                    m.TypicalWorstCaseLoss = (decimal)dr["TypicalWorstCaseLoss"];
                }
                else {
                    m.TypicalWorstCaseLoss = null;
                }
                if (dr["Cost1K"] != DBNull.Value) {
                    m.Cost1K = (decimal)dr["Cost1K"];
                }
                else {
                    m.Cost1K = null;
                }
                if (dr["Cost1M"] != DBNull.Value) {
                    m.Cost1M = (decimal)dr["Cost1M"];
                }
                else {
                    m.Cost1M = null;
                }
                if (dr["TemperatureAmbMax"] != DBNull.Value) {
                    m.TemperatureAmbMax = (short)dr["TemperatureAmbMax"];
                }
                else {
                    m.TemperatureAmbMax = null;
                }
                if (dr["TemperatureAmbMin"] != DBNull.Value) {
                    m.TemperatureAmbMin = (short)dr["TemperatureAmbMin"];
                }
                else {
                    m.TemperatureAmbMin = null;
                }


                // Closes the bracket that the Area step opened.
                m.UIDescription += ")";
                packageList.Add(m);
            }

            return packageList;
        }

        /// <summary>
        /// This method gets packages
        /// </summary>
        /// <param name="mountTypeID"></param>
        /// <param name="regionID"></param>
        /// <returns></returns>
        public List<Package> GetPackages(byte mountTypeID, byte regionID) {
            // Loads every package, then filters in memory. A package is kept only when both its
            // mount type and its region match, so (1, 2) keeps packages with MountTypeID 1 and
            // RegionID 2. A library with no file path gives an empty list.
            List<Package> packages = GetPackages();
            List<Package> filteredPackages = packages.FindAll(p => {
                if (p.RegionID != regionID || p.MountTypeID != mountTypeID) {
                    return false;
                }
                return true;
            });
            return filteredPackages;
        }

        #endregion

        #region Insert Methods

        #region Insert Method for Manufacturers
        public bool AddManufacturer(string Name, string Email, string WebPage, ref OperationalResult addManucfacturerOpertion, ref int ManufacturerID) {
            // The command is always a SQL CE command. On a SQL Server or system library,
            // ExecuteWriteQueryCommandOnLibrary rejects it, and the method returns false with the
            // reason in the result. Phone is not among the inserted columns.
            string command = "insert into Manufacturers(Name, Email, WebPage) Values(@Name,@Email,@WebPage)";
            DbCommand sqlCommand = new SqlCeCommand(command);
            SqlCeParameter paramName = new SqlCeParameter("@Name", System.Data.SqlDbType.NVarChar);
            paramName.Value = Name;
            sqlCommand.Parameters.Add(paramName);
            SqlCeParameter ParamEmail = new SqlCeParameter("@Email", System.Data.SqlDbType.NVarChar);
            // An empty Email or WebPage is stored as NULL rather than as an empty string, and
            // GetManufacturers turns that NULL back into null.
            if (Email == string.Empty) {
                ParamEmail.Value = DBNull.Value;
            }
            else {
                ParamEmail.Value = Email;
            }
            sqlCommand.Parameters.Add(ParamEmail);
            SqlCeParameter ParamWebPage = new SqlCeParameter("@WebPage", System.Data.SqlDbType.NVarChar);
            if (WebPage == string.Empty) {
                ParamWebPage.Value = DBNull.Value;
            }
            else {
                ParamWebPage.Value = WebPage;
            }
            sqlCommand.Parameters.Add(ParamWebPage);
            // The result object may be null on entry; the write helper creates one, so it is
            // non-null when read below.
            this.ExecuteWriteQueryCommandOnLibrary(sqlCommand, ref addManucfacturerOpertion);
            if (addManucfacturerOpertion.IsSuccess) {
                // The new ID is taken as the largest ID in the table after the insert, which
                // relies on IDs growing with each insert. A summary line is placed in front of the
                // helper's accumulated message.
                ManufacturerID = this.GetMaxIDOnTable("Manufacturers", "ID");
                addManucfacturerOpertion.Message = "Successfully added manufacturer.\n" + addManucfacturerOpertion.Message;
            }
            else {
                addManucfacturerOpertion.Message = "Failed to add Manufacturer.\n" + addManucfacturerOpertion.Message;
            }
            return addManucfacturerOpertion.IsSuccess;

        }

        #endregion

        #region Insert Method for Package

        public bool AddPackage(string packageName, byte mountTypeID, byte regionID, decimal? area, decimal? height, decimal? length, decimal? width, decimal? typicalWorstCaseLoss, byte? pinCount, decimal? Cost1K, decimal? Cost1M, short? TemperatureAmbMin, short? TemperatureAmbMax, ref OperationalResult addPackageOperation, ref int PackageID) {
            // Column names and placeholders are appended in step, each followed by a comma, while
            // the values go in as parameters. A null argument becomes DBNull, so that column is
            // stored as NULL.
            List<SqlCeParameter> packageParameters = new List<SqlCeParameter>();
            string ColumnNamesPart = "Name,";
            string ValuesPart = "@Name,";
            packageParameters.Add(new SqlCeParameter("@Name", (packageName == null) ? (object)DBNull.Value : packageName));
            ColumnNamesPart += "MountTypeID,";
            ValuesPart += "@MountTypeID,";
            packageParameters.Add(new SqlCeParameter("@MountTypeID", (object)mountTypeID));
            ColumnNamesPart += "RegionID,";
            ValuesPart += "@RegionID,";
            packageParameters.Add(new SqlCeParameter("@RegionID", (object)regionID));
            ColumnNamesPart += "Area,";
            ValuesPart += "@Area,";
            packageParameters.Add(new SqlCeParameter("@Area", (area == null) ? (object)DBNull.Value : area));
            ColumnNamesPart += "Height,";
            ValuesPart += "@Height,";
            packageParameters.Add(new SqlCeParameter("@Height", (height == null) ? (object)DBNull.Value : height));
            ColumnNamesPart += "Length,";
            ValuesPart += "@Length,";
            packageParameters.Add(new SqlCeParameter("@Length", (length == null) ? (object)DBNull.Value : length));
            ColumnNamesPart += "Width,";
            ValuesPart += "@Width,";
            packageParameters.Add(new SqlCeParameter("@Width", (width == null) ? (object)DBNull.Value : width));
            ColumnNamesPart += "TypicalWorstCaseLoss,";
            ValuesPart += "@TypicalWorstCaseLoss,";
            packageParameters.Add(new SqlCeParameter("@TypicalWorstCaseLoss", (typicalWorstCaseLoss == null) ? (object)DBNull.Value : typicalWorstCaseLoss));
            ColumnNamesPart += "PinCount,";
            ValuesPart += "@PinCount,";
            packageParameters.Add(new SqlCeParameter("@PinCount", (pinCount == null) ? (object)DBNull.Value : pinCount));
            ColumnNamesPart += "Cost1K,";
            ValuesPart += "@Cost1K,";
            packageParameters.Add(new SqlCeParameter("@Cost1K", (Cost1K == null) ? (object)DBNull.Value : Cost1K));
            ColumnNamesPart += "Cost1M,";
            ValuesPart += "@Cost1M,";
            packageParameters.Add(new SqlCeParameter("@Cost1M", (Cost1M == null) ? (object)DBNull.Value : Cost1M));
            ColumnNamesPart += "TemperatureAmbMin,";
            ValuesPart += "@TemperatureAmbMin,";
            packageParameters.Add(new SqlCeParameter("@TemperatureAmbMin", (TemperatureAmbMin == null) ? (object)DBNull.Value : TemperatureAmbMin));
            ColumnNamesPart += "TemperatureAmbMax,";
            ValuesPart += "@TemperatureAmbMax,";
            packageParameters.Add(new SqlCeParameter("@TemperatureAmbMax", (TemperatureAmbMax == null) ? (object)DBNull.Value : TemperatureAmbMax));
            // Drops the trailing comma from both lists, so "Name,MountTypeID," becomes
            // "Name,MountTypeID".
            ColumnNamesPart = ColumnNamesPart.Substring(0, ColumnNamesPart.LastIndexOf(","));
            ValuesPart = ValuesPart.Substring(0, ValuesPart.LastIndexOf(","));
            // For a SQL Server library the NotImplementedException is thrown to the caller rather
            // than reported in addPackageOperation.
            if (this._isSQLServerLibrary) {
                throw new NotImplementedException("Cannot add parts to this library");
            }
            else {



                SqlCeCommand command = new SqlCeCommand();
                command.Connection = (SqlCeConnection)this._connection;
                string commandText = @"insert into packages (" + ColumnNamesPart + ")" +
                                                " Values (" + ValuesPart + ");";
                command.CommandText = commandText;
                foreach (SqlCeParameter packageParameter in packageParameters) {
                    command.Parameters.Add(packageParameter);
                }
                // If the library has no file path yet, this write first creates the library file
                // from the template and then inserts into it.
                this.ExecuteWriteQueryCommandOnLibrary(command, ref addPackageOperation);
                if (addPackageOperation.IsSuccess) {
                    addPackageOperation.Message = "Successfully added package.\n" + addPackageOperation.Message;
                    // The new package ID is read as max(ID) after the insert, as in
                    // AddManufacturer.
                    PackageID = this.GetMaxIDOnTable("Packages", "ID");
                }
                else {
                    addPackageOperation.Message = "Failed to add Package.\n" + addPackageOperation.Message;
                }
                return addPackageOperation.IsSuccess;
            }

        }

        #endregion

        #region Insert Element

        /// <summary>
        /// Writes the shared element row that every part insert starts with. The command and its
        /// parameter set come from SQLCeHelper for the effective schema version, and each parameter
        /// is filled by name. The new GUID returned through ElementGUID is what the type-specific
        /// inserts use to link their row to this one.
        /// </summary>
        internal bool AddElement(int ManufacturerID, string ElementPartNumber, string ElementSimpleDescription, ElementType elementTypeID, decimal? ElementValue, int packageID, ref OperationalResult addElementOperation, ref Guid ElementGUID) {
            SQLCeHelper sqlCeHelper = new SQLCeHelper();
            DbCommand command = sqlCeHelper.GetCommandObject("AddElement", this.SQLMajorVersion, this.SQLMinorVersion);
            // A new GUID is made on every call. It is replaced by an empty GUID if some template
            // parameter cannot be filled.
            ElementGUID = Guid.NewGuid();
            // Get the manufacturer Name
            string ManufacturerName = this.GetManufacturers().Find(M => M.ID == ManufacturerID).Name;
            // Get the package
            List<Package> packages = this.GetPackages();
            // ManufacturerID and packageID must name existing rows. Find returns null for a
            // missing manufacturer or package, and reading Name from that null then throws. A
            // package whose region or mount type fails GetPackages' joins also counts as missing.
            Package package = packages.Find(package1 => package1.ID == packageID);
            foreach (SqlCeParameter param in command.Parameters) {
                // Template parameter names carry a leading @, which is stripped before matching,
                // so @ElementPartNumber matches the ElementPartNumber case.
                string ParamName = param.ParameterName.Replace("@", "");
                switch (ParamName) {
                    case "ElementManufacturerID":
                        param.Value = ManufacturerID;
                        break;
                    case "ElementPartNumber":
                        param.Value = ElementPartNumber;
                        break;
                    case "ElementSimpleDescription":
                        param.Value = ElementSimpleDescription;
                        break;
                    // A newly added part is always marked as recommended, so it is included in the
                    // Get...Count totals.
                    case "ElementNotRecommendForNewDesign":
                        param.Value = false;
                        break;
                    case "ElementType":
                        param.Value = (byte)elementTypeID;
                        break;
                    case "ElementValue":
                        if (ElementValue != null)
                            param.Value = ElementValue;
                        else
                            param.Value = DBNull.Value;
                        break;
                    case "ElementPackageID":
                        param.Value = packageID;
                        break;
                    // NewElementGUID is always sent as NULL; the generated value goes in the GUID
                    // parameter instead.
                    case "NewElementGUID":
                        param.Value = DBNull.Value;
                        break;


                    // Package fields are copied into the element row next to the package ID. The
                    // element therefore carries its own copy of the package's name, region, mount
                    // type, dimensions, pin count and temperatures.
                    case "ElementPackageName":
                        param.Value = package.Name;
                        break;
                    case "ElementPackageRegionID":
                        param.Value = package.RegionID;
                        break;
                    case "ElementPackageRegionName":
                        param.Value = package.RegionName;
                        break;
                    case "ElementPackageArea":
                        if (package.Area != null)
                            param.Value = package.Area;
                        else
                            param.Value = DBNull.Value;
                        break;
                    case "ElementPackageHeight":
                        if (package.Height != null)
                            param.Value = package.Height;
                        else
                            param.Value = DBNull.Value;
                        break;
                    case "ElementPackageLength":
                        if (package.Length != null)
                            param.Value = package.Length;
                        else
                            param.Value = DBNull.Value;
                        break;
                    case "ElementPackageWidth":
                        if (package.Width != null)
                            param.Value = package.Width;
                        else
                            param.Value = DBNull.Value;
                        break;
                    case "ElementPackageTypicalWorstCaseLoss":
                        if (package.TypicalWorstCaseLoss != null)
                            param.Value = package.TypicalWorstCaseLoss;
                        else
                            param.Value = DBNull.Value;
                        break;
                    case "ElementPackagePinCount":
                        if (package.PinCount != null)
                            param.Value = package.PinCount;
                        else
                            param.Value = DBNull.Value;
                        break;
                    case "ElementPackageTemperatureAmbMin":
                        if (package.TemperatureAmbMin != null)
                            param.Value = package.TemperatureAmbMin;
                        else
                            param.Value = DBNull.Value;
                        break;
                    case "ElementPackageTemperatureAmbMax":
                        if (package.TemperatureAmbMax != null)
                            param.Value = package.TemperatureAmbMax;
                        else
                            param.Value = DBNull.Value;
                        break;
                    // Package costs are not copied: both cost parameters are always NULL, even
                    // when the package has costs.
                    case "ElementPackageCost1K":
                        param.Value = DBNull.Value;
                        break;
                    case "ElementPackageCost1M":
                        param.Value = DBNull.Value;
                        break;
                    case "ElementPackageMountTypeID":
                        param.Value = package.MountTypeID;
                        break;
                    case "ElementPackageMountTypeName":
                        param.Value = package.MountTypeName;
                        break;
                    case "ElementManufacturerName":
                        param.Value = ManufacturerName;
                        break;
                    case "GUID":
                        param.Value = ElementGUID;
                        break;

                    // Any template parameter without a case stops the insert before anything is
                    // written, and the method returns false with an empty GUID. The type-specific
                    // methods below throw in the same situation instead.
                    default:
                        string message = "Parameter " + param.ParameterName + " in the SQLCeCommand AddElement in not initialized";
                        addElementOperation = new OperationalResult(false, message);
                        ElementGUID = new Guid();
                        return false;

                }

            }
            // Runs the single insert through the write helper, which applies the writable-status
            // and non-system checks and may create a missing library file first.
            this.ExecuteWriteQueryCommandOnLibrary(command, ref addElementOperation);
            if (addElementOperation.IsSuccess) {
                addElementOperation.Message = "Successfully inserted Element.\n" + addElementOperation.Message;
            }
            else {
                addElementOperation.Message = "Failed to Inserted Element. \n" + addElementOperation.Message;
            }
            return addElementOperation.IsSuccess;
        }
        #endregion

        #region Insert Diode
        /// <summary>
        /// Inserts a diode in two writes. AddElement creates the common row and its GUID, then the
        /// AddDiode template adds the diode values keyed by that GUID. The part-number parameter is
        /// named MosfetPartNumber but is passed on as this diode's part number.
        /// </summary>
        public bool AddDiode(int manufacturerID,
                             int packageID,
                             string MosfetPartNumber, decimal? DiodeValue,
                             string description,
                             byte DiodeTypeID,
                             byte DiodeNumChannels,
                             decimal DiodeVoltageForward0,
                             decimal DiodeVoltageForward,
                             decimal DiodeCurrentForward,
                             decimal DiodeLeakageCurrent,
                             decimal DiodeBreakdownVoltage,
                             decimal DiodeTimeSwitching,
                             decimal DiodeReverseRecoveryCharge,
                             decimal DiodeRJunctionAmbient,
                             decimal DiodeRJunctionCase,
                             decimal DiodePowerDissipationMax,
                             decimal DiodeJunctionCapacitance,
                             ref OperationalResult operationAddDiode,
                             ref Guid diodeGUID) {
            ElementType elementTypeID = ElementType.Diode;
            // AddElement's return value is not used; success is read from operationAddDiode
            // instead, which AddElement fills on its normal paths.
            this.AddElement(manufacturerID, MosfetPartNumber, description, elementTypeID, DiodeValue, packageID, ref operationAddDiode, ref diodeGUID);
            if (!operationAddDiode.IsSuccess) {
                operationAddDiode.Message = "Failed to Add Diode, since it failed to AddElement Properties.\n" + operationAddDiode.Message;
                // On failure the GUID is reset to empty, so the caller does not receive the ID of
                // a row that was not written.
                diodeGUID = new Guid();
                return false;
            }
            SQLCeHelper sqlCeHelper = new SQLCeHelper();
            DbCommand command = sqlCeHelper.GetCommandObject("AddDiode", this.SQLMajorVersion, this.SQLMinorVersion);
            foreach (SqlCeParameter param in command.Parameters) {
                string ParamName = param.ParameterName.Replace("@", "");
                switch (ParamName) {

                    case "DiodeTypeID":
                        param.Value = DiodeTypeID;
                        break;
                    case "DiodeNumChannels":
                        param.Value = DiodeNumChannels;
                        break;
                    case "DiodeVoltageForward0":
                        param.Value = DiodeVoltageForward0;
                        break;
                    case "DiodeVoltageForward":
                        param.Value = DiodeVoltageForward;
                        break;
                    case "DiodeCurrentForward":
                        param.Value = DiodeCurrentForward;
                        break;
                    case "DiodeLeakageCurrent":
                        param.Value = DiodeLeakageCurrent;
                        break;
                    case "DiodeBreakdownVoltage":
                        param.Value = DiodeBreakdownVoltage;
                        break;
                    case "DiodeTimeSwitching":
                        param.Value = DiodeTimeSwitching;
                        break;
                    case "DiodeReverseRecoveryCharge":
                        param.Value = DiodeReverseRecoveryCharge;
                        break;
                    case "DiodeRJunctionAmbient":
                        param.Value = DiodeRJunctionAmbient;
                        break;
                    case "DiodeRJunctionCase":
                        param.Value = DiodeRJunctionCase;
                        break;
                    case "DiodePowerDissipationMax":
                        param.Value = DiodePowerDissipationMax;
                        break;
                    case "DiodeJunctionCapacitance":
                        param.Value = DiodeJunctionCapacitance;
                        break;
                    case "GUID":
                        param.Value = diodeGUID;
                        break;
                    default:
                        // An unmatched template parameter throws to the caller instead of being
                        // reported in operationAddDiode. This happens after AddElement's write has
                        // already run.
                        throw new Exception("SQL Parameter " + param.ParameterName + " is defined but not initialized");

                }

            }
            // The result now also carries AddElement's messages, because each helper call puts its
            // line in front of the existing message.
            this.ExecuteWriteQueryCommandOnLibrary(command, ref operationAddDiode);
            if (operationAddDiode.IsSuccess) {
                operationAddDiode.Message = "Successfully added the Diode.\n" + operationAddDiode.Message;
            }
            else {
                operationAddDiode.Message = "Failed to add Diode.\n" + operationAddDiode.Message;
            }

            return operationAddDiode.IsSuccess;
        }
        #endregion

        #region Insert MOSFET

        /// <summary>
        /// Follows the same two-step pattern as AddDiode: first the element row, then the MOSFET
        /// row linked to it by mosfetGuid.
        /// </summary>
        public bool AddMosfet(int manufacturerID,
                              int packageID,
                              string MosfetPartNumber, decimal? MosfetValue,
                              string description,
                              bool MosFETIsNType,
                              byte MosFETNumChannels,
                              int MosFETBreakDownVoltage,
                              decimal MosFETForwardCurrentRating,
                              decimal MosFETRDSon2_5,
                              decimal MosFETRDson4_5,
                              decimal MosFETRDson10,
                              decimal MosFETRJunctionAmbient,
                              decimal MosFETRJunctionCase,
                              decimal MosFETPowerDissipationMax,
                              decimal MosFETGateCharge,
                              decimal MosFETGateDrainCharge,
                              decimal MosFETGateSourceCharge,
                              decimal MosFETSwitchCharge,
                              decimal MosFETThresholdVoltage,
                              decimal MosFETGateResistance,
                              decimal MosFETCapacitanceOutput,
                              decimal MosFETReverseRecoveryCharge,
                              decimal MosFETForwardTransconductance,
                              int MosFETFallTime,
                              int MosFETDeadTime,
                              decimal MosFET125to25Ratio,
                              ref OperationalResult addMosfetOperation,
                              ref Guid mosfetGuid) {
            ElementType elementType = ElementType.MosFET;
            this.AddElement(manufacturerID, MosfetPartNumber, description, elementType, MosfetValue, packageID, ref addMosfetOperation, ref mosfetGuid);
            if (!addMosfetOperation.IsSuccess) {
                addMosfetOperation.Message = "Failed to add mosfet, since it failed to AddElement.\n" + addMosfetOperation.Message;
                // Unlike AddDiode, mosfetGuid is not cleared here. After a failed element write,
                // it still holds the GUID that AddElement generated.
                return addMosfetOperation.IsSuccess;
            }


            SQLCeHelper sqlCeHelper = new SQLCeHelper();
            // Every parameter of the AddMosfet template must have a case below; any other name
            // throws before this second write runs.
            DbCommand command = sqlCeHelper.GetCommandObject("AddMosfet", this.SQLMajorVersion, this.SQLMinorVersion);
            foreach (SqlCeParameter param in command.Parameters) {
                string ParamName = param.ParameterName.Replace("@", "");
                switch (ParamName) {
                    case "MosFETIsNType":
                        param.Value = MosFETIsNType;
                        break;
                    case "MosFETNumChannels":
                        param.Value = MosFETNumChannels;
                        break;
                    case "MosFETBreakDownVoltage":
                        param.Value = MosFETBreakDownVoltage;
                        break;
                    case "MosFETForwardCurrentRating":
                        param.Value = MosFETForwardCurrentRating;
                        break;
                    case "MosFETRDSon2_5":
                        param.Value = MosFETRDSon2_5;
                        break;
                    case "MosFETRDson4_5":
                        param.Value = MosFETRDson4_5;
                        break;
                    case "MosFETRDson10":
                        param.Value = MosFETRDson10;
                        break;
                    case "MosFETRJunctionAmbient":
                        param.Value = MosFETRJunctionAmbient;
                        break;
                    case "MosFETRJunctionCase":
                        param.Value = MosFETRJunctionCase;
                        break;
                    case "MosFETPowerDissipationMax":
                        param.Value = MosFETPowerDissipationMax;
                        break;
                    case "MosFETGateCharge":
                        param.Value = MosFETGateCharge;
                        break;
                    case "MosFETGateDrainCharge":
                        param.Value = MosFETGateDrainCharge;
                        break;
                    case "MosFETGateSourceCharge":
                        param.Value = MosFETGateSourceCharge;
                        break;
                    case "MosFETSwitchCharge":
                        param.Value = MosFETSwitchCharge;
                        break;
                    case "MosFETThresholdVoltage":
                        param.Value = MosFETThresholdVoltage;
                        break;
                    case "MosFETGateResistance":
                        param.Value = MosFETGateResistance;
                        break;
                    case "MosFETCapacitanceOutput":
                        param.Value = MosFETCapacitanceOutput;
                        break;
                    case "MosFETReverseRecoveryCharge":
                        param.Value = MosFETReverseRecoveryCharge;
                        break;
                    case "MosFETForwardTransconductance":
                        param.Value = MosFETForwardTransconductance;
                        break;
                    case "MosFETFallTime":
                        param.Value = MosFETFallTime;
                        break;
                    case "MosFETDeadTime":
                        param.Value = MosFETDeadTime;
                        break;
                    case "MosFET125to25Ratio":
                        param.Value = MosFET125to25Ratio;
                        break;
                    case "GUID":
                        param.Value = mosfetGuid;
                        break;

                    default:
                        throw new Exception("SQL Parameter " + param.ParameterName + " is defined but not initialized");
                }
            }
            this.ExecuteWriteQueryCommandOnLibrary(command, ref addMosfetOperation);

            if (addMosfetOperation.IsSuccess) {
                addMosfetOperation.Message = "Successfully added Mosfet.\n" + addMosfetOperation.Message;
            }
            else {
                addMosfetOperation.Message = "Failed to add Mosfet.\n" + addMosfetOperation.Message;
            }
            return addMosfetOperation.IsSuccess;
        }
        #endregion

        #region Insert Inductors
        /// <summary>
        /// A two-step insert like AddDiode. The inductor row holds only the DCR and the two current
        /// ratings next to the GUID; the inductance value goes into the element row through
        /// AddElement.
        /// </summary>
        public bool AddInductor(int manufacturerID,
                                int packageID,
                                string InductorPartNumber,
                                decimal? Inductorvalue,
                                string description,
                                decimal inductorDCR,
                                decimal SATCurrentRating,
                                decimal RMSCurrentRating,
                                ref OperationalResult addInductorOperation,
                                ref Guid inductorGUID) {
            ElementType elementTypeID = ElementType.Inductor;
            this.AddElement(manufacturerID, InductorPartNumber, description, elementTypeID, Inductorvalue, packageID, ref addInductorOperation, ref inductorGUID);
            if (!addInductorOperation.IsSuccess) {
                addInductorOperation.Message = "Failed to add Inductor, since it failed to AddElement.\n" + addInductorOperation.Message;
                // As in AddMosfet, inductorGUID keeps the value AddElement gave it when the
                // element write failed.
                return addInductorOperation.IsSuccess;
            }
            SQLCeHelper sqlCeHelper = new SQLCeHelper();
            // The template is fetched for the same effective schema version as the element insert,
            // so both writes follow one schema.
            DbCommand command = sqlCeHelper.GetCommandObject("AddInductor", this.SQLMajorVersion, this.SQLMinorVersion);
            foreach (SqlCeParameter param in command.Parameters) {
                string paramName = param.ParameterName.Replace("@", "");
                switch (paramName) {
                    case "InductorDCR":
                        param.Value = inductorDCR;
                        break;
                    case "InductorSATCurrentRating":
                        param.Value = SATCurrentRating;
                        break;
                    case "InductorRMSCurrentRating":
                        param.Value = RMSCurrentRating;
                        break;
                    case "GUID":
                        param.Value = inductorGUID;
                        break;
                    default:
                        throw new Exception("SQL Parameter " + param.ParameterName + " is defined but not initialized");
                }
            }
            this.ExecuteWriteQueryCommandOnLibrary(command, ref addInductorOperation);
            if (addInductorOperation.IsSuccess) {
                addInductorOperation.Message = "Successfully added Inductor.\n" + addInductorOperation.Message;
            }
            else {
                addInductorOperation.Message = "Failed to add Inductor.\n" + addInductorOperation.Message;
            }
            return addInductorOperation.IsSuccess;
        }
        #endregion

        #region Insert Capacitors
        public bool AddCapacitor(int manufacturerID,
                                 int packageID,
                                 byte elementTypeID,
                                 string CapacitorPartNumber,
                                 decimal? CapacitorValue,
                                 string description,
                                 byte capSubType,
                                 decimal ESL,
                                 decimal ESRMin,
                                 decimal ESRMax,
                                 decimal voltageRating,
                                 decimal currentRating,
                                 byte tolerance,
                                 decimal tanP,
                                 bool isStandard,
                                 ref OperationalResult addCapacitorOperation,
                                 ref Guid capacitorGUID) {
            // Only the Capacitor and Electrolytic type IDs are accepted. Any other byte throws
            // before anything is written.
            switch (elementTypeID) {
                // The case labels convert the enum values to int, so they can be matched against
                // the byte argument.
                case (int)ElementType.Capacitor:
                case (int)ElementType.Electrolytic:
                    // The byte is cast back to ElementType, so the element row records which of
                    // the two kinds it is.
                    ElementType elementType = (ElementType)elementTypeID;
                    this.AddElement(manufacturerID, CapacitorPartNumber, description, elementType, CapacitorValue, packageID, ref addCapacitorOperation, ref capacitorGUID);
                    if (!addCapacitorOperation.IsSuccess) {
                        addCapacitorOperation.Message = "Failed to add Capacitor, because AddElement failed.\n" + addCapacitorOperation.Message;
                        return addCapacitorOperation.IsSuccess;
                    }
                    SQLCeHelper sqlCeHelper = new SQLCeHelper();
                    // The capacitor-specific row is written only after the element row succeeded,
                    // and it is linked to it through capacitorGUID.
                    DbCommand command = sqlCeHelper.GetCommandObject("AddCapacitor", this.SQLMajorVersion, this.SQLMinorVersion);
                    foreach (SqlCeParameter param in command.Parameters) {
                        string paramName = param.ParameterName.Replace("@", "");
                        switch (paramName) {
                            case "CapacitorVoltageRating":
                                param.Value = voltageRating;
                                break;
                            case "CapacitorSubTypeID":
                                param.Value = capSubType;
                                break;
                            case "CapacitorIsStandard":
                                param.Value = isStandard;
                                break;
                            case "CapacitorESL":
                                param.Value = ESL;
                                break;
                            case "CapacitorACCurrentRating":
                                param.Value = currentRating;
                                break;
                            case "CapacitorMinESR":
                                param.Value = ESRMin;
                                break;
                            case "CapacitorMaxESR":
                                param.Value = ESRMax;
                                break;
                            case "CapacitorTolerance":
                                param.Value = tolerance;
                                break;
                            case "CapacitorTanP":
                                param.Value = tanP;
                                break;
                            case "GUID":
                                param.Value = capacitorGUID;
                                break;
                            default:
                                // An unmatched template parameter throws here, after the element
                                // row was already written.
                                throw new Exception("SQL Parameter " + param.ParameterName + " is defined but not initialized");
                        }
                    }
                    this.ExecuteWriteQueryCommandOnLibrary(command, ref addCapacitorOperation);
                    if (addCapacitorOperation.IsSuccess) {
                        addCapacitorOperation.Message = "Successfully added Capacitor.\n" + addCapacitorOperation.Message;
                    }
                    else {
                        addCapacitorOperation.Message = "Failed to add Capacitor.\n" + addCapacitorOperation.Message;
                    }

                    return addCapacitorOperation.IsSuccess;

                default:
                    throw new Exception("Element Type ID: " + elementTypeID + " is not associated with a capacitor");
            }
        }

        #endregion

        #endregion

        #region Delete Methods
        public bool DeleteElement(Guid elementGUID, ref OperationalResult deleteElementOperation) {
            SQLCeHelper sqlCeHelper = new SQLCeHelper();
            // Removes a part by its element GUID. The GUID parameter is added here rather than
            // filled from the template, and its name has no leading @. The write helper applies
            // the usual checks and would create an empty library file first if no path exists.
            DbCommand command = sqlCeHelper.GetCommandObject("DeleteElement", this.SQLMajorVersion, this.SQLMinorVersion);
            SqlCeParameter param = new SqlCeParameter("GUID", System.Data.SqlDbType.UniqueIdentifier);
            param.Value = elementGUID;
            command.Parameters.Add(param);
            this.ExecuteWriteQueryCommandOnLibrary(command, ref deleteElementOperation);
            return deleteElementOperation.IsSuccess;
        }
        #endregion

        #region Helper Methods used in CapacitorOperator to insert data
        private Int32 GetMaxIDOnTable(string tableName, string columnName) {
            Int32 value = -1;

            // Table and column names are joined into the SQL text, so callers must pass fixed
            // names; both callers pass literals. It is called only after a successful insert, so
            // max() sees at least one row. On an empty table it would return DBNull, which
            // Convert.ToInt32 rejects.
            string commandText = @"select max(" + columnName + ") from " + tableName;
            // This is always a SQL CE command, matching the SQL CE-only insert paths that call it.
            DbCommand command = new SqlCeCommand(commandText);
            command.Connection = this._connection;
            command.Connection.Open();
            value = Convert.ToInt32(command.ExecuteScalar());
            command.Connection.Close();
            return value;
        }

        /// <summary>
        /// Fills dataTable and reports success or failure in operationalResult instead of throwing.
        /// A read runs only when the library is connected and its format status is one of the three
        /// ReadWrite values. Otherwise a NotSupportedException is raised, caught below and turned
        /// into a false result.
        /// </summary>
        private bool ExecuteReadQueryCommandOnLibrary(DbCommand command, ref DataTable dataTable, ref OperationalResult operationalResult) {
            // A null result object is created here, so callers may pass null and get one back
            // through the ref.
            if (operationalResult == null) {
                operationalResult = new OperationalResult(true, "Operational Result Object Created");
            }
            try {
                // dataTable is set to an empty table first, so even a failed read leaves the
                // caller a non-null, empty table.
                dataTable = new DataTable();
                if (this.LibraryConnectionStatus == LibraryConnectionStatus.NoDatabaseFilePath) {
                    operationalResult.IsSuccess = false;
                    // Messages accumulate, with each outcome placed in front of what the result
                    // already held. For a freshly created object the text ends with "Operational
                    // Result Object Created" after the outcome line.
                    operationalResult.Message = "Database file does not exist" + operationalResult.Message;
                    return false;
                }
                if (this.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase) {
                    if (this.LibraryFileFormatCompatibilityStatus == LibraryFileFormatCompatibilityStatus.CurrentReadWrite ||
                        this.LibraryFileFormatCompatibilityStatus == LibraryFileFormatCompatibilityStatus.OlderReadWrite ||
                        this.LibraryFileFormatCompatibilityStatus == LibraryFileFormatCompatibilityStatus.NewerReadWrite) {
                        command.Connection = this._connection;
                        IDataAdapter adapter = this.GetAdapterObject(command);
                        this.FillDataTable(adapter, ref dataTable);
                    }
                    else {
                        throw new NotSupportedException(" Write operations are not supported on this " + this.LibraryFileFormatCompatibilityStatus.ToString() + " Library");
                    }
                }
                else {
                    throw new NotSupportedException("Cannot open the Library file");
                }
            }
            catch (Exception exception) {
                operationalResult.IsSuccess = false;
                // The exception text goes in front of the earlier messages, separated by a
                // newline.
                operationalResult.Message = exception.Message + "\n" + operationalResult.Message;
                return false;
            }
            finally {
                // Closes the shared connection if it is open, on success or failure, so the next
                // operation starts from the closed state the other methods expect.
                if (this._connection.State == System.Data.ConnectionState.Open) {
                    this._connection.Close();
                }
            }
            operationalResult.IsSuccess = true;
            operationalResult.Message = "Successfully executed the read command.\n" + operationalResult.Message;
            return operationalResult.IsSuccess;
        }

        /// <summary>
        /// Runs a non-query and reports the outcome in operationalResult. It accepts only SQL CE
        /// commands on non-system libraries, so SQL Server libraries are never written through it.
        /// Every other case ends in a false result through a caught exception.
        /// </summary>
        private bool ExecuteWriteQueryCommandOnLibrary(DbCommand command, ref OperationalResult operationalResult) {
            if (operationalResult == null) {
                operationalResult = new OperationalResult(true, "Operational Result Object Created");
            }
            try {
                if (command is SqlCeCommand && !this.IsSystemLibrary) {
                    // A library with no file path gets its file created from the template and is
                    // marked connected. It is then re-initialised, so its version and
                    // compatibility status come from the new file before the write is checked.
                    if (this.LibraryConnectionStatus == LibraryConnectionStatus.NoDatabaseFilePath) {
                        this.CreateLibraryDatabaseFile();
                        this._libraryConnectionStatus = LibraryConnectionStatus.ConnectedToTheDatabase;
                        this.InitializeLibrary();
                    }
                    if (this.LibraryConnectionStatus == LibraryConnectionStatus.ConnectedToTheDatabase) {
                        if (this.LibraryFileFormatCompatibilityStatus == LibraryFileFormatCompatibilityStatus.CurrentReadWrite ||
                            this.LibraryFileFormatCompatibilityStatus == LibraryFileFormatCompatibilityStatus.OlderReadWrite ||
                            this.LibraryFileFormatCompatibilityStatus == LibraryFileFormatCompatibilityStatus.NewerReadWrite) {
                            // Rebinds the command to the shared connection, which
                            // CreateLibraryDatabaseFile may just have replaced, before opening it.
                            command.Connection = _connection;
                            command.Connection.Open();
                            command.ExecuteNonQuery();
                            command.Connection.Close();
                        }
                        else {
                            throw new NotSupportedException(" Write operations are not supported on this " + this.LibraryFileFormatCompatibilityStatus.ToString() + " Library");
                        }
                    }
                    else {
                        throw new NotSupportedException("Cannot open the Library file");
                    }
                }
                else {
                    // Reached for system libraries and for commands of any other provider.
                    throw new NotImplementedException("Insert command not Implemented for thislibrary");
                }
            }
            catch (Exception exception) {
                operationalResult.IsSuccess = false;
                operationalResult.Message = exception.Message + "\n" + operationalResult.Message;
                return false;
            }
            finally {
                if (this._connection.State == System.Data.ConnectionState.Open) {
                    this._connection.Close();
                }
            }
            operationalResult.IsSuccess = true;
            operationalResult.Message = "Successfully executed the insert command.\n" + operationalResult.Message;
            return operationalResult.IsSuccess;
        }

        /// <summary>
        /// Creates a new library file only while no file path is known; otherwise it does nothing.
        /// The file goes into the current user's folder under the library's Name and is written
        /// from the template resource. The shared connection is then replaced with one pointing at
        /// the new file.
        /// </summary>
        private void CreateLibraryDatabaseFile() {
            if (this._isSQLServerLibrary) {
                throw new Exception("Cannot create  SQL Server Library");
            }
            else {
                if (this.LibraryConnectionStatus == LibraryConnectionStatus.NoDatabaseFilePath) {
                    string filePath = string.Empty;

                    // The file is created only when the IsDesktopVersion app setting is not "1". A
                    // missing setting reads as null and also takes this branch. When the setting
                    // is "1", no path is set and the method throws below.
                    if (ConfigurationManager.AppSettings["IsDesktopVersion"] != "1") {
                        LibraryManagerWeb libraryManager = new LibraryManagerWeb();
                        string userFolderPath = null;
                        userFolderPath = libraryManager.GetUserFolderPath();
                        // A null folder path means the user has no folder yet, so one is created
                        // and its path used.
                        if (userFolderPath == null) {
                            // If it returns null, then create a new folder in the user share
                            userFolderPath = libraryManager.CreateUserFolderInTheUserShareIfNotExistsAndReturnFolderPath();
                        }
                        // A folder path U and the name Power.plib give U\Power.plib.
                        filePath = userFolderPath + @"\" + this.Name;

                        // Now create the library file at the given path from the template that is stored as a resource
                        FileStream newDBFileStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
                        BinaryWriter newDBFileBinaryWriter = new BinaryWriter(newDBFileStream);
                        // The template is written through a stream opened with FileMode.Create, so
                        // an existing file of the same name is overwritten.
                        newDBFileBinaryWriter.Write(Resources.PartsTemplateFile);
                        newDBFileBinaryWriter.Close();
                    }


                    if (filePath == string.Empty) {
                        throw new Exception("DB File path not set");
                    }
                    // The connection string holds only the data source, for example "data
                    // source=U\Power.plib", and it is what LibraryFilePath later returns.
                    this._connection = new SqlCeConnection("data source=" + filePath);

                }
            }
        }


        #endregion

        /// <summary>
        /// Get the name of the library.
        /// </summary>
        /// <returns>Name</returns>
        public override string ToString() {
            // Every occurrence of .plib is removed, not only a trailing one: Power.plib gives
            // Power, and a.plib.plib gives a.
            return this.Name.Replace(".plib", "");
        }

        #endregion

    }
}
