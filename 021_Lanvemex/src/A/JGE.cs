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
	/// Call proxy of the obfuscator: JGE.J(shape, type) is shape.ShapeInputType = type, as the pooled
	/// template 75 (a copy of the same steps in readable names) sets a new shape's input type.
	/// </summary>
	internal static class JGE
	{
		public static void J(ISingleShape shape, ShapeInputType type)
		{
			shape.ShapeInputType = type;
		}
	}
}
