using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PQN.J(list, constraint) is list.Add(constraint): SearchAndReplace adds a
	/// control data replace constraint to its list in PPV.
	/// </summary>
	internal static class PQN
	{
		public static void J(List<PCV> list, PCV constraint)
		{
			list.Add(constraint);
		}
	}
}
