using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GFZ.J() is new Dictionary<Key16, int>(): RasterizeShapeElement.Steppings's acte gives it to a scope's lineEdgeCounter, the count per line key.
	/// </summary>
	internal static class GFZ
	{
		public static Dictionary<Key16, int> J()
		{
			return new Dictionary<Key16, int>();
		}
	}
}
