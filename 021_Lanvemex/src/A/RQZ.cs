using System;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RQZ.J(rowActions) is rowActions.Item1, the row of the (row,
	/// front actions, rear actions) tuple; RasterizeShapeElement.PatternWriting.cs writes the tuple's action rows (JQZ, GCHH)
	/// back to it.
	/// </summary>
	internal static class RQZ
	{
		public static IRowData J(Tuple<IRowData, INeedleDataNeedleActionFrontRw, INeedleDataNeedleActionRearRw> rowActions)
		{
			return rowActions.Item1;
		}
	}
}
