/*
 * Names the logical connectives And, Or and Not, plus a None value.
 */
namespace Kingdee.BOS.SystemFramework
{
    public enum LogicLinkType
    {
        And,
        Or,
        Not,
        None
    }
}
