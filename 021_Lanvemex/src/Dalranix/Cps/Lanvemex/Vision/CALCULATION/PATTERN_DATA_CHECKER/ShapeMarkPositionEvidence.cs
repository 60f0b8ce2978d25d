using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass ein oder alle Stangennadeln Positionen aufweisen, 
    /// die sich bei der danach gelegenen Reihe ändern.
    /// </summary>
    public sealed class ShapeMarkPositionEvidence : EvidenceMessage
    {
        /// <summary>
        /// The message states the problem in general terms and has no placeholders, so the element,
        /// line and coordinates are available only through the properties.
        /// </summary>
        private const string Text = "Rastering produces invalid positions";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public ShapeMarkPositionEvidence(ushort shapeElement, ushort shapeLine, int xPosition, int yPosition) 
            : base(ValidationName, EDataCheckerSubMessage.DifferentPositions, null)
        {
            // Records the raw constructor arguments before the properties are set. The debug
            // output therefore does not depend on the property assignments that follow.
            WriteDebugInformations(shapeElement, shapeLine, xPosition, yPosition);

            ShapeElement = shapeElement;
            ShapeLine = shapeLine;
            XPosition = xPosition;
            YPosition = yPosition;

            // TechnicalSupportReference and HasWarning are copied from inherited members. Every
            // class here sets them last or next to last, and keeping that pattern keeps the
            // messages consistent.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;
        }

        /// <summary>
        /// Die Formteilnummer des Formteils, auf das sich dieses Rastering bezieht
        /// </summary>
        public ushort ShapeElement { get; private set; }

        /// <summary>
        /// Die Reihennummer des Formteils, auf die sich dieses Rastering bezieht
        /// </summary>
        public ushort ShapeLine { get; private set; }

        /// <summary>
        /// Die X-Koordinate, auf die sich dieses Rastering bezieht
        /// </summary>
        public int XPosition { get; private set; }

        /// <summary>
        /// Die Y-koordinate, auf die sich dieses Rastering bezieht
        /// </summary>
        public int YPosition { get; private set; }
    }
}
