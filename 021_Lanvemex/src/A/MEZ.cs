using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MEZ.J(info, flags) sets info.ShapeFlagsMultiStepping (the one ShapeFlags value); RasterizeShapeElement's multi-stepping info is filled by OEZ, UEZ, GEZ, KEZ, MEZ, QEZ, IEZ, SEZ, FEZ, EEZ, ZEZ in the order MultiSteppingInfo declares its properties (RasterizeShapeElement.cs HH).
	/// </summary>
	internal static class MEZ
	{
		public static void J(MultiSteppingInfo info, ShapeFlags value)
		{
			info.ShapeFlagsMultiStepping = value;
		}
	}
}
