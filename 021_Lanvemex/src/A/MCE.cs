using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MCE.J(item) is the shape mark item's ZIndex, the order RasterizeSingleShape.Write writes the marks in (the floating form's mark orders by it too).
	/// </summary>
	internal static class MCE
	{
		public static int J(ITableItemRefShapeMark item)
		{
			return item.ZIndex;
		}
	}
}
