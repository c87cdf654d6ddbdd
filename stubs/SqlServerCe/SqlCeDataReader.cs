// Stand-in for System.Data.SqlServerCe.SqlCeDataReader (SQL Server Compact), which can't be had
// here: reads the rows of a Mono.Data.Sqlite reader.
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Hands on every call to the SQLite reader, with one difference: a column declared "integer"
    /// (an identity column) reads as Int32, as the SQL Server type of that name does, not as Int64.
    /// </summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteCommand _command;
        private readonly SqliteDataReader _reader;

        internal SqlCeDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            _command = command;
            _reader = reader;
        }

        private bool IsInteger(int ordinal)
        {
            return string.Equals(_reader.GetDataTypeName(ordinal), "integer", StringComparison.OrdinalIgnoreCase);
        }

        public override Type GetFieldType(int ordinal)
        {
            return this.IsInteger(ordinal) ? typeof(int) : _reader.GetFieldType(ordinal);
        }

        public override object GetValue(int ordinal)
        {
            object value = _reader.GetValue(ordinal);
            // Only a long from a column declared "integer" is narrowed. Convert.ToInt32 throws
            // OverflowException when the stored value exceeds the Int32 range.
            return (this.IsInteger(ordinal) && value is long) ? (object)Convert.ToInt32((long)value) : value;
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, this.FieldCount);
            for (int i = 0; i < count; i++)
                values[i] = this.GetValue(i);
            return count;
        }

        public override object this[int ordinal] { get { return this.GetValue(ordinal); } }
        public override object this[string name] { get { return this.GetValue(this.GetOrdinal(name)); } }
        public override int Depth { get { return _reader.Depth; } }
        public override int FieldCount { get { return _reader.FieldCount; } }
        public override bool HasRows { get { return _reader.HasRows; } }
        public override bool IsClosed { get { return _reader.IsClosed; } }
        public override int RecordsAffected { get { return _reader.RecordsAffected; } }
        public override bool GetBoolean(int ordinal) { return _reader.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return _reader.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return _reader.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return _reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return _reader.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return _reader.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return _reader.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return _reader.GetDouble(ordinal); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override float GetFloat(int ordinal) { return _reader.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return _reader.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return _reader.GetInt16(ordinal); }
        /// <summary>
        /// Converts whatever the column holds, such as a string "5" or a double, through
        /// Convert.ToInt32. The library's typed getters throw InvalidCastException when the column
        /// isn't of that type.
        /// </summary>
        public override int GetInt32(int ordinal) { return Convert.ToInt32(this.GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return _reader.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return _reader.GetName(ordinal); }
        public override int GetOrdinal(string name) { return _reader.GetOrdinal(name); }
        public override DataTable GetSchemaTable() { return _reader.GetSchemaTable(); }
        public override string GetString(int ordinal) { return _reader.GetString(ordinal); }
        public override bool IsDBNull(int ordinal) { return _reader.IsDBNull(ordinal); }
        public override bool NextResult() { return _reader.NextResult(); }
        public override bool Read() { return _reader.Read(); }

        public override void Close()
        {
            _reader.Close();
            _command.Dispose();
        }
    }
}
