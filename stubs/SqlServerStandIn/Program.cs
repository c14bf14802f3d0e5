// Stand-in for SQL Server: no SQL Server is available here. Runner: "run <dbfile> <script.sql>" executes a T-SQL script
// (batches split on lines that are exactly GO) on the SQLite file through the stand-in provider, in one transaction.
using System;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 3 || args[0] != "run")
            {
                Console.Error.WriteLine("usage: SqlServerStandIn.exe run <dbfile> <script.sql>");
                return 2;
            }
            string[] batches = Regex.Split(File.ReadAllText(args[2]), @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            bool existed = File.Exists(args[1]);
            int rc = 0;
            using (StandInConnection conn = new StandInConnection(args[1]))
            {
                conn.Open();
                DbTransaction tran = conn.BeginTransaction();
                int n = 0;
                try
                {
                    foreach (string batch in batches)
                    {
                        if (batch.Trim() == "") continue;
                        DbCommand cmd = conn.CreateCommand();
                        cmd.Transaction = tran;
                        cmd.CommandText = batch;
                        cmd.ExecuteNonQuery();
                        n++;
                    }
                    tran.Commit();
                }
                catch (Exception e)
                {
                    tran.Rollback();
                    Console.Error.WriteLine("batch " + (n + 1) + " failed: " + e.Message);
                    rc = 1;
                }
                if (rc == 0) Console.WriteLine(n + " batches run on " + conn.DataSource);
            }
            if (rc != 0 && !existed) File.Delete(args[1]);//leave no half-made database behind
            return rc;
        }
    }
}
