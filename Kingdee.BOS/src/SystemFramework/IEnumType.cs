/*
 * Pairs a settable name with a read-only collection of its enum items.
 */
namespace Kingdee.BOS.SystemFramework
{
    public interface IEnumType
    {
        string Name { get; set; }

        IEnumItemCollection Items { get; }
    }
}
