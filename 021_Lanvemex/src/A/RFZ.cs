using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RFZ.J(info) is info.RowIndex: RasterizeShapeElement.Steppings HH takes the row of that index (ICT.J(rows, RFZ.J(info))) and the shape arrays of that row.
	/// </summary>
	internal static class RFZ
	{
		public static int J(MultiSteppingInfo info)
		{
			return info.RowIndex;
		}
	}
}
