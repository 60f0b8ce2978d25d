using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RTQ.J(metaData) is metaData.GetEnumerator(). MetaDataRefBase
	/// (M1J.cs) calls it in CopyTo, the foreach over the entries.
	/// </summary>
	internal static class RTQ
	{
		public static Dictionary<Enum, object>.Enumerator J(ObservableDictionary<Enum, object> metaData)
		{
			return metaData.GetEnumerator();
		}
	}
}
