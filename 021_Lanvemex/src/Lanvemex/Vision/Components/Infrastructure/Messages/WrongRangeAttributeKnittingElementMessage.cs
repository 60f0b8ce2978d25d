/*
 * Builds a critical shape-verification evidence message for a range attribute tied to the wrong
 * knitting element. It carries the range attribute key and the UnionKeyOrId knitting element.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class WrongRangeAttributeKnittingElementMessage : EvidenceMessage {
    private const string MessageFormat = "Wrong knitting element for range attribute: RangeAttribute #{0} => KE/NA {1}";
    /// <summary>
    /// A ushort, unlike the int element keys used by other shape messages here.
    /// </summary>
    private ushort rangeAttributeKey;
    private UnionKeyOrId knittingElement;

    public WrongRangeAttributeKnittingElementMessage(ushort rangeAttributeKey, UnionKeyOrId knittingElement)
      : base(Evidence.id_CrDir, ShapeEvidenceType.Verification, null) {
      // The range attribute key fills {0} and the knitting element fills {1}, matching
      // MessageFormat.
      object[] objArray = new object[2];
      objArray[0] = rangeAttributeKey;
      objArray[1] = knittingElement;
      this.SetArguments(objArray);
      this.RangeAttributeKey = rangeAttributeKey;
      this.KnittingElement = knittingElement;
      this.Text = nameof (WrongRangeAttributeKnittingElementMessage);
      this.IsCritical = true;
    }

    public ushort RangeAttributeKey {
      get {
        return this.rangeAttributeKey;
      }
      private set {
        this.rangeAttributeKey = value;
      }
    }

    public UnionKeyOrId KnittingElement {
      get {
        return this.knittingElement;
      }
      private set {
        this.knittingElement = value;
      }
    }
  }
}
