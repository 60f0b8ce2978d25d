/*
 * Kinds of table data presenter; PatternData is 0 and so the value of an unset field.
 */
using Lanvemex.Components.Data.PatternData.Tables;
namespace Lanvemex.Components.ViewModelFactory 
{
  /// <summary>
  /// Table data presenter types.
  /// </summary>
  public enum TableDataPresenterType
  {
    PatternData,
    ShapeData,
    ShapeSize,
    SingleShape,
    GradingData,
    KnittingElementData,
    PatternElementData
  }
}
