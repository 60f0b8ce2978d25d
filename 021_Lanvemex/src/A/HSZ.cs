using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HSZ.J(info) is info.IsOppositeEdge: RasterizeShapeElement.Steppings CH puts the stepping item on the right side for it and on the left otherwise (HSZ.J(info) ? MultiStepSide.Right : MultiStepSide.Left).
	/// </summary>
	internal static class HSZ
	{
		public static bool J(MultiSteppingInfo info)
		{
			return info.IsOppositeEdge;
		}
	}
}
