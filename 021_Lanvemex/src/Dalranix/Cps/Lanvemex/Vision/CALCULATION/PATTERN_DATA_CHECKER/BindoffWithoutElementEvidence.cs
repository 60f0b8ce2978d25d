using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass eine Abkettung ohne Fertigungselement angegeben wurde.
    /// </summary>
    public sealed class BindoffWithoutElementEvidence : EvidenceMessage
    {
        /// <summary>
        /// The text names no row. The affected row is only available through Key.
        /// </summary>
        private const string Text = "Bind off requires a knitting element";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public BindoffWithoutElementEvidence(ushort key)
            : base(ValidationName, EDataCheckerSubMessage.BindOffWithoutElement, null)
        {
            // Logs the row number of the bind off that has no element.
            WriteDebugInformations(key);

            Key = key;

            // Copies the inherited support reference and warning flag.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;
        }

        /// <summary>
        /// Die Nummer der Reihe, deren Abkettung kein Fertigungselement besitzt
        /// </summary>
        public ushort Key { get; private set; }
    }
}
