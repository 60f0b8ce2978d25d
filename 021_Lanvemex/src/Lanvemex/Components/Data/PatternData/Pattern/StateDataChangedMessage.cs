using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Pattern
{
    /// <summary>
    /// Event-aggregator message describing changes to state data. Subscribers read the public sets
    /// to find out which rows, needles and data kinds are affected.
    /// </summary>
    public sealed class StateDataChangedMessage : IEventAggregatorMessage
    {
        /// <summary>
        /// These collections are filled by the sender after construction; an empty set adds no
        /// information about that dimension.
        /// </summary>
        public readonly HashSet<ControlDataKind> ChangedControlData = new HashSet<ControlDataKind>();

        public readonly HashSet<NeedleDataKind> ChangedNeedleData = new HashSet<NeedleDataKind>();

        public readonly HashSet<int> ChangedRows = new HashSet<int>();

        public readonly HashSet<int> ChangedNeedles = new HashSet<int>();

        /// <summary>
        /// Row data keyed by Key32, carried along with the message.
        /// </summary>
        public readonly Dictionary<Key32, ISimpleRowData> CopyDataRows = new Dictionary<Key32, ISimpleRowData>();
        
        internal StateDataChangedMessage(IStateDataBase stateData)
        {
            this.StateData = stateData;
        }

        /// <summary>
        /// Only assemblies with internal access can set Kind; the default is 0, which matches no
        /// flag.
        /// </summary>
        public StateDataChangedMessage.ChangeKind Kind
        {
            get
            {
                return this.kind;
            }
            internal set
            {
                this.kind = value;
            }
        }

        public IStateDataBase StateData
        {
            get
            {
                return this.stateData;
            }
            private set
            {
                this.stateData = value;
            }
        }

        private StateDataChangedMessage.ChangeKind kind;

        private IStateDataBase stateData;

        /// <summary>
        /// A flags enum with power-of-two values, so one message can report several kinds at once,
        /// e.g. 1 | 128 = 129 for a needle change together with a size change.
        /// </summary>
        [Flags]
        public enum ChangeKind
        {
            NeedleDataChanged = 1,

            ControlDataChanged = 2,

            DefaultControlDataChanged = 4,

            ControlDataSelectionChanged = 8,

            ColumnControlDataChanged = 16,

            RegionAdded = 32,

            RegionRemoved = 64,

            SizeChanged = 128,

            RegionChanged = 256,

            DefaultControlDataOfRegionChanged = 512,
            FloatingShapeChanged = 1024,
            IsStartOfCnC = 2048,
            ParameterChanged = 4096,
            /// <summary>The whole state data is to be read again (the jacquard dialog rereads its working area's colours).</summary>
            Refresh = 8192,
            /// <summary>Nothing changed yet (a fresh message).</summary>
            None = 0,
            /// <summary>The shown rows changed (a knitting element state's navigation or filter drops its design row caches).</summary>
            Design = 16384,
            // A technic state's row exchange (TechnicStateData.ExchangeRows): a change of the geometry and
            // of the rows' completeness.
            GeometryRelevantChange = 32768,
            IncompleteRowsOrTablesRemoved = 65536,
            // The design state's row data changes and deletions, after which its yarn feed warnings follow the changed kinds.
            Changed = 131072,
            Deleted = 262144,
            // A change of the rows' own control data, which the search and replace worker searches again by kind.
            RowControlData = 524288
        }
    }
}
