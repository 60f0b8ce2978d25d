using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VAB.J(list, index) is list[index], a row of the state by its
	/// position (the state's redo and row renumbering).
	/// </summary>
	internal static class VAB
	{
		public static T J<T>(List<T> list, int index)
		{
			return list[index];
		}
	}
}
