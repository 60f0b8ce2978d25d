using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YTQ.J(ref entry) is entry.Key. MetaDataRefBase (M1J.cs) calls
	/// it for the metadata kind of the entry copied in CopyTo.
	/// </summary>
	internal static class YTQ
	{
		public static Enum J(ref KeyValuePair<Enum, object> entry)
		{
			return entry.Key;
		}
	}
}
