using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BPE.J(enumerator) is enumerator.Current over ShapeToForm's groups of shape lines.
	/// </summary>
	internal static class BPE
	{
		public static T J<T>(IEnumerator<T> enumerator)
		{
			return enumerator.Current;
		}
	}
}
