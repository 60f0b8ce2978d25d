using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NEZ.J(steppingInfos, item) is steppingInfos.Add(item): RasterizeShapeElement.Steppings CH adds each stepping info it has filled.
	/// </summary>
	internal static class NEZ
	{
		public static void J(List<MultiSteppingInfo> list, MultiSteppingInfo item)
		{
			list.Add(item);
		}
	}
}
