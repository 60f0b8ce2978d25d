using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DFZ.J(items) is items.GetEnumerator(), the foreach over the widening items
	/// that MultiStepWideningRef.CopyTo (and the shape rasterizer, RasterizeShapeElement) write out (VFZ.J reads it).
	/// </summary>
	internal static class DFZ
	{
		public static IEnumerator<IMultiStepWideningItemRef> J(IEnumerable<IMultiStepWideningItemRef> items)
		{
			return items.GetEnumerator();
		}
	}
}
