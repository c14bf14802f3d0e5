// Stand-in for SQL Server: no SQL Server is available here, so this connection opens a SQLite file through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class StandInConnection : DbConnection
    {
        static StandInConnection()
        {
            Functions.Register();
        }

        internal readonly SqliteConnection Inner = new SqliteConnection();
        string connectionString = "";
        string path = "";

        public StandInConnection() { }
        public StandInConnection(string connectionString) { ConnectionString = connectionString; }

        /// <summary>
        /// "Data Source=|DataDirectory|velbetix.db" or a plain file path
        /// </summary>
        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? "";
                path = connectionString;
                if (path.Contains("="))
                {
                    DbConnectionStringBuilder b = new DbConnectionStringBuilder { ConnectionString = path };
                    path = b.ContainsKey("Data Source") ? (string)b["Data Source"] : "";
                }
                if (path.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
                {
                    string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
                    path = Path.Combine(string.IsNullOrEmpty(dir) ? Directory.GetCurrentDirectory() : dir, path.Substring(15).TrimStart('\\', '/'));
                }
                Inner.ConnectionString = "Data Source=" + path + ";Version=3";
            }
        }

        public override string Database { get { return "main"; } }
        public override string DataSource { get { return path; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        /// <summary>
        /// ChangeDatabase ignores its argument and Database always gives main, unlike
        /// SqlConnection, which switches to the named database.
        /// </summary>
        public override void ChangeDatabase(string databaseName) { }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }

        /// <summary>
        /// SQLite has one isolation level; the caller's level is ignored
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return Inner.BeginTransaction();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new StandInCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
