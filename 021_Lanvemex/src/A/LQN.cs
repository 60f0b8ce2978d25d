using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LQN.J(list, constraint) is list.Remove(constraint): SearchAndReplace takes a
	/// control data search constraint off its list in PPV.
	/// </summary>
	internal static class LQN
	{
		public static void J(List<VCV> list, VCV constraint)
		{
			list.Remove(constraint);
		}
	}
}
