using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XTQ.J() is new ObservableDictionary<Enum, object>().
	/// MetaDataRefBase (M1J.cs) calls it in CopyTo for the target's new store, as the readable copy
	/// of the same store, Vision/Data/PatternData/MetaData.cs, does.
	/// </summary>
	internal static class XTQ
	{
		public static ObservableDictionary<Enum, object> J()
		{
			return new ObservableDictionary<Enum, object>();
		}
	}
}
