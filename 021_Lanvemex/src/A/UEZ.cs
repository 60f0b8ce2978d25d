using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UEZ.J(info, row) sets info.RowIndex; RasterizeShapeElement's multi-stepping info is filled by OEZ, UEZ, GEZ, KEZ, MEZ, QEZ, IEZ, SEZ, FEZ, EEZ, ZEZ in the order MultiSteppingInfo declares its properties (RasterizeShapeElement.cs HH); RasterizeShapeElement.Steppings CH gives it the line index previousLine.
	/// </summary>
	internal static class UEZ
	{
		public static void J(MultiSteppingInfo info, int value)
		{
			info.RowIndex = value;
		}
	}
}
