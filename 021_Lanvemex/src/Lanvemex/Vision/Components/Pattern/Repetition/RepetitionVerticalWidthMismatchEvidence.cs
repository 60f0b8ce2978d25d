// File:    RepetitionVerticalWidthMismatchEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: Vertical repetition unit neighbours have different widths of repeat range
    /// </summary>
    public sealed class RepetitionVerticalWidthMismatchEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "In Repetition modul with start/end range: vertical repetition units neighbours has different width of repeatrange!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionVerticalWidthMismatchEvidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; the two differing widths are not reported, only the
            // fact that they differ.
            this.AddContext();

            this.ExceptionMessageText = RepetitionVerticalWidthMismatchEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
