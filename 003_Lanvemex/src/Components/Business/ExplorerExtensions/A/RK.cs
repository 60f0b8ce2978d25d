namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: RK.J(ref guid, format) is guid.ToString(format), the CLSID that
    /// RegistrationHelper writes as the key's default value ("built from the CLSID").
    /// </summary>
    internal static class RK
    {
        internal static string J(ref System.Guid guid, string format)
        {
            return guid.ToString(format);
        }
    }
}
