using System.Collections.Generic;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TEB.J(state, area, out bounds, out rowSpans, out columnSpans)
	/// is state.GetBoundariesOfArea(...): the state data's redo of an inserted range (StateDataBase.RedoAndClosures.cs)
	/// reads the first and last row from the box (FBE, SBE: Top, Bottom) and each row's span, as
	/// its undo (StateDataBase.ThumbnailsAndUndo.cs) and RemoveRange do with that member.
	/// </summary>
	internal static class TEB
	{
		public static bool J(IStateDataBase state, Dictionary<int, List<Span<int>>> area, out Rect bounds, out Dictionary<int, Span<int>> rowSpans, out Dictionary<int, Span<int>> columnSpans)
		{
			return state.GetBoundariesOfArea(area, out bounds, out rowSpans, out columnSpans);
		}
	}
}
