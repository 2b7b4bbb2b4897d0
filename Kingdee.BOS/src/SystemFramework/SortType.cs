/*
 * Sort directions ASC and DESC, numbered 1 and 2, so 0 matches neither of them.
 */
namespace Kingdee.BOS.SystemFramework
{
    public enum SortType
    {
        ASC = 1,
        DESC = 2
    }
}
