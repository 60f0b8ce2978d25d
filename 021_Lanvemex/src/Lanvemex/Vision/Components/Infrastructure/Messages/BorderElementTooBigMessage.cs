/*
 * Builds a critical shape-verification evidence message saying that the border element of a shape
 * element is bigger than one by one. The shape element key and the UnionKeyOrId knitting element
 * are kept both as format arguments and as read-only properties.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class BorderElementTooBigMessage : EvidenceMessage {
    private const string MessageFormat = "Border element for shape element #{0} is bigger than 1 x 1";
    private int elementKey;
    private UnionKeyOrId knittingElement;

    public BorderElementTooBigMessage(int elementKey, UnionKeyOrId knittingElement)
      : base(Evidence.id_CrDir, ShapeEvidenceType.Verification, null) {
      // Arguments are stored in the same order as the {0} and {1} placeholders of MessageFormat:
      // element key first, knitting element second.
      object[] objArray = new object[2];
      objArray[0] = elementKey;
      objArray[1] = knittingElement;
      this.SetArguments(objArray);
      this.ElementKey = elementKey;
      this.KnittingElement = knittingElement;
      this.Text = nameof (BorderElementTooBigMessage);
      // Marked critical, unlike the line-verification messages built on id_VerDir.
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
