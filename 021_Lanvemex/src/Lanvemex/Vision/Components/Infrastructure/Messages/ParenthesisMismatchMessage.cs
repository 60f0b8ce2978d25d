/*
 * Builds a non-critical line-verification evidence message for mismatched parentheses on one line.
 * That line is its only argument and its Line property.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class ParenthesisMismatchMessage : EvidenceMessage {
    private const string MessageFormat = "Line {0}: Mismatch of parenthesis";
    private ushort line;

    public ParenthesisMismatchMessage(ushort line)
      : base(Evidence.id_VerDir, LineEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      objArray[0] = line;
      this.SetArguments(objArray);
      this.Line = line;
      // Text holds the type name via nameof, not the sentence in MessageFormat.
      this.Text = nameof (ParenthesisMismatchMessage);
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
