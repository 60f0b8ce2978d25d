// File:    PatternCoverWidthMismatchEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Doubling
{
    /// <summary>
    /// <para>
    /// text: Die Summe der Überdeckweiten passt nicht zur benötigten Anzahl
    /// </para>
    /// </summary>
    public sealed class PatternCoverWidthMismatchEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Die Summe der Überdeckweiten {0} passt nicht zur benötigten Anzahl {1} beim Doubling";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        /// <param name="presetCount">Sum of the preset cover widths.</param>
        /// <param name="requiredCount">Required count.</param>
        public PatternCoverWidthMismatchEvidence(int presetCount, int requiredCount)
            : base(KnitPatternModules.Doubling, PatternErrorCodes.Doubling, null)
        {
            // The text places presetCount at {0} and requiredCount at {1}, so this argument order
            // must not be swapped. For example, 5 and 6 read as sum 5 against required 6.
            this.AddContext(presetCount, requiredCount);

            this.PresetCount = presetCount;
            this.RequiredCount = requiredCount;

            // The text is kept unformatted here; the placeholders are filled from the context
            // values later.
            this.ExceptionMessageText = PatternCoverWidthMismatchEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }

        /// <summary>
        /// Sum of the preset cover widths
        /// </summary>
        public int PresetCount { get; private set; }

        /// <summary>
        /// Required count
        /// </summary>
        public int RequiredCount { get; private set; }
    }
}
