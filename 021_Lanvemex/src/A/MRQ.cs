using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MRQ.J() is new InvalidCastException(). MetaDataRefBase
	/// (M1J.cs) calls it as the exception GetMetaData throws when the stored value's type is not T,
	/// where the readable copy of the same store, Vision/Data/PatternData/MetaData.cs, throws new
	/// InvalidCastException().
	/// </summary>
	internal static class MRQ
	{
		public static Exception J()
		{
			return new InvalidCastException();
		}
	}
}
