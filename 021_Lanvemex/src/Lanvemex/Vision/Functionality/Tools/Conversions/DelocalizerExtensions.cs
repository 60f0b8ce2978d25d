using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Vision.Functionality.Tools.Conversions {
/// <summary>
/// A table entry added in the form the delocalizer calls it: beside the entries the table holds,
/// under a key the table generates where the entry's own key is taken.
/// </summary>
internal static class DelocalizerExtensions {
    public static void Add(this ITable table, ITableItemBaseRw item) {
        var key = item.Key;
        if(table.ContainsKey(key) && table.GenerateKey(ref key)) {
            item.Key = key;
        }
        table.Set(item);
    }
}
}
