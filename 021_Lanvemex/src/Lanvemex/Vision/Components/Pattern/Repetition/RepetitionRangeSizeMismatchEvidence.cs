// File:    RepetitionRangeSizeMismatchEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// text: RepeatRange1 and RepeatRange2 have different sizes
    /// </summary>
    public sealed class RepetitionRangeSizeMismatchEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Different sizes of RepeatRange1 and RepeatRange2: rr1: w={0} h={1} rr2: w={2} h={3}\nRepeatRange1 and RepeatRange2 must habe the same size.";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        /// <param name="widthOfRepeatRange1">Width of RepeatRange1.</param>
        /// <param name="heightOfRepeatRange1">Height of RepeatRange1.</param>
        /// <param name="widthOfRepeatRange2">Width of RepeatRange2.</param>
        /// <param name="heightOfRepeatRange2">Height of RepeatRange2.</param>
        public RepetitionRangeSizeMismatchEvidence(int widthOfRepeatRange1, int heightOfRepeatRange1, int widthOfRepeatRange2, int heightOfRepeatRange2)
            : base(KnitPatternModules.Repetition, PatternErrorCodes.Repetition, null)
        {
            // The order must match the placeholders: rr1 width {0}, rr1 height {1}, rr2 width {2},
            // rr2 height {3}. For example, 4,2,4,3 reads "rr1: w=4 h=2 rr2: w=4 h=3".
            this.AddContext(widthOfRepeatRange1, heightOfRepeatRange1, widthOfRepeatRange2, heightOfRepeatRange2);

            // The four properties mirror the context in the same order, so handlers can compare
            // the sizes without parsing the text.
            this.WidthOfRepeatRange1 = widthOfRepeatRange1;
            this.HeightOfRepeatRange1 = heightOfRepeatRange1;
            this.WidthOfRepeatRange2 = widthOfRepeatRange2;
            this.HeightOfRepeatRange2 = heightOfRepeatRange2;

            // The text contains a line break, so a display of it may span two lines.
            this.ExceptionMessageText = RepetitionRangeSizeMismatchEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }

        /// <summary>
        /// Width of RepeatRange1
        /// </summary>
        public int WidthOfRepeatRange1 { get; private set; }

        /// <summary>
        /// Height of RepeatRange1
        /// </summary>
        public int HeightOfRepeatRange1 { get; private set; }

        /// <summary>
        /// Width of RepeatRange2
        /// </summary>
        public int WidthOfRepeatRange2 { get; private set; }

        /// <summary>
        /// Height of RepeatRange2
        /// </summary>
        public int HeightOfRepeatRange2 { get; private set; }
    }
}
