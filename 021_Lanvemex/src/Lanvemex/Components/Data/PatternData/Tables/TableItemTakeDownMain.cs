/*
 * Byte-sized ways a main take-down value is given, and the six WMNType values.
 */
namespace Lanvemex.Components.Data.PatternData.Tables {
  public enum TableItemTakeDownMainType : byte {
    Undefined,
    Direct,
    Index,
  }

  public enum WMNType {
    WM,
    WMN,
    A,
    B,
    PRI,
    SEC
  }
}
