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
	/// Call proxy of the obfuscator: JWE.J(shape, x, y) is the shape's insert position offset, as the
	/// template 112 (a readable copy of the same steps) sets it (SetInsertPositionOffsetRelativeLeftUpper)
	/// after reading the outline.
	/// </summary>
	internal static class JWE
	{
		public static void J(ISingleShape shape, int x, int y)
		{
			shape.SetInsertPositionOffsetRelativeLeftUpper(x, y);
		}
	}
}
