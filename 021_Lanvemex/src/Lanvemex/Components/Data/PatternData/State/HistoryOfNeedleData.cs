using System;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The needle data history of a state: a control data a kind, kept as set, for its owner
    /// state (<see cref="HostData"/>, which a copy of the state sets to the copy).
    /// </summary>
    internal sealed class HistoryOfNeedleData : ICloneable
    {
        private Dictionary<ControlDataKind, IControlDataBase> controlData = new Dictionary<ControlDataKind, IControlDataBase>();

        /// <summary>The state the history belongs to.</summary>
        public IStateDataBase HostData { get; set; }

        /// <summary>The control data kept for a kind; null where none is.</summary>
        public IControlDataBase this[ControlDataKind kind]
        {
            get { return this.controlData.TryGetValue(kind, out var data) ? data : null; }
            set { this.controlData[kind] = value; }
        }

        /// <summary>The control data kept, of every kind.</summary>
        public IEnumerable<IControlDataBase> ControlData => this.controlData.Values;

        public object Clone()
        {
            var copy = (HistoryOfNeedleData)this.MemberwiseClone();
            copy.controlData = new Dictionary<ControlDataKind, IControlDataBase>(this.controlData);
            return copy;
        }
    }
}
