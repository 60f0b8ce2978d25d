using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass das referenzierte Element von einem falschen Variantentyp ist.
    /// </summary>
    public sealed class FadeOutVariantError : EvidenceMessage
    {
        /// <summary>
        /// This message concerns the variant, not the type. It uses its own sub message code,
        /// separate from the fade-out wrong-type message.
        /// </summary>
        private const string Text = "Wrong variant of knitting element for fade out: ShapeLine {0} => KE/NA {1}";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public FadeOutVariantError(ushort reihe, UnionKeyOrId target)
            : base(ValidationName, EDataCheckerSubMessage.WrongElementVariantForFadeOut, null)
        {
            // Logs the row and the target key or id.
            WriteDebugInformations(reihe, target);

            // The support reference and warning flag are set before the data properties.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;

            // The row and target are stored as passed in.
            ShapeLine = reihe;
            KnittingElement = target;
        }

        /// <summary>
        /// Die Reiheneinde, in der die Markierung enthalten ist
        /// </summary>
        public ushort ShapeLine { get; private set; }

        /// <summary>
        /// Die Id bzw. der Schlüssel des Fertigungselements, das von einem Fadenablauf referenziert wird und kein Fadenablauf ist.
        /// </summary>
        public UnionKeyOrId KnittingElement { get; private set; }
    }
}
