// File:    RegionNotFoundEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Region
{
    /// <summary>
    /// text: Region cannot be found
    /// </summary>
    public sealed class RegionNotFoundEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Region cannot be found";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public RegionNotFoundEvidence()
            : base(KnitPatternModules.Region, PatternErrorCodes.Region, null)
        {
            // There are no values to attach; the message does not say which region was missing.
            this.AddContext();

            this.ExceptionMessageText = RegionNotFoundEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
