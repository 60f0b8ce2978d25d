using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WTQ.J(ref entry) is entry.Value. MetaDataRefBase (M1J.cs)
	/// calls it for the value of a custom metadata entry.
	/// </summary>
	internal static class WTQ
	{
		public static CustomMetaData J(ref KeyValuePair<string, CustomMetaData> entry)
		{
			return entry.Value;
		}
	}
}
