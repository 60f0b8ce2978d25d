namespace Lanvemex.Vision.PatternSaveFormatVersion
{
    /// <summary>
    /// The versions the multi-system and plating colour items (A's TableItemMultiSystemColor,
    /// TableItemPlatingColor) save and load. Unknown (0) is a schema that doesn't store the item; each
    /// item writes and reads its version 1, the schema's entry of the same name (<see
    /// cref="Lanvemex.Components.Data.PatternData.DataContractImpl"/>).
    /// </summary>
    internal static class TableSaveFormatKnownVersion
    {
        public const int Unknown = 0;
        public const int MultiSystemKnitting = 1;
        public const int Plating = 1;
    }
}
