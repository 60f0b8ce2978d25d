// File:    RepetitionHorizontalHeightMismatchEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: Horizontal repetition unit neighbours have different heights of repeat range
    /// </summary>
    public sealed class RepetitionHorizontalHeightMismatchEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "In Repetition modul with start/end range: horizontal repetition units neighbours has different height of repeatrange!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionHorizontalHeightMismatchEvidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; the differing heights of the horizontal neighbours
            // are not reported in the message.
            this.AddContext();

            this.ExceptionMessageText = RepetitionHorizontalHeightMismatchEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
