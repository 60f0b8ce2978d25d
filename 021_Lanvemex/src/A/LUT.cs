using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LUT.J(state) is state.DesignRows: RasterizeShapeElement.WideningAndFillOptions's fills take the first design
	/// row of a knitting element whose design row count (MHX) they check as the row they repeat, and the
	/// range attribute piece the first of them.
	/// </summary>
	internal static class LUT
	{
		public static IEnumerable<IRowData> J(IKnittingElementStateData state)
		{
			return state.DesignRows;
		}
	}
}
