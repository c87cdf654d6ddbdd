// Stand-in for the VistaDB embedded database provider (namespace VistaDB.Provider), which cannot
// be had here. Only the members the design database adapters call. It hands the work on to SQLite
// through Mono.Data.Sqlite: the "Data Source" of the connection string names the database file.
// As in VistaDB, stored procedures live in the database itself: a StoredProcedure command reads the
// SQL of that name from the database's StoredProcedures table (Name, Body) and runs it with the
// command's parameters. Output, InputOutput and ReturnValue parameters take their values from the
// last row the procedure returns, from the column named as the parameter without '@'
// (RETURN_VALUE for the return value).
namespace VistaDB.Provider
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using Mono.Data.Sqlite;

    public class VistaDBConnection : DbConnection
    {
        private string connectionString = string.Empty;
        private SqliteConnection inner;

        public VistaDBConnection() { }

        public VistaDBConnection(string connectionString) { this.connectionString = connectionString; }

        public override string ConnectionString
        {
            get { return this.connectionString; }
            set { this.connectionString = value ?? string.Empty; }
        }

        internal SqliteConnection Inner { get { return this.inner; } }

        public override string Database { get { return string.Empty; } }

        public override string DataSource
        {
            get
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = this.connectionString;
                object source;
                return builder.TryGetValue("Data Source", out source) ? (string)source : string.Empty;
            }
        }

        /// <summary>
        /// A fixed value in this stub: the real VistaDB provider reports its own engine version
        /// here, not the name of another engine.
        /// </summary>
        public override string ServerVersion { get { return "SQLite"; } }

        public override ConnectionState State
        {
            get { return this.inner == null ? ConnectionState.Closed : this.inner.State; }
        }

        public override void Open()
        {
            if (this.State == ConnectionState.Open) return;
            // Guids are kept as text, so a Guid given as a string matches one given as a Guid.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = this.connectionString;
            builder["BinaryGUID"] = "False";
            this.inner = new SqliteConnection(builder.ConnectionString);
            this.inner.Open();
        }

        public override void Close()
        {
            if (this.inner != null) {
                this.inner.Close();
                this.inner = null;
            }
        }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // The transaction handed back is the SQLite one from the inner connection, not a
            // VistaDBTransaction as the real VistaDB provider gives.
            return this.inner.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            VistaDBCommand command = new VistaDBCommand();
            command.Connection = this;
            return command;
        }
    }

    public class VistaDBCommand : DbCommand
    {
        private readonly VistaDBParameterCollection parameters = new VistaDBParameterCollection();

        public VistaDBCommand() { this.CommandType = CommandType.Text; }

        public VistaDBCommand(string commandText) : this() { this.CommandText = commandText; }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new VistaDBConnection Connection { get; set; }

        public new VistaDBParameterCollection Parameters { get { return this.parameters; } }

        protected override DbConnection DbConnection
        {
            get { return this.Connection; }
            set { this.Connection = (VistaDBConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return this.parameters; } }

        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel() { }

        public override void Prepare() { }

        protected override DbParameter CreateDbParameter() { return new VistaDBParameter(); }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand command = this.CreateSqliteCommand())
            using (SqliteDataReader reader = command.ExecuteReader()) {
                object[] lastRow = null;
                string[] names = null;
                do {
                    while (reader.Read()) {
                        names = new string[reader.FieldCount];
                        lastRow = new object[reader.FieldCount];
                        for (int i = 0; i < reader.FieldCount; i++) names[i] = reader.GetName(i);
                        reader.GetValues(lastRow);
                    }
                } while (reader.NextResult());
                reader.Close();
                if (lastRow != null) this.SetOutputValues(names, lastRow);
                return reader.RecordsAffected;
            }
        }

        public override object ExecuteScalar()
        {
            using (SqliteCommand command = this.CreateSqliteCommand()) {
                return command.ExecuteScalar();
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteCommand command = this.CreateSqliteCommand();
            return command.ExecuteReader(behavior);
        }

        // The SQLite command: the text itself, or the body of the named stored procedure, with the
        // input parameters bound by name.
        private SqliteCommand CreateSqliteCommand()
        {
            if (this.Connection == null || this.Connection.Inner == null) {
                throw new InvalidOperationException("The connection is not open.");
            }
            SqliteCommand command = this.Connection.Inner.CreateCommand();
            if (this.CommandType == CommandType.StoredProcedure) {
                using (SqliteCommand lookup = this.Connection.Inner.CreateCommand()) {
                    lookup.CommandText = "SELECT Body FROM StoredProcedures WHERE Name = @Name";
                    lookup.Parameters.Add(new SqliteParameter("@Name", this.CommandText));
                    object body = lookup.ExecuteScalar();
                    if (body == null || body == DBNull.Value) {
                        throw new InvalidOperationException("Stored procedure not found: " + this.CommandText);
                    }
                    command.CommandText = (string)body;
                }
            }
            else {
                command.CommandText = this.CommandText;
            }
            foreach (VistaDBParameter parameter in this.parameters) {
                if (parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput) {
                    command.Parameters.Add(new SqliteParameter(parameter.NameWithPrefix, parameter.Value ?? DBNull.Value));
                }
            }
            return command;
        }

        private void SetOutputValues(string[] names, object[] row)
        {
            foreach (VistaDBParameter parameter in this.parameters) {
                if (parameter.Direction == ParameterDirection.Input) continue;
                string column = parameter.Direction == ParameterDirection.ReturnValue ? "RETURN_VALUE" : parameter.NameWithPrefix.Substring(1);
                int index = Array.FindIndex(names, n => string.Equals(n, column, StringComparison.OrdinalIgnoreCase));
                if (index >= 0) parameter.Value = row[index];
            }
        }
    }

    public class VistaDBParameter : DbParameter
    {
        public VistaDBParameter() { this.Direction = ParameterDirection.Input; this.SourceVersion = DataRowVersion.Current; }

        public VistaDBParameter(string parameterName, object value) : this()
        {
            this.ParameterName = parameterName;
            this.Value = value;
        }

        public override DbType DbType { get; set; }

        public override ParameterDirection Direction { get; set; }

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; }

        public override object Value { get; set; }

        // VistaDB takes names with or without the '@'; SQLite needs it.
        internal string NameWithPrefix
        {
            get { return this.ParameterName.StartsWith("@") ? this.ParameterName : "@" + this.ParameterName; }
        }

        public override void ResetDbType() { this.DbType = DbType.String; }
    }

    public class VistaDBParameterCollection : DbParameterCollection
    {
        private readonly List<VistaDBParameter> items = new List<VistaDBParameter>();

        public new VistaDBParameter this[int index]
        {
            get { return this.items[index]; }
            set { this.items[index] = value; }
        }

        public VistaDBParameter Add(VistaDBParameter parameter)
        {
            this.items.Add(parameter);
            return parameter;
        }

        public VistaDBParameter AddWithValue(string parameterName, object value)
        {
            return this.Add(new VistaDBParameter(parameterName, value));
        }

        public override int Count { get { return this.items.Count; } }

        public override object SyncRoot { get { return ((ICollection)this.items).SyncRoot; } }

        public override int Add(object value)
        {
            this.items.Add((VistaDBParameter)value);
            return this.items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) this.Add(value);
        }

        public override void Clear() { this.items.Clear(); }

        public override bool Contains(object value) { return this.items.Contains(value as VistaDBParameter); }

        public override bool Contains(string value) { return this.IndexOf(value) >= 0; }

        public override void CopyTo(Array array, int index) { ((ICollection)this.items).CopyTo(array, index); }

        public override IEnumerator GetEnumerator() { return this.items.GetEnumerator(); }

        public override int IndexOf(object value) { return this.items.IndexOf(value as VistaDBParameter); }

        public override int IndexOf(string parameterName)
        {
            return this.items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value) { this.items.Insert(index, (VistaDBParameter)value); }

        public override void Remove(object value) { this.items.Remove(value as VistaDBParameter); }

        public override void RemoveAt(int index) { this.items.RemoveAt(index); }

        public override void RemoveAt(string parameterName) { this.items.RemoveAt(this.IndexOf(parameterName)); }

        protected override DbParameter GetParameter(int index) { return this.items[index]; }

        protected override DbParameter GetParameter(string parameterName) { return this.items[this.IndexOf(parameterName)]; }

        protected override void SetParameter(int index, DbParameter value) { this.items[index] = (VistaDBParameter)value; }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            this.items[this.IndexOf(parameterName)] = (VistaDBParameter)value;
        }
    }

    public class VistaDBDataAdapter : DbDataAdapter
    {
        public VistaDBDataAdapter() { }

        public VistaDBDataAdapter(VistaDBCommand selectCommand) { this.SelectCommand = selectCommand; }

        public new VistaDBCommand SelectCommand
        {
            get { return (VistaDBCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }

        public new VistaDBCommand InsertCommand
        {
            get { return (VistaDBCommand)base.InsertCommand; }
            set { base.InsertCommand = value; }
        }

        public new VistaDBCommand UpdateCommand
        {
            get { return (VistaDBCommand)base.UpdateCommand; }
            set { base.UpdateCommand = value; }
        }

        public new VistaDBCommand DeleteCommand
        {
            get { return (VistaDBCommand)base.DeleteCommand; }
            set { base.DeleteCommand = value; }
        }
    }
}
