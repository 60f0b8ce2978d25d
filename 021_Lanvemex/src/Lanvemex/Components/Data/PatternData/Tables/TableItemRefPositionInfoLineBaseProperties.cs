/*
 * Names a shape line's position info. These six members reappear with the same names and in the
 * same order inside TableItemRefShapeLineProperties.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefPositionInfoLineBaseProperties
  {
    IsStartGeometry,
            DeviationPositionInStitches
            ,
    EffectiveCurveLengthInCm,
            IsMonitoringDistanceExceed
            ,
    ErrorState
            ,
    TargetPositionInStitches
  }
}
