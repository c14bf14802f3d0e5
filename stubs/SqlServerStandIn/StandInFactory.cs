// Stand-in for SQL Server: no SQL Server is available here, so this ADO.NET provider runs the code's T-SQL on SQLite
// (Mono.Data.Sqlite). Registered in web.config under <system.data><DbProviderFactories> as "SqlServerStandIn".
using System.Data.Common;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        public override DbConnection CreateConnection() { return new StandInConnection(); }
        public override DbCommand CreateCommand() { return new StandInCommand(); }
        public override DbParameter CreateParameter() { return new SqliteParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new StandInDataAdapter(); }
    }

    /// <summary>
    /// Fill runs the SelectCommand, which is a StandInCommand, so the rewrite happens there
    /// </summary>
    public sealed class StandInDataAdapter : DbDataAdapter
    {
    }
}
