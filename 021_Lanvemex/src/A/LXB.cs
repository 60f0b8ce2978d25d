using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LXB.J(list, item) is list.Remove(item), a recorded region taken
	/// out of the region list (the state's redo).
	/// </summary>
	internal static class LXB
	{
		public static bool J<T>(List<T> list, T item)
		{
			return list.Remove(item);
		}
	}
}
