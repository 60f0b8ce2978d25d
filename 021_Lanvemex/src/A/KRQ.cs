using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KRQ.J() is new KeyNotFoundException(). MetaDataRefBase
	/// (M1J.cs) calls it as the exception GetMetaData throws when the store holds no value for the
	/// key (GRQ.J, TryGetValue, answered false).
	/// </summary>
	internal static class KRQ
	{
		public static Exception J()
		{
			return new KeyNotFoundException();
		}
	}
}
