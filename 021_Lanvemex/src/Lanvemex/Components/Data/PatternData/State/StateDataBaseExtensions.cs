using System.Linq;

namespace Lanvemex.Components.Data.PatternData.State
{
  /// <summary>
  /// Queries over the needle range marks of a state.
  /// </summary>
  public static class StateDataBaseExtensions
  {
    /// <summary>
    /// Tells the state that its content changed, as the pattern resize from a shape does when it
    /// has grown and refilled the pattern: the tree's state base marks its pending change message.
    /// </summary>
    public static void OnPatternChanged( this IStateDataBase stateData )
    {
      ( stateData as A.StateDataBase )?.OnCollectionChanged();
    }

    /// <summary>
    /// The smallest rectangle (needles, rows) holding every needle that carries the given range
    /// mark; Empty when no needle carries it.
    /// </summary>
    public static CartesianRectangle GetNeedleRangeMarkedRect( this IStateDataBase stateData, NeedleRangeMark mark )
    {
      int left = int.MaxValue, bottom = int.MaxValue, right = -1, top = -1;
      for ( int row = 0; row < stateData.NrOfRows; row++ )
      {
        var rowData = stateData.GetRowByIndex( row );
        if ( !rowData.UsedNeedleData.Contains( NeedleDataKind.NeedleRangeMarks ) )
        {
          continue;
        }
        var marks = ( (ISimpleRowData)rowData ).GetOrDefault<INeedleDataRangeMarks>( NeedleDataKind.NeedleRangeMarks );
        for ( int needle = 0; needle < stateData.NrOfNeedles; needle++ )
        {
          if ( marks.GetAtIndex( needle ) != mark )
          {
            continue;
          }
          left = System.Math.Min( left, needle );
          right = System.Math.Max( right, needle );
          bottom = System.Math.Min( bottom, row );
          top = System.Math.Max( top, row );
        }
      }
      return right < 0
        ? CartesianRectangle.Empty
        : new CartesianRectangle( left, bottom, right - left + 1, top - bottom + 1 );
    }
  }
}
