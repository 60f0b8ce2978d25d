using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XXY.J(key) is the sub number of the shape line key
	/// (GetShapeLineMainAndSubNumber): the shape lines business (A/ShapeLines.LineRecords.cs) yields only the keys
	/// whose YXY.J(XXY.J(key)) is a constant, and the compiled iterator of that method (A/ShapeLines.Closures.cs, OPV) passes
	/// "only main line keys, meaning keys whose sub number is zero".
	/// </summary>
	internal static class XXY
	{
		public static ushort J(Key16 key)
		{
			key.GetShapeLineMainAndSubNumber(out ushort mainNumber, out ushort subNumber);
			return subNumber;
		}
	}
}
