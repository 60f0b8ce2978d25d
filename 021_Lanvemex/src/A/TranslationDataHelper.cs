using System.Collections.Generic;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// The bounds of a cell selection in the form the state data's InsertRange (StateDataBase.LoadingAndInsertion.cs) reads:
	/// its box has the rows on Left and Right and the columns on Top and Bottom (far edges one
	/// past the last), with the spans of each row and of each column. It hands on to the state's
	/// GetBoundariesOfArea, whose box has the columns on X and the rows on Y, and turns the box.
	/// </summary>
	internal static class TranslationDataHelper
	{
		public static bool NoHoleBounds2Cols1Rows1ColsEx(IStateDataBase state, Dictionary<int, List<Span<int>>> range, out Rect bounds, out Dictionary<int, Span<int>> rowSpans, out Dictionary<int, Span<int>> columnSpans)
		{
			Rect area;
			bool hasBounds = state.GetBoundariesOfArea(range, out area, out rowSpans, out columnSpans);
			bounds = hasBounds ? new Rect(new Point(area.Top, area.Left), new Point(area.Bottom, area.Right)) : area;
			return hasBounds;
		}
	}
}
