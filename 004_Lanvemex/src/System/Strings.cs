namespace System
{
    /// <summary>
    /// Fixed texts of the dump extensions.
    /// </summary>
    internal static class Strings
    {
        public const string Comma = ",";
        public const string Space = " ";
        public const string Null = "null";
    }

    /// <summary>
    /// Fixed characters of the dump extensions.
    /// </summary>
    internal static class Chars
    {
        public const char Semicolon = ';';
        public const char Equal = '=';
    }
}
