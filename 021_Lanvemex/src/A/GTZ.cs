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
	/// Call proxy of the obfuscator: GTZ.J(mark, position) is mark.SvgRect = position, the two floating
	/// point values the pooled template 75 (a copy of the same steps in readable names) gives a mark.
	/// </summary>
	internal static class GTZ
	{
		public static void J(ITableItemRefShapeMark mark, Position<double> position)
		{
			mark.SvgRect = position;
		}
	}
}
