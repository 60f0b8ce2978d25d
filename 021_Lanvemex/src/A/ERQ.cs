using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ERQ.J(metaData, key) is the indexer metaData[key].
	/// MetaDataRefBase (M1J.cs) calls it after FRQ.J found the key, where the readable copy of the
	/// same store, Vision/Data/PatternData/MetaData.cs, reads generalProperties[key].
	/// </summary>
	internal static class ERQ
	{
		public static object J(ObservableDictionary<Enum, object> metaData, Enum key)
		{
			return metaData[key];
		}
	}
}
