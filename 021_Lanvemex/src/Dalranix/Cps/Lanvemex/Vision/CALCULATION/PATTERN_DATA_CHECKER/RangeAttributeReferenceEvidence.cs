using System;
using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass ein benötigten Bezug auf einen Range-Attribut nicht hergestellt werden konnte.
    /// </summary>
    public sealed class RangeAttributeReferenceEvidence : EvidenceMessage
    {
        /// <summary>
        /// The first placeholder is the range attribute number and the second is the Guid that was
        /// not found.
        /// </summary>
        private const string Text = "RangeAttribute: {0} => KE/NA {1} not found";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public RangeAttributeReferenceEvidence(ushort id, Guid target)
            : base(ValidationName, EDataCheckerSubMessage.NonExistingElementInRange, null)
        {
            // Logs the range attribute id and the unresolved Guid.
            WriteDebugInformations(id, target);

            // The attribute number is stored as RangeAttribute, and the missing target is stored
            // as the Guid KnittingElement.
            RangeAttribute = id;
            KnittingElement = target;
            // Copies the inherited support reference and warning flag.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;
        }

        /// <summary>
        /// Der Range-Attribut, der den nicht existierenden Bezug enthält
        /// </summary>
        public ushort RangeAttribute { get; private set; }

        /// <summary>
        /// Der Id bzw. der Schlüssel des Bezugs, der nicht gefunden werden konnte.
        /// </summary>
        public Guid KnittingElement { get; private set; }
    }
}
