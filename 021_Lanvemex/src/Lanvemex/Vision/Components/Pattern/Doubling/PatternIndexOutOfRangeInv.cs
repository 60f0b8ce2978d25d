// File:    PatternIndexOutOfRangeEvidenceInv.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Doubling
{
    /// <summary>
    /// <para>
    /// text: Die vorgebenen Stufenmarkierungen belegen die gleiche Nadelposition
    /// </para>
    /// </summary>
    public sealed class PatternIndexOutOfRangeInv : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Die vorgebenen Stufenmarkierungen belegen die gleiche Nadelposition {2} beim Invers Doubling";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        /// <param name="index1">Index of first shape mark.</param>
        /// <param name="index2">Index of second shape mark.</param>
        /// <param name="needlepos">Position of needles.</param>
        public PatternIndexOutOfRangeInv(int index1, int index2, int needlepos)
            : base(KnitPatternModules.Doubling, PatternErrorCodes.Doubling, null)
        {
            // Same order as the forward Doubling variant: the text shows only {2}, so needlepos
            // must remain the third value.
            this.AddContext(index1, index2, needlepos);

            this.Index1 = index1;
            this.Index2 = index2;
            this.Needlepos = needlepos;

            // Only the message text differs from PatternIndexOutOfRange; module and error code are
            // the same, so callers tell the inverse case apart by type or text.
            this.ExceptionMessageText = PatternIndexOutOfRangeInv.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }

        /// <summary>
        /// Index of first shape mark
        /// </summary>
        public int Index1 { get; private set; }

        /// <summary>
        /// Index of second shape mark
        /// </summary>
        public int Index2 { get; private set; }

        /// <summary>
        /// Position of needles
        /// </summary>
        public int Needlepos { get; private set; }
    }
}
