using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZSZ.J(list, match) is list.Find(match): RasterizeShapeElement.Steppings compares the result with null to learn whether a narrowing item matches.
	/// </summary>
	internal static class ZSZ
	{
		public static IMultiStepNarrowingItemRef J(List<IMultiStepNarrowingItemRef> list, Predicate<IMultiStepNarrowingItemRef> match)
		{
			return list.Find(match);
		}
	}
}
