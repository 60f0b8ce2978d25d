// File:    KnittingElementNotFoundEvidence.cs

using System;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.KnittingElements
{
    /// <summary>
    /// text: Knitting element cannot be found
    /// </summary>
    public sealed class KnittingElementNotFoundEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Knitting element {0} cannot be found";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        /// <param name="id">Id of the knitting element.</param>
        public KnittingElementNotFoundEvidence(Guid id)
            : base(KnitPatternModules.KnittingElements, PatternErrorCodes.KnittingElements, null)
        {
            // The id fills {0}, so it must remain the first context value.
            this.AddContext(id);

            this.Id = id;

            // The text is kept unformatted here; the id is inserted from the context.
            this.ExceptionMessageText = KnittingElementNotFoundEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }

        /// <summary>
        /// Id of the knitting element
        /// </summary>
        public Guid Id { get; private set; }
    }
}
