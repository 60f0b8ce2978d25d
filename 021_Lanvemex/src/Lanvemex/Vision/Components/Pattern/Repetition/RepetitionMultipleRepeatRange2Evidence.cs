// File:    RepetitionMultipleRepeatRange2Evidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: RepeatRange1 has multiple adjacent RepeatRange2
    /// </summary>
    public sealed class RepetitionMultipleRepeatRange2Evidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "In Repetition modul with start/end range:  RepeatRange1 has multiple adjacent RepeatRange2!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionMultipleRepeatRange2Evidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; the number of adjacent RepeatRange2 ranges is not
            // included in the message.
            this.AddContext();

            this.ExceptionMessageText = RepetitionMultipleRepeatRange2Evidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
