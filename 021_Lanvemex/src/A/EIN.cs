using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EIN.J(list, constraint) is list.Add(constraint): SearchAndReplace adds a
	/// needle data replace constraint to its list in PPV.
	/// </summary>
	internal static class EIN
	{
		public static void J(List<ACV> list, ACV constraint)
		{
			list.Add(constraint);
		}
	}
}
