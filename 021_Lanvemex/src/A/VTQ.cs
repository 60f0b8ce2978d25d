using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VTQ.J(metaData, key, value) is the indexer set metaData[key] =
	/// value. MetaDataRefBase (M1J.cs) calls it in CopyTo, where the readable copy of the same
	/// store, Vision/Data/PatternData/MetaData.cs, copies each entry with
	/// other.generalProperties[item.Key] = item.Value.
	/// </summary>
	internal static class VTQ
	{
		public static void J(ObservableDictionary<Enum, object> metaData, Enum key, object value)
		{
			metaData[key] = value;
		}
	}
}
