/*
 * Package states Added, Modified and Deleted, explicitly numbered from 1, so 0 matches none of
 * them.
 */
namespace Kingdee.BOS.SystemFramework
{
    public enum PackageState
    {
        Added = 1,
        Modified = 2,
        Deleted = 3
    }
}
