using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SEZ.J(info, LEZ.J(ams)) sets info.Is1x1Technic from the shape group; RasterizeShapeElement's multi-stepping info is filled by OEZ, UEZ, GEZ, KEZ, MEZ, QEZ, IEZ, SEZ, FEZ, EEZ, ZEZ in the order MultiSteppingInfo declares its properties (RasterizeShapeElement.cs HH).
	/// </summary>
	internal static class SEZ
	{
		public static void J(MultiSteppingInfo info, bool value)
		{
			info.Is1x1Technic = value;
		}
	}
}
