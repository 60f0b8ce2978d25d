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
	/// Call proxy of the obfuscator: HME.J(rows, row) is rows.ShapeID1 = the row's text: the pooled
	/// template 75 (a copy of the same steps in readable names) gives the lower seam allowance its start
	/// row (145096) as ShapeID1, a text here.
	/// </summary>
	internal static class HME
	{
		public static void J(IProtectionRowsRef rows, UnionKeyOrId row)
		{
			rows.ShapeID1 = row.ToString();
		}
	}
}
