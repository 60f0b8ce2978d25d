/*
 * Announces, through the event aggregator, a change to a technic state. Kind is a flags value, so
 * one message can report several changes at once, for example IsOutOfDate together with
 * IsModifiedByUser, which gives 3. Construction is internal to the assembly, and the properties
 * cannot change afterwards.
 */
using System;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Pattern
{
    public sealed class TechnicStateDataChangedMessage : IEventAggregatorMessage
    {
        internal TechnicStateDataChangedMessage(ITechnicStateData technicState, TechnicStateDataChangedMessage.ChangeKind kind)
        {
            this.TechnicState = technicState;
            this.Kind = kind;
        }

        public TechnicStateDataChangedMessage.ChangeKind Kind
        {
            get
            {
                return this.kind;
            }
            private set
            {
                this.kind = value;
            }
        }

        public ITechnicStateData TechnicState
        {
            get
            {
                return this.technicState;
            }
            private set
            {
                this.technicState = value;
            }
        }

        private TechnicStateDataChangedMessage.ChangeKind kind;

        private ITechnicStateData technicState;

        /// <summary>
        /// Each member is a distinct power of two, so members can be combined. There is no zero
        /// member, so test for a change with a bitwise AND or HasFlag.
        /// </summary>
        [Flags]
        public enum ChangeKind
        {
            IsOutOfDate = 1,

            IsModifiedByUser = 2,
            GeometryRelevantChange = 4,
            IncompleteRowsOrTablesRemoved = 8
        }
    }
}
