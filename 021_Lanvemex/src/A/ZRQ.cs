using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZRQ.J(metaData, key) is metaData.Remove(key). MetaDataRefBase
	/// (M1J.cs) calls it in RemoveMetaData, whose result it keeps as 'removed'.
	/// </summary>
	internal static class ZRQ
	{
		public static bool J(ObservableDictionary<Enum, object> metaData, Enum key)
		{
			return metaData.Remove(key);
		}
	}
}
