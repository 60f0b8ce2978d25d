using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YQN.J(list, match) is list.Find(match): SearchAndReplace looks up the needle
	/// data replace constraint of a kind before it removes or reuses it.
	/// </summary>
	internal static class YQN
	{
		public static ACV J(List<ACV> list, Predicate<ACV> match)
		{
			return list.Find(match);
		}
	}
}
