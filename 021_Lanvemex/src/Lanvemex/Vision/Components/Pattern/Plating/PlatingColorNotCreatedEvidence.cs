// File:    PlatingColorNotCreatedEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Plating
{
    /// <summary>
    /// text: Es konnte keine Plattierfarbe angelegt werden
    /// </summary>
    public sealed class PlatingColorNotCreatedEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Es konnte keine Plattierfarbe angelegt werden";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public PlatingColorNotCreatedEvidence()
            : base(KnitPatternModules.Plating, PatternErrorCodes.Plating, null)
        {
            // There are no values to attach; the reason the plating colour could not be created is
            // not reported.
            this.AddContext();

            this.ExceptionMessageText = PlatingColorNotCreatedEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
