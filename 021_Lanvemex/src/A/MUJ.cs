using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MUJ.J(enumerator) is enumerator.MoveNext(), the condition of
	/// every foreach that the obfuscated classes write out as a while loop over an enumerator (of
	/// elements, grading points, items, ...).
	/// </summary>
	internal static class MUJ
	{
		public static bool J(IEnumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
