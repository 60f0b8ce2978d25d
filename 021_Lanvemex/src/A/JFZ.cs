using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JFZ.J(widening) is widening.MultiStepWideningItems: MultiStepWideningRef.CopyTo
	/// "snapshots" the target's items into a list before it removes them; the shape rasterizer (RasterizeShapeElement)
	/// reads a shape line's widening steps.
	/// </summary>
	internal static class JFZ
	{
		public static IEnumerable<IMultiStepWideningItemRef> J(IMultiStepWideningRef widening)
		{
			return widening.MultiStepWideningItems;
		}
	}
}
