using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WYZ.J(keys, index) is keys[index]: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) reads the line key at an index of an element's key list (the next line, the images).
	/// </summary>
	internal static class WYZ
	{
		public static Key16 J(List<Key16> keys, int index)
		{
			return keys[index];
		}
	}
}
