// File:    RepetitionNoStartRangeEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: With start/end range no StartRange was found
    /// </summary>
    public sealed class RepetitionNoStartRangeEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "In Repetition modul with start/end range: none StartRange found!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionNoStartRangeEvidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; the message does not say where the start range was
            // expected.
            this.AddContext();

            this.ExceptionMessageText = RepetitionNoStartRangeEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
