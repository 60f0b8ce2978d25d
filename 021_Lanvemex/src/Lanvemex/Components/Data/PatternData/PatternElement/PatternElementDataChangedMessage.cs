using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.PatternElement
{
    /// <summary>
    /// Published through the event aggregator when knitting elements are added to or removed from a
    /// pattern element.
    /// </summary>
    public sealed class PatternElementDataChangedMessage : IEventAggregatorMessage
    {
        internal PatternElementDataChangedMessage(IPatternElementData patternElement, ChangeKind kind, object value = null)
        {
            this.Kind = kind;
            this.PatternElement = patternElement;
            this.Value = value;
        }
        #region Auto-implemented Properties
        public ChangeKind Kind { get; private set; }
        public IPatternElementData PatternElement { get; private set; }
        /// <summary>
        /// An optional payload; it is null unless the sender supplies one.
        /// </summary>
        public object Value { get; private set; }
        #endregion
        #region Style Rule

        //! \brief Kind of change reported for a pattern element.
        //! a) <see cref="KnittingElementAdded"/> - a knitting element was added to the pattern element.
        //! b) <see cref="KnittingElementRemoved"/> - a knitting element was removed from the pattern element.
        //!
        public enum ChangeKind
        {
            /// <summary>
            /// A knitting element was added to the pattern element.
            /// </summary>
            KnittingElementAdded,
            /// <summary>
            /// A knitting element was removed from the pattern element.
            /// </summary>
            KnittingElementRemoved,
        }
        #endregion
    }
}
