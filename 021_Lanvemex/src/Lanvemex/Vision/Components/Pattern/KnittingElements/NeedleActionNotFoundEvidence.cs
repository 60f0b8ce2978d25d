// File:    NeedleActionNotFoundEvidence.cs

using System;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.KnittingElements
{
    /// <summary>
    /// text: Needle action cannot be found
    /// </summary>
    public sealed class NeedleActionNotFoundEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Needle action {0} cannot be found";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        /// <param name="id">Id of the needle action.</param>
        public NeedleActionNotFoundEvidence(Guid id)
            : base(KnitPatternModules.KnittingElements, PatternErrorCodes.KnittingElements, null)
        {
            // The id fills {0}, so it must remain the first context value.
            this.AddContext(id);

            this.Id = id;

            // Knitting elements and needle actions share the same module and error code; only the
            // type and text tell them apart.
            this.ExceptionMessageText = NeedleActionNotFoundEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }

        /// <summary>
        /// Id of the needle action
        /// </summary>
        public Guid Id { get; private set; }
    }
}
