// File:    StrictStripeNoAllNeedlesVariantEvidence.cs

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Pattern.VSStrictStripes
{
    /// <summary>
    /// <para>
    /// text: Das ausgewählte Strickelement für den Anfang enthält keine Variante für die Stricktechnik 'alle Nadeln'
    /// </para>
    /// </summary>
    public sealed class StrictStripeNoAllNeedlesVariantEvidence : EvidenceMessage
    {
        /// <summary>
        /// Error message text
        /// </summary>
        private const string EvidenceMessageText = "Das ausgewählte Strickelement für den Anfang enthält keine Variante für die Stricktechnik 'alle Nadeln'!";

        /// <summary>
        /// Initializes a new instance of the evidence.
        /// </summary>
        public StrictStripeNoAllNeedlesVariantEvidence()
            : base(KnitPatternModules.Doubling, Doubling.PatternErrorCodes.Doubling, null)
        {
            // There are no values to attach; the empty context keeps construction uniform with the
            // other messages.
            this.AddContext();

            // Like the 1x1 variant, this is reported under the Doubling module and code; only the
            // type and text tell the two apart.
            this.ExceptionMessageText = StrictStripeNoAllNeedlesVariantEvidence.EvidenceMessageText;
            this.HasDevelopmentMessageText = true;
        }
    }
}
