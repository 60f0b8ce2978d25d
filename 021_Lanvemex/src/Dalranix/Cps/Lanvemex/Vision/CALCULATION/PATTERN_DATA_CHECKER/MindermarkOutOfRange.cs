using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt in einem Beleg, dass eine Mindermarkierung an der Position x,y einer Reihe und Spalte außerhalb liegt
    /// </summary>
    public sealed class MindermarkOutOfRange : EvidenceMessage
    {
        /// <summary>
        /// The first placeholder takes the needle (x) and the second takes the row (y). This
        /// matches the order of the constructor parameters. Unlike the other classes, the text is
        /// in German.
        /// </summary>
        private const string Text = "Die Mindermarkierung Nadel {0}, Reihe {1} kann nicht platziert werden";

        /// <summary>
        /// Erstellt einen neuen Beleg
        /// </summary>
        public MindermarkOutOfRange(int xPosition, int yPosition) 
            : base(ValidationName, EDataCheckerSubMessage.MindermarkOutOfRange, null)
        {
            // Logs x before y, in the same order as the text placeholders.
            WriteDebugInformations(xPosition, yPosition);

            XPosition = xPosition;
            YPosition = yPosition;

            // The support reference and warning flag come from inherited members and are copied in
            // unchanged.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;
        }

        /// <summary>
        /// Die X-Position der Mindermarkierung
        /// </summary>
        public int XPosition { get; private set; }

        /// <summary>
        /// Die Y-Position der Mindermarkierung
        /// </summary>
        public int YPosition { get; private set; }
    }
}
