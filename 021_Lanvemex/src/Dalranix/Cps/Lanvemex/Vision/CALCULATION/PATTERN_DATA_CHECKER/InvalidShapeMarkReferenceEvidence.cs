using System;
using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass eine Markierung ein nicht existierendes Fertigungselement referenziert.
    /// </summary>
    public sealed class InvalidShapeMarkReferenceEvidence : EvidenceMessage
    {
        /// <summary>
        /// The four placeholders take, in order, the element, shape line, shape mark and the
        /// referenced id. The debug call passes the same order, so any reordering here must also
        /// change the debug call.
        /// </summary>
        private const string Text = "ShapeMark: Element {0}, ShapeLine {1}, ShapeMark {2} => KE/NA {3} not found";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public InvalidShapeMarkReferenceEvidence(ushort element, ushort shapeLine, ushort shapeMark, Guid targetElement) 
            : base(ValidationName, EDataCheckerSubMessage.UnknownElementInShapeMark, null)
        {
            // Logs all four identifying values, including the Guid that could not be resolved.
            WriteDebugInformations(element, shapeLine, shapeMark, targetElement);

            ShapeElement = element;
            ShapeLine = shapeLine;
            ShapeMark = shapeMark;
            // Stored as a Guid, not as a UnionKeyOrId, because this kind of reference can only be
            // an id.
            KnittingElement = targetElement;

            // Copies the inherited support reference and warning flag.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;
        }
        
        /// <summary>
        /// Das Formteil, das die Markierung enthält
        /// </summary>
        public ushort ShapeElement { get; private set; }

        /// <summary>
        /// Die Reihe, in der die Markierung enthalten ist
        /// </summary>
        public ushort ShapeLine { get; private set; }

        /// <summary>
        /// Die Markierung selbst
        /// </summary>
        public ushort ShapeMark { get; private set; }

        /// <summary>
        /// Der Id bzw. der Schlüssel des nicht existierenden Fertigungselements, das von einer oder mehreren Markierungen referenziert wurde.
        /// </summary>
        public Guid KnittingElement { get; private set; }
    }
}
