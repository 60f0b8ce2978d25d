using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RQN.J(list, match) is list.Find(match): SearchAndReplace looks up the control
	/// data replace constraint of a kind before it removes or reuses it.
	/// </summary>
	internal static class RQN
	{
		public static PCV J(List<PCV> list, Predicate<PCV> match)
		{
			return list.Find(match);
		}
	}
}
