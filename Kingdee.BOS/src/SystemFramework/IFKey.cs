/*
 * Carries a settable name and a settable integer sequence number.
 */
namespace Kingdee.BOS.SystemFramework
{
    public interface IFKey
    {
        string Name { get; set; }

        int Sequence { get; set; }
    }
}
