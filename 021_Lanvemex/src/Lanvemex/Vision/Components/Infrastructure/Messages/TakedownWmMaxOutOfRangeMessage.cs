/*
 * Builds a non-critical line-verification evidence message for a takedown WMmax value that is out
 * of range. The line number is both the argument and the Line property.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class TakedownWmMaxOutOfRangeMessage : EvidenceMessage {
    private const string MessageFormat = "Line {0}: Takedown WMmax value out of range";
    private ushort line;

    public TakedownWmMaxOutOfRangeMessage(ushort line)
      : base(Evidence.id_VerDir, LineEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      objArray[0] = line;
      this.SetArguments(objArray);
      this.Line = line;
      this.Text = nameof (TakedownWmMaxOutOfRangeMessage);
      // IsCritical stays false for every line-verification message in this group.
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
