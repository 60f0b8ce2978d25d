namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: ZK.J() is Environment.Is64BitOperatingSystem. RegistrationHelper
    /// chooses the hive it opens on it, as its readable sibling LocalHelper chooses the base key it
    /// opens on Environment.Is64BitOperatingSystem.
    /// </summary>
    internal static class ZK
    {
        internal static bool J()
        {
            return System.Environment.Is64BitOperatingSystem;
        }
    }
}
