using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass in einer Reihe mehrere Mindermakierungen nebeneinander liegen und der letzte von einer Arbeitsmarkierung überschrieben wurde.
    /// </summary>
    public sealed class MindermarkWithoutHardTarget : EvidenceMessage
    {
        /// <summary>
        /// The placeholder takes the row. The row is an int here, while most rows in these classes
        /// are ushort.
        /// </summary>
        private const string Text = "Row {0}: Cannot insert multinarrowing, the range is to small";

        /// <summary>
        /// Erstellt einen neuen Beleg
        /// </summary>
        public MindermarkWithoutHardTarget(int row)
            : base(ValidationName, EDataCheckerSubMessage.MultinarrowingWithoutHardTarget, null)
        {
            // Logs the row before it is stored.
            WriteDebugInformations(row);

            // An int row allows values outside the ushort range that the other messages use.
            Row = row;

            // Copies the inherited support reference and warning flag.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;
        }

        /// <summary>
        /// Die Reihennummer der Mindermarkierungen
        /// </summary>
        public int Row { get; private set; }
    }
}
