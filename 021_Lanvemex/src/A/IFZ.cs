using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IFZ.J(info) is info.Is1x1Technic: RasterizeShapeElement.Steppings acte halves the boundary span for one kind of info (a 1x1 technic, whose stitches take every other needle) and takes the full span otherwise.
	/// </summary>
	internal static class IFZ
	{
		public static bool J(MultiSteppingInfo info)
		{
			return info.Is1x1Technic;
		}
	}
}
