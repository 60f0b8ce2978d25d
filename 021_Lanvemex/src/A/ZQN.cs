using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZQN.J(list, constraint) is list.Add(constraint): SearchAndReplace adds a
	/// control data search constraint to its list in PPV.
	/// </summary>
	internal static class ZQN
	{
		public static void J(List<VCV> list, VCV constraint)
		{
			list.Add(constraint);
		}
	}
}
