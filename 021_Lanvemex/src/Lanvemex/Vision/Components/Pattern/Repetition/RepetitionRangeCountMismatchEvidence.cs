// File:    RepetitionRangeCountMismatchEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: With start/end range the counts of repeat ranges 1 and 2 differ
    /// </summary>
    public sealed class RepetitionRangeCountMismatchEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "In Repetition modul with start/end range: different count of repeat ranges 1 and 2!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionRangeCountMismatchEvidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; neither count is reported, so only the text states
            // that they differ.
            this.AddContext();

            this.ExceptionMessageText = RepetitionRangeCountMismatchEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
