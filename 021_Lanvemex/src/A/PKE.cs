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
	/// Call proxy of the obfuscator: PKE.J(rows, row) is rows.ShapeID2 = the row's text: the pooled
	/// template 75 (a copy of the same steps in readable names) gives the upper seam allowance its end row
	/// (145169) as ShapeID2, a text here.
	/// </summary>
	internal static class PKE
	{
		public static void J(IProtectionRowsRef rows, UnionKeyOrId row)
		{
			rows.ShapeID2 = row.ToString();
		}
	}
}
