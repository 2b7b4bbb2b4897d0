/*
 * Describes a link through its parent and child fields, the child object and child column, an
 * intersect table with its parent and child columns, a settable LinkType and a collection of link
 * fields.
 */
namespace Kingdee.BOS.SystemFramework
{
    using System;

    public interface ILink
    {
        IBusinessObject ChildObject { get; }

        IField ChildField { get; }

        IColumn ChildColumn { get; }

        IColumn IntersectChildColumn { get; }

        IColumn IntersectParentColumn { get; }

        ITable IntersectTable { get; }

        IField ParentField { get; }

        LinkType Type { get; set; }

        IFieldCollection LinkFields { get; }
    }
}
