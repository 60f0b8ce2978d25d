using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GEZ.J(info, flag) sets info.IsLeft; RasterizeShapeElement's multi-stepping info is filled by OEZ, UEZ, GEZ, KEZ, MEZ, QEZ, IEZ, SEZ, FEZ, EEZ, ZEZ in the order MultiSteppingInfo declares its properties (RasterizeShapeElement.cs HH).
	/// </summary>
	internal static class GEZ
	{
		public static void J(MultiSteppingInfo info, bool value)
		{
			info.IsLeft = value;
		}
	}
}
