using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FRQ.J(metaData, key) is metaData.ContainsKey(key).
	/// MetaDataRefBase (M1J.cs) calls it where the readable copy of the same store,
	/// Vision/Data/PatternData/MetaData.cs, asks generalProperties.ContainsKey.
	/// </summary>
	internal static class FRQ
	{
		public static bool J(ObservableDictionary<Enum, object> metaData, Enum key)
		{
			return metaData.ContainsKey(key);
		}
	}
}
