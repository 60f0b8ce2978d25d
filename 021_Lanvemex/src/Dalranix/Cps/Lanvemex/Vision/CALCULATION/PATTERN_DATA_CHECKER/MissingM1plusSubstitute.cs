using Lanvemex.Components.Infrastructure;
using System;

namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// Beschreibt, dass ein benötigtes Ersetzungsmodul einer M1plus-Kopie nicht gefunden werden konnte
    /// </summary>
    public sealed class MissingM1plusSubstitute : EvidenceMessage
    {
        /// <summary>
        /// The single placeholder takes the Guid of the substitute module that could not be found.
        /// </summary>
        private const string Text = "M1plus module {0} not supported";

        /// <summary>
        /// Erstellt einen neuen Beleg
        /// </summary>
        public MissingM1plusSubstitute(Guid substitude) 
            : base(ValidationName, EDataCheckerSubMessage.M1PlusSubstitute, null)
        {
            // Logs the Guid of the missing module.
            WriteDebugInformations(substitude);

            Substitude = substitude;
            // Unlike the other classes, this one reads both values through EvidenceMessageCommon
            // instead of the inherited members.
            TechnicalSupportReference = EvidenceMessageCommon.TechnicalSupportInformation;
            HasWarning = EvidenceMessageCommon.WarningTextExists;
        }

        /// <summary>
        /// Der Id des nicht gefundenen Ersetzungsmoduls
        /// </summary>
        public Guid Substitude { get; private set; }
    }
}
