/*
 * Enumerates three storage kinds: file, isolated storage and registry.
 */
namespace Framework.Utils
{
    public enum CStoreType
    {
        File,
        IsolatedStorage,
        Registry
    }
}
