// Stand-in for the portal's SQL Server connection: an ADO.NET connection and command that hand the
// given T-SQL on to MariaDB through MySqlConnector. The session runs in sql_mode MSSQL, which reads
// [bracketed] names and "||"; the command rewrites the rest that the reporting SQL relies on.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Stubs.SqlServer
{
    /// <summary>
    /// A connection to MariaDB that takes T-SQL.
    /// </summary>
    public class TSqlOnMariaDbConnection : DbConnection
    {
        internal readonly MySqlConnection Inner;

        public TSqlOnMariaDbConnection(string connectionString)
        {
            Inner = new MySqlConnection(connectionString);
        }

        public override string ConnectionString { get => Inner.ConnectionString; set => Inner.ConnectionString = value; }
        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Close() => Inner.Close();

        public override void Open()
        {
            Inner.Open();
            using (var command = new MySqlCommand("SET SESSION sql_mode = 'MSSQL'", Inner))
            {
                command.ExecuteNonQuery();
            }
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => new TSqlOnMariaDbCommand(this);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A command that rewrites the T-SQL that MariaDB reads otherwise, and sends each stored
    /// procedure parameter the caller leaves out as NULL, MariaDB procedures having no defaults.
    /// </summary>
    public class TSqlOnMariaDbCommand : DbCommand
    {
        // "[Name] = value" as a select item names the value; MariaDB would read a comparison.
        static readonly Regex NamedSelectItem = new Regex(@"(?<=(?:\bSELECT|,)\s*)\[(\w+)\]\s*=\s*([^,]+?)(?=\s*,|\s+FROM\b|\s*$)", RegexOptions.IgnoreCase);
        // "+" beside a string literal joins strings; MariaDB would add numbers.
        static readonly Regex PlusBesideString = new Regex(@"(?<=')\s*\+|\+\s*(?=')");

        readonly MySqlCommand _inner = new MySqlCommand();
        TSqlOnMariaDbConnection _connection;

        public TSqlOnMariaDbCommand(TSqlOnMariaDbConnection connection)
        {
            DbConnection = connection;
        }

        public override string CommandText
        {
            get => _inner.CommandText;
            set => _inner.CommandText = value == null ? null : PlusBesideString.Replace(NamedSelectItem.Replace(value, "$2 AS [$1]"), " || ");
        }

        public override int CommandTimeout { get => _inner.CommandTimeout; set => _inner.CommandTimeout = value; }
        public override CommandType CommandType { get => _inner.CommandType; set => _inner.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get => _inner.UpdatedRowSource; set => _inner.UpdatedRowSource = value; }
        protected override DbParameterCollection DbParameterCollection => _inner.Parameters;
        protected override DbTransaction DbTransaction { get => _inner.Transaction; set => _inner.Transaction = (MySqlTransaction)value; }

        protected override DbConnection DbConnection
        {
            get => _connection;
            set
            {
                _connection = (TSqlOnMariaDbConnection)value;
                _inner.Connection = _connection?.Inner;
            }
        }

        public override void Cancel() => _inner.Cancel();
        public override void Prepare() => _inner.Prepare();
        protected override DbParameter CreateDbParameter() => _inner.CreateParameter();

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SendLeftOutParametersAsNull();
            return _inner.ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            SendLeftOutParametersAsNull();
            return _inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            SendLeftOutParametersAsNull();
            return _inner.ExecuteScalar();
        }

        void SendLeftOutParametersAsNull()
        {
            if (CommandType != CommandType.StoredProcedure)
                return;
            using (var procedure = new MySqlCommand(CommandText, _inner.Connection) { CommandType = CommandType.StoredProcedure })
            {
                MySqlCommandBuilder.DeriveParameters(procedure);
                foreach (MySqlParameter parameter in procedure.Parameters)
                {
                    if (!_inner.Parameters.Contains(parameter.ParameterName))
                        _inner.Parameters.AddWithValue(parameter.ParameterName, DBNull.Value);
                }
            }
        }
    }
}
