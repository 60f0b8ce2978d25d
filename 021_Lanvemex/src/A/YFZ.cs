using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YFZ.J(info) is info.SubShapeLine. The rasterizer pieces
	/// (EVV*.cs) give its result to IAX (a table item's key) and NMX (an ITableItemRefShapeLine);
	/// the stepping info's one table item member.
	/// </summary>
	internal static class YFZ
	{
		public static ITableItemRefShapeLine J(MultiSteppingInfo info)
		{
			return info.SubShapeLine;
		}
	}
}
