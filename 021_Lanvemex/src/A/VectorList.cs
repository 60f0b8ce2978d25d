using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    /// <summary>
    /// The control data of a row by their kind (the simple row's own entries, read before the
    /// state's defaults): a map from the kind to the entry.
    /// </summary>
    internal sealed class VectorList<T> : Dictionary<ControlDataKind, T>
    {
    }
}
