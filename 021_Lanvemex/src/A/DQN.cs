using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DQN.J(list, constraint) is list.Remove(constraint): SearchAndReplace takes a
	/// control data replace constraint off its list in PPV.
	/// </summary>
	internal static class DQN
	{
		public static void J(List<PCV> list, PCV constraint)
		{
			list.Remove(constraint);
		}
	}
}
