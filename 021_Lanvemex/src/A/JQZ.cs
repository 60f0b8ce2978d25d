using System;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JQZ.J(rowActions) is rowActions.Item2, the front action row
	/// of the (row, front actions, rear actions) tuple that RasterizeShapeElement.PatternWriting.cs and RasterizeShapeElement.ClosuresAndIterators.cs take it from;
	/// GCHH is Item3, the rear row.
	/// </summary>
	internal static class JQZ
	{
		public static INeedleDataNeedleActionFrontRw J(Tuple<IRowData, INeedleDataNeedleActionFrontRw, INeedleDataNeedleActionRearRw> rowActions)
		{
			return rowActions.Item2;
		}
	}
}
