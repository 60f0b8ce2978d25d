using System;
using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass die Mindermarkierung ein falsches Fertigungselement referenziert hat.
    /// </summary>
    public sealed class ShapeMarkWrongElementTypeError : EvidenceMessage
    {
        /// <summary>
        /// The four placeholders are element, shape line, shape mark and target id, in the order of
        /// the constructor parameters.
        /// </summary>
        private const string Text = "Wrong type of knitting element for mark: Element {0}, ShapeLine {1}, ShapeMark {2} => KE/NA {3}";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public ShapeMarkWrongElementTypeError(ushort element, ushort shapeLine, ushort shapeMark, Guid targetElement) 
            : base(ValidationName, EDataCheckerSubMessage.WrongElementForMark, null)
        {
            // Logs the same four values that the text needs, in the same order.
            WriteDebugInformations(element, shapeLine, shapeMark, targetElement);

            ShapeElement = element;
            ShapeLine = shapeLine;
            ShapeMark = shapeMark;
            // Stored as a Guid. Other classes accept a key or an id for a wrong-type target, but
            // this one takes only an id.
            KnittingElement = targetElement;

            // The inherited support reference and warning flag are copied last.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;
        }

        /// <summary>
        /// Das Formteil, das die Markierung enthält.
        /// </summary>
        public ushort ShapeElement { get; private set; }

        /// <summary>
        /// Die Reihe, in der die Markierung enthalten ist.
        /// </summary>
        public ushort ShapeLine { get; private set; }

        /// <summary>
        /// Die Markierung selbst
        /// </summary>
        public ushort ShapeMark { get; private set; }

        /// <summary>
        /// Der Id oder der Schlüssel des Fertigungselements, das nicht von dem Typ von Fertigungselementen ist, die an der gegebenen Position von einer Formteilmarkierung erlaubt wird.
        /// </summary>
        public Guid KnittingElement { get; private set; }
    }
}
