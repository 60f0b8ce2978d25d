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
	/// Call proxy of the obfuscator: QBX.J(mark, row) is mark.NewPart = the row's text: the pooled template
	/// 75 (a copy of the same steps in readable names) gives a mark the row 145686 as its NewPart, a text
	/// here.
	/// </summary>
	internal static class QBX
	{
		public static void J(ITableItemRefShapeMark mark, UnionKeyOrId row)
		{
			mark.NewPart = row.ToString();
		}
	}
}
