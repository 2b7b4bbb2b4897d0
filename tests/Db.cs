using Kingdee.BOS.SystemFramework;

namespace Tests
{
    /// <summary>Catalogs on the SQL Server stand-in (stubs/SqlServer), reached as the program does.</summary>
    public static class Db
    {
        public static string Connection(string catalog)
        {
            return "Provider=SQLOLEDB;data source=127.0.0.1;initial catalog=" + catalog + ";user id=sa;password=";
        }

        public static KDConnectionInfo Info(string catalog)
        {
            KDConnectionInfo info = new KDConnectionInfo();
            info.ConnectionString = Connection(catalog);
            return info;
        }

        /// <summary>Runs each statement in order on the catalog.</summary>
        public static void Run(string catalog, params string[] statements)
        {
            using (KDConnection conn = new KDConnection(Connection(catalog), DB.SQLServer))
            {
                conn.Open();
                foreach (string sql in statements)
                    using (KDCommand cmd = new KDCommand(sql, conn))
                        cmd.ExecuteNonQuery();
            }
        }
    }
}
