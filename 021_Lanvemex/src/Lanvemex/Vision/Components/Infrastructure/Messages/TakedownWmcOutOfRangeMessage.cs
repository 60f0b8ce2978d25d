/*
 * Builds a non-critical line-verification evidence message for a takedown WMC value that is out of
 * range. The line number is both the format argument and the Line property.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class TakedownWmcOutOfRangeMessage : EvidenceMessage {
    private const string MessageFormat = "Line {0}: Takedown WMC value out of range";
    private ushort line;

    public TakedownWmcOutOfRangeMessage(ushort line)
      : base(Evidence.id_VerDir, LineEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      objArray[0] = line;
      this.SetArguments(objArray);
      this.Line = line;
      // Text is the type name, so renaming the class changes Text.
      this.Text = nameof (TakedownWmcOutOfRangeMessage);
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
