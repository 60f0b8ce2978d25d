// File:    RepetitionMultipleStartRangesEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: RepeatRange1 has multiple adjacent StartRanges
    /// </summary>
    public sealed class RepetitionMultipleStartRangesEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "In Repetition modul with start/end range:  RepeatRange1 has multiple adjacent StartRanges!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionMultipleStartRangesEvidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; the number of adjacent start ranges is not included
            // in the message.
            this.AddContext();

            this.ExceptionMessageText = RepetitionMultipleStartRangesEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
