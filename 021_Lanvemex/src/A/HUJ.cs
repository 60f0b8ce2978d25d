namespace A
{
    /// <summary>
    /// Pool of the strings the obfuscator took out of the code: each call reads the string at a
    /// byte offset of <see cref="StringTable"/>.
    /// </summary>
    internal static class HUJ
    {
        internal static string J(int offset)
        {
            return StringTable.Get(offset);
        }
    }
}
