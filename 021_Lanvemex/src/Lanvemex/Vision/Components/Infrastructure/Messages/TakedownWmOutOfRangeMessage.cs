/*
 * Builds a non-critical line-verification evidence message for a plain takedown WM value that is
 * out of range on a given line. That line is exposed as Line.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class TakedownWmOutOfRangeMessage : EvidenceMessage {
    private const string MessageFormat = "Line {0}: Takedown WM value out of range";
    private ushort line;

    public TakedownWmOutOfRangeMessage(ushort line)
      : base(Evidence.id_VerDir, LineEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      objArray[0] = line;
      this.SetArguments(objArray);
      this.Line = line;
      // Text holds the class name through nameof.
      this.Text = nameof (TakedownWmOutOfRangeMessage);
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
