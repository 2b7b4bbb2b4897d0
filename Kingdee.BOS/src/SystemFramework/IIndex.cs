/*
 * Describes a named index by its index columns, its sequence number and a flag for uniqueness.
 */
namespace Kingdee.BOS.SystemFramework
{
    public interface IIndex
    {
        IIndexColumnCollection IndexColumns { get; }

        string Name { get; set; }

        int Sequence { get; set; }

        bool Unique { get; set; }
    }
}
