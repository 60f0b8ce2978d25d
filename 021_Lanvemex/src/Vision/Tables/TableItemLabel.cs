using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.Data;

namespace Vision.Tables
{
    /// <summary>
    /// An item of the label table: labels have no item interface of their own and hold the base
    /// fields (ItemDataBase) and a name, in the form of the table items beside it.
    /// </summary>
    internal sealed class TableItemLabel : ItemDataBase
    {
        public string Name { get; set; } = string.Empty;

        public override TableKind Kind => TableKind.kLabels;
    }
}
