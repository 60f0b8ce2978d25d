// File:    RepetitionVerticalOffsetMismatchEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: Vertical repetition unit neighbours have different horizontal offsets
    /// </summary>
    public sealed class RepetitionVerticalOffsetMismatchEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "In Repetition modul with start/end range: vertical repetition units neighbours has different horizontal offset!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionVerticalOffsetMismatchEvidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; the differing horizontal offsets are not reported in
            // the message.
            this.AddContext();

            this.ExceptionMessageText = RepetitionVerticalOffsetMismatchEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
