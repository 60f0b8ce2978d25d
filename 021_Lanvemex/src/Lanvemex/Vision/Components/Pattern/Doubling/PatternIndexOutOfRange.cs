// File:    PatternIndexOutOfRangeEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Doubling
{
    /// <summary>
    /// <para>
    /// text: Die vorgebenen Stufenmarkierungen belegen die gleiche Nadelposition
    /// </para>
    /// </summary>
    public sealed class PatternIndexOutOfRange : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Die vorgebenen Stufenmarkierungen belegen die gleiche Nadelposition {2} beim Doubling";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        /// <param name="index1">Index of first shape mark.</param>
        /// <param name="index2">Index of second shape mark.</param>
        /// <param name="needlepos">Position of needles.</param>
        public PatternIndexOutOfRange(int index1, int index2, int needlepos)
            : base(KnitPatternModules.Doubling, PatternErrorCodes.Doubling, null)
        {
            // The message text uses only {2}, so needlepos must stay the third context value for
            // the needle position to appear in the text; index1 and index2 are carried only as
            // context.
            this.AddContext(index1, index2, needlepos);

            // The properties repeat the context values so handlers can read them typed, without
            // parsing the message.
            this.Index1 = index1;
            this.Index2 = index2;
            this.Needlepos = needlepos;

            // The constant is assigned unformatted; the placeholder is left for whatever formats
            // it with the context.
            this.ExceptionMessageText = PatternIndexOutOfRange.EvidenceMessageText;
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
