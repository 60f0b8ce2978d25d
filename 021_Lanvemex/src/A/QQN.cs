using System;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QQN.J(list, match) is list.Find(match): SearchAndReplace looks up the needle
	/// data search constraint of a kind before it removes or reuses it.
	/// </summary>
	internal static class QQN
	{
		public static DCV J(List<DCV> list, Predicate<DCV> match)
		{
			return list.Find(match);
		}
	}
}
