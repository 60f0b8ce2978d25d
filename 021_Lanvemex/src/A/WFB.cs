using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WFB.J(list, item) is list.Remove(item): "each recorded row is
	/// removed from rows by reference" (the state's redo).
	/// </summary>
	internal static class WFB
	{
		public static bool J<T>(List<T> list, T item)
		{
			return list.Remove(item);
		}
	}
}
