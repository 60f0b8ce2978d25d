using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IQN.J(list, constraint) is list.Remove(constraint): SearchAndReplace takes a
	/// needle data search constraint off its list in PPV.
	/// </summary>
	internal static class IQN
	{
		public static void J(List<DCV> list, DCV constraint)
		{
			list.Remove(constraint);
		}
	}
}
