using Microsoft.Win32;

namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: TK.J(key, path) is key.CreateSubKey(path), as RegistrationHelper's
    /// comment says: "Creates the key under the name, or opens it if it already exists".
    /// </summary>
    internal static class TK
    {
        internal static RegistryKey J(RegistryKey key, string path)
        {
            return key.CreateSubKey(path);
        }
    }
}
