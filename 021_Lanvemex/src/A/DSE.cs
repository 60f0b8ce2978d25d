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
	/// Call proxy of the obfuscator: DSE.J(fabricPiece, key) is item.BoundingShapeId = key, as the pooled
	/// template 75 (a copy of the same steps in readable names) sets a fabric piece's bounding shape
	/// (143775).
	/// </summary>
	internal static class DSE
	{
		public static void J(ITableItemRefFabricPiece item, Key16 key)
		{
			item.BoundingShapeId = key;
		}
	}
}
