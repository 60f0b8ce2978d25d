// File:    RepetitionRangesNotAdjacentEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: RepeatRange1 and RepeatRange2 are not adjacent
    /// </summary>
    public sealed class RepetitionRangesNotAdjacentEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "RepeatRange1 and RepeatRange2 are not adjacent, but they have to be!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionRangesNotAdjacentEvidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; the message does not say which ranges are involved.
            this.AddContext();

            this.ExceptionMessageText = RepetitionRangesNotAdjacentEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
