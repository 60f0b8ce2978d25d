/*
 * Builds a non-critical line-verification evidence message when a stitch length index is out of
 * range. The line number is kept as the argument and as the Line property.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class StitchLengthIndexOutOfRangeMessage : EvidenceMessage {
    private const string MessageFormat = "Line {0}: Stitch length index out of range";
    private ushort line;

    public StitchLengthIndexOutOfRangeMessage(ushort line)
      : base(Evidence.id_VerDir, LineEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      objArray[0] = line;
      // SetArguments receives the boxed ushort in the slot for the {0} placeholder of
      // MessageFormat.
      this.SetArguments(objArray);
      this.Line = line;
      this.Text = nameof (StitchLengthIndexOutOfRangeMessage);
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
