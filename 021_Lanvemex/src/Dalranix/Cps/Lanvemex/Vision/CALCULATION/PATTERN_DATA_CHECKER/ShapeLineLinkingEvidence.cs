using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass die gegebene Reihe nicht von einem Formteil referenziert wird
    /// </summary>
    public sealed class ShapeLineLinkingEvidence : EvidenceMessage
    {
        /// <summary>
        /// The single placeholder takes the unreferenced line number, which is also stored in Key.
        /// </summary>
        private const string Text = "Line {0} without reference in any shape element found";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public ShapeLineLinkingEvidence(ushort targetLine)
            : base(ValidationName, EDataCheckerSubMessage.ShapeLineWithoutReference, null)
        {
            // Logs the line number as it was passed in, before it is stored in Key.
            WriteDebugInformations(targetLine);

            Key = targetLine;

            // Takes the support reference and warning flag from the base class, as every class
            // here does.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;
        }

        /// <summary>
        /// Die Nummer der nicht referenzierten Reihe
        /// </summary>
        public ushort Key { get; private set; }
    }
}
