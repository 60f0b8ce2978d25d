using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GRQ.J(metaData, key, ref value) is metaData.TryGetValue(key,
	/// out value). MetaDataRefBase (M1J.cs) calls it in GetMetaData and throws when it answers
	/// false.
	/// </summary>
	internal static class GRQ
	{
		public static bool J(ObservableDictionary<Enum, object> metaData, Enum key, ref object value)
		{
			return metaData.TryGetValue(key, out value);
		}
	}
}
