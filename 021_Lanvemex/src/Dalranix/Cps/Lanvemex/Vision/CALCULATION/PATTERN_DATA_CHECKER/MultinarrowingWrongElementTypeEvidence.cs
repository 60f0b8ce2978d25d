using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass das Fertigungselement, das von einer Mindermarkierung referenziert wird, keine Minderung ist.
    /// </summary>
    public sealed class MultinarrowingWrongElementTypeEvidence : EvidenceMessage
    {
        /// <summary>
        /// The text ends with a space. Comparisons against the exact text must include that space.
        /// </summary>
        private const string Text = "Wrong type of knitting element for multi narrowing: ShapeLine {0} => KE/NA {1} ";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public MultinarrowingWrongElementTypeEvidence(ushort reihe, UnionKeyOrId target)
            : base(ValidationName, EDataCheckerSubMessage.WrongElementTypeForMultiNarrowing, null)
        {
            // Logs the row and target as passed in.
            WriteDebugInformations(reihe, target);

            // The support reference and warning flag are set before the data properties.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;

            // The row is stored first, then the key or id of the mismatched element.
            ShapeLine = reihe;
            KnittingElement = target;
        }

        /// <summary>
        /// Die Reihennummer, in der die Markierung enthalten ist
        /// </summary>
        public ushort ShapeLine { get; private set; }

        /// <summary>
        /// Die Id oder der Schlüssel des Fertigungselements, das von einer oder mehreren Mindermarkierungen referenziert wird und kein Minderungselement ist.
        /// </summary>
        public UnionKeyOrId KnittingElement { get; private set; }
    }
}
