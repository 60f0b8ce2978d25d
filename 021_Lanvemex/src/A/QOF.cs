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
	/// Call proxy of the obfuscator: QOF.J(mark, position) is mark.MarkLinePosition = position, as the
	/// pooled template 75 (a copy of the same steps in readable names) places a mark on its line.
	/// </summary>
	internal static class QOF
	{
		public static void J(ITableItemRefShapeMark mark, ShapeMarkLinePos position)
		{
			mark.MarkLinePosition = position;
		}
	}
}
