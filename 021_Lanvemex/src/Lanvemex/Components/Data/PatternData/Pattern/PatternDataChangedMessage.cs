/*
 * Announces, through the event aggregator, that a knitting element or a pattern element was added
 * to or removed from a pattern. Only code in the same assembly can create one, and its properties
 * cannot be changed after construction because their setters are private.
 */
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Pattern
{
    public sealed class PatternDataChangedMessage : IEventAggregatorMessage
    {
        /// <summary>
        /// The optional value defaults to null and is passed on untyped as Value, so receivers must
        /// cast it themselves.
        /// </summary>
        internal PatternDataChangedMessage(IPatternData patternData, PatternDataChangedMessage.ChangeKind kind, object value = null)
        {
            this.Kind = kind;
            this.PatternData = patternData;
            this.Value = value;
        }

        public PatternDataChangedMessage.ChangeKind Kind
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

        public IPatternData PatternData
        {
            get
            {
                return this.patternData;
            }
            private set
            {
                this.patternData = value;
            }
        }

        public object Value
        {
            get
            {
                return this.value;
            }
            private set
            {
                this.value = value;
            }
        }

        private PatternDataChangedMessage.ChangeKind kind;

        private IPatternData patternData;

        private object value;

        /// <summary>
        /// These members are plain sequential values, not flags, so a message carries exactly one
        /// kind of change.
        /// </summary>
        public enum ChangeKind
        {
            KnittingElementAdded,

            KnittingElementRemoved,

            PatternElementAdded,

            PatternElementRemoved
        }
    }
}
