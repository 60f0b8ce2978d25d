namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: XK.J(a, b) is string.Concat(a, b). RegistrationHelper builds the
    /// server's key path from the key prefix and the server's name with it.
    /// </summary>
    internal static class XK
    {
        internal static string J(string a, string b)
        {
            return string.Concat(a, b);
        }
    }
}
