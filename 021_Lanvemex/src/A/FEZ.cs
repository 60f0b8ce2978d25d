using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FEZ.J(info, pos) sets info.LeftPos from the left (removed) edge positions; RasterizeShapeElement's multi-stepping info is filled by OEZ, UEZ, GEZ, KEZ, MEZ, QEZ, IEZ, SEZ, FEZ, EEZ, ZEZ in the order MultiSteppingInfo declares its properties (RasterizeShapeElement.cs HH).
	/// </summary>
	internal static class FEZ
	{
		public static void J(MultiSteppingInfo info, int value)
		{
			info.LeftPos = value;
		}
	}
}
