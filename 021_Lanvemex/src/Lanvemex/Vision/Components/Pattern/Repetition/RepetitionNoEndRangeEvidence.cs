// File:    RepetitionNoEndRangeEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: With start/end range no EndRange was found
    /// </summary>
    public sealed class RepetitionNoEndRangeEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "In Repetition modul with start/end range: none EndRange found!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionNoEndRangeEvidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; the message does not say where the end range was
            // expected.
            this.AddContext();

            this.ExceptionMessageText = RepetitionNoEndRangeEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
