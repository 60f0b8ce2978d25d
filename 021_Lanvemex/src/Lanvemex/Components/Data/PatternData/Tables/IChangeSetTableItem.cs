/*
 * Exposes a table item's kind, its key and its change sets.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IChangeSetTableItem
    {
        TableKind TableKind { get; }

        Key16 Key { get; }

        ChangeSet[] ChangeSet { get; }
    }
}
