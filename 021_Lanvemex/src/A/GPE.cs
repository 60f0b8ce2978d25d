using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GPE.J(enumerator) is enumerator.Current over a line's positions (ShapeToForm).
	/// </summary>
	internal static class GPE
	{
		public static Position<int> J(IEnumerator<Position<int>> enumerator)
		{
			return enumerator.Current;
		}
	}
}
