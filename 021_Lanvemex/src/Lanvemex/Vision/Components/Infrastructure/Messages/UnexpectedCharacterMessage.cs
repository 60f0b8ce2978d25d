/*
 * Builds a non-critical line-verification evidence message when an unexpected character is found
 * on a line. The line number is kept as the argument and as Line.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class UnexpectedCharacterMessage : EvidenceMessage {
    private const string MessageFormat = "Line {0}: Unexpected character found";
    private ushort line;

    public UnexpectedCharacterMessage(ushort line)
      : base(Evidence.id_VerDir, LineEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      objArray[0] = line;
      this.SetArguments(objArray);
      this.Line = line;
      this.Text = nameof (UnexpectedCharacterMessage);
      // Not critical, like every id_VerDir message in this group.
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
