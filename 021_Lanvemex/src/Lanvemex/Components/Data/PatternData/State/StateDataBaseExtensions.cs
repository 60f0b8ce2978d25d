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
    /// has grown and refilled the pattern: the state base marks its pending change message.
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
        var marks = rowData.GetOrDefault<INeedleDataRangeMarks>( NeedleDataKind.NeedleRangeMarks );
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

    /// <summary>
    /// The areas of each range mark of the state, each the bounding rectangle (needles, rows) of a
    /// set of marked needles that touch one another side by side or row above row; only the given
    /// mark, or every mark where it is Empty. A mark no needle carries has no entry.
    /// </summary>
    public static System.Collections.Generic.Dictionary<NeedleRangeMark, System.Collections.Generic.List<CartesianRectangle>> GetRangeMap( this IStateDataBase stateData, NeedleRangeMark mark )
    {
      var marks = new NeedleRangeMark[stateData.NrOfNeedles, stateData.NrOfRows];
      for ( int row = 0; row < stateData.NrOfRows; row++ )
      {
        var rowData = stateData.GetRowByIndex( row );
        if ( !rowData.UsedNeedleData.Contains( NeedleDataKind.NeedleRangeMarks ) )
        {
          continue;
        }
        var rowMarks = rowData.GetOrDefault<INeedleDataRangeMarks>( NeedleDataKind.NeedleRangeMarks );
        for ( int needle = 0; needle < stateData.NrOfNeedles; needle++ )
        {
          marks[needle, row] = rowMarks.GetAtIndex( needle );
        }
      }

      var rangeMap = new System.Collections.Generic.Dictionary<NeedleRangeMark, System.Collections.Generic.List<CartesianRectangle>>();
      var visited = new bool[stateData.NrOfNeedles, stateData.NrOfRows];
      var pending = new System.Collections.Generic.Stack<Position<int>>();
      for ( int row = 0; row < stateData.NrOfRows; row++ )
      {
        for ( int needle = 0; needle < stateData.NrOfNeedles; needle++ )
        {
          var found = marks[needle, row];
          if ( visited[needle, row] || found == NeedleRangeMark.Empty || ( mark != NeedleRangeMark.Empty && found != mark ) )
          {
            continue;
          }
          int left = needle, right = needle, bottom = row, top = row;
          visited[needle, row] = true;
          pending.Push( new Position<int>( needle, row ) );
          while ( pending.Count > 0 )
          {
            var at = pending.Pop();
            left = System.Math.Min( left, at.X );
            right = System.Math.Max( right, at.X );
            bottom = System.Math.Min( bottom, at.Y );
            top = System.Math.Max( top, at.Y );
            foreach ( var next in new[] { new Position<int>( at.X - 1, at.Y ), new Position<int>( at.X + 1, at.Y ), new Position<int>( at.X, at.Y - 1 ), new Position<int>( at.X, at.Y + 1 ) } )
            {
              if ( next.X >= 0 && next.Y >= 0 && next.X < stateData.NrOfNeedles && next.Y < stateData.NrOfRows && !visited[next.X, next.Y] && marks[next.X, next.Y] == found )
              {
                visited[next.X, next.Y] = true;
                pending.Push( next );
              }
            }
          }
          if ( !rangeMap.TryGetValue( found, out var areas ) )
          {
            areas = new System.Collections.Generic.List<CartesianRectangle>();
            rangeMap.Add( found, areas );
          }
          areas.Add( new CartesianRectangle( left, bottom, right - left + 1, top - bottom + 1 ) );
        }
      }
      return rangeMap;
    }
  }
}
