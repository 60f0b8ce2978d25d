using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace Lanvemex.Vision
{
    /// <summary>
    /// Raised when the mandatory global Sintral function calls differ after the functions were reloaded.
    /// </summary>
    public sealed class SwitchSheetsNeededEvidence : EvidenceMessage
    {
        public SwitchSheetsNeededEvidence()
            : base("MachineData", EVIDENCE_MESSAGE_CODE.NOT_OK)
        {
            Message = string.Empty;
            UserMessage = "The mandatory global Sintral function calls changed: switch the sheets.";
        }
    }

    /// <summary>
    /// Raised once when connected yarn carriers took the yarn rate of the machine's standard carrier.
    /// </summary>
    public sealed class SYCRwYernRateEvidences : EvidenceMessage
    {
        public SYCRwYernRateEvidences()
            : base("MachineData", EVIDENCE_MESSAGE_CODE.NOT_OK)
        {
            Message = string.Empty;
            UserMessage = "Yarn carriers took the yarn rate of the machine: the pattern needs recalculating.";
        }
    }

    /// <summary>
    /// Raised when the tubular setting or the clamp's auto pattern flag was set from the machine.
    /// </summary>
    public sealed class TubularOrClampAngleChangedEvidence : EvidenceMessage
    {
        public TubularOrClampAngleChangedEvidence()
            : base("MachineData", EVIDENCE_MESSAGE_CODE.NOT_OK)
        {
            Message = string.Empty;
            UserMessage = "Tubular or clamp settings were taken from the machine.";
        }
    }
}
