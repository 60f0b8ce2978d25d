using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HSY.J(current, value) is current.Equals(value).
	/// MetaDataRefBase (M1J.cs) calls it in SetMetaData to skip an unchanged value, where the
	/// readable copy of the same store, Vision/Data/PatternData/MetaData.cs, asks
	/// generalProperties[key].Equals(value).
	/// </summary>
	internal static class HSY
	{
		public static bool J(object current, object value)
		{
			return current.Equals(value);
		}
	}
}
