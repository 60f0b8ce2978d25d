using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.Templates;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LTT.J(list, keys) is list.AddRange(keys), as the template 112 adds its
	/// keys to the metadata's key list.
	/// </summary>
	internal static class LTT
	{
		public static void J(List<Key16> list, IEnumerable<Key16> keys)
		{
			list.AddRange(keys);
		}
	}
}
