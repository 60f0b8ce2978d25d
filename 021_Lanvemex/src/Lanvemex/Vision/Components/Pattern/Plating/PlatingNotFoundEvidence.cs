// File:    PlatingNotFoundEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Plating
{
    /// <summary>
    /// text: Im Suchbereich ist kein Plattieren vorhanden
    /// </summary>
    public sealed class PlatingNotFoundEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Im Suchbereich ist kein Plattieren vorhanden";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public PlatingNotFoundEvidence()
            : base(KnitPatternModules.Plating, PatternErrorCodes.Plating, null)
        {
            // There are no values to attach; the search area itself is not described in the
            // message.
            this.AddContext();

            this.ExceptionMessageText = PlatingNotFoundEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
