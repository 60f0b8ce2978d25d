using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HTQ.J(ref enumerator) is enumerator.Current. MetaDataRefBase
	/// (M1J.cs) calls it for the current custom metadata entry of the foreach.
	/// </summary>
	internal static class HTQ
	{
		public static KeyValuePair<string, CustomMetaData> J(ref Dictionary<string, CustomMetaData>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
