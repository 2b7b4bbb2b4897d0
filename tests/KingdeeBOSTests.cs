/*
 * Checks the data-package layer. A DataPackageCollection built from a DataTable tracks added,
 * modified and deleted packages. Convert.ChangeType turns a package into a typed CoreObjectBase
 * subclass, error messages come from resources, and a Field survives a round trip through its
 * package. Filter reports its comparison operator as text. MakeTable supplies the three-row t_Item
 * table that the first two tests wrap.
 */
using System;
using System.Data;
using Kingdee.BOS.SystemFramework;
using Xunit;

namespace Tests
{
    public class KingdeeBOSTests
    {
        /// <summary>
        /// Wraps one package, and Name reads its FName column. The package constructor calls
        /// Initial, which the second test shows throwing once the package is already attached to
        /// another object.
        /// </summary>
        public class Item : CoreObjectBase
        {
            public Item() { }
            public Item(DataPackage package) { Initial(package); }
            public string Name { get { return (string)GetProperty("FName"); } }
        }

        private static DataTable MakeTable()
        {
            DataTable dt = new DataTable("t_Item");
            dt.Columns.Add("FItemID", typeof(int));
            dt.Columns.Add("FName", typeof(string));
            dt.Rows.Add(1, "A");
            dt.Rows.Add(2, "B");
            dt.Rows.Add(3, "C");
            return dt;
        }

        [Fact]
        public void DataPackageCollectionTracksAddedModifiedDeleted()
        {
            DataPackageCollection packages = new DataPackageCollection(MakeTable());
            // Accepting first marks the three loaded rows unchanged, so only the edits below
            // appear as modified, deleted or added.
            packages.AcceptChange();

            packages[0]["FName"] = "A2";
            DataPackage deleted = packages[1];
            packages.RemoveAt(1);
            DataPackage added = new DataPackage();
            added["FItemID"] = 4;
            packages.Add(added);

            // Each state list holds exactly one package: the edited first row, the removed second
            // row as the same instance, and the new package.
            Assert.Equal("A2", ((DataPackage)Assert.Single(packages.GetModifiedCollection()))["FName"]);
            Assert.Same(deleted, Assert.Single(packages.GetDeletedCollection()));
            Assert.Same(added, packages.GetCollectionByState(PackageState.Added)[0]);
        }
    
        [Fact]
        public void TypedObjectFromPackage_AndErrorTextsFromResources()
        {
            DataPackage package = new DataPackageCollection(MakeTable())[0];
            Item item = (Item)Convert.ChangeType(package, typeof(Item));
            Assert.Equal("A", item.Name);
            // Converting the same package again returns the very same Item, so the package stays
            // attached to it, and building a second Item on it throws.
            Assert.Same(item, Convert.ChangeType(package, typeof(Item)));

            InvalidOperationException attached = Assert.Throws<InvalidOperationException>(() => new Item(package));
            Assert.Equal("数据包已经被附加", attached.Message);
            // A package cannot become a plain value type; the message names the target type.
            InvalidCastException cast = Assert.Throws<InvalidCastException>(() => Convert.ToInt32(package));
            Assert.Equal("数据包不能转换为类型 Int32", cast.Message);
            Assert.Equal("对象 t_Item 的主键字段过多", BOSErrorInfo.TooManyKeyField("t_Item").Message);

            // A field reloads every member from its package, its sequence number too.
            DataPackage fieldData = new DataPackage();
            fieldData["DataType"] = FieldDataType.Int;
            fieldData["IsCalculated"] = false;
            fieldData["IsLinkField"] = false;
            fieldData["IsSequence"] = true;
            fieldData["Sequence"] = 3;
            Kingdee.BOS.VALDEZA.BO.SystemFramework.Field field = (Kingdee.BOS.VALDEZA.BO.SystemFramework.Field)Convert.ChangeType(fieldData, typeof(Kingdee.BOS.VALDEZA.BO.SystemFramework.Field));
            // GetData followed by SetData must carry the sequence number 3 through unchanged.
            field.SetData(field.GetData());
            Assert.Equal(3, field.Sequence);
        }
    
        [Fact]
        public void FilterDescribesQuery()
        {
            // GatherThanOrEqual renders as >=, and the two-argument constructor yields =.
            Filter filter = new Filter("FQty", 10, CompareType.GatherThanOrEqual);
            Assert.Equal(">=", filter.CompareExpression);
            Assert.Equal("=", new Filter("FName", "A").CompareExpression);
        }
    }
}
