/*
 * Builds a critical shape-verification evidence message for a shape element with a wrong border
 * element reference. Its integer key is both the argument and ElementKey.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class WrongBorderElementReferenceMessage : EvidenceMessage {
    private const string MessageFormat = "Wrong border element reference for shape element #{0}";
    private int elementKey;

    public WrongBorderElementReferenceMessage(int elementKey)
      : base(Evidence.id_CrDir, ShapeEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      objArray[0] = elementKey;
      this.SetArguments(objArray);
      this.ElementKey = elementKey;
      this.Text = nameof (WrongBorderElementReferenceMessage);
      // Critical, as are all id_CrDir messages in this group.
      this.IsCritical = true;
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
