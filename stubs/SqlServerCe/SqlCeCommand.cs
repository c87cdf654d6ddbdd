// Stand-in for System.Data.SqlServerCe.SqlCeCommand (SQL Server Compact), which can't be had here:
// the command text runs unchanged on SQLite through Mono.Data.Sqlite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// A text command on an open SqlCeConnection. Parameters may be named with or without "@";
    /// the SQL names them "@Name".
    /// </summary>
    public sealed class SqlCeCommand : DbCommand
    {
        private SqlCeConnection _connection;
        private readonly SqlCeParameterCollection _parameters = new SqlCeParameterCollection();

        public SqlCeCommand()
        {
            this.CommandType = CommandType.Text;
        }

        public SqlCeCommand(string commandText) : this()
        {
            this.CommandText = commandText;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        /// <summary>SQL Server Compact runs text and table-direct commands; only text is handed on.</summary>
        public override CommandType CommandType { get; set; }

        public new SqlCeConnection Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set { _connection = (SqlCeConnection)value; }
        }

        public new SqlCeParameterCollection Parameters
        {
            get { return _parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return _parameters; }
        }

        protected override DbTransaction DbTransaction { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeParameter CreateParameter()
        {
            return new SqlCeParameter();
        }

        protected override DbParameter CreateDbParameter()
        {
            return this.CreateParameter();
        }

        public override void Cancel() { }

        public override void Prepare() { }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand command = this.ToSqlite())
            {
                return command.ExecuteNonQuery();
            }
        }

        public override object ExecuteScalar()
        {
            using (DbDataReader reader = this.ExecuteDbDataReader(CommandBehavior.Default))
            {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return (SqlCeDataReader)this.ExecuteDbDataReader(CommandBehavior.Default);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteCommand command = this.ToSqlite();
            return new SqlCeDataReader(command, command.ExecuteReader(behavior));
        }

        /// <summary>
        /// Builds the SQLite command: same text, the parameters under "@" names with the values SQLite
        /// compares as SQL Server Compact does (GUIDs as their text, decimals as numbers).
        /// </summary>
        private SqliteCommand ToSqlite()
        {
            if (_connection == null)
                throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
            if (this.CommandType != CommandType.Text)
                throw new NotSupportedException("Only text commands are supported.");
            SqliteCommand command = _connection.Sqlite.CreateCommand();
            command.CommandText = this.CommandText;
            foreach (SqlCeParameter parameter in _parameters)
            {
                string name = parameter.ParameterName.StartsWith("@") ? parameter.ParameterName : "@" + parameter.ParameterName;
                object value = parameter.Value ?? DBNull.Value;
                if (value is Guid)
                    value = ((Guid)value).ToString("D");
                else if (value is decimal)
                    value = Convert.ToDouble((decimal)value);
                command.Parameters.Add(new SqliteParameter(name, value));
            }
            return command;
        }
    }
}
