using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IZZ.J() is a new SortedDictionary<int, Key16>: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) stores keys "by their position in the element, so the result follows element
	/// order and not input order" (LZZ), and reads them back in that order (SZZ).
	/// </summary>
	internal static class IZZ
	{
		public static SortedDictionary<int, Key16> J()
		{
			return new SortedDictionary<int, Key16>();
		}
	}
}
