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
	/// Call proxy of the obfuscator: FFE.J(gradingPoint, key) is item.ConstructionInfo = key, as the pooled
	/// template 75 (a copy of the same steps in readable names) gives a grading point its construction info
	/// (74527).
	/// </summary>
	internal static class FFE
	{
		public static void J(ITableItemRefGradingPoint item, Key16 key)
		{
			item.ConstructionInfo = key;
		}
	}
}
