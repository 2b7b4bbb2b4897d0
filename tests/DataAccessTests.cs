using System.Data.OleDb;
using System.Linq;
using DorlaTia;
using Xunit;

namespace Tests
{
    public class DataAccessTests
    {
        [Fact]
        public void DorlaTiaReadsColumnsKeysIndexesAndForeignKeys()
        {
            Db.Run("dataaccess", "drop table if exists t_Item", "drop table if exists t_Unit",
                "create table t_Unit (FUnitID int primary key)",
                "create table t_Item (FItemID int not null, FNumber varchar(30) not null, FName nvarchar(80), FPrice decimal(18, 4), FUnitID int, FDate datetime,"
                + " constraint pk_Item primary key (FItemID), constraint fk_Item_Unit foreign key (FUnitID) references t_Unit (FUnitID))",
                "create unique index ix_Item_Number on t_Item (FNumber)",
                "create index ix_Item_NameDate on t_Item (FName, FDate desc)");
            DBTable table = DBTable.GetTable(Db.Info("dataaccess"), "t_Item");

            Assert.Equal(6, table.Columns.Count);
            Assert.Equal(OleDbType.Integer, table.Columns["FItemID"].DataType);
            Assert.True(table.Columns["FItemID"].IsPrimaryKey);
            Assert.Equal(OleDbType.VarChar, table.Columns["FNumber"].DataType);
            Assert.Equal(30, table.Columns["FNumber"].DataLength);
            Assert.False(table.Columns["FNumber"].IsAllowNull);
            Assert.True(table.Columns["FName"].IsAllowNull);
            Assert.Equal(OleDbType.Decimal, table.Columns["FPrice"].DataType);
            Assert.Equal(18, table.Columns["FPrice"].Precision);
            Assert.Equal(4, table.Columns["FPrice"].Scale);
            Assert.Equal(OleDbType.Date, table.Columns["FDate"].DataType);
            Assert.Equal("pk_Item", table.PrimaryKey.Name, ignoreCase: true);

            Assert.Equal(2, table.Indexes.Count);
            DBIndex number = table.Indexes.Cast<DBIndex>().Single(i => i.Name.ToLower() == "ix_item_number");
            Assert.True(number.Unique);
            Assert.Equal("FNumber", number.Columns[0].Name, ignoreCase: true);
            DBIndex nameDate = table.Indexes.Cast<DBIndex>().Single(i => i.Name.ToLower() == "ix_item_namedate");
            Assert.False(nameDate.Unique);
            Assert.Equal(SortType.ASC, nameDate.Columns[0].SortType);
            Assert.Equal("FDate", nameDate.Columns[1].Name, ignoreCase: true);
            Assert.Equal(SortType.DESC, nameDate.Columns[1].SortType);

            DBForeignKey key = table.ForeignKeys[0];
            Assert.Equal("fk_Item_Unit", key.Name, ignoreCase: true);
            Assert.Equal("t_Unit", key.ReferTableName, ignoreCase: true);
            Assert.Equal("FUnitID", key.Columns[0].ReferColumnName, ignoreCase: true);
        }
    }
}
