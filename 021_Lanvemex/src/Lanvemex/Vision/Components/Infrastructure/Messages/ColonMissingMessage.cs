/*
 * Builds a non-critical line-verification evidence message stating that a line lacks a colon. That
 * line number is stored as the format argument and as the Line property.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class ColonMissingMessage : EvidenceMessage {
    private const string MessageFormat = "Line {0}: Colon missing";
    private ushort line;

    public ColonMissingMessage(ushort line)
      : base(Evidence.id_VerDir, LineEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      objArray[0] = line;
      this.SetArguments(objArray);
      this.Line = line;
      this.Text = nameof (ColonMissingMessage);
      // Non-critical, unlike the shape-verification messages built on id_CrDir.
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
