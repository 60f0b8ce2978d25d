/*
 * Builds a non-critical line-verification evidence message for a carriage speed index that is out
 * of range. The offending line number is its only argument and is also exposed as Line.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class CarriageSpeedIndexOutOfRangeMessage : EvidenceMessage {
    private const string MessageFormat = "Line {0}: Carriage speed index out of range";
    private ushort line;

    public CarriageSpeedIndexOutOfRangeMessage(ushort line)
      : base(Evidence.id_VerDir, LineEvidenceType.Verification, null) {
      // One slot, matching the single {0} placeholder in MessageFormat.
      object[] objArray = new object[1];
      objArray[0] = line;
      this.SetArguments(objArray);
      this.Line = line;
      this.Text = nameof (CarriageSpeedIndexOutOfRangeMessage);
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
