using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass das Fertigungselement, das von einer Mindermarkierung referenziert wird, keine Minderung ist.
    /// </summary>
    public sealed class WideningWrongElementTypeEvidence : EvidenceMessage
    {
        /// <summary>
        /// The placeholders are the row, then the key or id of the element that is not a widening.
        /// </summary>
        private const string Text = "Wrong type of knitting element for widening: ShapeLine {0} => KE/NA {1}";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public WideningWrongElementTypeEvidence(ushort reihe, UnionKeyOrId target)
            : base(ValidationName, EDataCheckerSubMessage.WrongElementTypeForWidening, null)
        {
            // Logs the row and target as passed in.
            WriteDebugInformations(reihe, target);

            // The support reference and warning flag are set before the data properties and do not
            // depend on them.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;

            // The values are stored unchanged, in the same order as the text placeholders.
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
