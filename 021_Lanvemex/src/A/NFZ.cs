using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NFZ.J(info) is info.RightPos: RasterizeShapeElement.Steppings acte takes the span NFZ.J(info) - XFZ.J(info).
	/// </summary>
	internal static class NFZ
	{
		public static int J(MultiSteppingInfo info)
		{
			return info.RightPos;
		}
	}
}
