/*
 * Names a main take-down node row's properties: type, value with its minimum and maximum, needle
 * limits, impulse, turn-back and three control settings.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefNodeTakeDownMainProperties
  {
    RegionKey,
    Description,
    Type,
    Value,
    MinValue,
    MaxValue,
    MinNeedles,
    MaxNeedles,
    Impulse,
    TurnBack,
    StopMotionControl,
    BlockingControl,
    CombControl,
  }
}
