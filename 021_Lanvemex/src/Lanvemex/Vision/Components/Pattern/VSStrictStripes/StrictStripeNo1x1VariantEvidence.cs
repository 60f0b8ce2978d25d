// File:    StrictStripeNo1x1VariantEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.VSStrictStripes
{
    /// <summary>
    /// <para>
    /// text: Das ausgewählte Strickelement für den Anfang enthält keine Variante für die Stricktechnik '1x1'
    /// </para>
    /// </summary>
    public sealed class StrictStripeNo1x1VariantEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Das ausgewählte Strickelement für den Anfang enthält keine Variante für die Stricktechnik '1x1'!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public StrictStripeNo1x1VariantEvidence()
            : base(KnitPatternModules.Doubling, Doubling.PatternErrorCodes.Doubling, null)
        {
            // There are no values to attach; the empty context keeps construction uniform with the
            // other messages.
            this.AddContext();

            // The message is reported under the Doubling module and code even though it concerns
            // strict stripes.
            this.ExceptionMessageText = StrictStripeNo1x1VariantEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
