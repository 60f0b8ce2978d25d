using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TRQ.WH(value) is value != null. MetaDataRefBase (M1J.cs) calls
	/// it on a custom metadata value before it tests it for IDataContract, where the readable copy
	/// of the same store, Vision/Data/PatternData/MetaData.cs, asks item.Value != null.
	/// </summary>
	internal static class TRQ
	{
		public static bool WH(CustomMetaData value)
		{
			return value != null;
		}
	}
}
