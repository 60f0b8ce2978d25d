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
	/// Call proxy of the obfuscator: EFE.J(gradingPoint, flag) is item.IsOverAxis = flag, the one flag the
	/// pooled template 75 (a copy of the same steps in readable names) sets on a grading point.
	/// </summary>
	internal static class EFE
	{
		public static void J(ITableItemRefGradingPoint item, bool value)
		{
			item.IsOverAxis = value;
		}
	}
}
