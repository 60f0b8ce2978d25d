/*
 * Builds a critical shape-verification evidence message for a shape line whose fade-out uses the
 * wrong knitting element. It carries the shape line number and the UnionKeyOrId knitting element.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class WrongFadeOutKnittingElementMessage : EvidenceMessage {
    private const string MessageFormat = "Wrong knitting element for fade out: ShapeLine #{0} => KE/NA {1}";
    private ushort shapeLine;
    private UnionKeyOrId knittingElement;

    public WrongFadeOutKnittingElementMessage(ushort shapeLine, UnionKeyOrId knittingElement)
      : base(Evidence.id_CrDir, ShapeEvidenceType.Verification, null) {
      // The shape line goes to {0} and the knitting element to {1}, the order MessageFormat uses.
      object[] objArray = new object[2];
      objArray[0] = shapeLine;
      objArray[1] = knittingElement;
      this.SetArguments(objArray);
      // Both values are also kept as properties with private setters, so only the constructor sets
      // them.
      this.ShapeLine = shapeLine;
      this.KnittingElement = knittingElement;
      this.Text = nameof (WrongFadeOutKnittingElementMessage);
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
