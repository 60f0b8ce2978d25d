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
	/// Call proxy of the obfuscator: YQF.J(mark, SXR.J(text)) is mark.MarkText = flag, as the pooled
	/// template 75 (a copy of the same steps in readable names) sets a text mark's flag (141987).
	/// </summary>
	internal static class YQF
	{
		public static void J(ITableItemRefShapeMark mark, bool value)
		{
			mark.MarkText = value;
		}
	}
}
