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
        public const string Common_Argument_Invalid = "The argument is invalid.";
        public const string Data_RegionNodeExists = "The item already holds a node for this region.";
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
