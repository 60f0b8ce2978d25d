// File:    RepetitionHorizontalOffsetMismatchEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: Horizontal repetition unit neighbours have different vertical offsets
    /// </summary>
    public sealed class RepetitionHorizontalOffsetMismatchEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "In Repetition modul with start/end range: horizontal repetition units neighbours has different vertical offset!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionHorizontalOffsetMismatchEvidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; the differing vertical offsets are not reported in
            // the message.
            this.AddContext();

            this.ExceptionMessageText = RepetitionHorizontalOffsetMismatchEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
