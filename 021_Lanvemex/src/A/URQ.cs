using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: URQ.J(ref enumerator) is enumerator.MoveNext().
	/// MetaDataRefBase (M1J.cs) calls it as the condition of the foreach over the custom metadata.
	/// </summary>
	internal static class URQ
	{
		public static bool J(ref Dictionary<string, CustomMetaData>.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
