/*
 * Lists the kinds of link that an ILink can declare through its Type property.
 */
namespace Kingdee.BOS.SystemFramework
{
    public enum LinkType
    {
        PointerReference,
        ValueReference,
        Collection,
        CollectionReference,
        ManyToMany,
        Extend
    }
}
