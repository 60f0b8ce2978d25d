using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KQN.J(constraint) is JCV.Hits: SearchAndReplace reads the hit rows of a
	/// needle or pattern-element search constraint and combines them.
	/// </summary>
	internal static class KQN
	{
		public static BitArray[] J(JCV constraint)
		{
			return constraint.Hits;
		}
	}
}
