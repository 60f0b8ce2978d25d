using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JSZ.J(item) is item.ShapeNarrowingLook: RasterizeShapeElement.Steppings acte writes it back into the shape flags through FPX.
	/// </summary>
	internal static class JSZ
	{
		public static ShapeNarrowingLook J(IMultiStepNarrowingItemRef item)
		{
			return item.ShapeNarrowingLook;
		}
	}
}
