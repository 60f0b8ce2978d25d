using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XFZ.J(info) is info.LeftPos: RasterizeShapeElement.Steppings acte spans a shape from it (NFZ.J(info) - XFZ.J(info)) and counts positions from it.
	/// </summary>
	internal static class XFZ
	{
		public static int J(MultiSteppingInfo info)
		{
			return info.LeftPos;
		}
	}
}
