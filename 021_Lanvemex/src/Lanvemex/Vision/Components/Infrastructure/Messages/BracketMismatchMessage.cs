/*
 * Builds a non-critical line-verification evidence message for mismatched brackets on one line.
 * The line number is both the only format argument and the read-only Line property.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class BracketMismatchMessage : EvidenceMessage {
    private const string MessageFormat = "Line {0}: Mismatch of brackets";
    private ushort line;

    public BracketMismatchMessage(ushort line)
      : base(Evidence.id_VerDir, LineEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      objArray[0] = line;
      this.SetArguments(objArray);
      this.Line = line;
      // nameof ties Text to the class name, so renaming the class changes Text.
      this.Text = nameof (BracketMismatchMessage);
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
