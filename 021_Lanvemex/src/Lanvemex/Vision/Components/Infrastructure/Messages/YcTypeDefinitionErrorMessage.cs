/*
 * Builds a non-critical line-verification evidence message for an error in a yc type definition on
 * a given line. That line is stored as Line.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class YcTypeDefinitionErrorMessage : EvidenceMessage {
    private const string MessageFormat = "Line {0}: Error in yc type definition";
    private ushort line;

    public YcTypeDefinitionErrorMessage(ushort line)
      : base(Evidence.id_VerDir, LineEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      // The line number is boxed into the single argument for {0}.
      objArray[0] = line;
      this.SetArguments(objArray);
      this.Line = line;
      this.Text = nameof (YcTypeDefinitionErrorMessage);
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
