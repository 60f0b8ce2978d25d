using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CSZ.J(target, EPX.J(flags)) is target.ShapeOverlapWidthWidening = value: RasterizeShapeElement.Steppings HH fills the widening item with the overlap width of the info's shape flags.
	/// </summary>
	internal static class CSZ
	{
		public static void J(IMultiStepWideningItemRef target, ShapeOverlapWidthWidening value)
		{
			target.ShapeOverlapWidthWidening = value;
		}
	}
}
