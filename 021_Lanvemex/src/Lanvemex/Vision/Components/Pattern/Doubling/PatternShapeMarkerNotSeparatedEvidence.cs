// File:    PatternShapeMarkerNotSeparatedEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Doubling
{
    /// <summary>
    /// <para>
    /// text: Die vorgebenen Stufenmarkierungen links und rechts überschneiden sich
    /// </para>
    /// </summary>
    public sealed class PatternShapeMarkerNotSeparatedEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Die vorgebenen Stufenmarkierungen links und rechts überschneiden sich";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public PatternShapeMarkerNotSeparatedEvidence()
            : base(KnitPatternModules.Doubling, PatternErrorCodes.Doubling, null)
        {
            // There are no values to attach, but the context is still registered so this message
            // is built the same way as the ones that carry values.
            this.AddContext();

            this.ExceptionMessageText = PatternShapeMarkerNotSeparatedEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
