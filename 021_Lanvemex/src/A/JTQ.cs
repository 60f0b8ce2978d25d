using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JTQ.J(ref enumerator) is enumerator.Current. MetaDataRefBase
	/// (M1J.cs) calls it for the current entry of the foreach in CopyTo.
	/// </summary>
	internal static class JTQ
	{
		public static KeyValuePair<Enum, object> J(ref Dictionary<Enum, object>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
