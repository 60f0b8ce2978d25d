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
	/// Call proxy of the obfuscator: GGE.J(shape) is shape.TableShapeMark, as the pooled template 75 (a
	/// copy of the same steps in readable names) reads a shape's mark table.
	/// </summary>
	internal static class GGE
	{
		public static ITableRefShapeMark J(ISingleShape shape)
		{
			return shape.TableShapeMark;
		}
	}
}
