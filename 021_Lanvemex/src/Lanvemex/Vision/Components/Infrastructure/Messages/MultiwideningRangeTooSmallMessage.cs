/*
 * Builds a critical shape-verification evidence message reporting that a multiwidening cannot be
 * inserted on a row because its range is too small.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class MultiwideningRangeTooSmallMessage : EvidenceMessage {
    private const string MessageFormat = "Row {0}: Cannot insert multiwidening, the range is to small";
    /// <summary>
    /// Row is an int here, unlike the ushort line numbers of the line-verification messages.
    /// </summary>
    private int row;

    public MultiwideningRangeTooSmallMessage(int row)
      : base(Evidence.id_CrDir, ShapeEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      objArray[0] = row;
      this.SetArguments(objArray);
      this.Row = row;
      this.Text = nameof (MultiwideningRangeTooSmallMessage);
      this.IsCritical = true;
    }

    public int Row {
      get {
        return this.row;
      }
      private set {
        this.row = value;
      }
    }
  }
}
