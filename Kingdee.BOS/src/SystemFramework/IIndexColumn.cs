/*
 * Pairs a read-only column reference with a settable flag for descending order.
 */
namespace Kingdee.BOS.SystemFramework
{
    public interface IIndexColumn
    {
        bool Descending { get; set; }

        IColumn IndexColumn { get; }
    }
}
