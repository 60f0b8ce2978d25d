using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OEZ.J() is new MultiSteppingInfo(): RasterizeShapeElement's HH and CH start each stepping info with it ("MultiSteppingInfo item = OEZ.J();") before setting its values.
	/// </summary>
	internal static class OEZ
	{
		public static MultiSteppingInfo J()
		{
			return new MultiSteppingInfo();
		}
	}
}
