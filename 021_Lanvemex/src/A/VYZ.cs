using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VYZ.J(key) is the sub number of the shape line key
	/// (GetShapeLineMainAndSubNumber), as XXY: the shape lines business's static group-line filter HH
	/// (A/ShapeLines.LineRecords.cs) reads only the key and compares what AEJ makes of it with a line type constant.
	/// </summary>
	internal static class VYZ
	{
		public static ushort J(Key16 key)
		{
			key.GetShapeLineMainAndSubNumber(out ushort mainNumber, out ushort subNumber);
			return subNumber;
		}
	}
}
