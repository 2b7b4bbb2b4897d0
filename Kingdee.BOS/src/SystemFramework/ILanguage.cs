/*
 * Describes a language by ID and name, with a flag marking the default.
 */
namespace Kingdee.BOS.SystemFramework
{
    public interface ILanguage
    {
        string ID { get; set; }

        bool IsDefault { get; set; }

        string Name { get; set; }
    }
}
