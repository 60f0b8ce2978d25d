// File:    PatternCoverWidthMismatchEvidenceInv.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Doubling
{
    /// <summary>
    /// <para>
    /// text: Die Summe der Überdeckweiten passt nicht zur benötigten Anzahl beim Invers Doubling
    /// </para>
    /// </summary>
    public sealed class PatternCoverWidthMismatchEvidenceInv : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Die Summe der Überdeckweiten {0} passt nicht zur benötigten Anzahl {1} beim Invers Doubling";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        /// <param name="presetCount">Sum of the preset cover widths.</param>
        /// <param name="requiredCount">Required count.</param>
        public PatternCoverWidthMismatchEvidenceInv(int presetCount, int requiredCount)
            : base(KnitPatternModules.Doubling, PatternErrorCodes.Doubling, null)
        {
            // The order is the same as in the forward variant: presetCount fills {0} and
            // requiredCount fills {1}, so swapping them would invert the reported sum and the
            // required count.
            this.AddContext(presetCount, requiredCount);

            this.PresetCount = presetCount;
            this.RequiredCount = requiredCount;

            // Only the trailing words differ from the forward variant; module and error code are
            // identical.
            this.ExceptionMessageText = PatternCoverWidthMismatchEvidenceInv.EvidenceMessageText;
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
