using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass das Fertigungselement, das von einer Mindermarkierung referenziert wird, keine Minderung ist.
    /// </summary>
    public sealed class NarrowingWrongElementTypeEvidence : EvidenceMessage
    {
        /// <summary>
        /// The placeholders are the row, then the key or id of the element that is not a narrowing.
        /// </summary>
        private const string Text = "Wrong type of knitting element for narrowing: ShapeLine {0} => KE/NA {1}";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public NarrowingWrongElementTypeEvidence(ushort reihe, UnionKeyOrId target)
            : base(ValidationName, EDataCheckerSubMessage.WrongElementTypeForNarrowing, null)
        {
            // Logs the row and target as passed in.
            WriteDebugInformations(reihe, target);

            // The support reference and warning flag are set before the data properties and do not
            // depend on them.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;

            // This class differs from the multi-narrowing variant only in the sub message code and
            // the text.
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
