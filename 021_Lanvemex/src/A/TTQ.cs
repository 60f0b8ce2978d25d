using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TTQ.J() is new Dictionary<string, CustomMetaData>().
	/// MetaDataRefBase (M1J.cs) calls it in CopyTo for the target's new custom store, as the
	/// readable copy of the same store, Vision/Data/PatternData/MetaData.cs, does.
	/// </summary>
	internal static class TTQ
	{
		public static Dictionary<string, CustomMetaData> J()
		{
			return new Dictionary<string, CustomMetaData>();
		}
	}
}
