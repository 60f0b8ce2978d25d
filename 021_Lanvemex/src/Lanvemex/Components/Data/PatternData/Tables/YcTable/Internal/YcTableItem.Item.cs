namespace Lanvemex.Components.Data.PatternData.Tables.YcTable.Internal
{
    /// <summary>
    /// The yarn carrier item's read-only interface, which its table hands it out as.
    /// </summary>
    internal sealed partial class YcTableItem : ITableItemYc
    {
    }
}
