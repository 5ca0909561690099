// Stand-in for UnityEngine.Purchasing.IExtensionProvider (the store does not run here): the
// store-specific extensions, none of which the game uses.
namespace UnityEngine.Purchasing
{
    public interface IExtensionProvider
    {
    }
}
