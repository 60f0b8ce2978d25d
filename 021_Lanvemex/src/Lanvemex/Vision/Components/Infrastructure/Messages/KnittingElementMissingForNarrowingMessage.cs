/*
 * Builds a critical shape-verification evidence message when no knitting element exists for a
 * narrowing. The shape line and the UnionKeyOrId knitting element are kept both as format
 * arguments and as read-only properties.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class KnittingElementMissingForNarrowingMessage : EvidenceMessage {
    private const string MessageFormat = "Knitting element missing for narrowing: ShapeLine #{0} => KE/NA {1}";
    private ushort shapeLine;
    private UnionKeyOrId knittingElement;

    public KnittingElementMissingForNarrowingMessage(ushort shapeLine, UnionKeyOrId knittingElement)
      : base(Evidence.id_CrDir, ShapeEvidenceType.Verification, null) {
      // The shape line fills {0} and the knitting element fills {1}, the order MessageFormat
      // expects.
      object[] objArray = new object[2];
      objArray[0] = shapeLine;
      objArray[1] = knittingElement;
      this.SetArguments(objArray);
      this.ShapeLine = shapeLine;
      this.KnittingElement = knittingElement;
      this.Text = nameof (KnittingElementMissingForNarrowingMessage);
      // Critical, as are the other id_CrDir messages here.
      this.IsCritical = true;
    }

    public ushort ShapeLine {
      get {
        return this.shapeLine;
      }
      private set {
        this.shapeLine = value;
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
