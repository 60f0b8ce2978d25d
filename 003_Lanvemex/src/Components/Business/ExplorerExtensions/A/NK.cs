using Microsoft.Win32;

namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: NK.J(hive, view) is RegistryKey.OpenBaseKey(hive, view), the base
    /// key RegistrationHelper opens ("open the HKCR or HKLM as appropriate").
    /// </summary>
    internal static class NK
    {
        internal static RegistryKey J(RegistryHive hive, RegistryView view)
        {
            return RegistryKey.OpenBaseKey(hive, view);
        }
    }
}
