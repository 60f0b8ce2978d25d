using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DSZ.J(item) is item.ShapeOverlapWidthNarrowing: RasterizeShapeElement.Steppings acte writes it back into the shape flags through PJX.
	/// </summary>
	internal static class DSZ
	{
		public static ShapeOverlapWidthNarrowing J(IMultiStepNarrowingItemRef item)
		{
			return item.ShapeOverlapWidthNarrowing;
		}
	}
}
