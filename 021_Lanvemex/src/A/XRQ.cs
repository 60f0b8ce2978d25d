using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XRQ.J(customMetaData, key, value) is the indexer set
	/// customMetaData[key] = value. MetaDataRefBase (M1J.cs) calls it in SetCustomMetaData.
	/// </summary>
	internal static class XRQ
	{
		public static void J(Dictionary<string, CustomMetaData> customMetaData, string key, CustomMetaData value)
		{
			customMetaData[key] = value;
		}
	}
}
