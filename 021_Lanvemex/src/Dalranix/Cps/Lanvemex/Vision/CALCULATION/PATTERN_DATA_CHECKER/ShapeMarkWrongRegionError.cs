using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass das Fertigungselement, das von einer Mindermarkierung referenziert wird, nicht im Range der Reihen liegt.
    /// </summary>
    public sealed class ShapeMarkWrongRegionError : EvidenceMessage
    {
        /// <summary>
        /// The placeholder is preceded by '#', so the row appears as, for example, '#12'.
        /// </summary>
        private const string Text = "Wrong region of knitting element for narrowing: ShapeLine #{0} => KE/NA {1}";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public ShapeMarkWrongRegionError(ushort shapeLine, UnionKeyOrId target)
            : base(ValidationName, EDataCheckerSubMessage.ElementNotInRange, null)
        {
            // Logs the shape line and the target key or id.
            WriteDebugInformations(shapeLine, target);

            // The data is stored before the support reference and warning flag.
            ShapeLine = shapeLine;
            KnittingElement = target;

            // Copies the inherited support reference and warning flag.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;
        }

        /// <summary>
        /// Die Reihennummer, in der die Markierung enthalten ist
        /// </summary>
        public ushort ShapeLine { get; private set; }

        /// <summary>
        /// Die Id oder der Schlüssel des Fertigungselements, das nicht im Range der Reihen liegt
        /// </summary>
        public UnionKeyOrId KnittingElement { get; private set; }
    }
}
