using Microsoft.Win32;

namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: YK.J(key, name, value) is key.SetValue(name, value).
    /// RegistrationHelper writes the key's default value (name null) with it.
    /// </summary>
    internal static class YK
    {
        internal static void J(RegistryKey key, string name, object value)
        {
            key.SetValue(name, value);
        }
    }
}
