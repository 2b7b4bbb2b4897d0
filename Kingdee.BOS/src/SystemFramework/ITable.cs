/*
 * Describes a named table through its column, FKey and index collections.
 */
namespace Kingdee.BOS.SystemFramework
{
    public interface ITable
    {
        IColumnCollection Columns { get; }

        IFKeyCollection FKeys { get; }

        IIndexCollection Indexes { get; }

        string Name { get; set; }
    }
}
