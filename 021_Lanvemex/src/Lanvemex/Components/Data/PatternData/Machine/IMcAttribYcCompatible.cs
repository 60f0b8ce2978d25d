/*
 * A nested lookup that goes from two int keys to a YcCompatibility value.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribYcCompatible : IDataContract
    {
        IReadOnlyDictionary<int, IReadOnlyDictionary<int, YcCompatibility>> YcCompatibleTypeMapping { get; }
    }
}
