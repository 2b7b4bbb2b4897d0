/*
 * A non-generic list of languages, read by integer position or by string key.
 */
namespace Kingdee.BOS.SystemFramework
{
    using System.Collections;

    public interface ILanguageCollection : IList, ICollection, IEnumerable
    {
        ILanguage this[int index] { get; }

        ILanguage this[string keyValue] { get; }
    }
}
