using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JQN.J(list, constraint) is list.Remove(constraint): SearchAndReplace takes a
	/// needle data replace constraint off its list in PPV.
	/// </summary>
	internal static class JQN
	{
		public static void J(List<ACV> list, ACV constraint)
		{
			list.Remove(constraint);
		}
	}
}
