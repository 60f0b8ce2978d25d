using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QIN.J(list, constraint) is list.Add(constraint): SearchAndReplace adds a
	/// needle data search constraint to its list in PPV.
	/// </summary>
	internal static class QIN
	{
		public static void J(List<DCV> list, DCV constraint)
		{
			list.Add(constraint);
		}
	}
}
