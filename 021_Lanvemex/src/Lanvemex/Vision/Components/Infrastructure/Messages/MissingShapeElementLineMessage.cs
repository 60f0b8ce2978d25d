/*
 * Builds a critical shape-verification evidence message for a line key that is missing from a
 * shape element. It carries both integer keys.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class MissingShapeElementLineMessage : EvidenceMessage {
    private const string MessageFormat = "Missing line #{0} in shape element #{1} (TELROZO Business Error)";
    private int lineKey;
    private int elementKey;

    public MissingShapeElementLineMessage(int lineKey, int elementKey)
      : base(Evidence.id_CrDir, ShapeEvidenceType.Verification, null) {
      // Line key first, element key second, the same order as the placeholders in MessageFormat.
      object[] objArray = new object[2];
      objArray[0] = lineKey;
      objArray[1] = elementKey;
      this.SetArguments(objArray);
      this.LineKey = lineKey;
      this.ElementKey = elementKey;
      // Text is the class name through nameof.
      this.Text = nameof (MissingShapeElementLineMessage);
      // Marked critical, like every id_CrDir message in this group.
      this.IsCritical = true;
    }

    public int LineKey {
      get {
        return this.lineKey;
      }
      private set {
        this.lineKey = value;
      }
    }

    public int ElementKey {
      get {
        return this.elementKey;
      }
      private set {
        this.elementKey = value;
      }
    }
  }
}
