using Lanvemex.Components.Infrastructure;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass ein Fertigungselement die Eigenschaft einer Reihenspaltengruppe besitzt, die nicht ihre Referenz zu Reihenspalten mit inkonsistenten Reiheninformationen besitzt
    /// </summary>
    public sealed class LineLineLoopNotSupported : EvidenceMessage
    {
        /// <summary>
        /// No placeholders and no properties, so the message identifies the condition but no
        /// location.
        /// </summary>
        private const string Text = "Inconsistent line loop not supported";

        /// <summary>
        /// Erstellt einen Beleg
        /// </summary>
        public LineLineLoopNotSupported()
            : base(ValidationName, EDataCheckerSubMessage.InconsistentLinesNotSupported, null)
        {
            // The debug call has no arguments, because the constructor receives no data.
            WriteDebugInformations();

            // The support reference and warning flag are the only state this class sets.
            TechnicalSupportReference = TechnicalSupportInformation;
            HasWarning = WarningTextExists;
        }
    }
}
