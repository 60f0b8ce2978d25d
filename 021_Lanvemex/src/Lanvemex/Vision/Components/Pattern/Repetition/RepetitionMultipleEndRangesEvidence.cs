// File:    RepetitionMultipleEndRangesEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: RepeatRange2 has multiple adjacent EndRanges
    /// </summary>
    public sealed class RepetitionMultipleEndRangesEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "In Repetition modul with start/end range:  RepeatRange2 has multiple adjacent EndRanges!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionMultipleEndRangesEvidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; the number of adjacent end ranges is not included in
            // the message.
            this.AddContext();

            this.ExceptionMessageText = RepetitionMultipleEndRangesEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
