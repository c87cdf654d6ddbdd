// Stand-in for System.Data.SqlServerCe.SqlCeParameter (SQL Server Compact), which can't be had
// here: a named value that SqlCeCommand hands on to SQLite.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        private string _parameterName = "";
        private string _sourceColumn = "";

        public SqlCeParameter() { }

        public SqlCeParameter(string parameterName, SqlDbType dbType)
        {
            this.ParameterName = parameterName;
            this.SqlDbType = dbType;
        }

        public SqlCeParameter(string parameterName, object value)
        {
            this.ParameterName = parameterName;
            this.Value = value;
        }

        public SqlCeParameter(string parameterName, SqlDbType dbType, int size, ParameterDirection direction, bool isNullable,
            byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
            : this(parameterName, dbType)
        {
            this.Size = size;
            this.Direction = direction;
            this.IsNullable = isNullable;
            this.Precision = precision;
            this.Scale = scale;
            this.SourceColumn = sourceColumn;
            this.SourceVersion = sourceVersion;
            this.Value = value;
        }

        /// <summary>
        /// The declared types are kept as given; the value alone decides how SQLite stores it.
        /// </summary>
        public SqlDbType SqlDbType { get; set; } = SqlDbType.NVarChar;

        /// <summary>
        /// Kept apart from SqlDbType here. In the library the two are linked, so setting either one
        /// changes the other.
        /// </summary>
        public override DbType DbType { get; set; } = DbType.String;

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value ?? ""; }
        }

        public override int Size { get; set; }

        public override string SourceColumn
        {
            get { return _sourceColumn; }
            set { _sourceColumn = value ?? ""; }
        }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

        public override object Value { get; set; }

        public override void ResetDbType()
        {
            this.DbType = DbType.String;
        }
    }
}
