using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass das Fertigungselement, das von einem Bereich am Anfang einer Reihe referenziert wird, kein Element ist,
    /// das an der Stelle, an der es verwendet wird, erlaubt ist. 
    /// </summary>
    public sealed class StartWrongElementTypeEvidence : EvidenceMessage
    {
        /// <summary>
        /// There is only one placeholder, because a start reference has no row. The text ends with
        /// a space.
        /// </summary>
        private const string Text = "Wrong type of knitting element for start: KE/NA {0} ";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public StartWrongElementTypeEvidence(UnionKeyOrId target)
            : base(ValidationName, EDataCheckerSubMessage.WrongElementTypeForStart, null)
        {
            // Only the target is logged, since no row number exists for this case.
            WriteDebugInformations(target);

            // Copies the inherited support reference and warning flag.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;

            // KnittingElement is the only data property. A consumer must find the location from
            // this value.
            KnittingElement = target;
        }

        /// <summary>
        /// Die Id oder der Schlüssel des Fertigungselements, das nicht von einem Typ ist, der am Anfang einer Reihe erlaubt ist.
        /// </summary>
        public UnionKeyOrId KnittingElement { get; private set; }
    }
}
