namespace System
{
    /// <summary>
    /// Fixed texts of the dump extensions, and the fabric piece business's messages and the name
    /// it gives a combined piece.
    /// </summary>
    internal static class Strings
    {
        public const string Comma = ",";
        public const string Space = " ";
        public const string Null = "null";
        public const string Common_Argument_Invalid = "The argument is invalid.";
        public const string Data_RegionNodeExists = "The item already holds a node for this region.";
        public const string FabricPieceKeyMustNotExistingInTable = "The fabric piece key {0} must not exist in the table.";
        public const string GradingPointKeyMustNotExistingInTable = "The grading point key {0} must not exist in the table.";
        public const string InvariantExceptionGradingPointBoundToEyelet = "The grading point is bound to an eyelet, not to a seam position.";
        public const string CombineFabricPieces = "Combined fabric pieces";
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
