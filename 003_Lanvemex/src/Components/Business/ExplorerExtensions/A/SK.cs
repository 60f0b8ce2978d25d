using Microsoft.Win32;

namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: SK.J(key, path, throwOnMissing) is key.DeleteSubKeyTree(path,
    /// throwOnMissing): RegistrationHelper.Unregister "deletes the whole subtree under the name. The
    /// flag passed here controls the behaviour when the key is missing."
    /// </summary>
    internal static class SK
    {
        internal static void J(RegistryKey key, string path, bool throwOnMissingSubKey)
        {
            key.DeleteSubKeyTree(path, throwOnMissingSubKey);
        }
    }
}
