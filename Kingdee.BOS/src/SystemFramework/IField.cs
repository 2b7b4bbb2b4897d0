/*
 * Describes a field through its data column, data type, enum type, expression text, link, name and
 * sequence number, plus flags marking it as calculated, a link field or a sequence field.
 */
namespace Kingdee.BOS.SystemFramework
{
    public interface IField
    {
        IColumn DataColumn { get; }

        FieldDataType DataType { get; set; }

        IEnumType EnumType { get; }

        string Expression { get; set; }

        bool IsCalculated { get; set; }

        bool IsLinkField { get; set; }

        bool IsSequence { get; set; }

        ILink Link { get; }

        string Name { get; set; }

        int Sequence { get; set; }
    }
}
