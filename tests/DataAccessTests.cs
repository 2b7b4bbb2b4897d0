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
        public void Job27_DorlaTiaAsksForTheTableThroughSpProcedures_TheStandInRefusesThem()
        {
            Db.Run("dataaccess", "drop table if exists t_Unit", "create table t_Unit (FUnitID int)");
            SqlException refused = Assert.Throws<SqlException>(() => DorlaTia.DBTable.GetTable(Db.Info("dataaccess"), "t_Unit"));
            Assert.Contains("sp_tables", refused.Message);
        }
    }
}
