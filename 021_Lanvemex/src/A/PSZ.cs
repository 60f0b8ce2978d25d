using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PSZ.J(target, value) is target.Distance = value on an IMultiStepWideningItemRef: RasterizeShapeElement.Steppings HH gives it the gap between two step positions, as KSZ does for a narrowing item.
	/// </summary>
	internal static class PSZ
	{
		public static void J(IMultiStepWideningItemRef target, short value)
		{
			target.Distance = value;
		}
	}
}
