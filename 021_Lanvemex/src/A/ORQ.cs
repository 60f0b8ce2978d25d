using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ORQ.J(customMetaData, key, value) is the indexer set
	/// customMetaData[key] = value. MetaDataRefBase (M1J.cs) calls it in CopyTo and
	/// LoadCustomMetaData, where the readable copy of the same store,
	/// Vision/Data/PatternData/MetaData.cs, sets customMetaData[name] = unwrapped.
	/// </summary>
	internal static class ORQ
	{
		public static void J(Dictionary<string, CustomMetaData> customMetaData, string key, CustomMetaData value)
		{
			customMetaData[key] = value;
		}
	}
}
