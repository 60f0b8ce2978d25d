using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SQT.J(list) is list.Count: RasterizeShapeElement.Steppings walks its steps from the last and pads a line's edge positions up to the previous line's count.
	/// </summary>
	internal static class SQT
	{
		public static int J(List<int> list)
		{
			return list.Count;
		}
	}
}
