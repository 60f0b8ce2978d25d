using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ELB.J(list) is list.Count: the needle count drops by the number of
	/// recorded columns (the state's redo).
	/// </summary>
	internal static class ELB
	{
		public static int J<T>(List<T> list)
		{
			return list.Count;
		}
	}
}
