using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KEZ.J(info, key) sets info.FormModuleKey (the one FKey16 value); RasterizeShapeElement's multi-stepping info is filled by OEZ, UEZ, GEZ, KEZ, MEZ, QEZ, IEZ, SEZ, FEZ, EEZ, ZEZ in the order MultiSteppingInfo declares its properties (RasterizeShapeElement.cs HH).
	/// </summary>
	internal static class KEZ
	{
		public static void J(MultiSteppingInfo info, FKey16 value)
		{
			info.FormModuleKey = value;
		}
	}
}
