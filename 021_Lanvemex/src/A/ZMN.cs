using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZMN.J() is a new List<Position<int>>: ShapeToForm's positions of a reference line.
	/// </summary>
	internal static class ZMN
	{
		public static List<Position<int>> J()
		{
			return new List<Position<int>>();
		}
	}
}
