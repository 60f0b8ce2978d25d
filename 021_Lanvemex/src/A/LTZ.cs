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
	/// Call proxy of the obfuscator: LTZ.J(mark, side) is mark.SideName = side, as the pooled template 75
	/// (a copy of the same steps in readable names) sets a text mark's side.
	/// </summary>
	internal static class LTZ
	{
		public static void J(ITableItemRefShapeMark mark, Lanvemex.Components.Data.PatternData.Shape.ShapeSide side)
		{
			mark.SideName = side;
		}
	}
}
