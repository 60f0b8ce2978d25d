using Microsoft.Win32;

namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: JK.J(key) is key.Close(). RegistrationHelper closes the base key
    /// with it after registering or unregistering.
    /// </summary>
    internal static class JK
    {
        internal static void J(RegistryKey key)
        {
            key.Close();
        }
    }
}
