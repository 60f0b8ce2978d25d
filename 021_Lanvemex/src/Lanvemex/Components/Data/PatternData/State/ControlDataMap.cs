using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The control data of a row (RowData), one a kind: set, looked up, removed and listed by kind,
    /// and saved under the name of the collection.
    /// </summary>
    internal sealed class ControlDataMap<T> : Dictionary<ControlDataKind, T> where T : IControlDataBase
    {
        /// <summary>
        /// The name of the control data collection (the node the row data's control data stand in).
        /// </summary>
        public static string GetName()
        {
            return "ControlData";
        }

        /// <summary>
        /// Sets the value of the kind, replacing the one it held.
        /// </summary>
        public void Set(ControlDataKind kind, T value)
        {
            this[kind] = value;
        }

        public void Add(KeyValuePair<ControlDataKind, T> pair)
        {
            Add(pair.Key, pair.Value);
        }
    }
}
