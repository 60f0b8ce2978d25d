using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PHE.J() is new HashSet<ushort>(): RasterizeSingleShape.UpdateRangeAttributes gives it to the set of used keys that YST then looks up.
	/// </summary>
	internal static class PHE
	{
		public static HashSet<ushort> J()
		{
			return new HashSet<ushort>();
		}
	}
}
