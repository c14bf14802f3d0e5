/*
 * Builds IDb objects from named connection strings in the application configuration. The name
 * defaults to DefaultName, and the provider defaults to System.Data.SqlClient when the entry names
 * none.
 */
using System;
using System.Configuration;

namespace VelbeTix.DBUtility
{
    /// <summary>
    /// 数据库工厂: 连接字符串及其 providerName 取自 web.config
    /// </summary>
    public class DbFactory
    {
        public const string DefaultName = "ConnectionString";

        public IDb DriverNewDb()
        {
            return DriverNewDb(DefaultName);
        }

        public IDb DriverNewDb(string name)
        {
            // Null or empty names fall back to the default entry.
            if (string.IsNullOrEmpty(name)) name = DefaultName;
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings[name];
            return new Db(name, cs.ConnectionString, string.IsNullOrEmpty(cs.ProviderName) ? "System.Data.SqlClient" : cs.ProviderName);
        }
    }
}
