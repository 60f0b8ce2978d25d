using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GSZ.J(target) is target.CreateMultiStepNarrowingItem(): the shape rasterizer (RasterizeShapeElement.Steppings CH) makes the narrowing item it then fills (KSZ, QSZ, ISZ, LSZ, SSZ), as ASZ does for a widening.
	/// </summary>
	internal static class GSZ
	{
		public static IMultiStepNarrowingItemRef J(IMultiStepNarrowingRef target)
		{
			return target.CreateMultiStepNarrowingItem();
		}
	}
}
