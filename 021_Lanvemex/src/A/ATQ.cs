using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ATQ.J(ref enumerator) is enumerator.MoveNext().
	/// MetaDataRefBase (M1J.cs) calls it as the condition of the foreach over the entries in
	/// CopyTo.
	/// </summary>
	internal static class ATQ
	{
		public static bool J(ref Dictionary<Enum, object>.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
