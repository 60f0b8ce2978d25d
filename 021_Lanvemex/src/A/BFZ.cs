using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BFZ.J(target, stepNumber) is target.Index = value on an IMultiStepWideningItemRef: RasterizeShapeElement.Steppings HH numbers the widening items it makes, as SSZ does for a narrowing item.
	/// </summary>
	internal static class BFZ
	{
		public static void J(IMultiStepWideningItemRef target, ushort value)
		{
			target.Index = value;
		}
	}
}
