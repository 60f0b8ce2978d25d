using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YFZ.J(info) is info.SubShapeLine: RasterizeShapeElement.Steppings HH and CH take the shape line of the info (JWZ.J(YFZ.J(info)), IAX.J(YFZ.J(info))).
	/// </summary>
	internal static class YFZ
	{
		public static ITableItemRefShapeLine J(MultiSteppingInfo info)
		{
			return info.SubShapeLine;
		}
	}
}
