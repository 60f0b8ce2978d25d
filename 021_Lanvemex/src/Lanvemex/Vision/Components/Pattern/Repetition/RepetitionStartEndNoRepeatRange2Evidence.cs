// File:    RepetitionStartEndNoRepeatRange2Evidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: With start/end range no RepeatRange2 was found
    /// </summary>
    public sealed class RepetitionStartEndNoRepeatRange2Evidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "In Repetition modul with start/end range: none RepeatRange2 found!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionStartEndNoRepeatRange2Evidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; this is the case with start/end range for
            // RepeatRange2.
            this.AddContext();

            this.ExceptionMessageText = RepetitionStartEndNoRepeatRange2Evidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
