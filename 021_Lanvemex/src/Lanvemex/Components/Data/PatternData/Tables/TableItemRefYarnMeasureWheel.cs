
/*
 * Defines yarn measure wheel flag bits (YarnCarrier 1, YarnToColorAssignment 2, Correction 8;
 * YarnCarrier | Correction is 9) and a wheel row's property names.
 */
namespace Lanvemex.Components.Data.PatternData.Tables {
  [System.Flags]
  public enum TableItemYarnMeasureWheelProperties {
    Empty,
    YarnCarrier,
    YarnToColorAssignment,
    Correction = 8,
  }

  public enum TableItemRefYarnMeasureWheelProperties {
    Key, IsUsed, IsUsedForSave,
    YarnCarrierKey, Correction, Description
  }
}
