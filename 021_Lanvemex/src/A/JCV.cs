using System.Collections;

namespace A
{
	/// <summary>
	/// Search constraint of SearchAndReplace's search and replace: the base of the needle constraints (DCV)
	/// and the pattern-element constraint (YCV), which SearchAndReplace evaluates alike and whose hit rows
	/// (one bit per needle, KQN.J) it combines into the needle hit matrix.
	/// </summary>
	internal abstract class JCV
	{
		internal BitArray[] Hits { get; set; }
	}
}
