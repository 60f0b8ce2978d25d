using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KQT.J(list, index) is list[index]: the state's redo renumbers from
	/// the first of the recorded row or column indices.
	/// </summary>
	internal static class KQT
	{
		public static T J<T>(List<T> list, int index)
		{
			return list[index];
		}
	}
}
