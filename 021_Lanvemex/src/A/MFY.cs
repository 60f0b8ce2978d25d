using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MFY.J(list, value) is list.Add(value): RasterizeShapeElement.Steppings pads a line's edge positions by repeating their last (left) or first (right) entry, its comment says.
	/// </summary>
	internal static class MFY
	{
		public static void J(List<int> list, int value)
		{
			list.Add(value);
		}
	}
}
