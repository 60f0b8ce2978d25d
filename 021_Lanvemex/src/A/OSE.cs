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
	/// Call proxy of the obfuscator: OSE.J(fabricPiece, kind) is item.ShapeKind = kind, as the pooled
	/// template 75 (a copy of the same steps in readable names) sets a fabric piece's kind.
	/// </summary>
	internal static class OSE
	{
		public static void J(ITableItemRefFabricPiece item, SingleShapeKind kind)
		{
			item.ShapeKind = kind;
		}
	}
}
