// Stand-in for System.Data.SqlServerCe.SqlCeConnection (SQL Server Compact), which can't be had
// here: a parts library file is opened as a SQLite database through Mono.Data.Sqlite.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// A connection to one library file. The connection string holds "Data Source = path" (the path
    /// may be quoted, may start with |DataDirectory| and may use Windows separators). Database is
    /// that path as written. Like SQL Server Compact, Open fails when the file does not exist; an
    /// empty file opens as an empty database.
    /// </summary>
    public sealed class SqlCeConnection : DbConnection
    {
        private string _connectionString = "";
        private SqliteConnection _sqlite;

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value ?? ""; }
        }

        /// <summary>The data source file path as the connection string names it.</summary>
        public override string Database
        {
            get
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = _connectionString;
                object dataSource;
                return builder.TryGetValue("Data Source", out dataSource) ? ((string)dataSource).Trim().Trim('"') : "";
            }
        }

        public override string DataSource
        {
            get { return this.Database; }
        }

        public override string ServerVersion
        {
            get { return "3.5"; }
        }

        public override ConnectionState State
        {
            get { return _sqlite == null ? ConnectionState.Closed : _sqlite.State; }
        }

        /// <summary>The file the data source names, as a path of this machine.</summary>
        internal string FilePath
        {
            get
            {
                string path = this.Database;
                if (path.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
                {
                    string dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
                    path = Path.Combine(dataDirectory, path.Substring("|DataDirectory|".Length).TrimStart('\\', '/'));
                }
                return path.Replace('\\', Path.DirectorySeparatorChar);
            }
        }

        internal SqliteConnection Sqlite
        {
            get
            {
                if (this.State != ConnectionState.Open)
                    throw new InvalidOperationException("The connection is not open.");
                return _sqlite;
            }
        }

        public override void Open()
        {
            if (this.State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            string path = this.FilePath;
            if (path.Length == 0)
                throw new ArgumentException("The connection string names no data source.");
            if (!File.Exists(path))
                throw new FileNotFoundException("The database file cannot be found. Check the path to the database.", path);
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = path;
            _sqlite = new SqliteConnection(builder.ToString());
            _sqlite.Open();
            // SQL Server Compact always enforces foreign keys; SQLite does so when asked.
            using (SqliteCommand command = _sqlite.CreateCommand())
            {
                command.CommandText = "PRAGMA foreign_keys = ON";
                command.ExecuteNonQuery();
            }
        }

        public override void Close()
        {
            if (_sqlite != null)
            {
                _sqlite.Dispose();
                _sqlite = null;
            }
        }

        public new SqlCeCommand CreateCommand()
        {
            SqlCeCommand command = new SqlCeCommand();
            command.Connection = this;
            return command;
        }

        protected override DbCommand CreateDbCommand()
        {
            return this.CreateCommand();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return this.Sqlite.BeginTransaction(isolationLevel);
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("A SQL Server Compact connection has one database: its file.");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.Close();
            base.Dispose(disposing);
        }
    }
}
