using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZFZ.J(list, match) is list.Find(match): RasterizeShapeElement.cs compares the result with null to learn whether a widening item matches.
	/// </summary>
	internal static class ZFZ
	{
		public static IMultiStepWideningItemRef J(List<IMultiStepWideningItemRef> list, Predicate<IMultiStepWideningItemRef> match)
		{
			return list.Find(match);
		}
	}
}
