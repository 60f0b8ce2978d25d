using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RLB.J(list, item) is list.Contains(item): "column changes apply
	/// only while the column is still in columns" (the state's redo).
	/// </summary>
	internal static class RLB
	{
		public static bool J<T>(List<T> list, T item)
		{
			return list.Contains(item);
		}
	}
}
