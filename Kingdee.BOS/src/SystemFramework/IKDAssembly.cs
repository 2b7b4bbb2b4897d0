/*
 * Carries a settable name together with a settable DLL name string.
 */
namespace Kingdee.BOS.SystemFramework
{
    public interface IKDAssembly
    {
        string DllName { get; set; }

        string Name { get; set; }
    }
}
