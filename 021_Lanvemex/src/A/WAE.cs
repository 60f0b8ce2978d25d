using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WAE.J(groups) is groups.GetEnumerator(): ShapeToForm walks an element's groups of shape lines (BPE
	/// Current).
	/// </summary>
	internal static class WAE
	{
		public static IEnumerator<T> J<T>(IEnumerable<T> groups)
		{
			return groups.GetEnumerator();
		}
	}
}
