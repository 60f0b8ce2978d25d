using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BRQ.J(value) is value.LanvemexClone(). MetaDataRefBase
	/// (M1J.cs) calls it in CopyTo for a value that is not null, where the readable copy of the
	/// same store, Vision/Data/PatternData/MetaData.cs, copies itemt.Value.LanvemexClone().
	/// </summary>
	internal static class BRQ
	{
		public static CustomMetaData J(CustomMetaData value)
		{
			return value.LanvemexClone();
		}
	}
}
