/*
 * Builds a non-critical line-verification evidence message for a yarn color that is not valid on a
 * given line, and exposes that line as Line.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class InvalidYarnColorMessage : EvidenceMessage {
    private const string MessageFormat = "Line {0}: Yarn color not valid";
    private ushort line;

    public InvalidYarnColorMessage(ushort line)
      : base(Evidence.id_VerDir, LineEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      objArray[0] = line;
      this.SetArguments(objArray);
      // Only the constructor sets Line, so the line is fixed once construction ends.
      this.Line = line;
      this.Text = nameof (InvalidYarnColorMessage);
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
