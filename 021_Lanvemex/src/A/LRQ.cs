using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LRQ.J(customMetaData, key) is customMetaData.ContainsKey(key).
	/// MetaDataRefBase (M1J.cs) calls it in RemoveCustomMetaData before it removes the key.
	/// </summary>
	internal static class LRQ
	{
		public static bool J(Dictionary<string, CustomMetaData> customMetaData, string key)
		{
			return customMetaData.ContainsKey(key);
		}
	}
}
