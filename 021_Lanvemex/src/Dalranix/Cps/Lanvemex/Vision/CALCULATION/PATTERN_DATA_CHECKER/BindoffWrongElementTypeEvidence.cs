using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass das Fertigungselement, das von einem Abkettung referenziert wird, keine Abkettung ist.
    /// </summary>
    public sealed class BindoffWrongElementTypeEvidence : EvidenceMessage
    {
        /// <summary>
        /// The first placeholder is the shape line and the second is the key or id of the element
        /// found in the wrong type.
        /// </summary>
        private const string Text = "Wrong type of knitting element for bind off: ShapeLine {0} => KE/NA {1}";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public BindoffWrongElementTypeEvidence(ushort reihe, UnionKeyOrId target) 
            : base(ValidationName, EDataCheckerSubMessage.WrongElementTypeForBindOff, null)
        {
            // Logs the row and target before the properties are assigned.
            WriteDebugInformations(reihe, target);

            // Unlike the mark classes, this class sets the support reference and warning flag
            // before the properties. The properties do not depend on either value, so the order
            // does not matter.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;

            // Both properties are still empty until this line runs.
            ShapeLine = reihe;
            KnittingElement = target;
        }

        /// <summary>
        /// Die Reiheneinde die die Referenz enthält.
        /// </summary>
        public ushort ShapeLine { get; private set; }

        /// <summary>
        /// Die Referenz auf das Fertigungselement.
        /// </summary>
        public UnionKeyOrId KnittingElement { get; private set; }
    }
}
