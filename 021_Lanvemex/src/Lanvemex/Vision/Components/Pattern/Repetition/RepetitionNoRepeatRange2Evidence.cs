// File:    RepetitionNoRepeatRange2Evidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: Without start/end range no RepeatRange2 was found
    /// </summary>
    public sealed class RepetitionNoRepeatRange2Evidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "In Repetition modul without start/end rang:e none RepeatRange2 found!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RepetitionNoRepeatRange2Evidence()
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // There are no values to attach; this is the counterpart of the RepeatRange1 case
            // without start/end range.
            this.AddContext();

            this.ExceptionMessageText = RepetitionNoRepeatRange2Evidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
