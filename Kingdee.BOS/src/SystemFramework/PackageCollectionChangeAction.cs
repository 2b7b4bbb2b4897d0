/*
 * Serializable set of package collection change actions, explicitly numbered from 1 to 5, so 0
 * matches none of them.
 */
namespace Kingdee.BOS.SystemFramework
{
    using System;

    [Serializable]
    public enum PackageCollectionChangeAction
    {
        Add = 1,
        Remove = 2,
        Clear = 3,
        AcceptChange = 4,
        ChangeIndex = 5
    }
}
