using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SRQ.J(customMetaData, key) is customMetaData.Remove(key).
	/// MetaDataRefBase (M1J.cs) calls it in RemoveCustomMetaData, whose answer it returns.
	/// </summary>
	internal static class SRQ
	{
		public static bool J(Dictionary<string, CustomMetaData> customMetaData, string key)
		{
			return customMetaData.Remove(key);
		}
	}
}
