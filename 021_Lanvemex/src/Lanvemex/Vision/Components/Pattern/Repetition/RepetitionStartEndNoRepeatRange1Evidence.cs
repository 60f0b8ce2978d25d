// File:    RepetitionStartEndNoRepeatRange1Evidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: With start/end range no RepeatRange1 was found
    /// </summary>
    public sealed class RepetitionStartEndNoRepeatRange1Evidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "In Repetition modul with start/end range: none RepeatRange1 found!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionStartEndNoRepeatRange1Evidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; this is the case with start/end range, as opposed to
            // RepetitionNoRepeatRange1Evidence.
            this.AddContext();

            this.ExceptionMessageText = RepetitionStartEndNoRepeatRange1Evidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
