// File:    UnsupportedMirrorTypeEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.KnittingElements
{
    /// <summary>
    /// text: There is an unsupported mirror type
    /// </summary>
    public sealed class UnsupportedMirrorTypeEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "There is an unsupported mirror type";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public UnsupportedMirrorTypeEvidence()
            : base(KnitPatternModules.KnittingElements, PatternErrorCodes.KnittingElements, null)
        {
            // There are no values to attach; the unsupported mirror type itself is not included in
            // the message.
            this.AddContext();

            this.ExceptionMessageText = UnsupportedMirrorTypeEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
