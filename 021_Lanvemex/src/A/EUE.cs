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
	/// Call proxy of the obfuscator: EUE.J(line, key) is line.ConstructionLineId = key, the extra fixed key
	/// the pooled template 75 (a copy of the same steps in readable names) gives some lines.
	/// </summary>
	internal static class EUE
	{
		public static void J(ITableItemRefShapeLine line, Key16 key)
		{
			line.ConstructionLineId = key;
		}
	}
}
