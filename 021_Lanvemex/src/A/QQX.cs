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
	/// Call proxy of the obfuscator: QQX.J(shapeData) is shapeData.ShapeSizes, among which the templates 52
	/// and 77 look for their size, as the template 73 (a readable copy of the same steps) does.
	/// </summary>
	internal static class QQX
	{
		public static IEnumerable<IShapeSize> J(IShapeData shapeData)
		{
			return shapeData.ShapeSizes;
		}
	}
}
