/*
 * Groups Key16 keys by table kind: Add files one key under a kind, Clear empties a kind, and the
 * enumerator yields each kind with its keys.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface ISintralUsedTableKeysData : IDataContractRef
    {
        void Clear(TableKind kind);

        bool ContainsKey(TableKind kind);

        [NotNull]
        IEnumerator<KeyValuePair<TableKind, Key16[]>> GetEnumerator();

        void Add(TableKind kind, Key16 key);
    }
}
