// File:    PlatingNoSelectionEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.Plating
{
    /// <summary>
    /// text: Keine Selektion im Muster
    /// </summary>
    public sealed class PlatingNoSelectionEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Keine Selektion im Muster";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public PlatingNoSelectionEvidence()
            : base(KnitPatternModules.Plating, PatternErrorCodes.Plating, null)
        {
            // There are no values to attach; the message only states that the pattern has no
            // selection.
            this.AddContext();

            this.ExceptionMessageText = PlatingNoSelectionEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
