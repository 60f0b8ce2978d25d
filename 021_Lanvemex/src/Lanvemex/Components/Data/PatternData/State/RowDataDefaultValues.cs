namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The texts the row data (RowData) reports and throws with: a state without pattern state data,
    /// a needle data kind it doesn't handle, a row node of another version.
    /// </summary>
    internal static class RowDataDefaultValues
    {
        public const string ROW_DATA_NS = "The row's state holds no pattern state data.";
        public const string UNSUPPORTED_NEEDLE_DATA = "Unsupported needle data kind.";
        public const string UNSUPPORTED_VERSION = "Unsupported row data version.";
    }
}
