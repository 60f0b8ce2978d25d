using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NSZ.J(narrowing) is narrowing.MultiStepNarrowingItems: RasterizeShapeElement.Steppings and RasterizeShapeElement.PatternWriting filter, count and list the items of a line's multi-step narrowing.
	/// </summary>
	internal static class NSZ
	{
		public static IEnumerable<IMultiStepNarrowingItemRef> J(IMultiStepNarrowingRef narrowing)
		{
			return narrowing.MultiStepNarrowingItems;
		}
	}
}
