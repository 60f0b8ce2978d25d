/*
 * Builds a non-critical line-verification evidence message for a takedown WM+C value that is out
 * of range. The line number is its sole format argument.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class TakedownWmPlusCOutOfRangeMessage : EvidenceMessage {
    private const string MessageFormat = "Line {0}: Takedown WM+C value out of range";
    private ushort line;

    public TakedownWmPlusCOutOfRangeMessage(ushort line)
      : base(Evidence.id_VerDir, LineEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      objArray[0] = line;
      this.SetArguments(objArray);
      // The private setter keeps Line fixed after construction.
      this.Line = line;
      this.Text = nameof (TakedownWmPlusCOutOfRangeMessage);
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
