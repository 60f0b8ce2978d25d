using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UXR.J(left, right) is the type comparison left != right.
	/// MetaDataRefBase (M1J.cs) calls it in GetMetaData on the stored value's type and typeof(T)
	/// before it throws, where the readable copy of the same store,
	/// Vision/Data/PatternData/MetaData.cs, asks value.GetType() != typeof(T).
	/// </summary>
	internal static class UXR
	{
		public static bool J(Type left, Type right)
		{
			return left != right;
		}
	}
}
