using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CTQ.J(ref entry) is entry.Key. MetaDataRefBase (M1J.cs) calls
	/// it for the key of a custom metadata entry, which it copies in CopyTo and saves as the
	/// element name in SaveCustomMetaData.
	/// </summary>
	internal static class CTQ
	{
		public static string J(ref KeyValuePair<string, CustomMetaData> entry)
		{
			return entry.Key;
		}
	}
}
