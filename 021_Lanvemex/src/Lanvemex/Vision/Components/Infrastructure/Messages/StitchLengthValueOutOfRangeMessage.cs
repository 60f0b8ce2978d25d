/*
 * Builds a non-critical line-verification evidence message for an out-of-range stitch length value
 * on a given line, as distinct from an out-of-range index.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class StitchLengthValueOutOfRangeMessage : EvidenceMessage {
    private const string MessageFormat = "Line {0}: Stitch length value out of range";
    private ushort line;

    public StitchLengthValueOutOfRangeMessage(ushort line)
      : base(Evidence.id_VerDir, LineEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      objArray[0] = line;
      this.SetArguments(objArray);
      this.Line = line;
      this.Text = nameof (StitchLengthValueOutOfRangeMessage);
      // Non-critical, so it lacks the critical flag set on the shape-verification messages.
      this.IsCritical = false;
    }

    public ushort Line {
      get {
        return this.line;
      }
      private set {
        this.line = value;
      }
    }
  }
}
