using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KEB.J(list, item) is list.Remove(item), a recorded column taken
	/// out of the columns (the state's redo).
	/// </summary>
	internal static class KEB
	{
		public static bool J<T>(List<T> list, T item)
		{
			return list.Remove(item);
		}
	}
}
