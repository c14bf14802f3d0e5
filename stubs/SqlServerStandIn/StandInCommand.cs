// Stand-in for SQL Server: no SQL Server is available here, so this command rewrites the T-SQL it is given into SQLite
// (see TSql) and runs it through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class StandInCommand : DbCommand
    {
        readonly SqliteCommand holder = new SqliteCommand();//only holds the parameters
        StandInConnection connection;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (StandInConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return holder.Parameters; } }
        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// Cancel and Prepare do nothing here, unlike SqlCommand, whose Cancel tries to stop a
        /// command that is running.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new SqliteParameter(); }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Build()) return cmd.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            using (SqliteCommand cmd = Build()) return cmd.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Build().ExecuteReader(behavior);
        }

        /// <summary>
        /// A SQLite command with the rewritten text and copies of the parameters (date strings made ISO)
        /// </summary>
        SqliteCommand Build()
        {
            SqliteCommand cmd = new SqliteCommand(TSql.Rewrite(CommandText, Find), connection.Inner, (SqliteTransaction)DbTransaction);
            cmd.CommandTimeout = CommandTimeout;
            foreach (SqliteParameter p in holder.Parameters)
            {
                string name = p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName;
                object value = p.Value;
                string date = value is string ? TSql.IsoDate((string)value) : null;
                SqliteParameter q = new SqliteParameter(name, value is DateTime ? DbType.DateTime : p.DbType);
                q.Value = date ?? value ?? DBNull.Value;
                cmd.Parameters.Add(q);
            }
            return cmd;
        }

        SqliteParameter Find(string name)
        {
            foreach (SqliteParameter p in holder.Parameters)
                if (string.Equals(p.ParameterName.TrimStart('@'), name.TrimStart('@'), StringComparison.OrdinalIgnoreCase)) return p;
            return null;
        }
    }
}
