// File:    NoBaseElementInSingleShapeEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.KnittingElements
{
    /// <summary>
    /// text: There is no base element inside single shape
    /// </summary>
    public sealed class NoBaseElementInSingleShapeEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "There is no base element inside single shape";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public NoBaseElementInSingleShapeEvidence()
            : base(KnitPatternModules.KnittingElements, PatternErrorCodes.KnittingElements, null)
        {
            // There are no values to attach; the message does not identify the shape concerned.
            this.AddContext();

            this.ExceptionMessageText = NoBaseElementInSingleShapeEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
