using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DTQ.J(ref entry) is entry.Value. MetaDataRefBase (M1J.cs)
	/// calls it for the value of the entry copied in CopyTo.
	/// </summary>
	internal static class DTQ
	{
		public static object J(ref KeyValuePair<Enum, object> entry)
		{
			return entry.Value;
		}
	}
}
