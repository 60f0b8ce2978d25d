// File:    RepetitionNoRepeatRange1Evidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: Without start/end range no RepeatRange1 was found
    /// </summary>
    public sealed class RepetitionNoRepeatRange1Evidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "In Repetition modul without start/end range: none RepeatRange1 found!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionNoRepeatRange1Evidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; this is the case without start/end range, as opposed
            // to RepetitionStartEndNoRepeatRange1Evidence.
            this.AddContext();

            this.ExceptionMessageText = RepetitionNoRepeatRange1Evidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
