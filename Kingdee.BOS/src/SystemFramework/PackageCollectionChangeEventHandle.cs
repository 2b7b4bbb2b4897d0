/*
 * Delegate signature for handlers that receive a sender and a PackageCollectionChangeEventArgs.
 */
namespace Kingdee.BOS.SystemFramework
{
    public delegate void PackageCollectionChangeEventHandle(object sender, PackageCollectionChangeEventArgs e);
}
