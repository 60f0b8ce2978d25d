/*
 * Names a shape mark's position info; the three members reappear in this order inside
 * TableItemRefShapeMarkProperties.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefPositionInfoMarkBaseProperties
  {
    IsOriginPointAllSizes,
            IsPatternElementJacquardForYarnCalculation,
            AbsolutePositionInStitches
  }
}
