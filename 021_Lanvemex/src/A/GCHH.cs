using System;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GCHH.J(rowActions) is rowActions.Item3, the rear action row
	/// of the (row, front actions, rear actions) tuple that RasterizeShapeElement.PatternWriting.cs and RasterizeShapeElement.ClosuresAndIterators.cs take it from;
	/// JQZ is Item2, the front row.
	/// </summary>
	internal static class GCHH
	{
		public static INeedleDataNeedleActionRearRw J(Tuple<IRowData, INeedleDataNeedleActionFrontRw, INeedleDataNeedleActionRearRw> rowActions)
		{
			return rowActions.Item3;
		}
	}
}
