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
	/// Call proxy of the obfuscator: ISE.J(fabricPiece, row) is item.ShapeID2 = the row's text: the pooled
	/// template 75 (a copy of the same steps in readable names) gives a fabric piece its linking row
	/// (145242) as ShapeID2, a text here.
	/// </summary>
	internal static class ISE
	{
		public static void J(ITableItemRefFabricPiece item, UnionKeyOrId row)
		{
			item.ShapeID2 = row.ToString();
		}
	}
}
