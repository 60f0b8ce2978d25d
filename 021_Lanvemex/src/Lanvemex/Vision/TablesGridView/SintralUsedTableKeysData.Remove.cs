using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Vision.TablesGridView
{
    /// <summary>
    /// The piece of the used table keys that takes a key back out, as undoing an added key does.
    /// </summary>
    internal sealed partial class SintralUsedTableKeysData
    {
        private void Remove(TableKind kind, Key16 key)
        {
            // The step being undone is the record, so nothing is recorded here.
            if (usedKeys.ContainsKey(kind) && usedKeys[kind].Remove(key))
            {
                owner?.SetModified();
            }
        }
    }
}
