using System;
using System.Data;
using System.Data.SqlClient;
using Kingdee.BOS.SystemFramework;
using Xunit;

namespace Tests
{
    public class DataAccessTests
    {
        [Fact]
        public void KDDataAdapterFillsTableThroughOleDbStyleConnectionString()
        {
            Db.Run("dataaccess", "drop table if exists t_Unit", "create table t_Unit (FUnitID int, FName varchar(20))",
                "insert into [dbo].[t_Unit] values (1, '个'), (2, 'kg')");
            DataTable dt = new DataTable();
            using (KDConnection conn = new KDConnection(Db.Connection("dataaccess"), DB.SQLServer))
            using (KDCommand cmd = new KDCommand(DB.SQLServer))
            using (KDDataAdapter adapter = new KDDataAdapter(DB.SQLServer))
            {
                cmd.Connection = conn;
                cmd.CommandText = "select FUnitID, isnull(FName, '') as FName from dataaccess..t_Unit order by FUnitID";
                adapter.SelectCommand = cmd;
                adapter.Fill(dt);
            }
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(1, dt.Rows[0]["FUnitID"]);
            Assert.Equal("个", dt.Rows[0]["FName"]);
        }

        [Fact]
        public void RefusedBatchComesBackAsSqlException_OtherDatabasesAreNotSupported()
        {
            Assert.Throws<SqlException>(() => Db.Run("dataaccess", "select * from t_NoSuchTable"));
            Assert.Throws<NotSupportedException>(() => new KDConnection("Provider=KDDAORA;data source=x", DB.Oracle));
        }
    
        [Fact]
        public void Job27_DorlaTiaAsksForTheTableThroughSpProcedures_TheStandInRefusesThem()
        {
            Db.Run("dataaccess", "drop table if exists t_Unit", "create table t_Unit (FUnitID int)");
            SqlException refused = Assert.Throws<SqlException>(() => DorlaTia.DBTable.GetTable(Db.Info("dataaccess"), "t_Unit"));
            Assert.Contains("sp_tables", refused.Message);
        }
    }
}
