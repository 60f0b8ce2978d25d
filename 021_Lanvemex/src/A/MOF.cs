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
	/// Call proxy of the obfuscator: MOF.J(mark, value) is mark.MarkColor = value, as the pooled template
	/// 75 (a copy of the same steps in readable names) sets a mark's colour.
	/// </summary>
	internal static class MOF
	{
		public static void J(ITableItemRefShapeMark mark, int color)
		{
			mark.MarkColor = color;
		}
	}
}
