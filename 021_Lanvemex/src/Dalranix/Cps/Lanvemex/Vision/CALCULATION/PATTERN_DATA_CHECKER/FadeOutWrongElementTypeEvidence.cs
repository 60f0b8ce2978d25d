using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass das Fertigungselement, das von einem Fadenablauf referenziert wird, kein Fadenablauf ist.
    /// </summary>
    public sealed class FadeOutWrongElementTypeEvidence : EvidenceMessage
    {
        /// <summary>
        /// The first placeholder is the row and the second is the element key or id that is not a
        /// fade out.
        /// </summary>
        private const string Text = "Wrong type of knitting element for fade out: ShapeLine {0} => KE/NA {1}";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public FadeOutWrongElementTypeEvidence(ushort reihe, UnionKeyOrId target)
            : base(ValidationName, EDataCheckerSubMessage.WrongElementTypeForFadeOut, null)
        {
            // Logs the row and target before any property is set.
            WriteDebugInformations(reihe, target);

            // The support reference and warning flag come before the properties in this class. The
            // values do not depend on each other.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;

            // The row and the target are stored exactly as they were passed in.
            ShapeLine = reihe;
            KnittingElement = target;
        }

        /// <summary>
        /// Die Reihennummer, in der die Markierung enthalten ist
        /// </summary>
        public ushort ShapeLine { get; private set; }

        /// <summary>
        /// Die Id oder der Schlüssel des Fertigungselements, das von einem Fadenablauf referenziert wird und kein Fadenablauf ist.
        /// </summary>
        public UnionKeyOrId KnittingElement { get; private set; }
    }
}
