/*
 * Byte-sized kinds of Ypi entry, from Undefined 0 to Wheel 5.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemYpiType : byte
  {
    Undefined,
    Index,
    Q,
    Rule,
    Calibration,
    Wheel
  }
}
