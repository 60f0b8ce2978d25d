using Microsoft.Win32;

namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: RQ.J(key) is key.Close(). RegistrationHelper closes the server's
    /// key with it ("The subkey is closed before the base key").
    /// </summary>
    internal static class RQ
    {
        internal static void J(RegistryKey key)
        {
            key.Close();
        }
    }
}
