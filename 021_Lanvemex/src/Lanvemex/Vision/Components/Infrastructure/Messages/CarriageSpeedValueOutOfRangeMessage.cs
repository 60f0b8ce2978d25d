/*
 * Builds a non-critical line-verification evidence message when a carriage speed value, rather
 * than its index, is out of range on a given line.
 */
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Components.Infrastructure.Messages {
  public sealed class CarriageSpeedValueOutOfRangeMessage : EvidenceMessage {
    private const string MessageFormat = "Line {0}: Carriage speed value out of range";
    private ushort line;

    public CarriageSpeedValueOutOfRangeMessage(ushort line)
      : base(Evidence.id_VerDir, LineEvidenceType.Verification, null) {
      object[] objArray = new object[1];
      objArray[0] = line;
      this.SetArguments(objArray);
      // Line is a ushort, so line numbers above 65535 cannot be carried.
      this.Line = line;
      this.Text = nameof (CarriageSpeedValueOutOfRangeMessage);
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
