using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NRQ.J(customMetaData, key, ref value) is
	/// customMetaData.TryGetValue(key, out value). MetaDataRefBase (M1J.cs) calls it in
	/// GetCustomMetaData, which answers the value it found or null.
	/// </summary>
	internal static class NRQ
	{
		public static bool J(Dictionary<string, CustomMetaData> customMetaData, string key, ref CustomMetaData value)
		{
			return customMetaData.TryGetValue(key, out value);
		}
	}
}
