using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MWI.WH(type) is type.IsClass. MetaDataRefBase (M1J.cs) calls
	/// it in SetMetaData before it removes a null value, where the readable copy of the same store,
	/// Vision/Data/PatternData/MetaData.cs, asks typeof(T).IsClass.
	/// </summary>
	internal static class MWI
	{
		public static bool WH(Type type)
		{
			return type.IsClass;
		}
	}
}
